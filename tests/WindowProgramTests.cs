using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Model.DB;
using ObdaVik.WinForm;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The start of the window program under Xvfb, in the runner's program folder whose
    /// HisConfig.mdb is fresh: the main window makes the default meter group and opens it in the tree.
    /// </summary>
    public class WindowProgramTests : IDisposable
    {
        // The program folder is shared by the tests: its list of groups and a Project folder made
        // here are put back as found afterwards (DataLayerTests copies that HisConfig.mdb as a template).
        private static readonly string Groups = Path.Combine(Application.StartupPath, "AccessDB", "HisConfig.mdb");
        private static readonly string Projects = Path.Combine(Application.StartupPath, "Project");
        private readonly byte[] _groups = File.ReadAllBytes(Groups);
        private readonly bool _projects = Directory.Exists(Projects);

        public void Dispose()
        {
            File.WriteAllBytes(Groups, _groups);
            if (!_projects && Directory.Exists(Projects)) Directory.Delete(Projects, true);
        }

        [Fact]
        public void FirstStartMakesTheDefaultGroupAndShowsItInTheTree()
        {
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHS");
            using (MainForm main = new MainForm())
            {
                main.Show();
                DateTime until = DateTime.Now.AddSeconds(20);
                while ((main._FirstForm == null || main._FirstForm.m_instru == null
                    || main._FirstForm.m_instru.treeViewGuid.Nodes.Count == 0) && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                DataTable groups = Bll.ProjectCfg.BllProjectMain.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "State=" + Assistant.STATE.DEF_PRO, "");
                Assert.Equal(1, groups.Rows.Count);
                string name = groups.Rows[0]["ProName"].ToString();
                Assert.Equal("默认仪表组", name);
                string groupConfig = groups.Rows[0]["ShmPath"].ToString() + HIS_DB.PROJECT_CONFIG_PATH;
                Assert.True(File.Exists(groupConfig.Replace('\\', Path.DirectorySeparatorChar)));
                Assert.Equal(1, Bll.ProjectCfg.BllProjectMain.Instance().GetSelectList(HIS_DB.GetSqlConn(groupConfig), 0, "", "", "").Rows.Count);
                Assert.Equal(name, main._FirstForm.m_instru.treeViewGuid.Nodes[0].Text);
                main.Hide();
            }
        }
    }
}
