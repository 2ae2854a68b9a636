/*
 * Drives meter-group work through the window program's own forms, calling their private event
 * handlers by reflection while JobUi's timer answers every message box and dialog that appears.
 * Each test first calls Main, which shows MainForm and pumps messages until the start page's
 * instrument tree is filled. MakeGroup then builds group folders under a per-instance temp folder.
 * Message texts are collected in _messages for the assertions, and _answer or _folder must be set
 * before the handler that opens a file or folder dialog runs. Listed and Group read the group list
 * back from the program's group database to check each result.
 */
extern alias core;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Assistant;
using Bll.ProjectCfg;
using core::System.Data.OleDb;
using Model.DB;
using Model.DB.MeterCfg;
using Model.DB.ProjectCfg;
using ObdaVik.WinForm;
using ObdaVik.WinForm.SolutionForms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Meter groups as a user runs them through the window program's forms and handlers under Xvfb.
    /// The start is WindowProgramTests; opening a folder in Explorer ends in explorer.exe, which only
    /// Windows has. Groups are made in a temp folder and named with '/' paths, as Mono's dialogs
    /// and drops give them.
    /// </summary>
    public class GroupJobTests : JobUi
    {
        [Fact]
        public void SecondStartHandsItsShmToTheRunningWindow()
        {
            Main();
            string shm = MakeGroup("G2");
            // The array has the shape of a command line: the program name first, then the .shm to
            // open.
            Assert.True(MainForm.SendToRunning(new[] { "ObdaVik.exe", shm }), "no running window answered");
            // Wait pumps the message loop, so the running window can handle the forwarded file
            // before the check passes. The group is matched by its folder, because MakeGroup
            // stores the folder as ShmPath.
            Assert.True(Wait(() => Listed(Path.GetDirectoryName(shm))));
        }

        [Fact]
        public void StartPageTakesADroppedShmAndADroppedFolder()
        {
            FirstForm start = Main()._FirstForm;
            string one = MakeGroup("G3a"), two = MakeGroup("G3b");
            // One drop carries both kinds of entry: a .shm file, and the folder of a second group.
            // The effect starts as None, with Copy allowed.
            var drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { one, Path.GetDirectoryName(two) }),
                0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            Call(start, "listViewMain_DragEnter", start.listViewMain, drag);
            // DragEnter has to turn the effect into Copy, or the drop would not be taken.
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            Call(start, "listViewMain_DragDrop", start.listViewMain, drag);
            // The group from the .shm and the group from the bare folder both have to be listed.
            Assert.True(Listed(Path.GetDirectoryName(one)) && Listed(Path.GetDirectoryName(two)));
        }

        [Fact]
        public void NewGroupRefusesASpaceThenIsMadeListedAndOpened()
        {
            MainForm main = Main();
            // FrmNewProject copies its template from the AppDomain's base folder: the exe's folder
            // in the program, the test assembly's here.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AccessDB"));
            File.Copy(Template("ProjectConfig"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AccessDB", "ProjectConfig.mdb"), true);
            var form = new FrmNewProject(main);
            form.Show();
            Ctl<TextBox>(form, "tbProjectLocation").Text = _dir;
            Ctl<TextBox>(form, "tbProjectName").Text = "G 4";
            Call(form, "btnOK_Click", null, EventArgs.Empty);
            // The timer answers the modal message box inside the handler call, so by now it holds
            // exactly the one text for the space in the name.
            Assert.Equal(new[] { Res(typeof(FrmNewProject), "MsgProjectNameSpace") }, _messages);
            Ctl<TextBox>(form, "tbProjectName").Text = "G4";
            Call(form, "btnOK_Click", null, EventArgs.Empty);
            Assert.True(File.Exists(Path.Combine(_dir, "G4", "G4.shm")) && File.Exists(Path.Combine(_dir, "G4", "ProjectConfig.mdb")));
            // The program builds the listed folder with a backslash, so the check uses that form
            // of the path.
            Assert.True(Listed(_dir + "\\G4"));
            Assert.Equal("G4", main._FirstForm.m_instru.treeViewGuid.Nodes[0].Text);

            // The same group again, in the folder that now holds it: refused as a duplicate.
            form = new FrmNewProject(main);
            form.Show();
            Ctl<TextBox>(form, "tbProjectLocation").Text = _dir;
            Ctl<TextBox>(form, "tbProjectName").Text = "G4";
            Call(form, "btnOK_Click", null, EventArgs.Empty);
            // The duplicate message is the full .shm path followed directly by the resource text,
            // with no separator.
            Assert.Equal(_dir + "\\G4\\G4.shm" + Res(typeof(FrmNewProject), "MsgIsExist"), _messages.Last());
            form.Dispose();
        }

        [Fact]
        public void LoadingAnOlderGroupByItsShmUpgradesItsDatabases()
        {
            MainForm main = Main();
            string shm = MakeGroup("G5", "M5"), dir = Path.GetDirectoryName(shm);
            // Dropping this table and column, and the meter table below, makes the databases look
            // like an older group's.
            Sql(dir + "\\ProjectConfig.mdb", "DROP TABLE ModbusServerConfig", "ALTER TABLE ProjectDB DROP COLUMN ModbusSTAdrressID");
            Sql(dir + "\\M5\\MeterConfig.mdb", "DROP TABLE MeteReadInfo");
            _answer = shm;                                  // 文件 > 载入仪表组, the file chosen
            Call(main, "OpenManageToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.True(Listed(dir), string.Join(" | ", _messages));
            // Loading has to recreate what was dropped: the server table with port 502, the column
            // holding 1 in the existing row, and an empty meter-read table.
            Assert.Equal(502, Query(dir + "\\ProjectConfig.mdb", "select ModbusServerPort from ModbusServerConfig").Rows[0][0]);
            Assert.Equal(1, Query(dir + "\\ProjectConfig.mdb", "select ModbusSTAdrressID from ProjectDB").Rows[0][0]);
            Assert.Equal(0, Query(dir + "\\M5\\MeterConfig.mdb", "select count(*) from MeteReadInfo").Rows[0][0]);
        }

        [Fact]
        public void AGroupListedUnderAPathBuiltWithBackslashesIsRefusedByItsSlashPath()
        {
            MainForm main = Main();
            string shm = MakeGroup("G5b");
            // The group is listed first under the backslash path, as the program builds it.
            main._FirstForm.FileDropShm(_dir + "\\G5b\\G5b.shm", false);   // listed as the program builds a path
            _answer = shm;                                  // the same group again, as Mono's dialog gives it
            Call(main, "OpenManageToolStripMenuItem_Click", null, EventArgs.Empty);
            // Reopening the same group by its slash path is refused with a single key-exists
            // message.
            Assert.Equal(new[] { Res(typeof(FirstForm), "MsgProjectShmKeyExist") }, _messages);
            // Exactly one listed row may carry the group's key, so the refusal must not have added
            // a second one.
            Assert.Single(BllProjectMain.Instance().getListByStateBigThanNotEnable(HIS_DB.GetHisSqlConn()), p => p.ShmKey == "KG5b");
        }

        [Fact]
        public void OpeningAGroupShowsItsMetersAndMarksABrokenOneSo()
        {
            FirstForm start = Main()._FirstForm;
            string good = MakeGroup("G6", "M6"), broken = MakeGroup("G6x", "M6x");
            // Without its meter database, G6x becomes the broken group.
            File.Delete(Path.GetDirectoryName(broken) + "/M6x/MeterConfig.mdb");
            start.FileDropShm(good, false);
            start.FileDropShm(broken, false);
            Open(start, Path.GetDirectoryName(good));       // Enter on the row, then Yes
            // The tree is walked depth first, so the group node comes first and its meter second.
            Assert.Equal(new[] { "G6", "M6" }, All(start.m_instru.treeViewGuid.Nodes).Take(2).Select(n => n.Text));
            Open(start, Path.GetDirectoryName(broken));
            // Opening the broken group disables the tree and marks the group BRAK_PRO in the list.
            Assert.False(start.m_instru.treeViewGuid.Enabled);
            Assert.Equal(STATE.BRAK_PRO, Group(Path.GetDirectoryName(broken)).State);
        }

        [Fact]
        public void GroupIsBackedUpAndRestoredIntoAnotherFolder()
        {
            FirstForm start = Main()._FirstForm;
            string shm = MakeGroup("G7", "M7");
            start.FileDropShm(shm, false);
            Select(start, Path.GetDirectoryName(shm));
            // The save dialog is answered with this backup path.
            _answer = Path.Combine(_dir, "G7.shmzip");
            start.SaveProjectEvent();
            Assert.Equal(new[] { Res(typeof(FirstForm), "MsgZipProjectSuccess") }, _messages);

            // The restore's folder dialog is answered with _folder. _answer still names the
            // backup, so any file dialog the restore shows gets that .shmzip.
            _folder = Path.Combine(_dir, "restored");
            Directory.CreateDirectory(_folder);
            start.ReCoverPro();
            Assert.True(File.Exists(Path.Combine(_folder, "G7", "M7", "MeterConfig.mdb")), string.Join(" | ", _messages));
            // The restored group is listed under the new folder, again with a backslash.
            Assert.True(Listed(_folder + "\\G7"));
        }

        [Fact]
        public void GroupIsDeletedFromTheListAloneOrFromTheDiskToo()
        {
            MainForm main = Main();
            string kept = Path.GetDirectoryName(MakeGroup("G9a")), gone = Path.GetDirectoryName(MakeGroup("G9b"));
            foreach (string dir in new[] { kept, gone })
            {
                // Each group is listed by its slash .shm path before it is selected and deleted.
                main._FirstForm.FileDropShm(dir + "/" + Path.GetFileName(dir) + ".shm", false);
                Select(main._FirstForm, dir);
                var form = new FrmDelProForm(main, Group(dir).Id, dir);
                // G9a takes the list-only option and G9b the delete-everything option, so only
                // G9b's folder should be gone afterwards.
                Ctl<RadioButton>(form, dir == kept ? "rdoDelList" : "rdoDelAll").Checked = true;
                Call(form, "btnOK_Click", null, EventArgs.Empty);
                Assert.False(Listed(dir));
            }
            Assert.True(Directory.Exists(kept));
            Assert.False(Directory.Exists(gone));
        }

        private static void Select(FirstForm start, string dir)
        {
            // Column 3 of the list holds the group's folder. Single throws unless exactly one row
            // matches.
            start.listViewMain.Items.Cast<ListViewItem>().Single(i => i.SubItems[3].Text == dir).Selected = true;
        }

        private void Open(FirstForm start, string dir)
        {
            Select(start, dir);
            // '\r' is Enter. The timer answers the confirmation that follows with Yes.
            Call(start, "listViewMain_KeyPress", start.listViewMain, new KeyPressEventArgs('\r'));
        }
    }

    /// <summary>
    /// What GroupJobTests and MeterJobTests share: the window program started as in
    /// WindowProgramTests, message boxes answered Yes (or OK) with their texts kept, a file dialog
    /// answered with _answer and the folder dialog with _folder, a form of a type in _onShow handed
    /// to it once shown, and groups made on disk as the program makes them. The program folder's
    /// list of groups and its Project folder are put back as found.
    /// </summary>
    public abstract class JobUi : IDisposable
    {
        /// <summary>
        /// Takes in private members too, because the form handlers called here are private.
        /// </summary>
        protected const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// The program's group database. Model also reads the meter models from it.
        /// </summary>
        protected static readonly string Groups = Path.Combine(Application.StartupPath, "AccessDB", "HisConfig.mdb");
        private static readonly string Projects = Path.Combine(Application.StartupPath, "Project");
        /// <summary>
        /// A snapshot taken at construction, written back in Dispose so the groups made by a test
        /// do not outlive it.
        /// </summary>
        private readonly byte[] _groups = File.ReadAllBytes(Groups);
        private readonly bool _projects = Directory.Exists(Projects);
        /// <summary>
        /// A Windows Forms timer only ticks while messages are pumped, that is inside Wait's
        /// DoEvents or a modal dialog's loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Forms already dealt with, so each one is answered only once. Forms with nothing to do
        /// are taken out again, so later ticks look at them anew.
        /// </summary>
        private readonly HashSet<Form> _handled = new HashSet<Form>();
        /// <summary>
        /// A temp folder unique to each instance, so tests never share groups on disk.
        /// </summary>
        protected readonly string _dir = Path.Combine(Path.GetTempPath(), "gjt" + Guid.NewGuid().ToString("N"));
        protected readonly List<string> _messages = new List<string>();
        protected readonly Dictionary<Type, Action<Form>> _onShow = new Dictionary<Type, Action<Form>>();
        protected string _answer, _folder;
        private MainForm _main;

        protected JobUi()
        {
            // Chinese UI culture, so the texts from Res and the model names match what the forms
            // show.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHS");
            Directory.CreateDirectory(_dir);
            _timer.Tick += (s, e) =>
            {
                // ToList takes a copy first, because clicking a button closes forms and changes
                // OpenForms. _handled.Add is false for any form already seen.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && _handled.Add(f)).ToList())
                {
                    Action<Form> handle;
                    // Mono's message box. Its text is read from a private field, or from the
                    // caption when the field is absent.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                        _messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
                        // The first Yes or OK button is always clicked, so No or Cancel is never
                        // chosen.
                        All(f).OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK").PerformClick();
                    }
                    else if (f.GetType().Name == "DialogForm")
                    {
                        // Mono's dialog window keeps the CommonDialog it shows in its owner field.
                        var dialog = (CommonDialog)f.GetType().GetField("owner", Any).GetValue(f);
                        // A folder dialog gets its path set directly. A file dialog gets the name
                        // typed into its editable combo box.
                        if (dialog is FolderBrowserDialog)
                            ((FolderBrowserDialog)dialog).SelectedPath = _folder;
                        else
                            All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = _answer;
                        All(f).OfType<Button>().First(b => new[] { "OK", "Open", "Save" }.Contains(b.Text)).PerformClick();
                    }
                    else if (_onShow.TryGetValue(f.GetType(), out handle))
                        f.BeginInvoke(handle, f);               // out of this tick, so its message boxes get answered
                    else
                        _handled.Remove(f);
                }
            };
            // Started in the constructor, so dialogs are answered from the first handler a test
            // calls.
            _timer.Start();
        }

        public void Dispose()
        {
            // The timer stops first, so nothing is clicked while the window closes.
            _timer.Dispose();
            if (_main != null) { _main.Hide(); _main.Dispose(); }
            File.WriteAllBytes(Groups, _groups);
            // The Project folder is removed only when the test created it. A leftover temp folder
            // is ignored if deleting it fails.
            if (!_projects && Directory.Exists(Projects)) Directory.Delete(Projects, true);
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        protected MainForm Main()
        {
            MainForm.XcfFilePath = string.Empty;            // a start without a file (a file forwarded earlier stays in it)
            _main = new MainForm();
            _main.Show();
            // The start page and its instrument tree load after Show, so this pumps messages until
            // the tree has nodes, for at most 20 s.
            Assert.True(Wait(() => _main._FirstForm != null && _main._FirstForm.m_instru != null
                && _main._FirstForm.m_instru.treeViewGuid.Nodes.Count > 0));
            return _main;
        }

        /// <summary>
        /// A group folder as FrmNewProject leaves it (ProjectConfig.mdb, name.shm, its ProjectMain
        /// row), with one network meter as FrmAddInstrument and FrmRectInfo add it (folder,
        /// ProjectDB row, MeterConfig.mdb, name.shj) when a meter name is given.
        /// Returns the .shm path.
        /// </summary>
        protected string MakeGroup(string name, string meter = null)
        {
            // The same timestamp is used for the creation and modification fields and the XML
            // files.
            string dir = Path.Combine(_dir, name), now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Directory.CreateDirectory(dir);
            File.Copy(Template("ProjectConfig"), dir + HIS_DB.PROJECT_CONFIG_PATH);
            // Id 1 matches the groupId that MakeMeter is given, and the key is "K" plus the name.
            var pro = new ModProjectMain { Id = 1, ProName = name, ShmKey = "K" + name, ShmPath = dir, CreateTime = now, ModifyTime = now, State = STATE.ENABLE };
            HISCurrFun.CreatXmlFile(pro.ProName, pro.ShmKey, dir + "\\" + name + FILE_BACK.SHM, now, now);
            BllProjectMain.Instance().AddProMainInfo(HIS_DB.ACCESS_DB_DEFCONN + dir + HIS_DB.PROJECT_CONFIG_PATH, pro);
            if (meter != null) MakeMeter(dir, 1, meter, "C7000");
            // The path is returned with '/', as Mono's dialogs and drops give it, while the
            // program itself uses backslashes.
            return dir + "/" + name + FILE_BACK.SHM;
        }

        protected static void MakeMeter(string group, int groupId, string name, string model)
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The meter's ProjectDB row in the group's database points to its MeterConfig.mdb
            // relative to the group folder.
            BllProjectDB.Instance().Add(HIS_DB.ACCESS_DB_DEFCONN + group + HIS_DB.PROJECT_CONFIG_PATH, new ModProjectDB
            {
                ProjectMainId = groupId, DBName = name, DBDiscPath = "\\" + name + HIS_DB.METER_CONFIG_PATH, DBKey = "K" + name,
                DBCreateTime = now, CreateTime = now, ModifyTime = now, ModbusSTAddressID = 1,
            });
            Directory.CreateDirectory(Path.Combine(group, name));
            File.Copy(Template("MeterConfig"), group + "\\" + name + HIS_DB.METER_CONFIG_PATH);
            HISCurrFun.CreatShjXmlFile("K", name, "K" + name, group + "\\" + name + "\\" + name + ".shj");
            // The meter row uses the model id from Model, and AddNoReturn has to report success.
            Assert.True(Bll.MeterCfg.BllMeterInfo.Instance().AddNoReturn(HIS_DB.ACCESS_DB_DEFCONN + group + "\\" + name + HIS_DB.METER_CONFIG_PATH,
                new ModMeterInfo { MeterName = name, RecInfoId = Model(model), RecAddress = 6, IPAddress = "127.0.0.1", RBusPort = "32760", CommTypeId = 1 }));
        }

        /// <summary>The model's id under the Chinese series, which FrmRectInfo lists in this culture.</summary>
        protected static short Model(string name)
        {
            // Rows[0] throws if no model with this name exists in the Chinese series.
            return Convert.ToInt16(Query(Groups, "select Id from RecInfo where LanguageId=1 and Name='" + name + "'").Rows[0][0]);
        }

        protected static string Template(string name)
        {
            // Template databases are taken from the Templates folder beside the program.
            return Path.Combine(Application.StartupPath, "Templates", name + ".mdb");
        }

        protected static ModProjectMain Group(string dir)
        {
            // Returns null when no listed group has this folder. It throws when two listed groups
            // share it.
            return BllProjectMain.Instance().getListByStateBigThanNotEnable(HIS_DB.GetHisSqlConn()).SingleOrDefault(p => p.ShmPath == dir);
        }

        protected static bool Listed(string dir)
        {
            return Group(dir) != null;
        }

        internal static DataTable Query(string mdb, string sql)
        {
            var table = new DataTable();
            // The adapter opens and closes its own connection from the connection string.
            new OleDbDataAdapter(sql, HIS_DB.GetSqlConn(mdb)).Fill(table);
            return table;
        }

        protected static void Sql(string mdb, params string[] statements)
        {
            using (var conn = new OleDbConnection(HIS_DB.GetSqlConn(mdb)))
            {
                conn.Open();
                // The statements run in the given order on a single open connection.
                foreach (string sql in statements) new OleDbCommand(sql, conn).ExecuteNonQuery();
            }
        }

        internal static bool Wait(Func<bool> done, int ms = 20000)
        {
            // Checks every 20 ms until ms have passed, and returns false on timeout.
            for (var sw = Stopwatch.StartNew(); sw.ElapsedMilliseconds < ms; Thread.Sleep(20))
            {
                // DoEvents lets the timer and the forms run between checks.
                Application.DoEvents();
                if (done()) return true;
            }
            return false;
        }

        internal static T Ctl<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls. Single throws unless exactly one control has this
            // name.
            return (T)form.Controls.Find(name, true).Single();
        }

        internal static object Call(object o, string method, params object[] args)
        {
            // The invoked handler's exception is rethrown as itself, with its own stack, not
            // wrapped in TargetInvocationException.
            try { return o.GetType().GetMethod(method, Any).Invoke(o, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static string Res(Type form, string key)
        {
            // Looks the key up under the current UI culture set in the constructor.
            return new ResourceManager(form).GetString(key);
        }

        internal static IEnumerable<Control> All(Control control)
        {
            // Depth first, with each control coming before its children.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        internal static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            // The same depth-first order for tree nodes, with each parent before its children.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }
    }
}
