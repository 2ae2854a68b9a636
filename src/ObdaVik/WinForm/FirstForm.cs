/*
 * Lists the project groups recorded in the history configuration database in a docked page, and
 * drives creating, loading, opening, backing up, restoring and deleting them. RefurbishListView
 * rebuilds the columns and rows from the database, writes the selection back through SelectPro,
 * and opens the selected row through OpenPro2. OpenPro2 disposes the main form's open views and
 * reloads the instrument tree. Each row carries its record in list fields: the Id in ToolTipText,
 * the key in Name, the state in Tag, and the name, creation time and folder in sub-items 1 to 3.
 * Several methods rebuild a ModProjectMain from these fields. Dropped and restored folders are
 * checked against their configuration database and XML description file before they are
 * registered, and the toolbar, context menu and MainForm menus are enabled together from the
 * selected row's state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using UpdateDatabase;
using System.Xml;
using Model.DB;
using Model.DB.ProjectCfg;
using Assistant;
using ObdaVik.WinForm.SolutionForms;
using Bll.ProjectCfg;
using WeifenLuo.WinFormsUI.Docking;

namespace ObdaVik.WinForm
{
    /// <summary>
    /// 方案工具界面类 20100308
    /// </summary>
    public class FirstForm : DockContent
    {
        /// <summary>
        /// mainform
        /// </summary>
        public MainForm m_Main = null;
        Panel panel1;
        ToolStrip toolStrip1;
        ToolStripButton toolNew;
        ToolStripButton toolOpen;
        ToolStripButton toolBackup;
        ToolStripButton toolDelete;
        /// <summary>
        /// 资源管理器
        /// </summary>
        System.Resources.ResourceManager m_Rm = null;
        /// <summary>
        /// 上下文菜单
        /// </summary>
        ContextMenuStrip contextMenuStrip1;
        ToolStripMenuItem ToolStripMenuItemNewPro;
        ToolStripMenuItem ToolStripMenuItemOpenPro;
        ToolStripMenuItem ToolStripMenuItemRecoverPro;
        ToolStripMenuItem ToolStripMenuItemBakFile;
        ToolStripMenuItem ToolStripMenuItemDelPro;
        ToolStripMenuItem ToolStripMenuItemOpenProFolder;
        ToolStripButton toolStripButton1;
        ToolStripMenuItem 导入仪表组ToolStripMenuItem;
        /// <summary>
        /// Import dialog for dropped HDA and HIS files. It is kept between drops and created again
        /// when it is null or has been disposed.
        /// </summary>
        public FrmDropForm1 m_form1 = null;////20111111
        /// <summary>
        /// 树形选择框
        /// </summary>
        public FrmInstrumentTreeView m_instru = null;
        /// <summary>
        /// Taken from MainForm.g_AppPara in the constructor. It supplies DirectoryPath and
        /// HisConfigSqlConn for every database call below.
        /// </summary>
        AppPara m_AppPara = null;
        public ListView listViewMain;
        /// <summary>
        /// Sub-item indexes of the columns built in GetListViewHeader. Column 0 is the icon column
        /// with empty text, so the name, creation time and folder sit at 1, 2 and 3, and
        /// GetListViewData, SelectPro, OpenPro2 and the menu handlers all read the rows through
        /// these.
        /// </summary>
        readonly int ProNameSubItemNum = 1;
        readonly int CreateTimeSubItemNum = 2;
        readonly int ProPathSubItemNum = 3;
        /// <summary>
        /// 方案管理器
        /// </summary>
        public ProManager.ProManager proManger = new ProManager.ProManager();
        /// <summary>
        /// One wait form shared by backup and restore. It is shown before long work and hidden
        /// before each message box or return in those paths.
        /// </summary>
        WaitForm _wait = new WaitForm();
        StatusStrip statusStrip1;
        ToolStripStatusLabel toolStripStatusLabel1;
        public ToolStripButton toolComeback;
        ImageList imageList1;
        string DefPro = "默认仪表组";
        /// <summary>
        /// Holds the folder of the last description file passed to FileDropShm.
        /// </summary>
        string _ShmPath = "";
        /// <summary>
        /// Designer container that owns the image list and the context menu, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// FirstForm构造函数
        /// </summary>
        /// <param name="mainFrom"></param>
        public FirstForm(MainForm mainFrom)
        {
            // Must run first, because LoadResource and RefurbishListView use the controls created
            // here.
            InitializeComponent();
            m_Main = mainFrom;
            m_Rm = new System.Resources.ResourceManager(typeof(FirstForm));
            // Must be set before RefurbishListView, which builds its connection strings from
            // DirectoryPath.
            this.m_AppPara = m_Main.g_AppPara;
            LoadResource();
            // Fills the list and opens the selected group while the form is still being built.
            RefurbishListView();

            // The page can only sit in the document area, and end users cannot re-dock it.
            this.DockHandler.DockAreas = DockAreas.Document;

            // Closing hides the page instead of disposing it, so MainForm keeps working with this
            // same instance. The close button is removed as well.
            base.HideOnClose = true;
            this.DockHandler.AllowEndUserDocking = false;
            this.DockHandler.HideOnClose = true;
            this.DockHandler.CloseButton = false;
        }

        /// <summary>
        /// 加载资源文件信息 20100308
        /// </summary>
        public void LoadResource()
        {
            // Texts are looked up by key in the resources embedded for the FirstForm type.
            // ResourceManager.GetString returns null for a missing key, which leaves that control
            // without text.
            this.Text = m_Rm.GetString("MainText");
            toolStripStatusLabel1.Text = m_Rm.GetString("ToolStripStatusLabel1");
            toolNew.Text = m_Rm.GetString("ToolNewProject");
            toolOpen.Text = m_Rm.GetString("ToolOpenProject");
            toolBackup.Text = m_Rm.GetString("ToolSaveProject");
            toolComeback.Text = m_Rm.GetString("ToolComeBackProject");
            toolDelete.Text = m_Rm.GetString("ToolDeleteProject");             // 删除方案
            // The context menu items reuse the toolbar keys, so both surfaces show the same
            // wording.
            ToolStripMenuItemNewPro.Text = m_Rm.GetString("ToolNewProject");
            ToolStripMenuItemOpenPro.Text = m_Rm.GetString("ToolOpenProject");
            ToolStripMenuItemBakFile.Text = m_Rm.GetString("ToolSaveProject");
            ToolStripMenuItemRecoverPro.Text = m_Rm.GetString("ToolComeBackProject");
            ToolStripMenuItemDelPro.Text = m_Rm.GetString("ToolDeleteProject");
            //提示

            toolNew.ToolTipText = m_Rm.GetString("toolNewToolTipText");
            // Only some tooltips are set from resources; the others keep the designer text.
            toolOpen.ToolTipText = m_Rm.GetString("toolOpenToolTipText");
            toolStripButton1.ToolTipText = m_Rm.GetString("toolStripButton1ToolTipText");
            ToolStripMenuItemOpenProFolder.Text = m_Rm.GetString("ToolStripMenuItemOpenProFolder");
            导入仪表组ToolStripMenuItem.Text = m_Rm.GetString("导入仪表组ToolStripMenuItem");
        }

      
        /// <summary>
        /// 表格按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void listViewMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress reports Enter as '\r'. It goes through the same confirmation as the Open
            // button.
            if (e.KeyChar == '\r')
            {
                OpenPro();//'\r'=‘回车’键
            }
            else if (e.KeyChar == '.')//删除方案
            {
                // The '.' key takes the same delete path as the toolbar, including the main form
                // check and the FrmDelProForm dialog.
                DeleteProjectEvent();
            }
        }

        /// <summary>
        /// listViewMain double click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewMain_DoubleClick(object sender, EventArgs e)
        {
            // OpenPro asks for confirmation first. SelectPro then runs whether the user answered
            // yes or no, so the clicked row is stored as the selected one either way.
            OpenPro();
            SelectPro();
        }

        /// <summary>
        /// 选择启动方案
        /// </summary>
        public void SelectPro()
        {
            // Writes every row back to the history configuration database. The selected row gets
            // SelectState ENABLE and the rest NOT_ENABLE, and the next GetListViewData reselects
            // the row from that flag.
            foreach (ListViewItem item in listViewMain.Items)
            {
                ModProjectMain Pro = new ModProjectMain();
                // ToolTipText holds the record Id set in GetListViewData. Text that is not a
                // number makes int.Parse throw FormatException here.
                Pro.Id = int.Parse(item.ToolTipText);
                Pro.ProName = item.SubItems[ProNameSubItemNum].Text;
                Pro.ShmKey = item.Name;
                Pro.CreateTime = item.SubItems[CreateTimeSubItemNum].Text;
                Pro.ShmPath = item.SubItems[ProPathSubItemNum].Text;
                // Tag holds the integer state stored by GetListViewData, so the row's current
                // state is written back unchanged.
                Pro.State = int.Parse(item.Tag.ToString());
                if (item.Selected)
                {
                    Pro.SelectState = STATE.ENABLE;
                    // Tells the main form which row index is the active group.
                    m_Main.ProSelectIndex = item.Index;
                    // The connection string is the history configuration database under
                    // DirectoryPath. The record is updated by UpdateByPathAndKey from the folder
                    // and key in Pro.
                    BllProjectMain.Instance().UpdateByPathAndKey(HIS_DB.GetSqlConn(m_AppPara.DirectoryPath) + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH, Pro);

                }
                else
                {
                    Pro.SelectState = STATE.NOT_ENABLE;
                    BllProjectMain.Instance().UpdateByPathAndKey(HIS_DB.GetSqlConn(m_AppPara.DirectoryPath) + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH, Pro);
                }
            }
        }

        /// <summary>
        /// listViewMain Mouse click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewMain_MouseUp(object sender, MouseEventArgs e)
        {
            // Runs on every mouse release, so the enabled controls follow the row under the
            // current selection.
            if (((ListView)sender).SelectedItems.Count > 0)
            {
                // A temporary group (TEMP_PR0) first gets everything enabled. Then backup,
                // restore, the main form's backup, restore and time items, and its other menus are
                // switched off.
                if (int.Parse(((ListView)sender).SelectedItems[0].Tag.ToString()) == Assistant.STATE.TEMP_PR0)
                {
                    SetContrEnable(true, true);
                    toolBackup.Enabled = false;
                    toolComeback.Enabled = false;
                    ToolStripMenuItemBakFile.Enabled = false;
                    ToolStripMenuItemRecoverPro.Enabled = false;
                    m_Main.BakToolStripMenuItem.Enabled = false;
                    m_Main.ReToolStripMenuItem.Enabled = false;
                    m_Main.toolStripTime.Enabled = false;
                    m_Main.SetMenuAndToolMenuEnable(false);
                }
                else
                {
                    // Any other state enables the toolbar, the context menu and the main form
                    // menus together.
                    SetContrEnable(true, true);
                    m_Main.BakToolStripMenuItem.Enabled = true;
                    m_Main.ReToolStripMenuItem.Enabled = true;
                    m_Main.toolStripTime.Enabled = true;
                    m_Main.SetMenuAndToolMenuEnable(true);
                }
                ((ListView)sender).ContextMenuStrip = contextMenuStrip1;
            }
            else
            {
                // With nothing selected, SetContrEnable(false, false) turns off the row actions.
                // Because its second branch writes !isEnable there, it turns New and Restore on.
                SetContrEnable(false, false);
                m_Main.BakToolStripMenuItem.Enabled = false;
                m_Main.ReToolStripMenuItem.Enabled = true;
                ((ListView)sender).ContextMenuStrip = contextMenuStrip1;
            }
        }
        /// <summary>
        /// 可拖到labelview中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewMain_DragEnter(object sender, DragEventArgs e)
        {
			
            // In mode 0, file drops show the copy cursor and other data shows none. In mode 1 the
            // effect is left as the framework set it.
            if (Globle._ShowModel == 0) // 1-售电仪表数据分析软件，电能计量点模式  0-售电实测软件模式
            {
                // FileDrop is the format Explorer uses for dragged files and folders.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;//设置拖入控件的虚拟图标  
                }
                else
                {
                    e.Effect = DragDropEffects.None;//拖动操作的目标放置是不允许的  
                }
            }
        }
        /// <summary>
        /// 可拖到labelview中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewMain_DragDrop(object sender, DragEventArgs e)
        {
            // Each dropped path is handled on its own, so a drop can mix description files, HDA or
            // HIS files and folders.
            string ext = string.Empty;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // FileDrop data is an array of full paths, one for each dragged item.
                string[] CaseFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                for (int i = 0; i < CaseFiles.Length; i++)
                {
                    if (File.Exists(CaseFiles[i]))
                    {
                        // Path.GetExtension keeps the leading dot. The SHM check compares the
                        // lowercased extension, while the HDA and HIS checks compare the
                        // uppercased one.
                        ext = Path.GetExtension(CaseFiles[i]);
                        if (ext.ToLower().Equals(FILE_BACK.SHM))
                        {
                            e.Effect = DragDropEffects.None;
                            // Passing false makes FileDropShm show its duplicate message. A true
                            // result means the folder reached the add step.
                            if (FileDropShm(CaseFiles[i], false))
                            {
                                RefurbishListView();
                            }
                        }
                        if (ext.ToUpper().Equals(FILE_BACK.HDA))
                        {

                            // The import dialog is created when none exists or the old one has
                            // been disposed. It is then shown modally, which blocks the drop loop
                            // until it closes.
                            if (m_form1 == null || m_form1.IsDisposed)
                                m_form1 = new FrmDropForm1(CaseFiles[i], FILE_BACK.HDA, m_Main);
                            e.Effect = DragDropEffects.None;//拖动操作的目标放置是不允许的  
                            m_form1.ShowDialog();
                        }
                        if (ext.ToUpper().Equals(FILE_BACK.HIS))
                        {

                            if (m_form1 == null || m_form1.IsDisposed)
                                m_form1 = new FrmDropForm1(CaseFiles[i], FILE_BACK.HIS, m_Main);
                            e.Effect = DragDropEffects.None;//拖动操作的目标放置是不允许的  
                            m_form1.ShowDialog();
                        }
                       
                    }
                    else if (Directory.Exists(CaseFiles[i]))
                    {
                        // For a folder, every file directly inside it that matches SHM_ALL is
                        // tried; GetFiles without a SearchOption does not look in subfolders. The
                        // list is refreshed once when num shows at least one success.
                        e.Effect = DragDropEffects.None;
                        int num = 0;
                        DirectoryInfo di = new DirectoryInfo(CaseFiles[i]);
                        foreach (var item2 in di.GetFiles(FILE_BACK.SHM_ALL))
                        {
                            if (FileDropShm(item2.FullName, false))
                            {
                                num++;
                            }
                        }
                        if (num > 0)
                        {
                            RefurbishListView();
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Registers the folder that holds a dropped description file. It first runs Updatebase on
        /// the folder. It then requires the folder's configuration database and a key that matches
        /// both the XML file and that database's first record, rejects a folder already registered
        /// under the same key, adds the record and writes the new Id back into the folder. Each
        /// rejection shows a message and returns false. Reaching the add step returns true whatever
        /// AddNoReturn reports.
        /// </summary>
        public bool FileDropShm(string strPath, bool isFirstDef)
        {
            // The project folder is the folder of the dropped file. Paths from Mono's file
            // dialogs, drops and command lines use '/', so either separator ends the folder.
            string path = strPath.Substring(0, strPath.LastIndexOfAny(new char[] { '\\', '/' }));

            // Kept in a field so other members of the form can see the last dropped folder.
            _ShmPath = path;
            Updatebase up = new Updatebase();

            // Updatebase runs on the folder, with the template path under the program's startup
            // folder, before any checks, so a rejected folder has still been through it.
            up.UpdateSqlSever(path, Application.StartupPath + HIS_DB.DB_TP_PATH);

            // This path is checked for existence here, while updateProDBID below uses
            // HIS_DB.PROJECT_CONFIG_PATH in its connection string.
            string proconfigPath = path + KEY_HIS.HIS_PROJECT_CONFIG_PATH;
            if (!File.Exists(proconfigPath))
            {
                MessageBox.Show(m_Rm.GetString("MsgProjectConfigDBNotExist").Replace(KEY_HIS.ADAPTER_REPLACE, proconfigPath), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // GetXmlNodeValue returns null when the file cannot be loaded or has no key node, and
            // ToString then throws out of this method.
            string ShmKey = GetXmlNodeValue(strPath, SHM_XML_NODE.SHM_KEY).ToString();
            ModProjectMain modpro = new ModProjectMain();
            // Reads the first record of the folder's configuration database into modpro. A false
            // result stops the import with the database error message.
            if (!BllProjectMain.Instance().GetTop1Model(HIS_DB.GetSqlConn(proconfigPath), ref modpro))
            {
                MessageBox.Show(m_Rm.GetString("MsgProjectConfigDBError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // The key in the description file must equal the key stored in the folder's database.
            // A mismatch rejects the drop.
            if (!ShmKey.Equals(modpro.ShmKey))
            {
                MessageBox.Show(m_Rm.GetString("MsgProjectShmKeyError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // A listed path that the program built with '\' names the same folder as the '/' path
            // of Mono's dialogs: the listed spelling is the one compared and stored.
            foreach (ModProjectMain listed in BllProjectMain.Instance().getListByStateBigThanNotEnable(m_AppPara.HisConfigSqlConn))
                if (listed.ShmPath.Replace('\\', '/') == path.Replace('\\', '/')) path = listed.ShmPath;
            modpro.ShmPath = path;
            // With the listed spelling in place, a folder already registered under the same key
            // counts as a duplicate whichever separator was dropped.
            if (BllProjectMain.Instance().getCountByShmKeyAndShmPath(m_AppPara.HisConfigSqlConn, ShmKey, path) > 0)
            {
                // isFirstDef stops the message for groups the program registers itself, but the
                // result is still false.
                if (!isFirstDef)//方案中自带的方案不用提示
                    MessageBox.Show(m_Rm.GetString("MsgProjectShmKeyExist"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (BllProjectMain.Instance().AddNoReturn(m_AppPara.HisConfigSqlConn, modpro))
            {
                // The new record's Id is taken as the largest Id after the insert.
                int id = BllProjectMain.Instance().GetMaxId(m_AppPara.HisConfigSqlConn);

                // The Id is written into the folder's own project database. isBreakPro later
                // filters that folder's groups by ProjectMainId, so it relies on this value.
                BllProjectDB.Instance().updateProDBID(HIS_DB.ACCESS_DB_DEFCONN + path + HIS_DB.PROJECT_CONFIG_PATH, id);
                RefurbishListView();
            }
            return true;
        }


        /// <summary>
        /// 新建工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolNew_Click(object sender, EventArgs e)
        {
            // A modal dialog; see NewProjectEvent.
            NewProjectEvent();
        }

        /// <summary>
        /// 打开方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolOpen_Click(object sender, EventArgs e)
        {
            OpenPro();
        }
        /// <summary>
        /// 工具条删除方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolDelete_Click(object sender, EventArgs e)
        {
            DeleteProjectEvent();
        }
        /// <summary>
        /// 工具条备份方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolBackup_Click(object sender, EventArgs e)
        {
            SaveProjectEvent();
        }

        /// <summary>
        /// 工具条恢复方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolComeback_Click(object sender, EventArgs e)
        {
            ReCoverPro();
        }

        ///<summary>
        ///恢复方案
        /// </summary>
        public void ReCoverPro()
        {
            // Restores a zipped backup. The user picks the archive and a target folder, and the
            // archive is unzipped into a subfolder named after it. The group is then registered,
            // or its existing record updated, and opened. Any exception ends in the generic error
            // message.
            string ObstinateFileName = string.Empty;
            string FileSource = string.Empty;
            string FileDepth = string.Empty;
            string fileList = string.Empty;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = m_AppPara.DirectoryPath;
            openFileDialog.Title = m_Rm.GetString("TitleOdlComeBackProject");
            openFileDialog.Filter = m_Rm.GetString("FilterOdlComeBackProject");
            try
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The wait form is shown before the folder dialog, so every exit below has to
                    // hide it.
                    _wait.Show(m_Rm.GetString("strWait2"));
                    FileSource = openFileDialog.FileName.ToString();
                    FolderDialog fd = new FolderDialog();

                    if (fd.DisplayDialog() == DialogResult.OK)
                    {
                        // The restore folder is named after the archive up to its first dot. For
                        // example, "GroupA.v1.zip" gives "GroupA". Mono's file dialog gives a
                        // path with '/', so either separator ends the folder part.
                        ObstinateFileName = FileSource.Substring(FileSource.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                        // An archive name without a dot gives IndexOf -1, so Substring throws and
                        // the catch below shows the generic error.
                        ObstinateFileName = ObstinateFileName.Substring(0, ObstinateFileName.IndexOf("."));
                        // A drive root such as "D:\" is three characters and already ends in a
                        // separator. "D:\" with "GroupA" gives "D:\GroupA", while "D:\Data" gives
                        // "D:\Data\GroupA".
                        if (fd.Path.ToString().Length > 3)
                        {
                            FileDepth = fd.Path.ToString() + "\\" + ObstinateFileName;                 //拷贝路径
                        }
                        else
                        {
                            FileDepth = fd.Path.ToString() + ObstinateFileName;                 //拷贝路径
                        }
                    }
                    else
                    {
                        // Cancelling the folder dialog hides the wait form and ends the restore
                        // without unzipping.
                        ObstinateFileName = FileSource.Substring(FileSource.LastIndexOf("\\") + 1);
                        FileDepth = FileSource.Substring(0, FileSource.LastIndexOf("\\")) + ObstinateFileName.Substring(0, ObstinateFileName.IndexOf("."));
                        _wait.Hide();
                        return;
                    }
                    // An existing target folder needs confirmation. No aborts, and Yes unzips into
                    // the existing folder.
                    if (System.IO.Directory.Exists(FileDepth))
                    {
                        if (MessageBox.Show(m_Rm.GetString("MsgComeBackPathExist").Replace(KEY_HIS.ADAPTER_REPLACE, FileDepth), m_Rm.GetString("MsgAbout"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            _wait.Hide();
                            return;
                        }
                    }

                    int flag = 0;
                    // flag explains a failed unzip: -1 is a general error, 1 an empty archive and
                    // 2 a missing one. Any other value leaves the message empty.
                    if (!CurrFun.UnZipFile(FileSource, FileDepth, ref flag))
                    {
                        string msg = string.Empty;
                        switch (flag)
                        {
                            case -1: msg = m_Rm.GetString("MsgUnZipError"); break;
                            case 1: msg = m_Rm.GetString("MsgUnZipEmptyError"); break;
                            case 2: msg = m_Rm.GetString("MsgUnZipNotExistError"); break;

                        }
                        MessageBox.Show(msg, this.m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                        _wait.Hide();
                        return;
                    }
                    // The result is passed to GetXmlNodeValue as the path of the description file
                    // found in the restored folder.
                    fileList = CurrFun.GetFiles(FileDepth, FILE_BACK.SHM_ALL);

                    Updatebase up = new Updatebase();
                    // The restored folder goes through Updatebase, as a dropped one does, before
                    // its files are read.
                    up.UpdateSqlSever(FileDepth, Application.StartupPath + HIS_DB.DB_TP_PATH);

                    ModProjectMain Pro = new ModProjectMain();
                    Pro.CreateTime = GetXmlNodeValue(fileList, SHM_XML_NODE.CREATE_TIME).ToString();
                    Pro.ModifyTime = GetXmlNodeValue(fileList, SHM_XML_NODE.MODIFY_TIME).ToString();
                    Pro.ShmPath =  FileDepth;
                    Pro.ShmKey = GetXmlNodeValue(fileList, SHM_XML_NODE.SHM_KEY).ToString();
                    // ENABLE is only the starting state. Once the folder's files are checked,
                    // isBreakPro decides between BRAK_PRO and ENABLE.
                    Pro.State = STATE.ENABLE;
                    Pro.ProName = GetXmlNodeValue(fileList, SHM_XML_NODE.PRO_NAME).ToString();
                    // A folder already registered under the same key reuses that record's Id. Its
                    // project database is stamped with the Id and its state recomputed, then the
                    // list is refreshed and the group opened before the user is told it already
                    // existed.
                    if (BllProjectMain.Instance().getCountByShmKeyAndShmPath(m_AppPara.HisConfigSqlConn, Pro.ShmKey, Pro.ShmPath) > 0)
                    {
                        int proId = BllProjectMain.Instance().GetProId(m_AppPara.HisConfigSqlConn, Pro.ShmKey, Pro.ShmPath);

                        if (System.IO.File.Exists(FileDepth + KEY_HIS.HIS_PROJECT_CONFIG_PATH))
                        {
                            BllProjectDB.Instance().updateProDBID(HIS_DB.ACCESS_DB_DEFCONN + FileDepth + KEY_HIS.HIS_PROJECT_CONFIG_PATH, proId);
                            if (isBreakPro(proId, FileDepth))
                            {
                                BllProjectMain.Instance().UpdateStateById(m_AppPara.HisConfigSqlConn, proId, STATE.BRAK_PRO);
                            }
                            else
                            {
                                BllProjectMain.Instance().UpdateStateById(m_AppPara.HisConfigSqlConn, proId, STATE.ENABLE);
                            }

                            this.RefurbishListView();
                            OpenPro2();
                            _wait.Hide();
                            MessageBox.Show(m_Rm.GetString("MsgProjectIsExist"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // When the configuration file is missing, the existing record is left
                            // as it was.
                            _wait.Hide();
                        }
                    }
                    else
                    {

                        // A new record is added and its Id taken as the largest Id. If the
                        // restored folder lacks its configuration file, the record is deleted
                        // again and the error is shown.
                        if (BllProjectMain.Instance().AddNoReturn(m_AppPara.HisConfigSqlConn, Pro))
                        {
                            int proId = BllProjectMain.Instance().GetMaxId(m_AppPara.HisConfigSqlConn);

                            if (System.IO.File.Exists(FileDepth + KEY_HIS.HIS_PROJECT_CONFIG_PATH))
                            {
                                BllProjectDB.Instance().updateProDBID(HIS_DB.ACCESS_DB_DEFCONN + FileDepth + KEY_HIS.HIS_PROJECT_CONFIG_PATH, proId);
                                if (isBreakPro(proId, FileDepth))
                                {
                                    BllProjectMain.Instance().UpdateStateById(m_AppPara.HisConfigSqlConn, proId, STATE.BRAK_PRO);
                                }
                                else
                                {
                                    BllProjectMain.Instance().UpdateStateById(m_AppPara.HisConfigSqlConn, proId, STATE.ENABLE);
                                }
                                this.RefurbishListView();
                                OpenPro2();
                            }
                            else
                            {
                                BllProjectMain.Instance().Delete(m_AppPara.HisConfigSqlConn, proId);
                                MessageBox.Show(m_Rm.GetString("MsgProjectErro"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }

                    // Hides the wait form for the success paths.
                    _wait.Hide();

                }
                else
                {
                    // Cancelling the archive dialog ends the restore.
                    _wait.Hide();
                    return;
                }

            }
            catch
            {
                // Any exception in the steps above, including a path without a dot or separator,
                // ends here with the generic message.
                MessageBox.Show(m_Rm.GetString("MsgProjectErro"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                _wait.Hide();
            }

        }

        ///<summary>
        /// 判断是失败方案
        /// </summary>
        private bool isBreakPro(int proId, string shmpath)
        {
            // Lists the groups stored in the folder's project database for this Id. The method
            // returns true as soon as one group's meter configuration file is missing; for DBName
            // "G1" that is shmpath + "\G1" + METER_CONFIG_PATH. A null or empty table returns
            // false.
            DataTable dgmList = BllProjectDB.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + shmpath + HIS_DB.PROJECT_CONFIG_PATH, 0, "", "ProjectMainId=" + proId.ToString(), "");//获取工程下仪表组数据列表
            if (dgmList == null)
            {
                return false;
            }
            else if (dgmList.Rows.Count == 0)
            {
                return false;
            }
            foreach (DataRow item in dgmList.Rows)
            {
                if (!File.Exists(shmpath + "\\" + item["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 新建一个方案 20100308
        /// </summary>
        protected void NewProjectEvent()
        {
            // Modal dialog. This method does not refresh the list itself.
            FrmNewProject newPrjForm =  new FrmNewProject(m_Main);
            newPrjForm.ShowDialog();
        }

        /// <summary>
        /// 打开方案 20100308
        /// </summary>
        public void OpenPro2()
        {
            try
            {

                // Disposes the main form's curve, data and multi-curve views along with their
                // child forms, and nulls the references so the next group gets new instances.
                if (m_Main._Curve != null)
                {
                    m_Main._Curve.frmChinfo.Dispose();
                    m_Main._Curve.Dispose();
                    m_Main._Curve.frmChinfo = null;
                    m_Main._Curve = null;
                }

                if (m_Main._Data != null)
                {
                    m_Main._Data.Dispose();
                    m_Main._Data = null;
                }

                if (m_Main._mulCurve != null)
                {
                    m_Main._mulCurve.Dispose();
                    m_Main._mulCurve.m_frmchl.Dispose();
                    m_Main._mulCurve.m_frmchl = null;
                    m_Main._mulCurve = null;
                }

                // Only the tree view's file info forms are disposed. The tree form itself is
                // reused below.
                if (m_Main._FirstForm.m_instru != null)
                {
                    if (m_Main._FirstForm.m_instru._FileInfo != null)
                    {
                        m_Main._FirstForm.m_instru._FileInfo.Dispose();
                    }
                    if (m_Main._FirstForm.m_instru._SingelFileInfo != null)
                    {
                        m_Main._FirstForm.m_instru._SingelFileInfo.Dispose();
                    }
                }

                // With an empty list nothing is opened, and the page only takes the focus.
                if (listViewMain.Items.Count > 0)
                {
                    // With no selection the last row is selected, the same fallback
                    // GetListViewData uses.
                    if (listViewMain.SelectedItems.Count == 0)
                    {
                        listViewMain.Items[listViewMain.Items.Count - 1].Selected = true;
                        listViewMain.Items[listViewMain.Items.Count - 1].ImageIndex = 0;
                    }
                    else
                    {
                        listViewMain.Items[listViewMain.SelectedItems[0].Index].ImageIndex = 0;
                    }
                    // Rebuilds the record from the selected row's fields, in the layout described
                    // for SelectPro.
                    ModProjectMain Pro = new ModProjectMain();
                    Pro.Id = int.Parse(listViewMain.SelectedItems[0].ToolTipText);
                    Pro.ProName = listViewMain.SelectedItems[0].SubItems[this.ProNameSubItemNum].Text;
                    Pro.ShmKey = listViewMain.SelectedItems[0].Name;
                    Pro.CreateTime = listViewMain.SelectedItems[0].SubItems[this.CreateTimeSubItemNum].Text;
                    Pro.ShmPath = listViewMain.SelectedItems[0].SubItems[this.ProPathSubItemNum].Text;
                    Pro.State = int.Parse(listViewMain.SelectedItems[0].Tag.ToString());
                    if (listViewMain.SelectedItems[0].Selected)
                    {
                        // A temporary group turns off the main form menus and gets no SelectState
                        // here.
                        if (Pro.State == STATE.TEMP_PR0)
                            m_Main.SetMenuAndToolMenuEnable(false);
                        else
                            Pro.SelectState = STATE.ENABLE;
                    }
                    else
                    {
                        Pro.SelectState = STATE.NOT_ENABLE;
                    }
                    // The state is recomputed from disk. A missing configuration file or meter
                    // file gives BRAK_PRO, and a name equal to the DEF_METER_GROUP resource gives
                    // DEF_PRO. TEMP_PR0 is kept, and anything else becomes ENABLE.
                    if (File.Exists(Pro.ShmPath + HIS_DB.PROJECT_CONFIG_PATH))
                    {
                        if (isBreakPro(Pro.Id, Pro.ShmPath))
                        {
                            Pro.State = Assistant.STATE.BRAK_PRO;
                        }
                        else
                        {
                            if (Pro.ProName == m_Rm.GetString("DEF_METER_GROUP"))
                                Pro.State = Assistant.STATE.DEF_PRO;
                            else
                            {
                                if (Pro.State == STATE.TEMP_PR0)
                                    Pro.State = Assistant.STATE.TEMP_PR0;
                                else
                                    Pro.State = Assistant.STATE.ENABLE;
                            }
                        }
                    }
                    else
                    {
                        Pro.State = Assistant.STATE.BRAK_PRO;
                    }
                    // The tree view is created when missing and docked on the left of the main
                    // dock panel.
                    if (m_instru == null || m_instru.IsDisposed)
                        this.m_instru = new FrmInstrumentTreeView(m_Main);
                    // Records the opened group's Id in the project manager.
                    proManger.SelectProID = Pro.Id;
                    m_instru.Show(m_Main.DockPanelMain, DockState.DockLeft);
                    m_instru.InitTreeViewList(Pro);
                    // Mode 1 selects the first third-level node directly. A tree without it
                    // throws, which is handled by the catch below.
                    if (Globle._ShowModel == 1)  //  1-售电仪表数据分析软件，电能计量点模式  0-售电实测软件模式
                    {
                        m_instru.treeViewGuid.SelectedNode = m_instru.treeViewGuid.Nodes[0].Nodes[0].Nodes[0];

                    }
                    else
                    {
                        // Mode 0 checks the second level for a first child before selecting it.
                        if (m_instru.treeViewGuid.Nodes[0].Nodes[0] != null)
                            if (m_instru.treeViewGuid.Nodes[0].Nodes[0].FirstNode != null)
                                m_instru.treeViewGuid.SelectedNode = m_instru.treeViewGuid.Nodes[0].Nodes[0].Nodes[0];

                    }

                    // Acts on the node just selected, so it has to follow the selection.
                    m_instru.FileClick();
                    // Stores the recomputed state and selection flag for this record.
                    BllProjectMain.Instance().UpdateByPathAndKey(HIS_DB.GetSqlConn(m_AppPara.DirectoryPath) + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH, Pro);

                    // The STATE constants double as image indexes: the selected row gets
                    // NOT_ENABLE and the others ENABLE.
                    foreach (ListViewItem item in listViewMain.Items)
                    {
                        if (item.Selected)
                        {
                            item.ImageIndex = STATE.NOT_ENABLE;

                        }
                        else
                        {
                            item.ImageIndex = STATE.ENABLE;
                        }

                    }
                }
                this.Focus();
            }
            catch
            {
                // Any failure while opening only resets the row icons the same way; no message is
                // shown.
                foreach (ListViewItem item in listViewMain.Items)
                {
                    if (item.Selected)
                    {
                        item.ImageIndex = STATE.NOT_ENABLE;
                    }
                    else
                    {
                        item.ImageIndex = STATE.ENABLE;
                    }

                }
            }

        }

        /// <summary>
        /// 打开方案 20100308
        /// </summary>
        public void OpenPro()
        {
            // The question comes from the OpenPro resource. Answering No leaves the current group
            // open.
            if (MessageBox.Show(m_Rm.GetString("OpenPro"), m_Rm.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            { }
            else
                OpenPro2();
        }

        /// <summary>
        /// 保存方案为压缩文件 20100308
        /// </summary>
        public void SaveProjectEvent()
        {
            // Zips the selected group's folder into a file the user names. With no selection it
            // shows a prompt.
            if (listViewMain.SelectedItems.Count > 0)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                //"设置备份文件路径"
                saveFileDialog.Title = m_Rm.GetString("SaveFileDialogTitle");
                saveFileDialog.Filter = m_Rm.GetString("SaveFileDialogFilter");
                // FilterIndex counts from 1, so this picks the second entry of the resource
                // filter.
                saveFileDialog.FilterIndex = 2;
                saveFileDialog.RestoreDirectory = true;
                // The default file name is the name column after its last backslash, plus SHM_ZIP.
                // A name with no backslash gives LastIndexOf -1 and keeps the whole text; "Line3"
                // becomes "Line3" + SHM_ZIP.
                saveFileDialog.FileName = listViewMain.SelectedItems[0].SubItems[this.ProNameSubItemNum].Text.ToString().Substring(listViewMain.SelectedItems[0].SubItems[this.ProNameSubItemNum].Text.ToString().LastIndexOf("\\") + 1) + FILE_BACK.SHM_ZIP;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    _wait.Show(m_Rm.GetString("strWait1"));
                    ///存储备份文件的路径
                    string s_BackupPath = listViewMain.SelectedItems[0].SubItems[this.ProPathSubItemNum].Text.ToString();
                    int flag = 0;
                    // The folder in the path column is zipped as a whole into the chosen file.
                    if (CurrFun.ZipFile(s_BackupPath, saveFileDialog.FileName.ToString()))
                    {
                        _wait.Hide();
                        MessageBox.Show(m_Rm.GetString("MsgZipProjectSuccess"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                    {
                        string msg = string.Empty;
                        switch (flag)
                        {
                            case -1: msg = m_Rm.GetString("MsgZipError"); break;
                            case 3: msg = m_Rm.GetString("MsgZipEmptyError"); break;
                            case 4: msg = m_Rm.GetString("MsgZipNotExistError"); break;
                            default:
                                msg = m_Rm.GetString("MsgZipNotExistError2");
                                break;

                        }
                        _wait.Hide();
                        MessageBox.Show(msg, this.m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                _wait.Hide();
                MessageBox.Show(m_Rm.GetString("MsgSelectProject"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 删除方案 20100308
        /// </summary>
        protected void DeleteProjectEvent()
        {
            // When the main form's check returns true, the delete stops here without a message
            // from this method.
            if (m_Main.CheckRealSoftAndHisSoft())
            {
                return;
            }
            if (listViewMain.SelectedItems.Count > 0)
            {
                // The dialog receives the record Id and folder of the selected row.
                FrmDelProForm proDelete = new FrmDelProForm(m_Main, int.Parse(listViewMain.SelectedItems[0].ToolTipText), listViewMain.SelectedItems[0].SubItems[this.ProPathSubItemNum].Text);
                proDelete.ShowDialog();

            }
            else
            {
                MessageBox.Show(m_Rm.GetString("MsgSelectDeleteProject"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Runs after the dialog closes. An empty list turns off Open, Delete and Backup.
            if (listViewMain.Items.Count == 0)
            {
                toolOpen.Enabled = false;// main form set toolMenu is false when pointer to the LeftView Node,and li status equals open and have child;
                toolDelete.Enabled = false;
                toolBackup.Enabled = false;
            }
        }

        /// <summary>
        /// 方案启动菜单设置为不可用 20100308
        /// </summary>
        /// <param name="isEnable">可用状态true or false</param>
        /// <param name="allSelect">是否是选择所有还是其中选中</param>
        public void SetContrEnable(bool isEnable, bool allSelect)
        {
            // With allSelect, every item here and the main form's backup and restore follow
            // isEnable. Otherwise the row actions follow isEnable and New and Restore get its
            // opposite.
            if (allSelect)
            {
                ToolStripMenuItemNewPro.Enabled = isEnable;
                ToolStripMenuItemRecoverPro.Enabled = isEnable;
                toolNew.Enabled = isEnable;
                toolComeback.Enabled = isEnable;
                ToolStripMenuItemOpenPro.Enabled = isEnable;
                ToolStripMenuItemBakFile.Enabled = isEnable;
                ToolStripMenuItemDelPro.Enabled = isEnable;
                ToolStripMenuItemOpenProFolder.Enabled = isEnable;
                toolOpen.Enabled = isEnable;
                toolDelete.Enabled = isEnable;
                toolBackup.Enabled = isEnable;
                m_Main.BakToolStripMenuItem.Enabled = isEnable;
                m_Main.ReToolStripMenuItem.Enabled = isEnable;
            }
            else
            {
                ToolStripMenuItemOpenPro.Enabled = isEnable;
                ToolStripMenuItemBakFile.Enabled = isEnable;
                ToolStripMenuItemDelPro.Enabled = isEnable;
                ToolStripMenuItemOpenProFolder.Enabled = isEnable;
                toolOpen.Enabled = isEnable;
                toolDelete.Enabled = isEnable;
                toolBackup.Enabled = isEnable;
                ToolStripMenuItemNewPro.Enabled = !isEnable;
                ToolStripMenuItemRecoverPro.Enabled = !isEnable;
                toolNew.Enabled = !isEnable;
                toolComeback.Enabled = !isEnable;
            }

        }

        /// <summary>
        /// Loads the XML file and returns the InnerText of the first child of the root "Config"
        /// element whose name matches. It returns null when the file cannot be loaded, Config is
        /// absent (the null reference is caught), or no child matches.
        /// </summary>
        public static object GetXmlNodeValue(string xmlPath, string xmlnode)
        {
            object o = null;

            try
            {

                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                doc.XmlResolver = null;
                doc.Load(xmlPath);
                XmlNodeList nodes = doc.SelectSingleNode("Config").ChildNodes;
                foreach (XmlNode node in nodes)
                {
                    if (node.Name == xmlnode)
                    {
                        o = node.InnerText;
                        break;
                    }
                }
            }
            catch
            {
            }
            return o;
        }


        /// <summary>
        /// 删除方案 20100308
        /// </summary>
        /// <returns>true or false</returns>
        public bool DelSelectSolution(int Id)
        {
            // Removes only the record in the history configuration database. The group's folder is
            // not touched here.
            bool flag = BllProjectMain.Instance().Delete(m_AppPara.HisConfigSqlConn, Id);
            return flag;
        }

        public bool DelSelectSolution(string ShmKey)
        {
            // Removes records by key instead of by Id.
            bool flag = BllProjectMain.Instance().DeleteByShmKey(m_AppPara.HisConfigSqlConn, ShmKey);
            return flag;
        }

        /// <summary>
        /// 设置列表表头
        /// </summary>
        public void GetListViewHeader()
        {
            // Columns are rebuilt on every refresh. The empty 50-pixel first column holds the row
            // icon, which is why the data sub-items start at 1.
            listViewMain.Columns.Clear();
            listViewMain.Columns.Add("", 50, HorizontalAlignment.Left);
            listViewMain.Columns.Add(m_Rm.GetString("lvProjectName"), 120, HorizontalAlignment.Left);
            listViewMain.Columns.Add(m_Rm.GetString("lvCreateTime"), 200, HorizontalAlignment.Left);
            listViewMain.Columns.Add(m_Rm.GetString("lvShmPath"), 800, HorizontalAlignment.Left);
        }

        /// <summary>
        /// 选择方案可用
        /// </summary>
        public void FocusItem()
        {

            // Focuses the last row. OpenPro2 opens the selected row, or the last row when none is
            // selected.
            if (listViewMain.Items.Count >= 1)
            {
                listViewMain.FocusedItem = listViewMain.Items[listViewMain.Items.Count - 1];
            }
            OpenPro2();
        }

        /// <summary>
        /// 选择方案绑定listview
        /// </summary>
        public void GetListViewData()
        {
            // Reads the records returned by getListByStateBigThanNotEnable from the history
            // configuration database under DirectoryPath.
            List<ModProjectMain> proList = BllProjectMain.Instance().getListByStateBigThanNotEnable(HIS_DB.GetSqlConn(m_AppPara.DirectoryPath)+HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH);

            listViewMain.Items.Clear();
            bool isSelect = false;
            // One array is reused for every row. The ListViewItem constructor turns its strings
            // into sub-items, so each row gets five sub-items and the last is empty.
            string[] item = new string[5];
            foreach (ModProjectMain pro in proList)
            {
                item[0] = "";
                item[ProNameSubItemNum] = pro.ProName;
                item[CreateTimeSubItemNum] = pro.CreateTime;
                item[ProPathSubItemNum] = pro.ShmPath;
                ListViewItem val = new ListViewItem(item, 0);
                // Tag, ToolTipText and Name carry the state, Id and key that SelectPro and
                // OpenPro2 parse back.
                val.Tag = pro.State;
                val.ToolTipText = pro.Id.ToString();
                val.Name = pro.ShmKey;

                // A record flagged ENABLE is selected with icon 0, and others get icon 1.
                if (pro.SelectState == STATE.ENABLE)
                {
                    val.Selected = true;
                    val.ImageIndex = 0;
                    isSelect = true;
                }
                else
                {
                    val.ImageIndex = 1;
                }
                listViewMain.Items.Add(val);
            }
            // When no record is flagged, the last row is selected, so a non-empty list always
            // starts with a selection.
            if (!isSelect)
            {
                if (listViewMain.Items.Count > 0)
                {
                    listViewMain.Items[listViewMain.Items.Count - 1].Selected = true;
                    listViewMain.Items[listViewMain.Items.Count - 1].ImageIndex = 0;
                }
            }

        }

        ///<summary>
        ///转换旧版本方案管理表 
        /// </summary>
        private bool TransformDBFrom71To72(string ShmPath)
        {

            // Creates the table in the folder's project database when the check does not find it.
            // A failed creation returns false.
            if (!BllModbusServerConfig.Instance().CheckTblIsExist(HIS_DB.ACCESS_DB_DEFCONN + ShmPath + HIS_DB.PROJECT_CONFIG_PATH))
            {
                if (!BllModbusServerConfig.Instance().CreateMeterDBTbl(HIS_DB.ACCESS_DB_DEFCONN + ShmPath + HIS_DB.PROJECT_CONFIG_PATH)) return false;

            }
            // Checks the folder's project database for the ModbusSTAdrressID field. Its result
            // does not change the return value.
            BllProjectDB.Instance().IsExistField(HIS_DB.ACCESS_DB_DEFCONN + ShmPath + HIS_DB.PROJECT_CONFIG_PATH, "ModbusSTAdrressID");
            return true;
        }


        /// <summary>
        /// 工具条载入方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Delegates to MainForm.OpenPro, not to this form's OpenPro.
            m_Main.OpenPro();

        }

        /// <summary>
        /// 导入方案菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 导入仪表组ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same action as the toolbar load button.
            m_Main.OpenPro(); 
        }

        /// <summary>
        /// 右键菜单新建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewProToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same path as the toolbar New button.
            NewProjectEvent();
        }

        /// <summary>
        /// 右键菜单打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same confirmation as Enter and the Open button.
            OpenPro();
        }

        /// <summary>
        /// 右键菜单恢复,打开压缩文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecoverproToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same restore flow as the toolbar button.
            ReCoverPro();
        }

        /// <summary>
        /// The context menu backup shares SaveProjectEvent with the toolbar button.
        /// </summary>
        private void BakToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProjectEvent();
        }
        private void OPenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a selected row the menu item does nothing.
            if (listViewMain.SelectedItems.Count > 0)
            {
                string FilePath = listViewMain.SelectedItems[0].SubItems[this.ProPathSubItemNum].Text.ToString() ?? "";
                // Opens Windows Explorer at the project folder shown in the path column. The path
                // is quoted so that Mono, which parses the arguments as a shell does, keeps its
                // backslashes.
                System.Diagnostics.Process.Start("explorer.exe", "\"" + FilePath + "\"");
            }
        }

        /// <summary>
        /// 右键菜单删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelproToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteProjectEvent();
        }

        public void RefurbishListView()
        {
            // The order matters. The rows must exist before SelectPro writes the selection back,
            // and OpenPro2 then opens that selection. It runs only when rows exist, because with
            // no rows it would just take the focus.
            GetListViewHeader();
            GetListViewData();
            SelectPro();

            listViewMain.Focus();
            if (listViewMain.Items.Count > 0)
            {
                OpenPro2();
            }

        }

        private void FirstForm_Load(object sender, EventArgs e)
        {
            // At a start with a file MainForm.OpenFile opens the temporary group after this.
            if (!m_Main.boolTempPro)
                StartDefPro();
            // SelectDefaultPro runs only when the list has rows.
            if (listViewMain.Items.Count > 0)
            {
                SelectDefaultPro();
            }
        }

        /// <summary>
        /// 选择默认方案
        /// </summary>
        public void SelectDefaultPro()
        {
            // Sets Selected again on rows that are already selected; rows not selected are left as
            // they are.
            foreach (ListViewItem item in listViewMain.Items)
            {
                if (item.Selected)
                {
                    listViewMain.Items[item.Index].Selected = true;
                }
            }
        }

        public void StartDefPro()
        {
            // Gives the list the focus before the selection is checked.
            listViewMain.Select();
            SelectDefaultPro();
            if (listViewMain.SelectedItems.Count > 0)
            {
                // Opened once this page is shown: a document shown while the dock panel still
                // holds its layout gets a 200x100 pane, and under Mono its anchored controls keep
                // the distances of that size.
                BeginInvoke(new MethodInvoker(OpenPro2));
            }
        }

        /// <summary>
        /// 0 selects the first row, 1 the last, and any other value the first. An empty list is
        /// left alone.
        /// </summary>
        protected void ListViewSelectNum(int location)
        {
            if (listViewMain.Items.Count > 0)
            {
                switch (location)
                {
                    case 0:
                        listViewMain.Items[0].Selected = true;
                        break;
                    case 1:                                                                  //默认索引
                        listViewMain.Items[listViewMain.Items.Count - 1].Selected = true;
                        break;
                    default:
                        listViewMain.Items[0].Selected = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container with the image list and context menu, then the
            // docking base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.listViewMain = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolOpen = new System.Windows.Forms.ToolStripButton();
            this.toolBackup = new System.Windows.Forms.ToolStripButton();
            this.toolComeback = new System.Windows.Forms.ToolStripButton();
            this.toolDelete = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemNewPro = new System.Windows.Forms.ToolStripMenuItem();
            this.导入仪表组ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOpenPro = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemBakFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemRecoverPro = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDelPro = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOpenProFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Controls.Add(this.listViewMain);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(728, 473);
            this.panel1.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 451);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(728, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(251, 17);
            this.toolStripStatusLabel1.Text = "使用↑↓键选择工程，按Enter键打开选择工程";
            // 
            // listViewMain
            // 
            this.listViewMain.AllowDrop = true;
            this.listViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewMain.FullRowSelect = true;
            this.listViewMain.GridLines = true;
            this.listViewMain.HideSelection = false;
            this.listViewMain.LargeImageList = this.imageList1;
            this.listViewMain.Location = new System.Drawing.Point(0, 23);
            this.listViewMain.MultiSelect = false;
            this.listViewMain.Name = "listViewMain";
            this.listViewMain.Size = new System.Drawing.Size(728, 450);
            this.listViewMain.SmallImageList = this.imageList1;
            this.listViewMain.StateImageList = this.imageList1;
            this.listViewMain.TabIndex = 2;
            this.listViewMain.UseCompatibleStateImageBehavior = false;
            this.listViewMain.View = System.Windows.Forms.View.Details;
            this.listViewMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewMain_DragDrop);
            this.listViewMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewMain_DragEnter);
            this.listViewMain.DoubleClick += new System.EventHandler(this.listViewMain_DoubleClick);
            this.listViewMain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listViewMain_KeyPress);
            this.listViewMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewMain_MouseUp);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "接受.png");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolNew,
            this.toolStripButton1,
            this.toolOpen,
            this.toolBackup,
            this.toolComeback,
            this.toolDelete});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(728, 23);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolNew
            // 
            this.toolNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolNew.Image = ((System.Drawing.Image)(resources.GetObject("toolNew.Image")));
            this.toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new System.Drawing.Size(23, 20);
            this.toolNew.Text = "新建仪表组";
            this.toolNew.ToolTipText = "新建仪表组";
            this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton1.Text = "载入仪表组";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolOpen
            // 
            this.toolOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolOpen.Enabled = false;
            this.toolOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolOpen.Image")));
            this.toolOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOpen.Name = "toolOpen";
            this.toolOpen.Size = new System.Drawing.Size(23, 20);
            this.toolOpen.Text = "打开方案";
            this.toolOpen.ToolTipText = "打开仪表组";
            this.toolOpen.Click += new System.EventHandler(this.toolOpen_Click);
            // 
            // toolBackup
            // 
            this.toolBackup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolBackup.Enabled = false;
            this.toolBackup.Image = ((System.Drawing.Image)(resources.GetObject("toolBackup.Image")));
            this.toolBackup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBackup.Name = "toolBackup";
            this.toolBackup.Size = new System.Drawing.Size(23, 20);
            this.toolBackup.Text = "备份方案";
            this.toolBackup.Click += new System.EventHandler(this.toolBackup_Click);
            // 
            // toolComeback
            // 
            this.toolComeback.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolComeback.Image = ((System.Drawing.Image)(resources.GetObject("toolComeback.Image")));
            this.toolComeback.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolComeback.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolComeback.Name = "toolComeback";
            this.toolComeback.Size = new System.Drawing.Size(23, 20);
            this.toolComeback.Text = "打开";
            this.toolComeback.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolComeback.Click += new System.EventHandler(this.toolComeback_Click);
            // 
            // toolDelete
            // 
            this.toolDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDelete.Enabled = false;
            this.toolDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolDelete.Image")));
            this.toolDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDelete.Name = "toolDelete";
            this.toolDelete.Size = new System.Drawing.Size(23, 20);
            this.toolDelete.Text = "删除方案";
            this.toolDelete.Click += new System.EventHandler(this.toolDelete_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemNewPro,
            this.导入仪表组ToolStripMenuItem,
            this.ToolStripMenuItemOpenPro,
            this.ToolStripMenuItemBakFile,
            this.ToolStripMenuItemRecoverPro,
            this.ToolStripMenuItemDelPro,
            this.ToolStripMenuItemOpenProFolder});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(173, 158);
            // 
            // ToolStripMenuItemNewPro
            // 
            this.ToolStripMenuItemNewPro.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemNewPro.Image")));
            this.ToolStripMenuItemNewPro.Name = "ToolStripMenuItemNewPro";
            this.ToolStripMenuItemNewPro.Size = new System.Drawing.Size(172, 22);
            this.ToolStripMenuItemNewPro.Text = "新建仪表组";
            this.ToolStripMenuItemNewPro.Click += new System.EventHandler(this.NewProToolStripMenuItem_Click);
            // 
            // 导入仪表组ToolStripMenuItem
            // 
            this.导入仪表组ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("导入仪表组ToolStripMenuItem.Image")));
            this.导入仪表组ToolStripMenuItem.Name = "导入仪表组ToolStripMenuItem";
            this.导入仪表组ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.导入仪表组ToolStripMenuItem.Text = "载入仪表组";
            this.导入仪表组ToolStripMenuItem.Click += new System.EventHandler(this.导入仪表组ToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemOpenPro
            // 
            this.ToolStripMenuItemOpenPro.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemOpenPro.Image")));
            this.ToolStripMenuItemOpenPro.Name = "ToolStripMenuItemOpenPro";
            this.ToolStripMenuItemOpenPro.Size = new System.Drawing.Size(172, 22);
            this.ToolStripMenuItemOpenPro.Text = "打开仪表组";
            this.ToolStripMenuItemOpenPro.Click += new System.EventHandler(this.OpenToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemBakFile
            // 
            this.ToolStripMenuItemBakFile.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemBakFile.Image")));
            this.ToolStripMenuItemBakFile.Name = "ToolStripMenuItemBakFile";
            this.ToolStripMenuItemBakFile.Size = new System.Drawing.Size(172, 22);
            this.ToolStripMenuItemBakFile.Text = "备份仪表组";
            this.ToolStripMenuItemBakFile.Click += new System.EventHandler(this.BakToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemRecoverPro
            // 
            this.ToolStripMenuItemRecoverPro.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemRecoverPro.Image")));
            this.ToolStripMenuItemRecoverPro.Name = "ToolStripMenuItemRecoverPro";
            this.ToolStripMenuItemRecoverPro.Size = new System.Drawing.Size(172, 22);
            this.ToolStripMenuItemRecoverPro.Text = "恢复仪表组";
            this.ToolStripMenuItemRecoverPro.Click += new System.EventHandler(this.RecoverproToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemDelPro
            // 
            this.ToolStripMenuItemDelPro.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemDelPro.Image")));
            this.ToolStripMenuItemDelPro.Name = "ToolStripMenuItemDelPro";
            this.ToolStripMenuItemDelPro.Size = new System.Drawing.Size(172, 22);
            this.ToolStripMenuItemDelPro.Text = "删除仪表组";
            this.ToolStripMenuItemDelPro.Click += new System.EventHandler(this.DelproToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemOpenProFolder
            // 
            this.ToolStripMenuItemOpenProFolder.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripMenuItemOpenProFolder.Image")));
            this.ToolStripMenuItemOpenProFolder.Name = "ToolStripMenuItemOpenProFolder";
            this.ToolStripMenuItemOpenProFolder.Size = new System.Drawing.Size(172, 22);
            this.ToolStripMenuItemOpenProFolder.Text = "打开仪表组文件夹";
            this.ToolStripMenuItemOpenProFolder.Click += new System.EventHandler(this.OPenToolStripMenuItem_Click);
            // 
            // FirstForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(728, 473);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FirstForm";
            this.Load += new System.EventHandler(this.FirstForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
