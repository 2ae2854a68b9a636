/*
 * The main window of the program: a docking host whose start page (_FirstForm) holds the
 * instrument tree and the project list, and whose menu and toolbar handlers open the dialogs for
 * projects, meters, file imports, searches, data acquisition and clock sync. Start-up runs in a
 * fixed order: the constructor sets the language and disables the acquisition items, Load shows a
 * splash and reads a file path from the command line, and the first timer1 tick hides the splash
 * and calls OpenFile. OpenFile either shows the start page or passes the file to an import form or
 * to project loading. A file named by a later start reaches this window through WM_COPYDATA in
 * DefWndProc or, under Mono, through a loopback TCP port; both paths set XcfFilePath and call
 * OpenFile again. Most handlers reach the current project through
 * _FirstForm.m_instru.p_Manager.ModProjectMain, so they depend on OpenFile having created
 * _FirstForm first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Bll.MeterCfg;
using Comm.Media;
using Device;
using Model.DB;
using Model.Meter;
using Assistant;
using Bll;
using Bll.Base.MeterCfg;
using Bll.Base.ProjectCfg;
using Bll.ProjectCfg;
using Model.DB.MeterCfg;
using WeifenLuo.WinFormsUI.Docking;
using Model.DB.ProjectCfg;
using Protocol.Rbus;
using Bll.HisCfg;
using ZedGraph;
using General;
using CommProc;
using ObdaVik.WinForm.SolutionForms;
using Model.DB.HisCfg;
using ObdaVik.WinForm;


namespace ObdaVik.WinForm
{
    public partial class MainForm : Form
    {
        #region 字段与属性
        /// <summary>
        /// Created in MainForm_Load and kept only until the first timer1 tick, which hides it and
        /// sets this field back to null, so the splash is closed at most once.
        /// </summary>
        private Splash splashForm;
        /// <summary>
        /// Windows message number that KillMessageBox posts to a window it finds by caption, which
        /// closes that window.
        /// </summary>
        public const int WM_CLOSE = 16;
        /// <summary>
        /// Project folder that toolStripTime_Click reads on the UI thread and that the SameTime
        /// worker thread uses afterwards, so it has to be set before that thread starts.
        /// </summary>
        private string proPath;
        /// <summary>
        /// Finds a top-level window by class name and caption; KillMessageBox passes a null class
        /// name, so the match is made on the caption alone.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Queues a message to a window and returns without waiting for it to be handled, so
        /// KillMessageBox does not block on the window it closes.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Created on first read and kept in _appPara, so every later read in this form sees the
        /// same AppPara object, including the language that InitAppPara stores in it.
        /// </summary>
        public Model.DB.AppPara g_AppPara
        {
            get
            {
                if (null == _appPara)
                {
                    _appPara = new AppPara();
                }
                return _appPara;
            }
        }
        private AppPara _appPara = null;
        /// <summary>
        /// Resource manager for MainForm's strings. GetString uses the thread's current UI culture
        /// at each call and returns null for a missing key, so each text set through it follows the
        /// culture chosen in the constructor.
        /// </summary>
        private ResourceManager m_Rm = null;

        public FrmCurve _Curve = null;              //曲线历史数据界面
        public FrmMulCurve _mulCurve = null;        //曲线历史对比数据界面
        public FirstForm _FirstForm = null;            //起始页
        public FrmData _Data = null;                   //数据查看界面
        /// <summary>
        /// OpenFile reads this flag only after a double-clicked file has been imported, and sets it
        /// back to false once the temporary project is open.
        /// </summary>
        public bool boolTempPro = false;            //临时工程标志            

        /// <summary>
        /// Index of the list item that the two mode-switch handlers select when the start page's
        /// list has items but none selected; it has to be less than the number of items.
        /// </summary>
        public int ProSelectIndex = 0;              //工程选择项
        /// <summary>
        /// Channel for the meter that is being synchronised; the four-argument SameTime closes it
        /// and sets it back to null after each send, and the loop in SameTime() then creates the
        /// next one.
        /// </summary>
        private ICommMedia _media = null;
        #endregion
        #region 构造、析构函数
        /// <summary>
        /// The order matters: controls come first because every later step uses them, and the UI
        /// culture is set before the resource manager is created and LoadResource runs, so all
        /// texts are taken in the configured language.
        /// </summary>
        public MainForm()
        {
            //创建窗口
            InitializeComponent();
            DockTheme.SetTo(DockPanelMain);
            //初始化g_AppPara
            InitAppPara();
            //获取缓存中存储的语言类别,设定此线程的区域性
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(g_AppPara.Language);
            // The culture has just been set from g_AppPara.Language, which must name a valid
            // culture, or the CultureInfo constructor throws before the window is built.
            m_Rm = new ResourceManager(typeof(MainForm));
            //加载语言资源
            LoadResource();

            // With all three values "--", the label shows only the current-project prefix followed
            // by "--"; the meter and file parts are appended only when they differ from "--".
            upDatestoolstrip("--", "--", "--");
            //设置菜单及工具栏不可用
            SetMenuAndToolMenuEnable(false);
            // 0 is single-file mode and 1 is multi-file mode, as the two mode handlers set them;
            // this matches SingleModeToolStripMenuItem being checked by the designer.
            Globle._ShowModel = 0;//单文件模式

            // The strip starts with four labels. Each insert shifts the items after it, so index 1
            // falls after the first label, index 3 after the second and index 5 after the third,
            // which gives label, s1, label, s3, label, s2, label.
            ToolStripSeparator s1 = new ToolStripSeparator();
            ToolStripSeparator s3 = new ToolStripSeparator();
            ToolStripSeparator s2 = new ToolStripSeparator();
            statusStrip1.Items.Insert(1, s1);
            statusStrip1.Items.Insert(3, s3);
            statusStrip1.Items.Insert(5, s2);

            // With the check off, the SameTime worker thread sets toolStripTime.Enabled and shows
            // message boxes without marshalling to the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;//可以对线程间的控件名进行操作。不用的时候关闭。
        }
        #endregion
        #region 方法
        /// <summary>
        /// Copies the configured language into g_AppPara and derives LangType from it; the
        /// constructor calls this before it reads g_AppPara.Language to set the culture.
        /// </summary>
        protected void InitAppPara()
        {
            g_AppPara.Language = ConfigAppCode.LANGUAGE;
            g_AppPara.LangType = CharDeal.GetLanguageTypeByValue(g_AppPara.Language);
        }
        /// <summary>
        /// Replaces the designer texts of the menus, toolbar buttons, tooltips and status labels
        /// with strings for the current UI culture; a key missing from the resources yields null
        /// for that item.
        /// </summary>
        protected void LoadResource()
        {
            // The title is built from the configured software name and edition and replaces the
            // one set in the designer.
            this.Text = ConfigAppCode.SOFTNAME + ConfigAppCode.EDITION;
            //菜单栏
            FileToolStripMenuItem.Text = m_Rm.GetString("FileToolStripMenuItem");
            ViewToolStripMenuItem.Text = m_Rm.GetString("ViewToolStripMenuItem");
            HelpToolStripMenuItem.Text = m_Rm.GetString("HelpToolStripMenuItem");
            // Shows the single-file text, which matches the _ShowModel value of 0 that the
            // constructor sets after this.
            toolstripMode.Text = m_Rm.GetString("ToolStripSingleMode");

            NewToolStripMenuItem.Text = m_Rm.GetString("NewProjectToolStripMenuItem");
            OpenManageToolStripMenuItem.Text = m_Rm.GetString("OpenProjectToolStripMenuItem");
            OpenFileToolStripMenuItem.Text = m_Rm.GetString("OpenHISToolStripMenuItem");
            FindToolStripMenuItem.Text = m_Rm.GetString("SearchToolStripMenuItem");
            ExitToolStripMenuItem.Text = m_Rm.GetString("ExitToolStripMenuItem");
            BakToolStripMenuItem.Text = m_Rm.GetString("BakToolStripMenuItem");
            ReToolStripMenuItem.Text = m_Rm.GetString("ReToolStripMenuItem");     
            
            NewMeterToolStripMenuItem.Text = m_Rm.GetString("NewMeterToolStripMenuItem");
            仪表MToolStripMenuItem.Text = m_Rm.GetString("仪表MToolStripMenuItem");

            SetToolStripMenuItem.Text = m_Rm.GetString("SetToolStripMenuItem");
            FindCommParaToolStripMenuItem.Text = m_Rm.GetString("FindCommParaToolStripMenuItem");
            SetModbusAddrToolStripMenuItem.Text = m_Rm.GetString("SetModbusAddrToolStripMenuItem");
            ImportsFileToolStripMenuItem.Text = m_Rm.GetString("ImportsFileToolStripMenuItem");

            toolStripTime.Text = m_Rm.GetString("toolStripTime");

            toolNew.ToolTipText = m_Rm.GetString("toolNewToolTipText");
            toolImport.ToolTipText = m_Rm.GetString("ToolTipTextImport");
            toolImports.ToolTipText = m_Rm.GetString("ToolTipTextImports");
            toolSerch.ToolTipText = m_Rm.GetString("toolSerchToolTipText");
            toolSerch.ToolTipText = m_Rm.GetString("toolSerchToolTipText");
            toolStripGetHisData.ToolTipText = m_Rm.GetString("toolStripGetHisDataToolTipText");
            toolRealData.ToolTipText = m_Rm.GetString("toolRealDataToolTipText");
            toolStripTime.ToolTipText = m_Rm.GetString("toolStripTimeToolTipText");
            CompareModeToolStripMenuItem.Text = m_Rm.GetString("CompareToolStripMenuItem");
            SingleModeToolStripMenuItem.Text = m_Rm.GetString("SingleToolStripMenuItem");

            NavigationToolStripMenuItem.Text = m_Rm.GetString("NavigationToolStripMenuItem");
            FirstPageToolStripMenuItem.Text = m_Rm.GetString("FirstPageToolStripMenuItem");

            RealDataToolStripMenuItem.Text = m_Rm.GetString("RealTimeToolStripMenuItem");
            HisDataToolStripMenuItem.Text = m_Rm.GetString("HISDataToolStripMenuItem");
            ConfigSettingToolStripMenuItem.Text = m_Rm.GetString("ConfigSettingToolStripMenuItem");
            ZKFileToolStripMenuItem.Text = m_Rm.GetString("ZKFileToolStripMenuItem");
            UserHelpToolStripMenuItem.Text = m_Rm.GetString("UserToolStripMenuItem");
            AboutHISToolStripMenuItem.Text = m_Rm.GetString("AboutToolStripMenuItem");

            //工具栏            
            toolNew.Text = m_Rm.GetString("ToolNew");
            toolOpen.Text = m_Rm.GetString("ToolOpen");

            toolImport.Text = m_Rm.GetString("toolImport");
            toolImports.Text = m_Rm.GetString("toolImports");
            toolSerch.Text = m_Rm.GetString("ToolSerch");
            toolStripGetHisData.Text = m_Rm.GetString("ToolStripGetHisData");
            toolRealData.Text = m_Rm.GetString("ToolRealGetData");
            toolAbout.Text = m_Rm.GetString("ToolAbout");

            //状态条            
            toolCompany.Text = m_Rm.GetString("toolCompany.Text");
            语言ToolStripMenuItem.Text = m_Rm.GetString("语言ToolStripMenuItem");
            英语ToolStripMenuItem.Text = m_Rm.GetString("英语ToolStripMenuItem");
            中文简体ToolStripMenuItem.Text = m_Rm.GetString("中文简体ToolStripMenuItem");
            if (英语ToolStripMenuItem.Text == "英语")
            {
            }
            else
            {
            }
        }
        private void dockPanel1_Resize(object sender, EventArgs e)
        {
            DockPanelMain.Invalidate();
        }
        /// <summary>
        /// 新建一个仪表
        /// </summary>
        private void toolNew_Click(object sender, EventArgs e)
        {
            NewMeter();
        }
        /// <summary>
        /// Shared by the toolbar button and the meter menu. It stops with an information box when
        /// IsCheckIns returns false; otherwise it opens FrmAddInstrument modally for the project
        /// currently loaded in the instrument tree, so _FirstForm and its m_instru must already
        /// exist.
        /// </summary>
        public void NewMeter()
        {
            if (IsCheckIns() == false)
            {
                MessageBox.Show(m_Rm.GetString("MsgNew3"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //新建仪表信息
            FrmAddInstrument frmadd = new FrmAddInstrument(this._FirstForm.m_instru.p_Manager.ModProjectMain, this._FirstForm.m_instru);
            frmadd.ShowDialog();
        }

        /// <summary>
        /// Tests only whether the instrument tree's node collection is present, not whether it
        /// holds any nodes; NewMeter uses the result as its gate.
        /// </summary>
        public bool IsCheckIns()
        {
            if (_FirstForm.m_instru.treeViewGuid.Nodes != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 新建工程
        /// </summary>
        private void NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmNewProject NewPrjFrm = new FrmNewProject(this);
            NewPrjFrm.ShowDialog();
        }
        private void LbNewProject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmNewProject NewPrjFrm = new FrmNewProject(this);
            NewPrjFrm.ShowDialog();
        }
        /// <summary>
        /// 打开工程
        /// </summary>
        private void toolOpen_Click(object sender, EventArgs e)
        {
            OpenPro();
        }
        /// <summary>
        /// The menu item and the toolOpen button both go through OpenPro, so a file is loaded the
        /// same way from either one.
        /// </summary>
        private void OpenManageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenPro();
        }
        /// <summary>
        /// 数据回归
        /// </summary>
        private void toolComeback_Click(object sender, EventArgs e)
        {
            // The toolbar button and OpenFileToolStripMenuItem share this import path; multi-file
            // mode disables both of them.
            ImportHDAandHis();
        }
        private void OpenFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportHDAandHis();
        }
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing, so the confirmation in MainForm_FormClosing can
            // still cancel the exit.
            Application.Exit();
        }
        private void toolSerch_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckRealSoftAndHisSoft())//如果实时数据采集软件或者历史数据采集软件正在运行则返回true
                {
                    return;
                }
                // Adds to the database any serial port that is not yet listed there before the
                // search dialog opens.
                InitComputerDef();
                //查询参数设置窗口
                QueryPraSetting querypara = new QueryPraSetting(this);
                querypara.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any exception, including one raised inside the dialog, is logged at ERROR level
                // and goes no further, so the menu and toolbar stay usable.
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "FrmMainForm.cs toolSerch_Click:" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Does the same as toolSerch_Click but without the InitComputerDef step, and its log entry
        /// carries the same toolSerch_Click label.
        /// </summary>
        private void FindToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckRealSoftAndHisSoft())//如果实时数据采集软件或者历史数据采集软件正在运行则返回true
                {
                    return;
                }
                //查询参数设置窗口
                QueryPraSetting querypara = new QueryPraSetting(this);
                querypara.ShowDialog();
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "FrmMainForm.cs toolSerch_Click:" + ex.Message.ToString());
            }

        }
        /// <summary>
        /// 导航区
        /// </summary>
        private void NavigationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tree window is rebuilt when it was never created or has been closed and
            // disposed; otherwise the existing one is shown again, auto-hidden on the left.
            if (_FirstForm.m_instru == null || _FirstForm.m_instru.IsDisposed)//如果已为NULL或者已经被处置过
            {
                _FirstForm.m_instru = new FrmInstrumentTreeView(this);
            }
            _FirstForm.m_instru.Show(DockPanelMain, DockState.DockLeftAutoHide);
        }
        /// <summary>
        /// 关于HIS
        /// </summary>
        private void AboutHISToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAbout frmAbout = new FrmAbout();
            frmAbout.ShowDialog();
        }

        /// <summary>
        /// Nothing changes unless the user confirms. On Yes the check marks swap, the single-file
        /// import button and menu item are disabled, _ShowModel becomes 1, the status text is
        /// updated, the project is opened again through OpenPro2, and the file-information window
        /// is activated if it exists.
        /// </summary>
        private void CompareModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(m_Rm.GetString("MsgFileComp"), m_Rm.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                CompareModeToolStripMenuItem.Checked = true;
                SingleModeToolStripMenuItem.Checked = false;
                toolImport.Enabled = false;
                OpenFileToolStripMenuItem.Enabled = false;
                Globle._ShowModel = 1;//多文件模式
                toolstripMode.Text = m_Rm.GetString("ToolStripCompareMode");
                // When the list has items but none is selected, the item at ProSelectIndex is
                // selected so that a selection exists when OpenPro2 runs; an empty list skips this
                // step.
                if (_FirstForm.listViewMain.Items.Count > 0 && _FirstForm.listViewMain.SelectedItems.Count == 0)
                {
                    _FirstForm.listViewMain.Items[ProSelectIndex].Selected = true;
                }
                _FirstForm.OpenPro2();
                // Multi-file mode activates _FileInfo, while the single-file handler below
                // activates _SingelFileInfo; each is activated only when it exists.
                if (_FirstForm.m_instru._FileInfo != null)
                {
                    _FirstForm.m_instru._FileInfo.DockHandler.Activate();
                }
            }
        }

        /// <summary>
        /// Mirrors CompareModeToolStripMenuItem_Click: on Yes it restores the check marks,
        /// re-enables the single-file import items, sets _ShowModel back to 0 and opens the project
        /// again.
        /// </summary>
        private void SingleModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(m_Rm.GetString("MsgFileSingle"), m_Rm.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                CompareModeToolStripMenuItem.Checked = false;
                SingleModeToolStripMenuItem.Checked = true;
                toolImport.Enabled = true;
                OpenFileToolStripMenuItem.Enabled = true;
                Globle._ShowModel = 0;//单文件模式
                toolstripMode.Text = m_Rm.GetString("ToolStripSingleMode");
                if (_FirstForm.listViewMain.Items.Count > 0 && _FirstForm.listViewMain.SelectedItems.Count == 0)
                {
                    _FirstForm.listViewMain.Items[ProSelectIndex].Selected = true;
                }
                _FirstForm.OpenPro2();
                if (_FirstForm.m_instru._SingelFileInfo != null)
                {
                    _FirstForm.m_instru._SingelFileInfo.DockHandler.Activate();
                }
            }
        }
        /// <summary>
        /// 曲线Y轴设置
        /// </summary>
        private void CurveYSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 帮助=》关于HIS
        /// </summary>
        private void toolAbout_Click(object sender, EventArgs e)
        {
            FrmAbout frmAbout = new FrmAbout();
            frmAbout.ShowDialog();
        }
        /// <summary>
        /// 起始页
        /// </summary>
        private void FirstPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // OpenFile sets _FirstForm on each of its paths, so only disposal is checked here; a
            // closed start page is rebuilt and docked again as a document.
            if (_FirstForm.IsDisposed)
            {
                _FirstForm = new FirstForm(this);
            }

            _FirstForm.Show(DockPanelMain, DockState.Document);
        }
        /// <summary>
        /// 打开工程
        /// </summary>
        public void OpenPro()
        {
            // A new dialog is built on each call, with its filter and title taken from the
            // resources. On OK the chosen file is handed to the start page as a dropped project
            // file and the project list is refreshed; Cancel does nothing.
            OpenFileDialog OFDlgHIS = new OpenFileDialog();
            OFDlgHIS.Filter = m_Rm.GetString("ProFilter");
            OFDlgHIS.Title = m_Rm.GetString("OpenPro");
            if (OFDlgHIS.ShowDialog() == DialogResult.OK)
            {
                string ShmPath = OFDlgHIS.FileName;
                _FirstForm.FileDropShm(ShmPath, false);
                _FirstForm.RefurbishListView();
            }
        }
        #region 菜单与工具条可用状态
        /// <summary>
        /// Set the menu strip items can be enabled or not. Added at Aug 09 2013
        /// </summary>
        /// <param name="State"></param>
        public void SetMenuAndToolMenuEnable(bool State)
        {
            // Enables or disables the acquisition, clock-sync, new-meter and multi-file items as
            // one group and hides or shows the separator before toolAbout with them. The
            // constructor passes false, so these items start disabled until a caller passes true.
            RealDataToolStripMenuItem.Enabled = State;
            HisDataToolStripMenuItem.Enabled = State;
            toolRealData.Enabled = State;
            toolStripSeparator11.Visible = State;
            toolStripGetHisData.Enabled = State;
            HisDataToolStripMenuItem.Enabled = State;
            RealDataToolStripMenuItem.Enabled = State;
            toolNew.Enabled = State;
            NewMeterToolStripMenuItem.Enabled = State;
            CompareModeToolStripMenuItem.Enabled = State;
            toolStripTime.Enabled = State;
        }
        #endregion
        #region HIS采集数据
        /// <summary>
        /// HIS采集数据
        /// </summary>

        private void toolStripGetHisData_Click(object sender, EventArgs e)
        {
            //检查实时采集和历史采集软件是否正在运行，若有则不允许操作
            if (CheckRealSoftAndHisSoft())//如果实时数据采集软件或者历史数据采集软件正在运行则返回true
            {

            }
            else
            {
                // Runs only when no acquisition program is found; in the other case
                // CheckRealSoftAndHisSoft has already shown its error box. The history acquisition
                // dialog opens modally with this window, the loaded project and the tree's
                // RectList.
                FrmGetHisData frmGetData = new FrmGetHisData(this, this._FirstForm.m_instru.p_Manager.ModProjectMain, this._FirstForm.m_instru.RectList);
                frmGetData.ShowDialog();
                return;
            }
        }
        #endregion
        #region 采集实时数据
        /// <summary>
        /// 采集实时数据
        /// </summary>
        private void toolRealData_Click(object sender, EventArgs e)
        {
            // The toolbar button and the menu item share StartRealTimeSoft, so both have the same
            // guard.
            StartRealTimeSoft();
        }

        private void RealDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartRealTimeSoft();
        }


        /// <summary>
        /// 检查实时数据采集软件和历史数据采集软件是否正在运行
        /// </summary>
        /// <returns></returns>
        public bool CheckRealSoftAndHisSoft()
        {

            // Checks every running process with StartExe.IsAcquisition. On the first match it
            // shows the MsgExist error box itself and returns true, so callers only return; when
            // no process matches it returns false.
            Process[] processingList = Process.GetProcesses();
            foreach (Process process in processingList)
            {
                if (StartExe.IsAcquisition(process))
                {
                    MessageBox.Show(m_Rm.GetString("MsgExist"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
            }
            return false;
        }
        ///<summary>启动实时数据采集应用程序
        /// </summary>
        private void StartRealTimeSoft()
        {
            // Same guard as the history handlers; the real-time dialog gets the project and
            // RectList but not this window.
            if (CheckRealSoftAndHisSoft())
            {

            }
            else
            {
                FrmGetRealData realdata = new FrmGetRealData(this._FirstForm.m_instru.p_Manager.ModProjectMain, this._FirstForm.m_instru.RectList);
                realdata.ShowDialog();
                return;
            }
        }
        #endregion

        private void HisDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //检查实时采集和历史采集软件是否正在运行，若有则不允许操作
            if (CheckRealSoftAndHisSoft())//如果实时数据采集软件或者历史数据采集软件正在运行则返回true
            {

            }
            else
            {
                // Same steps as toolStripGetHisData_Click, so the menu item and the toolbar button
                // behave alike.
                FrmGetHisData frmGetData = new FrmGetHisData(this, this._FirstForm.m_instru.p_Manager.ModProjectMain, this._FirstForm.m_instru.RectList);
                frmGetData.ShowDialog();
                return;
            }
        }

        private void UserHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

      


        #region 恢复工程
        //////////////////////////////////////恢复工程/////////////////////////////////////////////////
        public void ReCoverPro()
        {
            // Passes straight to the start page, which does the actual restore.
            _FirstForm.ReCoverPro();
        }
        #endregion
        #region 导入历史数据
        /// <summary>
        /// 导入历史数据
        /// </summary>
        public void ImportHDAandHis()
        {
            // FileName is cleared so that the designer's placeholder name is not offered in the
            // dialog.
            OFDlgInput.Filter = m_Rm.GetString("TxtOFDlgInput");
            OFDlgInput.Title = m_Rm.GetString("TxtOFDlgInput2");;
            OFDlgInput.FileName = "";
            if (OFDlgInput.ShowDialog() == DialogResult.OK)
            {
                string filefullname = OFDlgInput.FileName;
                // The extension is taken from the last dot onward, keeping the dot:
                // "D:\\data\\a.HDA" gives ".HDA".
                string hdaorhis = filefullname.Substring(filefullname.LastIndexOf("."));
                // An import window that is still open is reused as it is; a new one, built with
                // the chosen file and extension, is made only when there is none or the old one
                // has been disposed.
                if (_FirstForm.m_form1 == null || _FirstForm.m_form1.IsDisposed)
                {
                    _FirstForm.m_form1 = new FrmDropForm1(filefullname, hdaorhis, this);
                }
                // Pre-selects the join option, keeps the window above others and shows it
                // modelessly, so the main window stays usable.
                _FirstForm.m_form1.rdbJoin.Checked = true;
                _FirstForm.m_form1.TopMost = true;
                _FirstForm.m_form1.Show();
            }
        }
        #endregion
        /// <summary>
        /// 窗口打开前初始化函数。定义窗口打开开始动作。
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Which splash variant is built depends on whether this resource string reads
            // "Default" in the current culture.
            if (m_Rm.GetString("DefParaToolStripMenuItem") == "Default")
            {
                splashForm = new Splash(false);
            }
            else
            {
                splashForm = new Splash(true);
            }
            splashForm.Show();
            splashForm.ShowInTaskbar = false;
            // Element 0 is the program's own path, so a length of 2 means exactly one argument,
            // which is taken as the file to open; with none or several arguments XcfFilePath keeps
            // its current value.
            string[] commandArgs = Environment.GetCommandLineArgs();
            if (commandArgs.GetLength(0) == 2)
            {
                XcfFilePath = commandArgs[1];
            }
            InitComputerDef();
            this.ControlBox = true;
            // OpenFile calls base.Show on the first tick of timer1, which the designer enables
            // with a 3000 ms interval, while the splash is on screen.
            this.Hide();
            // Type.GetType("Mono.Runtime") returns non-null only under Mono, where the loopback
            // listener takes the place of WM_COPYDATA.
            if (Type.GetType("Mono.Runtime") != null)
            {
                ListenForFiles();
            }
        }
        //将本机串口信息加入HIS数据库的串口类型表
        public void InitComputerDef()
        {
            // For each serial port on this machine whose name is not yet in the port-type table,
            // adds a row with LanguageId 0 and a TypeId one above the current maximum; names
            // already present are left alone. The maximum is read again after each Add, so with a
            // maximum of 4 and two new ports the first gets 5 and the second 6.
            Dictionary<int, string> dicSerialPortList = Assistant.CommPara.getSerialPortNames();
            foreach (KeyValuePair<int, string> kvp in dicSerialPortList)
            {
                ModCommPortNoType bcopm = new ModCommPortNoType();
                bcopm.CommPortNoName = kvp.Value;
                bcopm.LanguageId = 0;
                if (!Bll.HisCfg.BllCommPortNoType.Instance().isExistCom(HIS_DB.GetHisSqlConn(), kvp.Value))
                {
                    bcopm.TypeId = BllCommPortNoType.Instance().GetMaxComTypeId(HIS_DB.GetHisSqlConn()) + 1;
                    BllCommPortNoType.Instance().Add(HIS_DB.GetHisSqlConn(), bcopm);
                }
            }
        }

        #region 文件操作相关
        /// <summary>
        /// 窗口的打开定时器
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The tick is handled once: the splash is hidden and released, and the timer is
            // stopped before OpenFile so the file is not opened again every 3000 ms.
            if (splashForm != null)
            {
                splashForm.Hide();
                splashForm = null;
            }
            timer1.Stop();
            OpenFile();
        }
        //自动创建本机默认工程
        public void CreatDefPro()
        {
            // Builds the default project record: creation and change times as text, a random
            // ShmKey of RANDOM_PROJECT_LENGTH characters, and a folder under DefProjectPath named
            // after the "Default" resource string.
            AppPara appPara = new AppPara();
            ModProjectMain modProMain = new ModProjectMain();
            modProMain.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            modProMain.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            modProMain.ShmKey = CharDeal.GenerateCheckCode(KEY_HIS.RANDOM_PROJECT_LENGTH);
            modProMain.State = STATE.DEF_PRO;//工程正常状态
            modProMain.ShmPath = appPara.DefProjectPath + "\\" + m_Rm.GetString("Default");
            modProMain.ProName = m_Rm.GetString("Default");
            string dbTetPath = modProMain.ShmPath + HIS_DB.PROJECT_CONFIG_PATH;
            // When CreateDirectory returns false (the folder already existed and was loaded
            // instead, or an error occurred), nothing is copied or registered.
            if (!CreateDirectory(modProMain.ShmPath, m_Rm.GetString("Default"), modProMain, true))
                return;
            //创建工程
            File.Copy(appPara.DefProjectConfigDBPath, dbTetPath, true);
            // The project is registered in the program's configuration database after the template
            // database has been copied into the new folder; the project's own database then gets
            // the same record with Id set to -1.
            Bll.ProjectCfg.BllProjectMain.Instance().Add(appPara.HisConfigSqlConn, modProMain);
            modProMain.Id = -1;//保存仪表数据到工程历史采集数据库
            Bll.ProjectCfg.BllProjectMain.Instance().AddProMainInfo(HIS_DB.ACCESS_DB_DEFCONN + dbTetPath, modProMain);
            _FirstForm.RefurbishListView();
        }
        //通过用户打开的文件创建工程方法
        public bool CreateDirectory(string FilePath, string ProjectName, ModProjectMain modProMain, bool isFirstDef)
        {
            // Returns true only when the folder did not exist and was created together with the
            // project's .shm XML file named ProjectName plus FILE_BACK.SHM. When the folder
            // already exists, that .shm path is handed to FileDropShm to load it and false is
            // returned; any exception also gives false.
            try
            {
                string bakFilePath = FilePath + "\\" + ProjectName + FILE_BACK.SHM;
                if (!Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                    if (File.Exists(bakFilePath))
                    {
                        return false;
                    }
                    HISCurrFun.CreatXmlFile(modProMain.ProName, modProMain.ShmKey, bakFilePath, modProMain.CreateTime, modProMain.ModifyTime);//更新/Shm文件
                }
                else
                {
                    _FirstForm.FileDropShm(bakFilePath, isFirstDef);
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void KillMessageBox()
        {
            // FindWindow and PostMessage come from user32, a Windows library. Where it is missing,
            // as under Mono, the call throws a TypeLoadException and there is no box to close.
            try
            {
                // Closes the window that FindWindow returns for the MsgTip caption; when several
                // windows carry that caption, only one is closed per call.
                IntPtr ptr = FindWindow(null, m_Rm.GetString("MsgTip"));
                if (ptr != IntPtr.Zero)
                {
                    PostMessage(ptr, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                }
            }
            catch (TypeLoadException)
            {
            }
        }
        //判断文件名及后缀名
        private void OpenFile()
        {
            // OpenFile can run again from DefWndProc or the loopback listener while a box
            // captioned MsgTip is still open, so such a box is closed first.
            KillMessageBox();
            string XcfFileName = XcfFilePath;
            // An empty path means a plain start: the window is shown, a start page is built and
            // docked, and a default project is created and opened when none is registered yet.
            if (XcfFileName == String.Empty)
            {
                base.Show();
                _FirstForm = new FirstForm(this);
                _FirstForm.Show(this.DockPanelMain, DockState.Document);
                if (Bll.ProjectCfg.BllProjectMain.Instance().BoolisExitDef((HIS_DB.GetSqlConn(g_AppPara.DirectoryPath + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH))) == false)
                {
                    CreatDefPro();
                    _FirstForm.OpenPro2();
                }
                return;
            }
            // The extension keeps its dot, for example "C:\\a\\b.HDA" gives ".HDA"; a name
            // with no dot gives an empty one.
            string hdaORhis = Path.GetExtension(XcfFileName);
            // A path from the command line or from a second start can arrive before any start page
            // exists, so one is built here without being shown.
            if (_FirstForm == null)
            {
                _FirstForm = new FirstForm(this);
            }
            // The extension is upper-cased for the HDA and HIS comparison and lower-cased for the
            // SHM comparison below, so the case of the file name does not matter as long as each
            // constant is written in that case.
            if (hdaORhis.ToUpper() == FileTypes.HDA_FILE || hdaORhis.ToUpper() == FileTypes.HIS_FILE)
            {
                FrmDropForm1 frmDrop1 = new FrmDropForm1(XcfFileName, hdaORhis, this);
                // A start page that has not been shown yet means the file came with the program's
                // own start. Then the import window opens modally with the join option enabled,
                // and IsDoubleClikFile tells the code below to open the temporary project
                // afterwards.
                if (_FirstForm.IsHidden)
                {
                    frmDrop1.rdbJoin.Enabled = true;
                    IsDoubleClikFile = true;
                    frmDrop1.TopMost = true;
                    frmDrop1.ShowDialog(); //若启动程序时，双击HDA文件。则先弹出合并页面。
                }
                else
                {
                    // With the program already running in single-file mode, a new import window is
                    // shown only when none is open; otherwise the window is just maximised and the
                    // new file is ignored. Multi-file mode refuses the file with a message.
                    if (Globle._ShowModel == 0)
                    {
                        if (_FirstForm.m_form1 != null)
                        {
                            this.WindowState = FormWindowState.Maximized;
                            return;
                        }
                        frmDrop1.TopMost = true;
                        IsDoubleClikFile = false;
                        frmDrop1.rdbJoin.Checked = true;
                        _FirstForm.m_form1 = frmDrop1;
                        frmDrop1.Show();
                    }
                    else
                    {
                        this.WindowState = FormWindowState.Maximized;
                        MessageBox.Show(m_Rm.GetString("MsgFile"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                }
            }
            // A project file is loaded as if it had been dropped on the start page; HDA and HIS
            // files do not match here and fall through.
            if (hdaORhis.ToLower() == FileTypes.SHM_FILE)//工程文件则将工程文件加载
            {
                _FirstForm.FileDropShm(XcfFileName, false);
            }
            base.Show();
            _FirstForm.Show(this.DockPanelMain, DockState.Document);//放到此处，加快文件的打开
            // After a double-clicked file, the temporary project that the import created is
            // opened: the list is reloaded, its last item is selected and marked with image 0, and
            // the curve window is activated if it exists.
            if (IsDoubleClikFile)
            {
                IsDoubleClikFile = false;
                if (boolTempPro)//为真时为直接打开目标文件而创建的工程
                {
                    _FirstForm.GetListViewData();
                    if (_FirstForm.listViewMain.Items.Count > 0)
                    {
                        _FirstForm.listViewMain.Items[_FirstForm.listViewMain.Items.Count - 1].Selected = true;
                        _FirstForm.listViewMain.Items[_FirstForm.listViewMain.Items.Count - 1].ImageIndex = 0;
                    }
                    _FirstForm.OpenPro2();//若是直接打开文件，则为其创建一个临时的工程文件
                    if (_Curve != null)
                    {
                        _Curve.DockHandler.Activate();
                    }
                    boolTempPro = false;//用完置为false
                }

            }
        }
        #endregion
        /// <summary>
        /// 窗口焦点改变：触发导航栏状态栏监视项的变化
        /// </summary>
        private void DockPanelMain_ActiveDocumentChanged(object sender, EventArgs e)
        {
            // Each time the active document changes, the channel panel of a curve window is shown
            // only while that curve is the active document, and the navigation tree is switched
            // between docked and auto-hide. The tree is docked before the channel panel is hidden,
            // as a curve being closed has disposed its channel panel already. Any error, including
            // the case where ActiveDocument is null, is logged and ignored.
            try
            {
                if (_Curve != null)
                {
                    if (DockPanelMain.ActiveDocument.DockHandler.Form.Name != "FrmCurve")
                    {
                        _FirstForm.m_instru.DockState = DockState.DockLeft;
                        _Curve.frmChinfo.DockState = DockState.Hidden;

                    }
                    else
                    {

                        _Curve.frmChinfo.DockState = DockState.DockRight;
                        _FirstForm.m_instru.DockState = DockState.DockLeftAutoHide;
                    }
                }
                // The two checks run one after the other, so when both curve windows exist the
                // multi-curve check sets the tree's final dock state.
                if (_mulCurve != null)
                {
                    if (DockPanelMain.ActiveDocument.DockHandler.Form.Name != "FrmMulCurve")
                    {
                        _FirstForm.m_instru.DockState = DockState.DockLeft;
                        _mulCurve.m_frmchl.DockState = DockState.Hidden;

                    }
                    else
                    {

                        _mulCurve.m_frmchl.DockState = DockState.DockRight;
                        _FirstForm.m_instru.DockState = DockState.DockLeftAutoHide;
                    }
                }
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "FrmMainForm.cs DockPanelMain_ActiveDocumentChanged: " + ex.Message.ToString());
            }
        }

        private void 新建仪表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewMeter();
        }

        private void toolStripTime_Click(object sender, EventArgs e)
        {
           
            // The button is disabled at once so the sync cannot be started twice; each early
            // return re-enables it, and the worker thread re-enables it when it finishes or fails.
            toolStripTime.Enabled = false;
            if (CheckRealSoftAndHisSoft())//如果实时数据采集软件或者历史数据采集软件正在运行则返回true
            {
                toolStripTime.Enabled = true;
                return;
            }
            proPath = _FirstForm.m_instru.p_Manager.ModProjectMain.ShmPath;
            if (!File.Exists(proPath + HIS_DB.PROJECT_CONFIG_PATH))
            {
                MessageBox.Show(proPath + HIS_DB.PROJECT_CONFIG_PATH + m_Rm.GetString("MsgNoExists"), m_Rm.GetString("MgsTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                toolStripTime.Enabled = true;
                return;
            }
            // The sync runs on its own thread so the window keeps responding; the information box
            // appears right away and does not wait for the sync to finish.
            Thread samThread = new Thread(SameTime);//添加线程进度1
            samThread.Start();
            MessageBox.Show(m_Rm.GetString("MsgInfo"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Runs on the worker thread. It loads the current project's meter list with a single
        /// shared table query, then for each meter opens a serial or UDP channel from its stored
        /// settings and sends one broadcast frame through the four-argument overload. An exception
        /// ends the loop, skips the remaining meters, shows a failure box whose wording depends on
        /// the button's current text, and re-enables the button.
        /// </summary>
        public void SameTime()
        {

            try
            {
                string hisDBpath = g_AppPara.DirectoryPath + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH;
                int iCommType = 0;
                string strAssetNumber = "*";
                string strModbusServerType = "";
                string proDBpath = HIS_DB.GetSqlConn(proPath + HIS_DB.PROJECT_CONFIG_PATH);
                //一次查询共用
                DataTable dt = Bll.MeterCfg.BllPubOperate.Instance().GetAllMeterDBName(proDBpath);
                List<DeviceInfo> list = Bll.Base.MeterCfg.BllViewModMeterInfo.Instance().GetAllMeterList(proPath, hisDBpath, iCommType, strAssetNumber, strModbusServerType, "id", dt);
                for (int i = 0; i < list.Count; i++)
                {
                    // Only the CommType value "Comm" selects a serial channel; every other value
                    // is treated as Ethernet and uses UDP.
                    if (list[i].viewModMeterInfo.CommType == "Comm")//通讯
                    {
                       
                        // The stored texts are converted here: a baud text of "9600" becomes 9600,
                        // ParityTypeId is cast to Parity (0 None, 1 Odd, 2 Even) and a stop-bit
                        // text of "1" becomes StopBits.One. A text that is not a number throws and
                        // sends control to the catch.
                        this._media = new Comm.Media.SerialMedia(list[i].viewModMeterInfo.CommPortNoName,
                            Int32.Parse(list[i].viewModMeterInfo.BaudRateName),
                            (Parity)list[i].viewModMeterInfo.ParityTypeId,
                            Convert.ToInt32(list[i].viewModMeterInfo.DataBitsName),
                        (StopBits)Convert.ToInt32(list[i].viewModMeterInfo.StopBitName));
                        SameTime(_media, list[i].viewModMeterInfo);
                    }
                    else//以太网
                    {
                        this._media = new Comm.Media.UDPMedia(list[i].viewModMeterInfo.IPAddress, (int)list[i].viewModMeterInfo.RBusPort);
                        SameTime(_media, list[i].viewModMeterInfo);
                    }


                }
                // Waits half a second after the last meter before the button is enabled again.
                Thread.Sleep(500);
                toolStripTime.Enabled = true;
            }
            catch
            {
                if (toolStripTime.Text == "Syn.")
                {
                    MessageBox.Show("Synchronization failed, please check!", "Prompt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(m_Rm.GetString("MsgInfo5"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                toolStripTime.Enabled = true;
            }
        }
        /// <summary>
        /// Builds a BroadCastFrame00 with no meter object, attaches a CommDevice made from the
        /// meter's settings and sends it through the given channel. It then closes the _media
        /// field, which the caller has set to that same channel, and clears it. The result is true
        /// whenever no exception is thrown.
        /// </summary>
        protected bool SameTime(ICommMedia media, ViewModMeterInfo viewModMeterInfo)
        {
            Meter meter = null;
            Frame frameCertification;
            frameCertification = new BroadCastFrame00(meter);
            frameCertification.commDevice = new General.CommDevice(viewModMeterInfo);
            frameCertification.commDevice.viewModMeterInfo = viewModMeterInfo;
            FrameCommProc frameCommProc = new FrameCommProc(frameCertification, media);
            frameCommProc.Send(9600);
            if (_media != null)
            {
                _media.Close();
                _media = null;
            }
            return true;
        }

        /// <summary>
        /// WM_COPYDATA (0x004A) from a second start: lParam is read into COPYDATASTRUCT, the string
        /// behind lpData becomes XcfFilePath and OpenFile handles it as it would at start-up. Every
        /// other message goes to the default handling.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x004A://WM_COPYDATA
                    COPYDATASTRUCT mystr = new COPYDATASTRUCT();
                    Type mytype = mystr.GetType();
                    mystr = (COPYDATASTRUCT)m.GetLParam(mytype);

                    XcfFilePath = mystr.lpData;
                    OpenFile();
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }
        /// <summary>
        /// Under Mono no window message passes between processes (user32's FindWindow and
        /// SendMessage are absent, and a named mutex is seen only inside its own process), so a
        /// loopback port stands in for the window and for WM_COPYDATA: its number is written to
        /// &lt;app&gt;\HIS.port, and each connection carries the path of a second start's file (UTF-8),
        /// opened as DefWndProc opens it.
        /// </summary>
        private void ListenForFiles()
        {
            // Port 0 lets the system choose a free port; its number is written to the port file so
            // that SendToRunning in a later start can find it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            File.WriteAllText(ForwardPortFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            // Stopping the listener when the form is disposed makes AcceptTcpClient throw, which
            // ends the loop in the background thread.
            Disposed += delegate { listener.Stop(); };
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                        {
                            // ReadToEnd returns only when the sender closes its side. A start with
                            // no file sends nothing, and the empty text is ignored.
                            string path = reader.ReadToEnd();
                            if (path.Length > 0)
                            {
                                // OpenFile builds and shows forms, so it is queued to the UI
                                // thread rather than run on this listener thread.
                                BeginInvoke((MethodInvoker)delegate { XcfFilePath = path; OpenFile(); });
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The window is gone: Stop ended AcceptTcpClient, or BeginInvoke found no window.
                }
            });
            // As a background thread it does not keep the process alive after the window closes.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// A second start's part under Mono (see ListenForFiles): true when a running window
        /// answers on the port in &lt;app&gt;\HIS.port; like the FindWindow path, only a single
        /// argument (args[1]) is handed over.
        /// </summary>
        public static bool SendToRunning(string[] args)
        {
            // Any failure (no port file, text that is not a number, or no process listening) gives
            // false. With exactly one argument its path is sent as UTF-8 text; with none or
            // several the connection only closes again, which the listener ignores.
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, int.Parse(File.ReadAllText(ForwardPortFile)));
                    if (args.Length == 2)
                    {
                        byte[] path = Encoding.UTF8.GetBytes(args[1]);
                        client.GetStream().Write(path, 0, path.Length);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // No port file, or no window listening on it any more: this is the first start.
                return false;
            }
        }

        /// <summary>
        /// Lives in the program's start-up folder, so all instances started from that folder share
        /// the same file.
        /// </summary>
        private static string ForwardPortFile
        {
            get { return Application.StartupPath + "\\HIS.port"; }
        }

        /// <summary>
        /// Same field order as the Win32 COPYDATASTRUCT; lpData is marshalled as an ANSI string
        /// read up to its terminating zero, and cbData is not used by DefWndProc.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        /// <summary>
        /// The menu item and ReCoverPro both pass the restore to the start page.
        /// </summary>
        private void ReToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _FirstForm.ReCoverPro();
        }

        private void BakToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _FirstForm.SaveProjectEvent();
        }
        #endregion

        /// <summary>
        /// Rebuilds the status text from scratch each time, and "--" means no value. ("P1", "M1",
        /// "--") gives the project prefix, "P1", three spaces, the meter prefix, "M1" and three
        /// spaces, with no file part.
        /// </summary>
        public void upDatestoolstrip(string ProName, string MeterName, string FileName)
        {
        toolPro.Text = m_Rm.GetString("CurrentPro") + ProName + "   ";
            
           if (MeterName !="--")
               toolPro.Text += m_Rm.GetString("CurrentMeter") + MeterName + "   ";
           if (FileName != "--")
               toolPro.Text += m_Rm.GetString("CurrentFile") + FileName;
        }

        private void UserHelpToolStripMenuItem_Click_1(object sender, EventArgs e)
        {

        try
        {
            // The help file's path is the program folder plus a backslash plus the lblHelp
            // resource string, so each language can name its own file. A missing file gives the
            // MsgViewFile box, and a failing start gives the Msgpdf box.
            string tempPath = @"\" + m_Rm.GetString("lblHelp");
            if (File.Exists(g_AppPara.DirectoryPath + tempPath))
            {
                // Mono 6.8 hands no document to its opener (its shell-execute gives up before
                // running xdg-open), so there the file goes to xdg-open itself.
                if (Type.GetType("Mono.Runtime") != null)
                    Process.Start("xdg-open", "\"" + (g_AppPara.DirectoryPath + tempPath).Replace('\\', '/') + "\"");
                else
                    Process.Start(g_AppPara.DirectoryPath + tempPath);
            }
            else
            {
                MessageBox.Show(m_Rm.GetString("MsgViewFile"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        catch
        {
            MessageBox.Show(m_Rm.GetString("Msgpdf"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close, including Application.Exit from the menu, asks first; Yes lets the
            // window close and any other answer cancels the close.
            if (MessageBox.Show(m_Rm.GetString("MsgClose"), m_Rm.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void 英语ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stores "en-US" in the configuration file. Because the language applies only after a
            // restart, the user is asked; on OK the Program.Run context is closed before
            // Application.Restart, and on Cancel the program keeps its current texts.
            WriteConfig("en-US");
            //获取缓存中存储的语言类别,设定此线程的区域性
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(g_AppPara.Language);
            DialogResult dr = MessageBox.Show(m_Rm.GetString("MsgRe"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.OK)
            {
                //销毁上下文，写日志
                Program.Run.Close();

                Application.Restart();
            }

        }

        /// <summary>
        /// Writes the Language key in ObdaVik.EXE.config next to the executable. The key has to
        /// exist already, otherwise the indexer returns null and setting Value throws. The change
        /// takes effect only after a restart.
        /// </summary>
        public string WriteConfig(string val)
        {
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            fileMap.ExeConfigFilename = Application.StartupPath + "\\ObdaVik.EXE.config";
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            AppSettingsSection appsettings = (AppSettingsSection)config.GetSection("appSettings");
            // appSettings must already hold a Language key, or the indexer returns null and
            // setting Value throws.
            appsettings.Settings["Language"].Value = val;
            config.Save();
            return val;
        }

        private void 中文简体ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same steps as the English item, storing "zh-CHS" instead.
            WriteConfig("zh-CHS");
            //获取缓存中存储的语言类别,设定此线程的区域性
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(g_AppPara.Language);
            DialogResult dr = MessageBox.Show(m_Rm.GetString("MsgRe"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.OK)
            {
                //销毁上下文，写日志
                Program.Run.Close();

                Application.Restart();              
            }
      
        }

        private void ConfigSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmConfigSetting frm = new FrmConfigSetting();
            frm.ShowDialog();
        }

        /// <summary>
        /// 真空度文件列表：导入、删除真空度换算文件（HisConfig.mdb 的 ZKFile 表，全程序共用）
        /// </summary>
        private void ZKFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmZKFile frm = new FrmZKFile();
            frm.ShowDialog();
        }

        private void ImportHDAAndHISs()
        {
            // Collects the .HDA files and then the .HIS files from the chosen folder's top level
            // into one list, each rebuilt as folder plus backslash plus file name, and hands the
            // list to FrmDropFiles shown modelessly. With no such file it warns and opens the
            // folder chooser again, which repeats until the user picks a folder that holds such
            // files or cancels.
            List<string> filenames = new List<string>();
            string FolderName = string.Empty;
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = m_Rm.GetString("MsgSelectHDAHISDir"); ;//请选择文件路径
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                FolderName = dialog.SelectedPath.ToString();
                DirectoryInfo dri = new DirectoryInfo(FolderName);
                FileInfo[] infos = dri.GetFiles("*.HDA");//查找文件夹中*.HDA的文件  
                foreach (FileInfo file in infos)
                {
                    // The full path is rebuilt from the folder name and the file's name (a FileInfo
                    // converts to its name on .NET Framework, to its full path under Mono).
                    filenames.Add(FolderName + "\\" + file.Name);
                }
                FileInfo[] hisfiles = dri.GetFiles("*.HIS");//查找文件夹中*.HIS的文件  
                foreach (FileInfo file in hisfiles)
                {
                    filenames.Add(FolderName + "\\" + file.Name);
                }
                if (filenames.Count > 0)
                {
                    FrmDropFiles drop = new FrmDropFiles(filenames, this);
                    drop.Show();
                }
                else
                {
                    MessageBox.Show(m_Rm.GetString("MsgInfo3"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    toolImports_Click(null, null);
                }
            }
        }

        private void ImportsFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportHDAAndHISs();
        }

        private void toolImports_Click(object sender, EventArgs e)
        {
            ImportHDAAndHISs();
        }

        /// <summary>
        /// Same guard and error logging as the meter search; the communication-parameter search
        /// opens modally with this window.
        /// </summary>
        private void FindCommParaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckRealSoftAndHisSoft())//如果实时数据采集软件或者历史数据采集软件正在运行则返回true
                {
                    return;
                }
                FrmSchMeterCommPara frm = new FrmSchMeterCommPara(this);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "FrmMainForm.cs toolSerch_Click:" + ex.Message.ToString());
            }
        }

        private void SetModbusAddrToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Opens modally for the project currently loaded in the instrument tree, without the
            // acquisition-program check that the other meter actions make.
            FrmModbusServerAddr frm1 = new FrmModbusServerAddr(this._FirstForm.m_instru.p_Manager.ModProjectMain);
            frm1.ShowDialog();
        }



    }
}
