/*
 * Builds and drives a docked navigation tree for one project, with one node per instrument record
 * read from the project database, and routes clicks, double-clicks and context-menu commands on it
 * to the dialogs and document windows of the main form. InitTreeViewList is the entry point: it
 * replaces p_Manager, reloads RectList, builds MeterList in row order and stores each row's index
 * in its tree node's Tag. The selection and click handlers copy that Tag into
 * p_Manager.SelectIndex, which FileClick, delete, view-folder and rename then use to pick the
 * instrument. Node kinds are told apart only by ImageIndex, so the icon each node gets decides its
 * menu and its action. Globle._ShowModel switches between two tree layouts and two document
 * windows, and most commands first check through MsgBreak that the project configuration file
 * still exists.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Assistant;
using WeifenLuo.WinFormsUI.Docking;
using Bll;
using Model.DB;
using Model.DB.ProjectCfg;
using Model.DB.MeterCfg;
using Bll.ProjectCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmInstrumentTreeView : DockContent
    {
        #region 变量定义
        /// <summary>
        /// Scratch record reused by each pass of the loop in InitTreeViewList; each pass assigns a
        /// new instance before filling it and adding it to MeterList.
        /// </summary>
        ProManager.MeterListInfo meter;
        /// <summary>
        /// Main window that owns the dock panel and the curve and data windows; it stays null with
        /// the parameterless constructor, while most handlers here dereference it.
        /// </summary>
        public MainForm m_Main = null;
        System.Resources.ResourceManager m_R = null;
        /// <summary>
        /// Instrument rows of the current project, reloaded by InitTreeViewList and passed whole to
        /// the file, recovery and deleted-data windows.
        /// </summary>
        public DataTable RectList = null;
        /// <summary>
        /// Recreated by every InitTreeViewList call, so MeterList and SelectIndex always describe
        /// the tree that is on screen.
        /// </summary>
        public ProManager.ProManager p_Manager = null;
        /// <summary>
        /// Cached document windows: FileClick reuses one while it is not disposed and creates a new
        /// one otherwise.
        /// </summary>
        public FrmSingleFileInfoMange _SingelFileInfo = null;
        public FrmFileInfoMange _FileInfo = null;
        #endregion

        #region 构造函数
        public FrmInstrumentTreeView()
        {
            InitializeComponent();
            // Localised strings are looked up by key from this form's resources; LoadResource and
            // every message box below depend on it.
            m_R = new System.Resources.ResourceManager(typeof(FrmInstrumentTreeView));
            // This constructor docks the panel on the left and stops the user from moving or
            // closing it; closing only hides it.
            this.DockHandler.DockState = DockState.DockLeft;
            this.DockHandler.AllowEndUserDocking = false;
            this.DockHandler.HideOnClose = true;
            this.DockHandler.CloseButton = false;
            // The tab text set by the designer is replaced here by the localised "this" resource
            // string.
            this.TabText = m_R.GetString("this");
            LoadResource();
        }
        /// <summary>
        /// 加载资源
        /// </summary>
        private void LoadResource()
        {
            // Overwrites the designer's fixed menu captions with localised ones, so it must run
            // after InitializeComponent.
            ToolStripMenuItemCfg.Text = m_R.GetString("ToolStripMenuItemCfg");
            toolDelRecInfo.Text = m_R.GetString("toolDelRecInfo");
            ToolStripMenuItemViewFolder.Text = m_R.GetString("ToolStripMenuItemViewFolder");
            ToolStripMenuItemReName.Text = m_R.GetString("ToolStripMenuItemReName");
            ToolStripMenuItemNewRec.Text = m_R.GetString("ToolStripMenuItemNewRec");
            ToolStripMenuItemOpen.Text = m_R.GetString("ToolStripMenuItemOpen");
        }


        public FrmInstrumentTreeView(MainForm ff)
        {
            InitializeComponent();
            // Unlike the parameterless constructor, this one limits the dock areas to the left
            // side instead of setting the dock state.
            this.HideOnClose = true;
            m_R = new System.Resources.ResourceManager(typeof(FrmInstrumentTreeView));

            m_Main = ff;
            this.DockHandler.DockAreas = DockAreas.DockLeft;
            this.DockHandler.AllowEndUserDocking = false;
            this.DockHandler.HideOnClose = true;
            this.DockHandler.CloseButton = false;
            this.TabText = m_R.GetString("this");
            LoadResource();
        }

        /// <summary>
        /// 文件节点的单击事件
        /// </summary>
        public void FileClick()
        {
            // Any exception, such as no selected node or a Tag that is not an integer, is
            // swallowed, and the click then has no effect.
            try
            {



                // Open curve and data windows are closed before another instrument's window is
                // shown.
                DisposeResource();


                // Mode 0 shows one instrument at a time in FrmSingleFileInfoMange; any other mode
                // uses FrmFileInfoMange.
                if (Globle._ShowModel == 0)
                {

                    // A file node sits under its instrument node, so its row index comes from the
                    // parent's Tag; a clicked instrument node holds the index itself.
                    if (treeViewGuid.SelectedNode.ImageIndex == (int)ImageIco.file)
                    {
                        p_Manager.SelectIndex = int.Parse(treeViewGuid.SelectedNode.Parent.Tag.ToString());
                    }
                    else
                        if (treeViewGuid.SelectedNode.ImageIndex == (int)ImageIco.repository_view)
                        {
                            p_Manager.SelectIndex = int.Parse(treeViewGuid.SelectedNode.Tag.ToString());
                        }
                    // The existing window is reloaded for the new instrument and shown again
                    // rather than being rebuilt.
                    if (_SingelFileInfo != null && !_SingelFileInfo.IsDisposed)
                    {

                        _SingelFileInfo.Init(p_Manager.MeterList[p_Manager.SelectIndex].MeterName);

                        _SingelFileInfo.Show(m_Main.DockPanelMain, DockState.Document);
                        _SingelFileInfo.Activate();
                    }
                    else
                    {

                        // The window is opened with the project path and the instrument name taken
                        // from MeterList at SelectIndex.
                        _SingelFileInfo = new FrmSingleFileInfoMange(m_Main, p_Manager.ModProjectMain.ShmPath, p_Manager.MeterList[p_Manager.SelectIndex].MeterName);

                        _SingelFileInfo.Show(m_Main.DockPanelMain, DockState.Document);
                        _SingelFileInfo.Activate();
                    }
                }
                else
                {

                    // In mode 1 the only file node whose parent has the data icon is the one under
                    // the "all data" node, so this branch shows every instrument at once.
                    if (treeViewGuid.SelectedNode.Parent.ImageIndex == (int)ImageIco.data)
                    {
                        //此时节点 为所有数据的For文件
                        if (_FileInfo != null && !_FileInfo.IsDisposed)
                        {

                            // The existing window is reloaded with every row of RectList and
                            // brought to the front.
                            _FileInfo.Init(RectList);

                            _FileInfo.Activate();
                        }
                        else
                        {

                            _FileInfo = new FrmFileInfoMange(m_Main, p_Manager.ModProjectMain.ShmPath, RectList);

                            _FileInfo.Show(m_Main.DockPanelMain, DockState.Document);
                            _FileInfo.Activate();
                        }

                    }
                    else
                    {
                        if (treeViewGuid.SelectedNode.ImageIndex == (int)ImageIco.file)
                        {

                            p_Manager.SelectIndex = int.Parse(treeViewGuid.SelectedNode.Parent.Tag.ToString());


                        }
                        else
                            if (treeViewGuid.SelectedNode.ImageIndex == (int)ImageIco.repository_view)
                            {

                                p_Manager.SelectIndex = int.Parse(treeViewGuid.SelectedNode.Tag.ToString());


                            }
                        // Before Init2 the reused window drops its cached meter table and clears
                        // its channel list so that no rows from the previous instrument remain.
                        if (_FileInfo != null && !_FileInfo.IsDisposed)
                        {
                            _FileInfo.m_TblMeterInfo = null;
                            _FileInfo.ChCfgListView.Items.Clear();
                        }
                        if (_FileInfo != null && !_FileInfo.IsDisposed)
                        {

                            // The instrument's configuration path is project path, then its
                            // folder, then the fixed meter-config suffix.
                            _FileInfo.Init2(p_Manager.ModProjectMain.ShmPath + p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.DBDiscPath + HIS_DB.METER_CONFIG_PATH, (p_Manager.MeterList[p_Manager.SelectIndex]).MeterName);

                            _FileInfo.Activate();
                        }
                        else
                        {

                            _FileInfo = new FrmFileInfoMange(m_Main, p_Manager.ModProjectMain.ShmPath, p_Manager.ModProjectMain.ShmPath + p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.DBDiscPath + HIS_DB.METER_CONFIG_PATH, (p_Manager.MeterList[p_Manager.SelectIndex]).MeterName);

                            _FileInfo.Show(m_Main.DockPanelMain, DockState.Document);
                            _FileInfo.Activate();
                        }
                    }
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// 恢复数据
        /// </summary>
        public void RecoverFile()
        {
            // Recovery needs the project to exist and, through the check below, needs the
            // acquisition program to be stopped.
            if (!MsgBreak())
            {
                return;
            }
            System.Diagnostics.Process[] p1 = System.Diagnostics.Process.GetProcesses();
            // Recovery is refused while the acquisition program (StartExe.RTexe) is running.
            foreach (System.Diagnostics.Process m in p1)
            {
                if (StartExe.IsAcquisition(m))
                {
                    MessageBox.Show(m_R.GetString("MsgExist"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // The dialog gets every instrument row, so recovery is not limited to the selected
            // node.
            FrmRecoverFile frm = new FrmRecoverFile(m_Main, p_Manager.ModProjectMain.ShmPath, RectList);
            frm.ShowDialog();
        }


        /// <summary>
        /// 查询Click事件
        /// </summary>
        private void QueryClick()
        {
            // Each of these dialog launchers stops after MsgBreak has shown its message if the
            // project config file is gone.
            if (!MsgBreak())
            {
                return;
            }
            // The query dialog gets both the project folder and the full path of the project
            // configuration file.
            Querycondition FrmQry = new Querycondition(m_Main, p_Manager.ModProjectMain.ShmPath, p_Manager.ModProjectMain.ShmPath + HIS_DB.PROJECT_CONFIG_PATH);
            FrmQry.ShowDialog();

        }


        /// <summary>
        /// 删除数据Click事件
        /// </summary>
        private void DelDataClick()
        {
            if (!MsgBreak())
            {
                return;
            }
            FrmHaveDelData frm = new FrmHaveDelData(p_Manager.ModProjectMain.ShmPath, RectList, m_Main);
            frm.ShowDialog();
        }


        /// <summary>
        /// 自定义分析Click事件
        /// </summary>
        private void ShowGroupClick()
        {
            if (!MsgBreak())
            {
                return;
            }
            Group GroupShow = new Group(m_Main, p_Manager.ModProjectMain.ShmPath);
            GroupShow.ShowDialog();

        }



        /// <summary>
        /// 工程消失时，弹出此提示
        /// </summary>
        public bool MsgBreak()
        {
            // Existence of the project configuration file under ShmPath is the test for whether
            // the project is still there; on failure the user is told and false is returned.
            if (!System.IO.File.Exists(p_Manager.ModProjectMain.ShmPath + HIS_DB.PROJECT_CONFIG_PATH))
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        #region 导航栏事件
        /// <summary>
        /// 导航栏右键菜单 新建
        /// </summary>
        private void ToolStripMenuItemNewRec_Click(object sender, EventArgs e)
        {
            // Adding an instrument is given this form so that the dialog can call back into it.
            if (!MsgBreak())
            {
                return;
            }
            FrmAddInstrument frm = new FrmAddInstrument(p_Manager.ModProjectMain, this);
            frm.ShowDialog();
        }
        /// <summary>
        ///  导航栏右键菜单 打开方案文件夹
        /// </summary>
        private void ToolStripMenuItemOpen_Click(object sender, EventArgs e)
        {
            if (!MsgBreak())
            {
                return;
            }

            // The paths are quoted so that Mono, which parses the arguments as a shell does, keeps
            // their backslashes.
            System.Diagnostics.Process.Start("explorer.exe", "\"" + (p_Manager.ModProjectMain.ShmPath ?? "") + "\"");

        }

        /// <summary>
        /// 单个仪表删除
        /// </summary>
        private void toolDel_Click(object sender, EventArgs e)
        {
            if (!MsgBreak())
            {
                return;
            }
            // A true result from the main form's check ends the delete before anything is removed.
            if (m_Main.CheckRealSoftAndHisSoft())
                return;
            // The delete works on p_Manager.SelectIndex, which the click handlers set from the
            // selected instrument node.
            if (treeViewGuid.SelectedNode == null)
                return;
            if (MessageBox.Show(m_R.GetString("MsgDel"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The instrument folder is removed recursively first; a failure there is only
                // logged, and the database record below is still deleted.
                if (System.IO.Directory.Exists(p_Manager.ModProjectMain.ShmPath + p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.DBDiscPath))
                {
                    try
                    {
                        System.IO.Directory.Delete(p_Manager.ModProjectMain.ShmPath + p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.DBDiscPath, true);
                        // If the deleted instrument is the one shown in the single-instrument
                        // window, that window's fields and lists are cleared and the curve windows
                        // closed.
                        if (p_Manager.MeterList[p_Manager.SelectIndex].MeterName == m_Main._FirstForm.m_instru._SingelFileInfo.txtRectName.Text)
                        {
                            if (m_Main._FirstForm.m_instru._SingelFileInfo != null)
                            {
                                m_Main._FirstForm.m_instru._SingelFileInfo.txtProName.Clear();
                                m_Main._FirstForm.m_instru._SingelFileInfo.txtRectName.Clear();
                                m_Main._FirstForm.m_instru._SingelFileInfo.FileListView.Items.Clear();
                                m_Main._FirstForm.m_instru._SingelFileInfo.ChCfgListView.Items.Clear();
                                m_Main._FirstForm.m_instru.DisposeResource();

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "treeViewGuid_MouseDoubleClick" + ex.Message);
                    }
                }

                // The record is removed by its DBKey from the project database, then the tree is
                // rebuilt so node Tags and MeterList match the remaining rows.
                BllProjectDB.Instance().DeleteByDBKey(HIS_DB.ACCESS_DB_DEFCONN + p_Manager.ModProjectMain.ShmPath + HIS_DB.PROJECT_CONFIG_PATH, p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.DBKey);
                InitTreeViewList(p_Manager.ModProjectMain);
            }
        }




        /// <summary>
        /// 导航栏右键菜单 查看文件夹
        /// </summary>
        private void ToolStripMenuItemViewFolder_Click(object sender, EventArgs e)
        {
            if (!MsgBreak())
            {
                return;
            }
            if (treeViewGuid.SelectedNode != null)
            {
                // Opens the selected instrument's folder, project path plus its DBDiscPath, quoted
                // as for the project folder.
                System.Diagnostics.Process.Start("explorer.exe", "\"" + p_Manager.ModProjectMain.ShmPath + p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.DBDiscPath + "\"");
            }
        }

        /// <summary>
        /// 导航栏右键菜单 组态
        /// </summary>
        private void ToolStripMenuItemCFG_Click(object sender, EventArgs e)
        {
            if (!MsgBreak())
            {
                return;
            }
            // The main form's InitComputerDef runs before the configuration dialog is built from
            // p_Manager.
            m_Main.InitComputerDef();
            FrmRectInfo frmCfg = new FrmRectInfo(p_Manager, false);
            frmCfg.ShowDialog();

        }

        private void ToolStripMenuItemClose_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 节点选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewGuid_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Picks the context menu from the node's icon: instrument nodes get the instrument
            // menu, the root project node gets the project menu.
            if (treeViewGuid.SelectedNode == null)
            {
                treeViewGuid.ContextMenuStrip = null;
                return;
            }
            else
            {
                // Makes a selected node keep its own icon instead of the designer's
                // SelectedImageIndex of 0.
                e.Node.SelectedImageIndex = e.Node.ImageIndex;

                if (((e.Node.Parent != null) && (e.Node.ImageIndex == (int)ImageIco.repository_view)))
                {
                    treeViewGuid.ContextMenuStrip = contextMenuStrip2;

                    // The instrument node's Tag holds its row index, so selecting it also selects
                    // the instrument for the menu commands.
                    p_Manager.SelectIndex = int.Parse(e.Node.Tag.ToString());
                }
                if (e.Node.Parent == null && e.Node.ImageIndex == (int)ImageIco.project_view)
                {
                    treeViewGuid.ContextMenuStrip = contextMenuStrip1;

                }
                // Data, deleted, search, query, group and file nodes have no menu; other icons,
                // such as undo, keep whichever menu was set before.
                if (e.Node.ImageIndex == (int)ImageIco.data || e.Node.ImageIndex == (int)ImageIco.delete || e.Node.ImageIndex == (int)ImageIco.SQLsearch || e.Node.ImageIndex == (int)ImageIco.report || e.Node.ImageIndex == (int)ImageIco.repository_step || e.Node.ImageIndex == (int)ImageIco.file)
                {
                    treeViewGuid.ContextMenuStrip = null;
                }
            }

        }
        #endregion


        #region  实时曲线程序运行关闭资源

        /// <summary>
        /// 实时曲线程序运行关闭资源
        /// </summary>
        public void DisposeResource()
        {
            // Exceptions are swallowed, so if one is thrown, the windows after it are left as they
            // were.
            try
            {
                if (m_Main._Curve != null)
                {
                    // The curve window's channel-info form is disposed before the curve window
                    // itself.
                    m_Main._Curve.frmChinfo.Dispose();
                    m_Main._Curve.Dispose();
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
                    m_Main._mulCurve = null;
                }
            }
            catch
            {

            }
        }
        #endregion

        /// <summary>
        /// 右键菜单
        /// </summary>
        /// <param name="m_Project"></param>
        public void contextMenuStrip(ModProjectMain m_Project)
        {
            // A project in the TEMP_PR0 state gets a read-only menu: new, configure, delete and
            // rename are disabled; any other state enables them again.
            if (m_Project.State == STATE.TEMP_PR0)
            {
                ToolStripMenuItemNewRec.Enabled = false;
                ToolStripMenuItemCfg.Enabled = false;
                ToolStripMenuItemNewRec.Enabled = false;
                toolDelRecInfo.Enabled = false;
                ToolStripMenuItemReName.Enabled = false;
            }
            else
            {
                ToolStripMenuItemNewRec.Enabled = true;
                ToolStripMenuItemCfg.Enabled = true;
                ToolStripMenuItemNewRec.Enabled = true;
                toolDelRecInfo.Enabled = true;
                ToolStripMenuItemReName.Enabled = true;
            }

        }
        #endregion


        #region 节点
        //仪表列表
        /// <summary>
        /// 显示仪表列表信息
        /// </summary>
        public void InitTreeViewList(ModProjectMain m_Project)
        {
            // A fresh manager is created before the tree is cleared, so SelectIndex from the
            // previous tree is dropped.
            p_Manager = new ProManager.ProManager();
            treeViewGuid.Enabled = true;
            treeViewGuid.Nodes.Clear();
            p_Manager.ModProjectMain = m_Project;
            treeViewGuid.Enabled = true;
            if (m_Project == null)
            {
                treeViewGuid.Nodes.Clear();
            }
            else
            {
                // Menus are disabled first and then enabled only when the project is not in the
                // TEMP_PR0 state.
                m_Main.SetMenuAndToolMenuEnable(false);
                if (m_Project.State != STATE.TEMP_PR0)
                {
                    m_Main.SetMenuAndToolMenuEnable(true);
                }
                else
                {
                    m_Main.SetMenuAndToolMenuEnable(false);
                }
                treeViewGuid.Nodes.Clear();
                // The status strip shows the project name, with dashes in its other two slots.
                m_Main.upDatestoolstrip(m_Project.ProName, "--", "--");
                // The project is the only root node, so Nodes[0] below always refers to it.
                treeViewGuid.Nodes.Add(ImageIco.project_view.ToString(), m_Project.ProName, (int)ImageIco.project_view);//工程	
                // Mode 1 puts an "all data" node with its own file child in front of the
                // instrument nodes.
                if (Globle._ShowModel == 1)
                {
                    treeViewGuid.Nodes[0].Nodes.Add(ImageIco.data.ToString(), m_R.GetString("AllData"), (int)ImageIco.data);//全部数据	
                    treeViewGuid.Nodes[0].Nodes[0].Nodes.Add(ImageIco.file.ToString(), m_R.GetString("File"), (int)ImageIco.file);//文本
                }
                #region  创建仪表节点
                try
                {
                    // Loads only the instrument rows whose ProjectMainId is this project's Id; any
                    // failure here or in the loop goes to the catch below.
                    RectList = BllProjectDB.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + m_Project.ShmPath + HIS_DB.PROJECT_CONFIG_PATH, 0, "", "ProjectMainId=" + p_Manager.ModProjectMain.Id.ToString(), "");
                    if (RectList.Rows.Count > 0)
                    {
                        for (int i = 0; i < RectList.Rows.Count; i++)
                        {
                            meter = new ProManager.MeterListInfo();
                            // Keeps DBDiscPath up to its last backslash, so "\Meter1\x.mdb"
                            // becomes "\Meter1"; a path without a backslash makes Substring throw
                            // and ends in the catch.
                            meter.ModProjectDB.DBDiscPath = RectList.Rows[i]["DBDiscPath"].ToString().Substring(0, RectList.Rows[i]["DBDiscPath"].ToString().LastIndexOf("\\"));
                            meter.ModProjectDB.DBName = RectList.Rows[i]["DBName"].ToString();
                            meter.ModProjectDB.Id = int.Parse(RectList.Rows[i]["Id"].ToString());
                            meter.MeterName = meter.ModProjectDB.DBName;
                            meter.ModProjectDB.DBKey = RectList.Rows[i]["DBKey"].ToString();
                            // An instrument whose configuration file is missing gets the
                            // master_view icon, and the whole tree and its menus are disabled.
                            if (System.IO.File.Exists(p_Manager.ModProjectMain.ShmPath + "\\" + meter.ModProjectDB.DBName + HIS_DB.METER_CONFIG_PATH))
                            {
                                // The node key is the record's DBKey, and the node text is its
                                // DBName.
                                treeViewGuid.Nodes[0].Nodes.Add(meter.ModProjectDB.DBKey, meter.ModProjectDB.DBName, (int)ImageIco.repository_view);
                            }
                            else
                            {
                                treeViewGuid.Nodes[0].Nodes.Add(meter.ModProjectDB.DBKey, meter.ModProjectDB.DBName, (int)ImageIco.master_view);
                                treeViewGuid.Enabled = false;
                                m_Main.SetMenuAndToolMenuEnable(false);
                                treeViewGuid.ExpandAll();
                            }
                            if (Globle._ShowModel == 1)
                            {
                                // In mode 1, the "all data" node occupies Nodes[0], so row i is at
                                // Nodes[i + 1]; for i = 0 that is Nodes[1]. Tag = i matches the
                                // MeterList index because each row is appended in the same order.
                                treeViewGuid.Nodes[0].Nodes[i + 1].Tag = i;
                                treeViewGuid.Nodes[0].Nodes[i + 1].Nodes.Add(ImageIco.file.ToString(), m_R.GetString("File"), (int)ImageIco.file);//文件
                            }
                            else
                            {
                                treeViewGuid.Nodes[0].Nodes[i].Tag = i;
                                treeViewGuid.Nodes[0].Nodes[i].Nodes.Add(ImageIco.file.ToString(), m_R.GetString("File"), (int)ImageIco.file);//文件
                            }
                            p_Manager.MeterList.Add(meter);
                        }

                    }
                    // Mode 0 adds the deleted-data and recovery nodes; the recovery node uses the
                    // file key but the undo icon, and the handlers go by icon.
                    if (Globle._ShowModel == 0)
                    {

                        treeViewGuid.Nodes[0].Nodes.Add(ImageIco.delete.ToString(), m_R.GetString("HaveDel"), (int)ImageIco.delete);//已删除数据节点
                        treeViewGuid.Nodes[0].Nodes.Add(ImageIco.file.ToString(), m_R.GetString("RecoveryData"), (int)ImageIco.undo);//恢复数据节点
                    }

                    // The query node uses the delete key with the report icon; the double-click
                    // handler dispatches it by the report icon.
                    treeViewGuid.Nodes[0].Nodes.Add(ImageIco.delete.ToString(), m_R.GetString("QueryCondition"), (int)ImageIco.report);//查询条件

                    if (Globle._ShowModel == 1)
                    {
                        treeViewGuid.Nodes[0].Nodes.Add(ImageIco.repository_step.ToString(), m_R.GetString("GroupShow"), (int)ImageIco.repository_step);//自定义分析
                    }
                    // The menu items are enabled or disabled for the project's state once the tree
                    // is built.
                    contextMenuStrip(m_Project);
                    treeViewGuid.ExpandAll();
                }

                catch
                {
                    // A load failure is reported as a missing project and leaves the tree disabled
                    // along with the main menus.
                    MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    m_Main.SetMenuAndToolMenuEnable(false);
                    treeViewGuid.Enabled = false;
                    treeViewGuid.ExpandAll();
                }
                #endregion
            }
        }
        #endregion



        /// <summary>
        /// 重命名
        /// </summary>
        #region 重命名
        private void ToolStripMenuItemReName_Click(object sender, EventArgs e)
        {
            // Renaming needs the project to exist and is refused when the main form's check
            // returns true.
            if (!MsgBreak())
            {
                return;
            }
            if (m_Main.CheckRealSoftAndHisSoft())
                return;
            // LabelEdit is turned on only here; the rejection and acceptance paths in
            // AfterLabelEdit set it back to false.
            treeViewGuid.LabelEdit = true;
            treeViewGuid.SelectedNode.BeginEdit();
        }

        private void treeViewGuid_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            string kk = string.Empty;
            // With curve or data windows open, the user must agree to close them first; answering
            // No cancels the edit.
            if ((m_Main._Data != null) || (m_Main._Curve != null) || (m_Main._mulCurve != null))
            {

                if (Globle._ShowModel == 0)//显示仪表下的如此处理
                {
                    kk = m_R.GetString("MsgTips");
                }
                else
                {
                    kk = m_R.GetString("MsgTips2");
                }
                if (MessageBox.Show(kk, m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    e.CancelEdit = true;
                    treeViewGuid.LabelEdit = false;
                    return;
                }
                DisposeResource();
            }
            // A null label means the edit ended without a new text, so nothing is renamed.
            if (e.Label == null)
            {
                return;
            }
            // Names that HISCurrFun.Test rejects, names longer than 30 characters, and names for
            // which GetRecName returns true are each refused with a message.
            if (!HISCurrFun.Test(e.Label))
            {
                e.CancelEdit = true;
                MessageBox.Show(m_R.GetString("MsgCheck"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                treeViewGuid.LabelEdit = false;
                return;
            }
            if (e.Label.Length > 30)
            {
                e.CancelEdit = true;
                MessageBox.Show(this, m_R.GetString("Msglong"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                treeViewGuid.LabelEdit = false;
                return;
            }
            if (BllProjectDB.Instance().GetRecName(HIS_DB.ACCESS_DB_DEFCONN + p_Manager.ModProjectMain.ShmPath + HIS_DB.PROJECT_CONFIG_PATH, e.Label))
            {
                e.CancelEdit = true;
                MessageBox.Show(m_R.GetString("MsgInfo2"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                treeViewGuid.LabelEdit = false;
                return;
            }

            // The edit is cancelled even on success; the node text changes only through the tree
            // rebuild below.
            e.CancelEdit = true;
            treeViewGuid.LabelEdit = false;
            // Example: ShmPath "C:\P", folder "\Meter1", label "Meter2" gives old "C:\P\Meter1"
            // and new "C:\P\Meter2".
            string OldName = p_Manager.ModProjectMain.ShmPath + p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.DBDiscPath;
            string NewName = p_Manager.ModProjectMain.ShmPath + "\\" + e.Label;
            // A failed rename only shows a message; the steps after it still run.
            if (!HISCurrFun.ReNameMeterName(p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.Id, OldName, NewName, p_Manager.MeterList[p_Manager.SelectIndex].MeterName, e.Label))
            {
                MessageBox.Show(m_R.GetString("MsgInfo3"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The selected MeterList entry takes the new name and folder "\" + label before the
            // tree is rebuilt.
            p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.DBName = e.Label;
            p_Manager.MeterList[p_Manager.SelectIndex].MeterName = e.Label;
            p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.DBDiscPath = "\\" + e.Label;
            InitTreeViewList(p_Manager.ModProjectMain);

            treeViewGuid.SelectedNode = e.Node;
            // The window that was open for the renamed instrument is disposed and reopened, using
            // the index in the edited node's Tag.
            if (Globle._ShowModel == 0)
            {
                if (m_Main._FirstForm.m_instru._SingelFileInfo != null)
                {
                    m_Main._FirstForm.m_instru._SingelFileInfo.Dispose();
                    m_Main._FirstForm.m_instru._SingelFileInfo = null;
                    p_Manager.SelectIndex = int.Parse(e.Node.Tag.ToString());
                    _SingelFileInfo = new FrmSingleFileInfoMange(m_Main, p_Manager.ModProjectMain.ShmPath, p_Manager.MeterList[p_Manager.SelectIndex].MeterName);
                    _SingelFileInfo.Show(m_Main.DockPanelMain, DockState.Document);
                }
            }
            else
            {
                if (m_Main._FirstForm.m_instru._FileInfo != null)
                {
                    m_Main._FirstForm.m_instru._FileInfo.Dispose();
                    m_Main._FirstForm.m_instru._FileInfo = null;
                    // In mode 1, renaming the data node reopens the all-instruments view;
                    // otherwise the renamed instrument's own view is opened.
                    if (e.Node.ImageIndex == (int)ImageIco.data)
                    {
                        _FileInfo = new FrmFileInfoMange(m_Main, p_Manager.ModProjectMain.ShmPath, RectList);
                        _FileInfo.Show(m_Main.DockPanelMain, DockState.Document);

                    }
                    else
                    {
                        p_Manager.SelectIndex = int.Parse(e.Node.Tag.ToString());
                        _FileInfo = new FrmFileInfoMange(m_Main, p_Manager.ModProjectMain.ShmPath, p_Manager.ModProjectMain.ShmPath + p_Manager.MeterList[p_Manager.SelectIndex].ModProjectDB.DBDiscPath + HIS_DB.METER_CONFIG_PATH, p_Manager.MeterList[p_Manager.SelectIndex].MeterName);
                        _FileInfo.Show(m_Main.DockPanelMain, DockState.Document);
                    }
                }

            }

        }
        #endregion


        private void treeViewGuid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only left-button double-clicks run node actions.
            if (e.Button != MouseButtons.Left)
                return;

            try
            {
                if (treeViewGuid.Parent == null && treeViewGuid.SelectedNode.Parent == null && treeViewGuid.SelectedNode.Parent.Parent == null)
                {
                    treeViewGuid.ExpandAll();
                    return;
                }
                int tagImageIndex = treeViewGuid.SelectedNode.ImageIndex;
                // Actions are chosen by the selected node's icon: query, deleted data, recovery or
                // group analysis; the search icon and all others do nothing.
                switch (tagImageIndex)
                {
                    case (int)ImageIco.report://查询条件
                        QueryClick();
                        break;
                    case (int)ImageIco.delete://已删除数据
                        DelDataClick();
                        break;
                    case (int)ImageIco.undo://恢复数据
                        RecoverFile();
                        break;
                    case (int)ImageIco.repository_step://自定义分析
                        ShowGroupClick();
                        break;
                    case (int)ImageIco.SQLsearch://杂波信号分析
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from the dialogs are logged at error level rather than shown.
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "treeViewGuid_MouseDoubleClick" + ex.Message);
            }

        }

        private void treeViewGuid_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Selecting the clicked node first means a right-click sets SelectIndex and the menu
            // for that node before the menu opens.
            treeViewGuid.SelectedNode = e.Node;
            if (treeViewGuid.SelectedNode == null)
            {
                treeViewGuid.ContextMenuStrip = null;
                return;
            }
            else
            {
                e.Node.SelectedImageIndex = e.Node.ImageIndex;

                // Same menu choice as AfterSelect: the instrument menu for instrument nodes, the
                // project menu for the root, none for data-type and file nodes.
                if (((e.Node.Parent != null) && (e.Node.ImageIndex == (int)ImageIco.repository_view)))
                {
                    treeViewGuid.ContextMenuStrip = contextMenuStrip2;

                    p_Manager.SelectIndex = int.Parse(e.Node.Tag.ToString());
                }
                if (e.Node.Parent == null && e.Node.ImageIndex == (int)ImageIco.project_view)
                {
                    treeViewGuid.ContextMenuStrip = contextMenuStrip1;

                }
                if (e.Node.ImageIndex == (int)ImageIco.data || e.Node.ImageIndex == (int)ImageIco.delete || e.Node.ImageIndex == (int)ImageIco.SQLsearch || e.Node.ImageIndex == (int)ImageIco.report || e.Node.ImageIndex == (int)ImageIco.repository_step || e.Node.ImageIndex == (int)ImageIco.file)
                {
                    treeViewGuid.ContextMenuStrip = null;
                }
            }
        }

        private void treeViewGuid_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Mono raises the click before it moves the selection: the node under the mouse is
                // the one clicked.
                TreeNode clicked = treeViewGuid.GetNodeAt(e.X, e.Y);
                if (clicked != null)
                    treeViewGuid.SelectedNode = clicked;
                if (treeViewGuid.Parent == null && treeViewGuid.SelectedNode.Parent == null && treeViewGuid.SelectedNode.Parent.Parent == null)
                {
                    treeViewGuid.ExpandAll();
                    return;
                }
                // File nodes and instrument nodes both open their instrument's window through
                // FileClick on a single click.
                if (treeViewGuid.SelectedNode.ImageIndex == (int)ImageIco.file)
                {

                    FileClick();


                }
                if (treeViewGuid.SelectedNode.ImageIndex == (int)ImageIco.repository_view)
                {
                    FileClick();
                }
            }
            catch (System.Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "treeViewGuid_MouseDoubleClick" + ex.Message);
            }
        }
        #region 窗口拖动资源代码
        /// <summary>
        /// Win32 hit-test message and two of its result codes: client area and caption.
        /// </summary>
        internal static int WM_NCHITTEST = 0x0084;
        internal static IntPtr HTCLIENT = (IntPtr)0x1;
        internal static IntPtr HTCAPTION = (IntPtr)0x2;
        #endregion
        /// <summary>
        /// Reports a click on the client area as a click on the caption, so dragging anywhere in
        /// the form moves it.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {

            if (m.Msg == WM_NCHITTEST)
            {
                // The default hit test has to run first so that only a client-area result is
                // changed; borders and other areas keep their own results.
                base.WndProc(ref m);
                if ((int)m.Result == (int)HTCLIENT)
                {
                    m.Result = HTCAPTION;
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
