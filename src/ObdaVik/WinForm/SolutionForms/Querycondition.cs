using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Assistant;
using Bll.MeterCfg;
using Model.DB;
using Model.DB.MeterCfg;
using WeifenLuo.WinFormsUI.Docking;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 查询条件：列出本仪表组保存的查询条件（FrmSaveQueryCondition 保存），打开或删除。
    /// Opened by double-clicking the 查询条件 node of the navigation tree. It lists the conditions
    /// saved in the group's ProjectConfig.mdb for the current view mode (Globle._ShowModel: 0 single
    /// file, 1 multi-file). Opening one rebuilds the file window of that mode from it
    /// (FrmSingleFileInfoMange or FrmFileInfoMange, which hide this dialog) in place of the tree's
    /// current one, and closes this dialog.
    /// </summary>
    public partial class Querycondition : Form
    {
        private ResourceManager m_R = null;
        private MainForm m_Main = null;
        private string m_ShmPath = string.Empty;
        private string m_SqlConn = string.Empty;
        private string m_DbPath = string.Empty;

        /// <summary>
        /// main: the main window; shmPath: the group folder; projectConfigPath: the group's
        /// ProjectConfig.mdb file.
        /// </summary>
        public Querycondition(MainForm main, string shmPath, string projectConfigPath)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(Querycondition));
            LoadResource();
            m_Main = main;
            m_ShmPath = shmPath;
            m_DbPath = projectConfigPath;
            m_SqlConn = HIS_DB.ACCESS_DB_DEFCONN + projectConfigPath;
            txtProName.Text = shmPath.Substring(shmPath.LastIndexOf("\\") + 1);
            ListViewHead();
            LoadList();
        }

        /// <summary>
        /// 加载资源
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_R.GetString("Querycondition");
            lblProName.Text = m_R.GetString("lblProName");
            btnOpen.Text = m_R.GetString("btnOpen");
            btnDelete.Text = m_R.GetString("btnDelete");
            btnClose.Text = m_R.GetString("btnClose");
        }

        /// <summary>
        /// 列表头
        /// </summary>
        private void ListViewHead()
        {
            listQuery.Columns.Clear();
            listQuery.Columns.Add(m_R.GetString("ListSaveName"), 120, HorizontalAlignment.Left);
            listQuery.Columns.Add(m_R.GetString("ListSaveTime"), 125, HorizontalAlignment.Left);
            listQuery.Columns.Add(m_R.GetString("ListRect"), 120, HorizontalAlignment.Left);
            listQuery.Columns.Add(m_R.GetString("ListStartTime"), 125, HorizontalAlignment.Left);
            listQuery.Columns.Add(m_R.GetString("ListEndTime"), 125, HorizontalAlignment.Left);
            listQuery.Columns.Add(m_R.GetString("ListText"), 80, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Fills the list with the saved conditions of the current view mode, newest first; the
        /// row id is kept in each item's Tag. A group database without the table shows an empty
        /// list and a message.
        /// </summary>
        private void LoadList()
        {
            listQuery.Items.Clear();
            if (!File.Exists(m_DbPath))
            {
                return;
            }
            DataTable dt = null;
            try
            {
                dt = BllQueryCondition.Instance().GetSelectList(m_SqlConn, 0, "",
                    "CurrentForms=" + Globle._ShowModel.ToString(), "SaveTime desc");
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "Querycondition LoadList:" + ex.Message);
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataRow row in dt.Rows)
            {
                string[] sub = new string[6];
                sub[0] = row["SaveName"].ToString();
                sub[1] = row["SaveTime"].ToString();
                sub[2] = row["CurrentRect"].ToString();
                sub[3] = row["CurrentStartTime"].ToString();
                sub[4] = row["CurrentEndTime"].ToString();
                sub[5] = row["CurrentText"].ToString();
                ListViewItem item = new ListViewItem(sub);
                item.Tag = Convert.ToInt32(row["Id"]);
                listQuery.Items.Add(item);
            }
        }

        /// <summary>
        /// Opens the selected condition: the tree's curve and data views and its file window of
        /// the condition's mode are closed, and a new file window is built from the condition and
        /// docked as a document.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (listQuery.SelectedItems.Count < 1)
            {
                MessageBox.Show(m_R.GetString("MsgSelect"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ModQueryCondition condition = null;
            try
            {
                condition = BllQueryCondition.Instance().GetModel(m_SqlConn, (int)listQuery.SelectedItems[0].Tag);
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "Querycondition btnOpen_Click:" + ex.Message);
            }
            if (condition == null)
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                LoadList();
                return;
            }
            // A condition saved for another group folder (e.g. a moved group) is opened on this one.
            condition.CurrentProLocation = m_ShmPath;

            FrmInstrumentTreeView tree = m_Main._FirstForm.m_instru;
            tree.DisposeResource();
            if (condition.CurrentForms == 0)
            {
                if (tree._SingelFileInfo != null)
                {
                    tree._SingelFileInfo.Dispose();
                    tree._SingelFileInfo = null;
                }
                tree._SingelFileInfo = new FrmSingleFileInfoMange(m_Main, condition, this);
                tree._SingelFileInfo.Show(m_Main.DockPanelMain, DockState.Document);
                tree._SingelFileInfo.Activate();
            }
            else
            {
                if (tree._FileInfo != null)
                {
                    tree._FileInfo.Dispose();
                    tree._FileInfo = null;
                }
                tree._FileInfo = new FrmFileInfoMange(condition, this);
                tree._FileInfo.m_Main = m_Main;
                tree._FileInfo.Show(m_Main.DockPanelMain, DockState.Document);
                tree._FileInfo.Activate();
            }
            this.Close();
        }

        /// <summary>
        /// Deletes the selected condition after asking.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listQuery.SelectedItems.Count < 1)
            {
                MessageBox.Show(m_R.GetString("MsgSelect"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (MessageBox.Show(m_R.GetString("MsgDelete"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                BllQueryCondition.Instance().Delete(m_SqlConn, (int)listQuery.SelectedItems[0].Tag);
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "Querycondition btnDelete_Click:" + ex.Message);
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            LoadList();
        }

        private void listQuery_DoubleClick(object sender, EventArgs e)
        {
            btnOpen_Click(sender, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
