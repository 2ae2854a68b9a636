/*
 * Lists the recorded data files of one meter, or of several meters, in a project, shows the
 * channel settings of the selected file, and opens the curve and data windows for it. The
 * constructors fill the project and meter boxes; then GetFileListView or SerchData reads each
 * meter's config database through BllMeDataMain, and InitFileListView fills FileListView and
 * _ListViewMeDataMain. Selecting a file runs FileListView_Click, which fills ChCfgListView and
 * mlist in the same row order. btnView_Click or GetListData then copies the check marks into
 * mlist, loads mDataMain and mlist into rManger, and shows Main._Curve and Main._Data. rList being
 * null or not decides single-meter or multi-meter mode everywhere.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using UIManage;
using Bll;
using Bll.MeterCfg;
using Assistant;
using WeifenLuo.WinFormsUI.Docking;
using Model.DB.MeterCfg;
using Model.DB;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// Hosted as a dockable document tab; every connection string here is HIS_DB.ACCESS_DB_DEFCONN
    /// + project path + "\\" + meter name + HIS_DB.METER_CONFIG_PATH.
    /// </summary>
    public class FrmSingleFileInfoMange : DockContent
    {
        /// <summary>
        /// Kept as a field so the catch block of btnView_Click can still hide the dialog's wait
        /// form after a failure.
        /// </summary>
        private FrmViewDataSetting viewF;

        /// <summary>
        /// One "DBName" column of meter names. When it is not null, loading and searching loop over
        /// its rows, and each row index is passed to InitFileListView to fill the meter column;
        /// when it is null, txtRectName alone names the meter.
        /// </summary>
        public System.Data.DataTable rList = null;

        /// <summary>
        /// Receives the chosen file and channel list before the curve and data windows are shown;
        /// its SelectFileIndex is -1 once those windows have been closed from here.
        /// </summary>
        public SingleRectManage rManger = new SingleRectManage();

        /// <summary>
        /// Scratch entry, replaced by a new RectInfo for every channel row in FileListView_Click.
        /// </summary>
        private RectInfo mrect = new RectInfo();
        /// <summary>
        /// One RectInfo per ChCfgListView row, in the same order. Check marks are copied between
        /// the two by index, so any change that adds or removes channel rows must do the same to
        /// this list.
        /// </summary>
        private List<RectInfo> mlist = new List<RectInfo>();
        public MainForm Main = null;
        public FrmCurve Curve = null;
        /// <summary>
        /// Reused for every view: btnView_Click and GetListData overwrite its fields each time
        /// instead of creating a new object.
        /// </summary>
        public ViewMeDataMain mDataMain = new ViewMeDataMain();
        /// <summary>
        /// Filled from the window's fields by btnSave_Click and handed to the save dialog.
        /// </summary>
        public ModQueryCondition ModQueryCondition = new ModQueryCondition();

        /// <summary>
        /// Supplies every caption, header and message text; each constructor creates it before
        /// calling LoadResource or any header builder.
        /// </summary>
        private System.Resources.ResourceManager m_Rm = null;        

        
        /// <summary>
        /// Column of FileListView that holds the file name; the rename dialog starts with this
        /// text.
        /// </summary>
        private int FileNameIndex = 0;
        /// <summary>
        /// Column of ChCfgListView that holds the user-defined info, the seventh column added by
        /// GetCfgListViewHead.
        /// </summary>
        private int CfgUserDefIndex = 6;
        /// <summary>
        /// Number of channels DefSelect8Chl checks when no curve window exists: with 10 channels,
        /// rows 0 to 5 are checked; with 4 channels, all 4 are.
        /// </summary>
        private int CfgDefCh = 6;
        /// <summary>
        /// Shared wait form; every path that shows it hides it again before returning or in its
        /// catch block.
        /// </summary>
        WaitForm _Wait = new WaitForm();

        /// <summary>
        /// Opens the window for a single meter named by RectName, so rList stays null.
        /// </summary>
        public FrmSingleFileInfoMange(MainForm m_MainTemp, string ProNamePath, string RectName)
        {
            InitializeComponent();
            m_Rm = new System.Resources.ResourceManager(typeof(FrmSingleFileInfoMange));
            Main = m_MainTemp;
            // Keeps the text after the last backslash: "D:\\Proj\\Test" gives "Test"; with no
            // backslash, LastIndexOf gives -1, so the start index is 0 and the whole text is kept.
            this.txtProName.Text = ProNamePath.Substring(ProNamePath.LastIndexOf("\\") + 1);
            this.txtProLocation.Text = ProNamePath;
            this.LoadResource();
            // Must follow the text box assignments, because GetFileListView builds its connection
            // string from txtProLocation and txtRectName, and it reads Main, which is set above.
            Init(RectName);
            // Runs after the headers are built, so the widths set in GetListViewHeader and
            // GetCfgListViewHead are replaced by header-text widths.
            this.FileListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.ChCfgListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            // The window docks only as a document; with HideOnClose and no close button, closing
            // it hides it and keeps its lists and rManger alive.
            DockHandler.DockAreas = DockAreas.Document;
            HideOnClose = true;
            DockHandler.AllowEndUserDocking = false;
            DockHandler.HideOnClose = true;
            DockHandler.CloseButton = false;
        }

        /// <summary>
        /// Changes only the meter name and reloads; if rList is set, the reload still loops over
        /// rList and ignores this name.
        /// </summary>
        public void Init(string RectName)
        {
            this.txtRectName.Text = RectName;
            GetFileListView();
            GetListViewHeader();
            GetCfgListViewHead();
        }

        /// <summary>
        /// Opens the window for several meters: the table's "DBName" rows become rList, and the
        /// text box shows them joined by GetRectList, for example "A B ".
        /// </summary>
        public FrmSingleFileInfoMange(MainForm m_MTemp, string ProNamePath, DataTable RectName)
        {
            InitializeComponent();
            m_Rm = new System.Resources.ResourceManager(typeof(FrmSingleFileInfoMange));
            this.LoadResource();
            // Main is set before GetFileListView, which reads Main.boolTempPro when it selects the
            // last file.
            Main = m_MTemp;
            this.rList = RectName;
            this.txtRectName.Text = GetRectList(RectName);

            this.txtProName.Text = ProNamePath.Substring(ProNamePath.LastIndexOf("\\") + 1);
            this.txtProLocation.Text = ProNamePath;
            GetFileListView();
            GetListViewHeader();
            GetCfgListViewHead();
            DockHandler.DockAreas = DockAreas.Document;
            HideOnClose = true;
            DockHandler.AllowEndUserDocking = false;
            DockHandler.HideOnClose = true;
            DockHandler.CloseButton = false;
        }

        /// <summary>
        /// Rebuilds the window from a saved query condition and hides the query form that supplied
        /// it.
        /// </summary>
        public FrmSingleFileInfoMange(MainForm m_Mtemp, ModQueryCondition m_Tep, Querycondition frm)
        {
            InitializeComponent();
            Main = m_Mtemp;
            m_Rm = new System.Resources.ResourceManager(typeof(FrmSingleFileInfoMange));
            this.LoadResource();
            frm.Hide();

            // Meter text holding a space came from GetRectList, so it is split back into rList; a
            // single name leaves rList null and single-meter mode is used.
            if (m_Tep.CurrentRect.Contains(" "))
            {
                rList = GetDataTable(m_Tep.CurrentRect);
            }

            txtRectName.Text = m_Tep.CurrentRect;
            txtProName.Text = m_Tep.CurrentProject;
            txtProLocation.Text = m_Tep.CurrentProLocation;
            // The saved "yyyy-MM-dd HH:mm:ss" text is set as the pickers' Value: Mono's picker
            // parses Text with its own custom format only, and throws on the whole string.
            dtEndDate.Value = Convert.ToDateTime(m_Tep.CurrentEndTime);
            // Date and time pickers of each pair receive the same DateTime; SerchData and
            // btnSave_Click later take only the date part of one and the time part of the other.
            dtEndTime.Value = Convert.ToDateTime(m_Tep.CurrentEndTime);
            dtStartDate.Value = Convert.ToDateTime(m_Tep.CurrentStartTime);
            dtStartTime.Value = Convert.ToDateTime(m_Tep.CurrentStartTime);
            // Restores the file-name filter that SerchData passes to the query.
            txtFile.Text = m_Tep.CurrentText;

            // With empty meter text no search runs and the file list stays empty; a search may
            // first ask to close an open curve window.
            if (m_Tep.CurrentRect != "")
            {
                btnSerch_Click(null, null);
            }
            // FileListView headers are not built here; the Load handler builds them when it calls
            // GetListData.
            GetCfgListViewHead();
            DockHandler.DockAreas = DockAreas.Document;

            HideOnClose = true;
            DockHandler.AllowEndUserDocking = false;
            DockHandler.HideOnClose = true;
            DockHandler.CloseButton = false;
        }

        /// <summary>
        /// Applies a query condition to the open window and runs the search again. A space in the
        /// meter text means a list of names, as in the constructor above.
        /// </summary>
        public void WriteQuery(ModQueryCondition m_Tep)
        {
            if (m_Tep.CurrentRect.Contains(" "))
            {
                rList = GetDataTable(m_Tep.CurrentRect);
            }
            // Only the filter text and the meter list change; the project, time range and meter
            // box keep their current values.
            txtFile.Text = m_Tep.CurrentText;
            btnSerch_Click(null, null);
        }

        /// <summary>
        /// Sets each caption by resource key; the designer's default Chinese texts are replaced
        /// here, and the column headers are set separately by the two header builders.
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_Rm.GetString("SingleFileInfoMange");
            this.TabText = m_Rm.GetString("SingleFileInfoMange");
            this.GroupFileName.Text = m_Rm.GetString("GroupFileName");
            this.lbProName.Text = m_Rm.GetString("lbProName");
            this.lbProPath.Text = m_Rm.GetString("lbProPath");
            this.lbRecName.Text = m_Rm.GetString("lbRecName");
            this.GroupFileList.Text = m_Rm.GetString("GroupFileList");
            this.groupSelect.Text = m_Rm.GetString("groupSelect");
            this.lbFileStr.Text = m_Rm.GetString("lbFileStr");
            this.lbFileEnd.Text = m_Rm.GetString("lbFileEnd");
            this.lbFile.Text = m_Rm.GetString("lbFile");
            this.btnSerch.Text = m_Rm.GetString("btnSerch");
            this.btnSave.Text = m_Rm.GetString("btnSave");
            this.btnView.Text = m_Rm.GetString("btnView");
            this.btnClose.Text = m_Rm.GetString("btnClose");
            this.btnSelectAll.Text = m_Rm.GetString("btnSelectAll");
            this.btnSelectOpposte.Text = m_Rm.GetString("btnSelectOpposte");
            this.删除ToolStripMenuItem.Text = m_Rm.GetString("删除ToolStripMenuItem");
            this.文件名称重命名ToolStripMenuItem.Text = m_Rm.GetString("文件名称重命名ToolStripMenuItem");
            this.ReUserDefToolMenu.Text = m_Rm.GetString("ReUserDefToolMenu");
        }

        /// <summary>
        /// Builds a one-column "DBName" table from text separated by commas or spaces, as GetRectList
        /// joins the names. The last split element is always dropped, so the text is expected to
        /// end with a separator: "A B " gives rows A and B, and "A,B" gives only A.
        /// </summary>
        public System.Data.DataTable GetDataTable(string RectStr)
        {
            string[] rect = RectStr.Split(new char[] { ',', ' ' });
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("DBName", typeof(string));
            // Stops one short of the last split element, as described in the summary above.
            for (int i = 0; i < rect.Length - 1; i++)
            {
                System.Data.DataRow dRow = dt.NewRow();
                dRow["DBName"] = rect[i];
                dt.Rows.Add(dRow);
            }

            return dt;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Joins the date part of the date picker and the time part of the time picker into
            // "yyyy-MM-dd HH:mm:ss" and parses it back, giving one DateTime per range end.
            System.DateTime m_DateStr = System.DateTime.Parse(dtStartDate.Value.ToString("yyyy-MM-dd") + " " + dtStartTime.Value.ToString("HH:mm:ss"));
            System.DateTime m_DateEnd = System.DateTime.Parse(dtEndDate.Value.ToString("yyyy-MM-dd") + " " + dtEndTime.Value.ToString("HH:mm:ss"));
            ModQueryCondition.CurrentText = txtFile.Text;
            // Stored as text in the same format that the query-condition constructor reads back
            // with Convert.ToDateTime.
            ModQueryCondition.CurrentStartTime = m_DateStr.ToString("yyyy-MM-dd HH:mm:ss");
            ModQueryCondition.CurrentEndTime = m_DateEnd.ToString("yyyy-MM-dd HH:mm:ss");
            ModQueryCondition.CurrentProject = txtProName.Text;
            ModQueryCondition.CurrentProLocation = txtProLocation.Text;
            ModQueryCondition.CurrentRect = txtRectName.Text;
            ModQueryCondition.CurrentForms = Globle._ShowModel;
            // The dialog is modal, so the window stays blocked until the condition is saved or
            // cancelled.
            FrmSaveQueryCondition f = new FrmSaveQueryCondition(ModQueryCondition);
            f.ShowDialog();
        }

        /// <summary>
        /// Clears before adding, since FileListView_Click calls this for every file; without the
        /// clear, each click would append another seven columns.
        /// </summary>
        public void GetCfgListViewHead()
        {
            ChCfgListView.Columns.Clear();
            ChCfgListView.Columns.Add(m_Rm.GetString("ListChNo"), 80, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(m_Rm.GetString("ListTag"), 80, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(m_Rm.GetString("ListUnit"), 80, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(m_Rm.GetString("ListLow"), 50, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(m_Rm.GetString("ListHigh"), 50, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(m_Rm.GetString("ListDesc"), 100, HorizontalAlignment.Center);
            // The last column takes the remaining width: the designer's 912-pixel list gives 912 -
            // 520 = 392 pixels.
            ChCfgListView.Columns.Add(m_Rm.GetString("ListUserDef"), ChCfgListView.Width - 520, HorizontalAlignment.Center);
        }

        /// <summary>
        /// Column order matches subItem in InitFileListView: 0 name, 1 start, 2 end, 3 meter, 4
        /// acquisition type, 5 table; the meter column is later read to build the connection string
        /// for the selected file.
        /// </summary>
        public void GetListViewHeader()
        {
            FileListView.Columns.Clear();
            FileListView.Columns.Add(m_Rm.GetString("ListFileName"), 150, HorizontalAlignment.Center);
            FileListView.Columns.Add(m_Rm.GetString("ListStartTime"), 130, HorizontalAlignment.Center);
            FileListView.Columns.Add(m_Rm.GetString("ListEndTime"), 130, HorizontalAlignment.Center);
            FileListView.Columns.Add(m_Rm.GetString("ListRec"), 100, HorizontalAlignment.Center);
            FileListView.Columns.Add(m_Rm.GetString("ListGetFileType"), 120, HorizontalAlignment.Center);
            // The last column takes what the first five leave: 914 - 630 = 284 pixels for the
            // designer's width.
            FileListView.Columns.Add(m_Rm.GetString("ListTable"), FileListView.Width - 630, HorizontalAlignment.Center);
        }

        /// <summary>
        /// One ViewMeDataMain per listed row, handed to rManger.ListModMeDataMain before a view
        /// opens.
        /// </summary>
        List<ViewMeDataMain> _ListViewMeDataMain = new List<ViewMeDataMain>();

        ViewMeDataMain _ViewMeDataMain = null;
        /// <summary>
        /// Appends rows for one meter's table; Index is the rList row of that meter, or -1 in
        /// single-meter mode.
        /// </summary>
        public void InitFileListView(DataTable dt, int Index)
        {
            // An empty table returns before anything is cleared, so rows already added for other
            // meters stay.
            if (!(dt.Rows.Count > 0))
            {
                return;
            }

            // Cleared on each non-empty call while FileListView is not, so in multi-meter mode
            // this list ends up holding the files of the last table that had rows.
            _ListViewMeDataMain.Clear();
            string[] subItem = new string[6];
            foreach (DataRow dr in dt.Rows)
            {
                _ViewMeDataMain = new ViewMeDataMain();
                subItem[0] = dr["RecordName"].ToString();
                _ViewMeDataMain.RecordName = dr["RecordName"].ToString();
                // Start and end times are reformatted as "yyyy-MM-dd HH:mm:ss", the text that
                // btnView_Click and GetListData later turn back into DateTime values.
                subItem[1] = System.DateTime.Parse(dr["AllBeginTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                _ViewMeDataMain.AllBeginTime = Convert.ToDateTime(dr["AllBeginTime"].ToString());
                subItem[2] = System.DateTime.Parse(dr["AllEndTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                _ViewMeDataMain.AllEndTime = Convert.ToDateTime(dr["AllEndTime"].ToString());
                _ViewMeDataMain.ReadChlNum = Convert.ToInt32(dr["ReadChlNum"].ToString());

                // The meter column is the name from txtRectName in single-meter mode, or the
                // DBName of rList row Index, so every file row remembers which meter database it
                // came from.
                if (Index == -1)
                {
                    subItem[3] = txtRectName.Text;
                    _ViewMeDataMain.RecName = subItem[3];
                }
                else
                {
                    subItem[3] = rList.Rows[Index]["DBName"].ToString();
                    _ViewMeDataMain.RecName = subItem[3];
                }
                // Acquisition type ids 0, 1 and 2 are shown as the resource texts FileImport,
                // GetByHis and GetByReal.
                if (dr["FileGetTypeId"].ToString() == "0")
                {
                    subItem[4] = m_Rm.GetString("FileImport");
                    _ViewMeDataMain.FileGetTypeId = 0;
                }
                if (dr["FileGetTypeId"].ToString() == "1")
                {
                    subItem[4] = m_Rm.GetString("GetByHis");
                    _ViewMeDataMain.FileGetTypeId = 0;
                }
                if (dr["FileGetTypeId"].ToString() == "2")
                {
                    subItem[4] = m_Rm.GetString("GetByReal");
                    _ViewMeDataMain.FileGetTypeId = 0;
                }

                subItem[5] = dr["TableName"].ToString();
                _ViewMeDataMain.TableName = dr["TableName"].ToString();
                _ViewMeDataMain.HisChanNum = int.Parse(dr["HisChanNum"].ToString());
                _ViewMeDataMain.Id = int.Parse(dr["Id"].ToString());
                _ViewMeDataMain.MeDataCfgMainId = short.Parse(dr["MeDataCfgMainId"].ToString());
                _ViewMeDataMain.SaveDBInfoId = int.Parse(dr["SaveDBInfoId"].ToString());
                ListViewItem item = new ListViewItem(subItem, 0);
                // Name holds the record Id used by delete, rename and view; Tag joins config id
                // and channel count, for example "12.8"; ImageKey carries SaveDBInfoId, which
                // FileListView_Click copies onto each channel row.
                item.Name = dr["Id"].ToString();
                item.Tag = dr["MeDataCfgMainId"].ToString() + "." + dr["ReadChlNum"].ToString();
                item.ImageKey = dr["SaveDBInfoId"].ToString();
                FileListView.Items.Add(item);
                _ListViewMeDataMain.Add(_ViewMeDataMain);
            }
        }

        /// <summary>
        /// Clears both lists, reloads every enabled file, then selects the last row and loads its
        /// channels.
        /// </summary>
        public void GetFileListView()
        {
            FileListView.Items.Clear();
            ChCfgListView.Items.Clear();
            DataTable dt = null;
            if (rList != null)
            {
                for (int i = 0; i < rList.Rows.Count; i++)
                {
                    // File.Exists checks the plain path without the connection prefix; meters
                    // whose config file is missing are skipped silently, while single-meter mode
                    // below has no such check.
                    if (System.IO.File.Exists(this.txtProLocation.Text + "\\" + rList.Rows[i]["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH))
                    {
                        dt = BllMeDataMain.Instance().GetTblByState(HIS_DB.ACCESS_DB_DEFCONN + this.txtProLocation.Text + "\\" + rList.Rows[i]["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH, STATE.ENABLE);
                        InitFileListView(dt, i);
                    }
                }
            }
            else
            {
                dt = BllMeDataMain.Instance().GetTblByState(HIS_DB.ACCESS_DB_DEFCONN + this.txtProLocation.Text + "\\" + txtRectName.Text.ToString() + HIS_DB.METER_CONFIG_PATH, STATE.ENABLE);
                InitFileListView(dt, -1);
            }
            if (this.FileListView.Items.Count > 0)
            {
                // Selects the newest row, the last one added; FileSelectIndex is set to it first
                // so the click below sees no change of file and skips its own DisposeResource
                // call.
                FileListView.FocusedItem = FileListView.Items[FileListView.Items.Count - 1];
                FileSelectIndex = FileListView.Items[FileListView.Items.Count - 1].Index;
                FileListView.Items[FileListView.Items.Count - 1].Selected = true;

                // When boolTempPro is set, the same DisposeResource call that GetListData and
                // btnView_Click make before loading is made here.
                if (Main.boolTempPro)
                {
                    Main._FirstForm.m_instru.DisposeResource();
                }
                FileListView_Click(null, null);
            }
        }

        /// <summary>
        /// Index of the file whose channels were last loaded; a different selection in
        /// FileListView_Click calls DisposeResource first.
        /// </summary>
        int FileSelectIndex = 0;
        /// <summary>
        /// 点击文件显示当前文件的仪表设置
        /// </summary>
        private void FileListView_Click(object sender, EventArgs e)
        {
            // With no selected file, reading SelectedItems[0] throws, and the catch block ends the
            // call with the wait form hidden.
            try
            {
                string vacFiles = string.Empty;
                if (FileSelectIndex != FileListView.SelectedItems[0].Index)
                {
                    FileSelectIndex = FileListView.SelectedItems[0].Index;
                    Main._FirstForm.m_instru.DisposeResource();
                }

                _Wait.Show(m_Rm.GetString("String2"));
                // mlist and the channel rows are cleared together so they are rebuilt with
                // matching indexes.
                mlist.Clear();
                GetCfgListViewHead();
                ChCfgListView.Items.Clear();
                if (FileListView.SelectedItems.Count < 0)
                {
                    _Wait.Hide();
                   return;
                }

                // Splits the file Tag at its last dot: "12.8" gives config id 12 and channel count
                // 8.
                int MeDataCfgId = int.Parse(FileListView.SelectedItems[0].Tag.ToString().Substring(0, FileListView.SelectedItems[0].Tag.ToString().LastIndexOf(".")));
                int MeChannelNum = int.Parse(FileListView.SelectedItems[0].Tag.ToString().Substring(FileListView.SelectedItems[0].Tag.ToString().LastIndexOf(".") + 1));
                // The meter name comes from column 3 of the selected row, so each file reads the
                // config database of its own meter.
                DataTable dt = BllMeDataMain.Instance().GetFileCfg(HIS_DB.ACCESS_DB_DEFCONN + this.txtProLocation.Text + "\\" + FileListView.SelectedItems[0].SubItems[3].Text + HIS_DB.METER_CONFIG_PATH, MeDataCfgId, MeChannelNum);

                if (dt.Rows.Count <= 0)
                {
                    _Wait.Hide();
                    return;
                }

                string[] subItem = new string[8];
                // The list of files under VacPath is read once per click and searched for every
                // channel that has VAC enabled.
                DataTable zkfiles = VACDLL2._0.GetVACFile.GetVacFiles(VacPath);

                foreach (DataRow dr in dt.Rows)
                {
                    mrect = new RectInfo();
                    subItem[0] = dr["HisChlNum"].ToString();
                    subItem[1] = dr["Tag"].ToString();
                    subItem[2] = dr["Unit"].ToString();
                    // Ranges are shown with the channel's decimals: ChlRangeL "0.5" with Decimals
                    // "2" gives format "F2" and text "0.50".
                    subItem[3] = double.Parse(dr["ChlRangeL"].ToString()).ToString("F" + dr["Decimals"].ToString());
                    subItem[4] = double.Parse(dr["ChlRangeH"].ToString()).ToString("F" + dr["Decimals"].ToString());
                    subItem[5] = dr["ChlDesc"].ToString();
                    subItem[6] = dr["ChlUserInfo"].ToString();
                    mrect.HisChlNum = int.Parse(dr["HisChlNum"].ToString());
                    mrect.RlyChlName = dr["RlyChlName"].ToString();
                    mrect.Tag = dr["Tag"].ToString();
                    mrect.Decimals = int.Parse(dr["Decimals"].ToString());
                    mrect.AISample = int.Parse(dr["AISample"].ToString());
                    mrect.Unit = dr["Unit"].ToString();
                    mrect.ChlRangeL = double.Parse(dr["ChlRangeL"].ToString());
                    mrect.ChlRangeH = double.Parse(dr["ChlRangeH"].ToString());
                    mrect.Id = int.Parse(dr["Id"].ToString());
                    mrect.ChlDesc = dr["ChlDesc"].ToString();
                    mrect.ChlUserInfo = dr["ChlUserInfo"].ToString();
                    mrect.ChlColor = dr["ChlColor"].ToString();

                    mrect.MeDataCfgId = MeDataCfgId;
                    // bool.Parse needs the text "True" or "False" in isShowVAC; any other text
                    // throws and ends the whole load in the catch block.
                    mrect.VACChecked = bool.Parse(dr["isShowVAC"].ToString());
                    mrect.ZkPath = dr["VacPath"].ToString();
                    
                    ListViewItem item ;

                    // A VAC channel takes the listed file whose ZKFilePath equals its VacPath,
                    // then loads that path plus ".xls"; with no such file, or a null result from
                    // ImportExcel, VACChecked is turned off and the channel is shown without VAC
                    // data.
                    if (mrect.VACChecked)
                    {
                        foreach (DataRow rr in zkfiles.Rows)
                        {
                            if (rr["ZKFilePath"].ToString() == mrect.ZkPath.ToString())
                            {
                                vacFiles = VacPath + rr["ZKFilePath"].ToString();
                                break;
                            }
                        }
                        if (System.IO.File.Exists(vacFiles + ".xls"))
                        {                          
                            mrect.VacMod = _vac.ImportExcel(vacFiles + ".xls");
                            if (mrect.VacMod == null)
                            {
                                mrect.VACChecked = false;
                            }
                        }
                        else
                        {
                            mrect.VACChecked = false;
                        }
                    }
                 
                    // Added before the ListViewItem, so mlist[i] and ChCfgListView.Items[i]
                    // describe the same channel.
                    mlist.Add(mrect);
                    item= new ListViewItem(subItem, 0);
                    item.Name = dr["Id"].ToString();
                    // Channel rows keep only the config id part of the file Tag, "12" for "12.8";
                    // ReUserDefToolMenu_Click reads the id from the file row instead.
                    item.Tag = FileListView.SelectedItems[0].Tag.ToString().Substring(0, FileListView.SelectedItems[0].Tag.ToString().LastIndexOf("."));
                    item.ImageKey = FileListView.SelectedItems[0].ImageKey.ToString();
                    ChCfgListView.Items.Add(item);
                }
                _Wait.Hide();

                // With no curve window open, the first CfgDefCh channels are checked; otherwise
                // the checks are copied from the open curve window so the list matches what it
                // shows.
                if (Main._Curve == null)
                {
                    DefSelect8Chl();
                }
                else
                {
                    HaveSelectCHL();
                }
            }
            catch
            {
                _Wait.Hide();
            }
        }

        /// <summary>
        /// Checks rows from the top and mirrors each into mlist; it returns at the first index not
        /// below CfgDefCh, and rows after that stay unchecked as newly built.
        /// </summary>
        public void DefSelect8Chl()
        {
            for (int i = 0; i < ChCfgListView.Items.Count; i++)
            {
                if (i < CfgDefCh)
                {
                    ChCfgListView.Items[i].Checked = true;
                    mlist[i].Checked = ChCfgListView.Items[i].Checked;
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Copies checks index by index from the curve window's channel list, so that list needs at
        /// least as many rows as ChCfgListView.
        /// </summary>
        public void HaveSelectCHL()
        {
            for (int i = 0; i < ChCfgListView.Items.Count; i++)
            {
                ChCfgListView.Items[i].Checked = Main._Curve.frmChinfo.listView1.Items[i].Checked;
                mlist[i].Checked = ChCfgListView.Items[i].Checked;
            }
        }

        //获取检索出来的仪表组合
        public string GetRectList(System.Data.DataTable dt)
        {
            // Each name is followed by a space: rows A and B give "A B "; a null or empty table
            // gives an empty string.
            string RectName = string.Empty;
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        RectName = RectName + dt.Rows[i]["DBName"].ToString() + " ";
                    }
                }
            }
            return RectName;
        }

        private void FileListView_MouseUp(object sender, MouseEventArgs e)
        {
            // The file menu with delete and rename is attached only while a row is selected;
            // clicking empty space also clears the channel rows.
            if (((ListView)sender).SelectedItems.Count > 0)
            {
                ((ListView)sender).ContextMenuStrip = contextMenuStrip1;
            }
            else
            {
                ((ListView)sender).ContextMenuStrip = null;
                ChCfgListView.Items.Clear();
            }
        }

        /// <summary>
        /// 删除数据文件
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletion sets the record to STATE.DELETE instead of removing it; the reload
                // lists only STATE.ENABLE rows, so the file disappears from the list.
                if (FileListView.SelectedItems.Count > 0)
                {
                    int Id = int.Parse(FileListView.SelectedItems[0].Name.ToString());
                    // If a curve or data window is open, the user must agree to close both before
                    // the delete; No leaves everything as it is.
                    if (Main._Curve != null || Main._Data != null)
                    {
                        if (MessageBox.Show(m_Rm.GetString("MsgDel"), m_Rm.GetString("MsgTip1"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            Main._Curve.Dispose();
                            Main._Data.Dispose();
                            Main._Curve = null;
                            Main._Data = null;
                        }
                        else
                        {
                            return;
                        }
                    }
                    if (BllMeDataMain.Instance().UpdateState(HIS_DB.ACCESS_DB_DEFCONN + this.txtProLocation.Text + "\\" + FileListView.SelectedItems[0].SubItems[3].Text + HIS_DB.METER_CONFIG_PATH, Id, STATE.DELETE))
                    {
                        // The removed row's meter column has already been read for the connection
                        // string above; the reload then rebuilds the list and selects the last
                        // file.
                        FileListView.SelectedItems[0].Remove();
                        GetFileListView();
                        ChCfgListView.Items.Clear();
                    }
                }
            }
            catch
            {
                _Wait.Hide();
                MessageBox.Show(m_Rm.GetString("MsgBreak"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// On first showing, selects file 0 with default paging and no previous time range;
        /// GetListData goes past loading channels only when Main.boolTempPro is set.
        /// </summary>
        private void FileInfoMange_Load(object sender, EventArgs e)
        {
          GetListData(0,ViewCurveState.Default,DateTime.MinValue,DateTime.MinValue);
          DockHandler.DockAreas = DockAreas.Document;
          DockHandler.AllowEndUserDocking = false;
          btnView.Focus();
        }

        ///<summary>
        ///指定标号的文件数据到显示
        ///</summary>
        ///<param name="index">文件的标号(从0开始)。0为第一页</param>
        ///<param name="viewCurve">指示翻页状态默认，后翻页，前翻页</param>
        ///<param name="dstart">指示翻页前的起始时间。用于查询数据库。默认时间值为System.DateTime.MinValue</param>
        ///<param name="dtend">指示翻页前的结束时间。用于查询数据库。默认时间值为System.DateTime.MinValue</param>
        public void GetListData(int index, ViewCurveState viewCurve, DateTime dstart, DateTime dtend)
        { 
            try
            {
                // Rebuilds the file headers only; rows already in the list stay.
                GetListViewHeader();


                if (FileListView.Items.Count > 0)
                {
                    // An index past the last row does nothing; an empty list skips everything
                    // below.
                    if (index > FileListView.Items.Count - 1)
                    {
                        return;
                    }
                    FileListView.Items[index].Focused = true;
                    FileListView.Items[index].Selected = true;
                    // Loads the channel rows of the file just selected, so mlist is filled before
                    // it is used below.
                    FileListView_Click(null, null);
                    // Without boolTempPro the call ends after showing channels, and no curve or
                    // data window is opened.
                    if (!Main.boolTempPro)
                    {
                        return;
                    }
                    _Wait.Show("加载数据中，请稍候...");
                    mDataMain.Id = int.Parse(FileListView.SelectedItems[0].Name.ToString());
                    mDataMain.RecordName = FileListView.SelectedItems[0].SubItems[0].Text;
                    mDataMain.AllBeginTime = Convert.ToDateTime(FileListView.SelectedItems[0].SubItems[1].Text);
                    mDataMain.AllEndTime = Convert.ToDateTime(FileListView.SelectedItems[0].SubItems[2].Text);  // 设置结束时间
                    // The Tag "12.8" gives MeDataCfgMainId 12, parsed as a short.
                    string MeDataCfgMainId = FileListView.SelectedItems[0].Tag.ToString();
                    mDataMain.MeDataCfgMainId = short.Parse(MeDataCfgMainId.Substring(0, MeDataCfgMainId.LastIndexOf(".")));
                    mDataMain.ProPath = this.txtProLocation.Text + "\\" + FileListView.SelectedItems[0].SubItems[3].Text;
                    mDataMain.RecName=FileListView.SelectedItems[0].SubItems[3].Text;
                    
                    // The lookup is given mDataMain and its Id; a false result shows an error and
                    // stops before rManger is touched.
                    if (!BllMeDataDtl.Instance().GetDBAbsPathAndTblName(HIS_DB.GetSqlConn(mDataMain.ProPath + HIS_DB.METER_CONFIG_PATH), mDataMain, mDataMain.Id))
                    {
                        System.Windows.Forms.MessageBox.Show(m_Rm.GetString("MsgGetDBAbsPathAndTblNameError"), m_Rm.GetString("MsgTip1"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        _Wait.Hide();
                        return;
                    }

                    // Copies the check marks into mlist by index, so the channel choice reaches
                    // rManger.
                    for (int i = 0; i < ChCfgListView.Items.Count; i++)
                    {
                        mlist[i].Checked = ChCfgListView.Items[i].Checked;
                    }

                    // The default window ends at the file's overall end and starts at the time
                    // getTopDateTime returns for mDataMain and 3600.
                    mDataMain.SchBeginTime = BllPubOperate.Instance().getTopDateTime(mDataMain, 3600);
                    mDataMain.SchEndTime = mDataMain.AllEndTime;
                    
                    // DateTime.MinValue at either end is treated as a failed lookup.
                    if (mDataMain.SchBeginTime ==DateTime.MinValue || mDataMain.SchEndTime == DateTime.MinValue)
                    {
                        System.Windows.Forms.MessageBox.Show(m_Rm.GetString("MsgBreak"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        _Wait.Hide();
                        return;
                    }

                    //停止定时查询
                   Main._FirstForm.m_instru.DisposeResource();
                   // rManger is emptied and loaded with this one file, so ListRect[0] below is the
                   // entry the paging branches adjust.
                   rManger.Clear();
                   rManger.rAddMangeInfo(mDataMain, mlist);

                   //下一页
                   if (viewCurve == ViewCurveState.NextPage)
                   {
                       // Next page: the window ends at the previous end dtend and starts at the
                       // time getTopDateTime returns for that end and the RunPageCount setting.
                       rManger.ListRect[0].meDataMain.SchBeginTime = Convert.ToDateTime(BllPubOperate.Instance().getTopDateTime(rManger.ListRect[0].meDataMain, dtend, Properties.Settings.Default.RunPageCount));
                       rManger.ListRect[0].meDataMain.SchEndTime = dtend;
                   }


                   //上一页
                   if (viewCurve == ViewCurveState.PrevPage)
                   {
                       // Previous page: the window starts at the previous start dstart and ends at
                       // the time getTopNextDateTime returns for that start and RunPageCount; the
                       // default state keeps the window set above.
                       rManger.ListRect[0].meDataMain.SchEndTime = Convert.ToDateTime(BllPubOperate.Instance().getTopNextDateTime(rManger.ListRect[0].meDataMain, dstart, Properties.Settings.Default.RunPageCount));
                       rManger.ListRect[0].meDataMain.SchBeginTime = dstart;
                   }

                   rManger.ListModMeDataMain = _ListViewMeDataMain;

                    //获得TblReport，绑定DBGRID 
                    rManger.TblReport = BllPubOperate.Instance().getTblByViewMeDataMain(mDataMain,1);
                    //显示数据
                    rManger.Label = BllMeDataTag.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + mDataMain.ProPath + HIS_DB.METER_CONFIG_PATH, 0, "", "MeDataMainId=" + rManger.GetMainID()[0], "");//只有batch条件，select all from batch

                    // Existing windows are reused while alive and are created only when missing or
                    // disposed, both with this form's rManger and the report table.
                    if (Main._Curve == null || Main._Curve.IsDisposed)
                    {
                        Main._Curve = new FrmCurve(Main, rManger, rManger.TblReport);
                    }
                    if (Main._Data == null || Main._Data.IsDisposed)
                    {
                        Main._Data = new FrmData(Main, rManger, rManger.TblReport);
                    }
                    Main._Data.DockHandler.CloseButton = false;
                    Main._Curve.Show(Main.DockPanelMain, DockState.Document);
                    Main._Data.Show(Main.DockPanelMain, DockState.Document);

                    Main._Curve.Activate();
                    _Wait.Hide();
                }
            }
            catch
            { 
            // Any exception hides the wait form and shows the general break message.
            _Wait.Hide();
            MessageBox.Show(m_Rm.GetString("MsgBreak"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // With HideOnClose set, this hides the window rather than disposing it.
            this.Close();
        }

        /// <summary>
        /// Parser used by FileListView_Click to read a channel's VAC data from its ".xls" file.
        /// </summary>
        private VACDLL2._0.VacParser _vac = new VACDLL2._0.VacParser();

        /// <summary>
        /// Ends with a backslash, so file names from the VAC list are appended directly.
        /// </summary>
        string VacPath = Application.StartupPath + "\\ExcelTable\\";

        private Assistant.IniFiles _ini = new Assistant.IniFiles(Application.StartupPath + "\\config.ini");

        //文件查看---单文件模式
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // At least one channel and at most the MaxChlCount setting must be checked before
                // anything is read.
                if (ChCfgListView.CheckedItems.Count < 1)
                {
                    MessageBox.Show(m_Rm.GetString("MsgChnull"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (ChCfgListView.CheckedItems.Count > Properties.Settings.Default.MaxChlCount)
                {
                    MessageBox.Show(string.Format(m_Rm.GetString("MsgChMAX"), Properties.Settings.Default.MaxChlCount), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // With no selected file, SelectedItems[0] throws and the catch block shows the
                // break message.
                mDataMain.Id = int.Parse(FileListView.SelectedItems[0].Name.ToString());
                mDataMain.RecordName = FileListView.SelectedItems[0].SubItems[0].Text;
                mDataMain.AllBeginTime = Convert.ToDateTime(FileListView.SelectedItems[0].SubItems[1].Text);
                mDataMain.AllEndTime = Convert.ToDateTime(FileListView.SelectedItems[0].SubItems[2].Text);//设置结束时间
                // The search window starts as the whole recorded range of the file.
                mDataMain.SchBeginTime = mDataMain.AllBeginTime;
                mDataMain.SchEndTime = mDataMain.AllEndTime;//初始查询时间为 全程数据
                string MeDataCfgMainId = FileListView.SelectedItems[0].Tag.ToString();
                mDataMain.MeDataCfgMainId = short.Parse(MeDataCfgMainId.Substring(0, MeDataCfgMainId.LastIndexOf(".")));
                mDataMain.ProPath = this.txtProLocation.Text + "\\" + FileListView.SelectedItems[0].SubItems[3].Text;
                mDataMain.RecName = FileListView.SelectedItems[0].SubItems[3].Text;

                // Updates the main status strip with the root text of the instrument tree, the
                // meter name and the file name.
                Main.upDatestoolstrip(Main._FirstForm.m_instru.treeViewGuid.Nodes[0].Text, mDataMain.RecName, mDataMain.RecordName);
                
                if (!BllMeDataDtl.Instance().GetDBAbsPathAndTblName(HIS_DB.GetSqlConn(mDataMain.ProPath + HIS_DB.METER_CONFIG_PATH), mDataMain, mDataMain.Id))
                {
                    System.Windows.Forms.MessageBox.Show(m_Rm.GetString("MsgBreak"), m_Rm.GetString("MsgTip1"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                _Wait.Show(m_Rm.GetString("Loading"));
                _Wait.Hide();
                // A result other than OK hides the dialog's wait form and stops; the OK path hides
                // it at the end.
                viewF = new FrmViewDataSetting(mDataMain, this);
                if (viewF.ShowDialog() != DialogResult.OK)
                {
                    viewF._waitform.Hide();
                    return;
                }
                // Copies the current check marks into mlist by index.
                for (int i = 0; i < ChCfgListView.Items.Count; i++)
                {
                    mlist[i].Checked = ChCfgListView.Items[i].Checked;
                }
                //停止定时查询
                Main._FirstForm.m_instru.DisposeResource();
                rManger.Clear();
                rManger.ListModMeDataMain = _ListViewMeDataMain;
                // Remembers which row is shown, so a later rename of this row asks to close the
                // windows first.
                rManger.SelectFileIndex = FileListView.FocusedItem.Index;
                rManger.rAddMangeInfo(mDataMain, mlist);
                rManger.TblReport = BllPubOperate.Instance().getTblByViewMeDataMain(mDataMain, 1);
                rManger.Label = BllMeDataTag.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + mDataMain.ProPath + HIS_DB.METER_CONFIG_PATH, 0, "", "MeDataMainId=" + rManger.GetMainID()[0], "");//只有batch条件，select all from batch
                // Existing windows are reused while alive and are created only when missing or
                // disposed.
                if (Main._Curve == null || Main._Curve.IsDisposed)
                {
                    Main._Curve = new FrmCurve(Main, rManger, rManger.TblReport);
                }
                if (Main._Data == null || Main._Data.IsDisposed)
                {
                    Main._Data = new FrmData(Main, rManger, rManger.TblReport);
                }
                Main._Curve.Show(Main.DockPanelMain, DockState.Document);
                Main._Data.DockHandler.CloseButton = false;
                Main._Data.Show(Main.DockPanelMain, DockState.Document);

                Main._Curve.Activate();
                viewF._waitform.Hide();
            }
            catch
            {
                // viewF is null if the failure came before the first dialog was created; otherwise
                // its wait form is hidden.
                if (viewF != null)
                {
                    viewF._waitform.Hide();
                }
                System.Windows.Forms.MessageBox.Show(m_Rm.GetString("MsgBreak"), m_Rm.GetString("MsgTip1"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnSerch_Click(object sender, EventArgs e)
        {
            SerchData();           
        }

        /// <summary>
        /// Requires closing an open curve window before searching: Yes closes curve and data
        /// windows and resets SelectFileIndex, No leaves everything as it is.
        /// </summary>
        private void SerchData()
        {
            try
            {
                if (Main._Curve != null)
                {

                    if (MessageBox.Show(m_Rm.GetString("MsgFileMod2"), m_Rm.GetString("MsgTip1"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        rManger.SelectFileIndex = -1;
                        Main._Curve.Dispose();
                        Main._Data.Dispose();
                        Main._Curve = null;
                        Main._Data = null;
                    }
                    else
                    {
                        return;
                    }
                }
                // Both lists are cleared before the filter text is checked, so a rejected filter
                // leaves them empty.
                ChCfgListView.Items.Clear();
                FileListView.Items.Clear();
                // Builds the range from the pickers in the same way as btnSave_Click.
                System.DateTime m_DateStr = System.DateTime.Parse(dtStartDate.Value.ToString("yyyy-MM-dd") + " " + dtStartTime.Value.ToString("HH:mm:ss"));
                System.DateTime m_DateEnd = System.DateTime.Parse(dtEndDate.Value.ToString("yyyy-MM-dd") + " " + dtEndTime.Value.ToString("HH:mm:ss"));
                System.Data.DataTable dt = null;
                // The trimmed filter text must pass IsNumAndEnCh; the query itself receives the
                // untrimmed text.
                if (!HISCurrFun.IsNumAndEnCh(txtFile.Text.Trim()))
                {
                    MessageBox.Show(m_Rm.GetString("MsgErroString"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // In multi-meter mode, meters without a config file on disk are skipped; in
                // single-meter mode a missing file shows the break message.
                if (rList != null)
                {
                    for (int i = 0; i < rList.Rows.Count; i++)
                    {
                        if (System.IO.File.Exists(this.txtProLocation.Text + "\\" + rList.Rows[i]["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH))
                        {
                            dt = BllMeDataMain.Instance().GetTblByDateAndState(HIS_DB.ACCESS_DB_DEFCONN + this.txtProLocation.Text + "\\" + rList.Rows[i]["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH, STATE.ENABLE, m_DateStr, m_DateEnd, txtFile.Text);
                            InitFileListView(dt, i);
                        }
                    }
                }
                else
                {
                    if (!System.IO.File.Exists(this.txtProLocation.Text + "\\" + txtRectName.Text.ToString() + HIS_DB.METER_CONFIG_PATH))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgBreak"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    dt = BllMeDataMain.Instance().GetTblByDateAndState(HIS_DB.ACCESS_DB_DEFCONN + this.txtProLocation.Text + "\\" + txtRectName.Text.ToString() + HIS_DB.METER_CONFIG_PATH, STATE.ENABLE, m_DateStr, m_DateEnd, txtFile.Text);
                    // Unlike GetFileListView, the search selects no row, so the channel list stays
                    // empty until a file is clicked.
                    InitFileListView(dt, -1);
                }

            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgBreak"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Only the check boxes change; mlist picks up the checks when a view is opened.
            for (int i = 0; i < ChCfgListView.Items.Count; i++)
            {
                ChCfgListView.Items[i].Checked = true;
            }
        }

        private void btnSelectOpposte_Click(object sender, EventArgs e)
        {
            // Flips every row's check independently.
            for (int i = 0; i < ChCfgListView.Items.Count; i++)
            {
                if (ChCfgListView.Items[i].Checked == true)
                {
                    ChCfgListView.Items[i].Checked = false;
                }
                else
                {
                    ChCfgListView.Items[i].Checked = true;
                }
            }
        }

        private void ReFileNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (FileListView.SelectedItems.Count > 0)
                {
                    int Id = int.Parse(FileListView.SelectedItems[0].Name.ToString());

                    // Asks to close the windows only when the renamed row is the one rManger
                    // shows; other rows are renamed without asking.
                    if (rManger.SelectFileIndex == FileListView.SelectedItems[0].Index)
                    {
                        if (Main._Curve != null)
                        {
                            if (MessageBox.Show(m_Rm.GetString("MsgFileMod"), m_Rm.GetString("MsgTip1"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                rManger.SelectFileIndex = -1;
                                Main._Curve.Dispose();
                                Main._Data.Dispose();
                                Main._Curve = null;
                                Main._Data = null;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }

                    // The dialog starts with the current file name from column FileNameIndex.
                    FrmReNameFile f = new FrmReNameFile(FileListView.SelectedItems[0].SubItems[FileNameIndex].Text);
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // The trimmed new name is written by record Id; on success the list is
                        // reloaded, which selects the last file again.
                        if (BllMeDataMain.Instance().UpdateFileName(HIS_DB.ACCESS_DB_DEFCONN + this.txtProLocation.Text + "\\" + FileListView.SelectedItems[0].SubItems[3].Text + HIS_DB.METER_CONFIG_PATH, Id, f.txtFileName.Text.Trim()))
                        {
                            GetFileListView();
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgBreak"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        private void ReUserDefToolMenu_Click(object sender, EventArgs e)
        {
            // Edits the user-defined info of the selected channel; the config id and meter come
            // from the selected file row.
            if (ChCfgListView.SelectedItems.Count > 0)
            {
                FrmReNameFile f = new FrmReNameFile(ChCfgListView.SelectedItems[0].SubItems[CfgUserDefIndex].Text);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    string MeDataCfgMainId = FileListView.SelectedItems[0].Tag.ToString();
                    int MeDataCfgId = int.Parse(MeDataCfgMainId.Substring(0, MeDataCfgMainId.LastIndexOf(".")));
                    int Id = int.Parse(ChCfgListView.SelectedItems[0].Name.ToString());
                    string ConnStr = HIS_DB.ACCESS_DB_DEFCONN + this.txtProLocation.Text + "\\" + FileListView.SelectedItems[0].SubItems[3].Text + HIS_DB.METER_CONFIG_PATH;
                    if (BllMeDataCfgDtl.Instance().UpdateFileName(ConnStr, Id, MeDataCfgId, f.txtFileName.Text.Trim()))
                    {
                        // After the database update, the cell is set and the channels are
                        // reloaded, which also resets the check marks to the default or to the
                        // curve window's choice.
                        ChCfgListView.SelectedItems[0].SubItems[CfgUserDefIndex].Text = f.txtFileName.Text.Trim();
                        FileListView_Click(null, null);
                    }
                }
            }
        }

        private void ChCfgListView_MouseUp(object sender, MouseEventArgs e)
        {
            // The channel menu is attached only while a channel row is selected.
            if (((ListView)sender).SelectedItems.Count > 0)
            {
                ((ListView)sender).ContextMenuStrip = contextMenuStrip2;
            }
            else
            {
                ((ListView)sender).ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// FileListView上下键选择事件
        /// </summary>
        private void FileListView_KeyUp(object sender, KeyEventArgs e)
        {
            // Arrow keys move the selection without a click, so the channels are reloaded here;
            // other keys are ignored.
            if (e.KeyData == Keys.Up)
            {
                FileListView_Click(null, null);
            }
            if (e.KeyData == Keys.Down)
            {
                FileListView_Click(null, null);
            }
        }

        private void FrmSingleFileInfoMange_Activated(object sender, EventArgs e)
        {
            // Keeps the View button focused each time the window is activated.
            btnView.Focus();
        }

        private void txtFile_Leave(object sender, EventArgs e)
        {
            // Input longer than 30 characters is reported and cut to its first 30: 35 characters
            // keep the first 30.
            if (txtFile.Text.Length > 30)
            {
                MessageBox.Show("输入框最大字符长度为30，请重新输入！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtFile.Text = txtFile.Text.Substring(0, 30);
            }
        }

        /// <summary>
        /// Designer container that owns the image list and both context menus.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing managed resources; the base class handles
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The date and time pickers, their labels, the path box and label, and
        /// the close button are created hidden, so a search uses whatever values the pickers hold;
        /// in the shown code only the query-condition constructor sets them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSingleFileInfoMange));
            this.GroupFileList = new System.Windows.Forms.GroupBox();
            this.groupSelect = new System.Windows.Forms.GroupBox();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.lbFile = new System.Windows.Forms.Label();
            this.btnSerch = new System.Windows.Forms.Button();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.lbFileStr = new System.Windows.Forms.Label();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.lbFileEnd = new System.Windows.Forms.Label();
            this.ChCfgListView = new System.Windows.Forms.ListView();
            this.FileListView = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSelectOpposte = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.GroupFileName = new System.Windows.Forms.GroupBox();
            this.txtProLocation = new System.Windows.Forms.TextBox();
            this.lbProPath = new System.Windows.Forms.Label();
            this.txtRectName = new System.Windows.Forms.TextBox();
            this.txtProName = new System.Windows.Forms.TextBox();
            this.lbRecName = new System.Windows.Forms.Label();
            this.lbProName = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文件名称重命名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ReUserDefToolMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.GroupFileList.SuspendLayout();
            this.groupSelect.SuspendLayout();
            this.GroupFileName.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupFileList
            // 
            this.GroupFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupFileList.Controls.Add(this.groupSelect);
            this.GroupFileList.Controls.Add(this.ChCfgListView);
            this.GroupFileList.Controls.Add(this.FileListView);
            this.GroupFileList.Location = new System.Drawing.Point(8, 57);
            this.GroupFileList.Name = "GroupFileList";
            this.GroupFileList.Size = new System.Drawing.Size(935, 432);
            this.GroupFileList.TabIndex = 3;
            this.GroupFileList.TabStop = false;
            this.GroupFileList.Text = "文件列表：";
            // 
            // groupSelect
            // 
            this.groupSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSelect.Controls.Add(this.dtEndTime);
            this.groupSelect.Controls.Add(this.dtStartTime);
            this.groupSelect.Controls.Add(this.btnSave);
            this.groupSelect.Controls.Add(this.txtFile);
            this.groupSelect.Controls.Add(this.lbFile);
            this.groupSelect.Controls.Add(this.btnSerch);
            this.groupSelect.Controls.Add(this.dtEndDate);
            this.groupSelect.Controls.Add(this.lbFileStr);
            this.groupSelect.Controls.Add(this.dtStartDate);
            this.groupSelect.Controls.Add(this.lbFileEnd);
            this.groupSelect.Location = new System.Drawing.Point(11, 23);
            this.groupSelect.Name = "groupSelect";
            this.groupSelect.Size = new System.Drawing.Size(914, 51);
            this.groupSelect.TabIndex = 4;
            this.groupSelect.TabStop = false;
            this.groupSelect.Text = "搜索条件：";
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "HH:mm:ss";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(729, 20);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.ShowUpDown = true;
            this.dtEndTime.Size = new System.Drawing.Size(78, 21);
            this.dtEndTime.TabIndex = 43;
            this.dtEndTime.Visible = false;
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "HH:mm:ss";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(729, 20);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Size = new System.Drawing.Size(78, 21);
            this.dtStartTime.TabIndex = 42;
            this.dtStartTime.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(426, 17);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(114, 19);
            this.txtFile.MaxLength = 30;
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(203, 21);
            this.txtFile.TabIndex = 5;
            this.txtFile.Leave += new System.EventHandler(this.txtFile_Leave);
            // 
            // lbFile
            // 
            this.lbFile.AutoSize = true;
            this.lbFile.Location = new System.Drawing.Point(34, 24);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new System.Drawing.Size(53, 12);
            this.lbFile.TabIndex = 39;
            this.lbFile.Text = "文件名称";
            // 
            // btnSerch
            // 
            this.btnSerch.Location = new System.Drawing.Point(337, 17);
            this.btnSerch.Name = "btnSerch";
            this.btnSerch.Size = new System.Drawing.Size(75, 23);
            this.btnSerch.TabIndex = 6;
            this.btnSerch.Text = "搜索";
            this.btnSerch.UseVisualStyleBackColor = true;
            this.btnSerch.Click += new System.EventHandler(this.btnSerch_Click);
            // 
            // dtEndDate
            // 
            this.dtEndDate.CustomFormat = "yyyy-MM-dd";
            this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new System.Drawing.Point(709, 22);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(98, 21);
            this.dtEndDate.TabIndex = 37;
            this.dtEndDate.Visible = false;
            // 
            // lbFileStr
            // 
            this.lbFileStr.AutoSize = true;
            this.lbFileStr.Location = new System.Drawing.Point(34, 24);
            this.lbFileStr.Name = "lbFileStr";
            this.lbFileStr.Size = new System.Drawing.Size(53, 12);
            this.lbFileStr.TabIndex = 35;
            this.lbFileStr.Text = "起始时间";
            this.lbFileStr.Visible = false;
            // 
            // dtStartDate
            // 
            this.dtStartDate.CustomFormat = "yyyy-MM-dd";
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new System.Drawing.Point(709, 20);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(99, 21);
            this.dtStartDate.TabIndex = 34;
            this.dtStartDate.Visible = false;
            // 
            // lbFileEnd
            // 
            this.lbFileEnd.AutoSize = true;
            this.lbFileEnd.Location = new System.Drawing.Point(727, 24);
            this.lbFileEnd.Name = "lbFileEnd";
            this.lbFileEnd.Size = new System.Drawing.Size(53, 12);
            this.lbFileEnd.TabIndex = 36;
            this.lbFileEnd.Text = "结束时间";
            this.lbFileEnd.Visible = false;
            // 
            // ChCfgListView
            // 
            this.ChCfgListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ChCfgListView.CheckBoxes = true;
            this.ChCfgListView.FullRowSelect = true;
            this.ChCfgListView.GridLines = true;
            this.ChCfgListView.HideSelection = false;
            this.ChCfgListView.Location = new System.Drawing.Point(11, 254);
            this.ChCfgListView.MultiSelect = false;
            this.ChCfgListView.Name = "ChCfgListView";
            this.ChCfgListView.Size = new System.Drawing.Size(912, 172);
            this.ChCfgListView.TabIndex = 9;
            this.ChCfgListView.UseCompatibleStateImageBehavior = false;
            this.ChCfgListView.View = System.Windows.Forms.View.Details;
            this.ChCfgListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChCfgListView_MouseUp);
            // 
            // FileListView
            // 
            this.FileListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FileListView.FullRowSelect = true;
            this.FileListView.GridLines = true;
            this.FileListView.HideSelection = false;
            this.FileListView.Location = new System.Drawing.Point(11, 80);
            this.FileListView.MultiSelect = false;
            this.FileListView.Name = "FileListView";
            this.FileListView.Size = new System.Drawing.Size(914, 168);
            this.FileListView.TabIndex = 8;
            this.FileListView.UseCompatibleStateImageBehavior = false;
            this.FileListView.View = System.Windows.Forms.View.Details;
            this.FileListView.Click += new System.EventHandler(this.FileListView_Click);
            this.FileListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FileListView_KeyUp);
            this.FileListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FileListView_MouseUp);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "page_gear.png");
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectAll.Location = new System.Drawing.Point(25, 495);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 10;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(379, 495);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSelectOpposte
            // 
            this.btnSelectOpposte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectOpposte.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectOpposte.Location = new System.Drawing.Point(143, 495);
            this.btnSelectOpposte.Name = "btnSelectOpposte";
            this.btnSelectOpposte.Size = new System.Drawing.Size(75, 23);
            this.btnSelectOpposte.TabIndex = 11;
            this.btnSelectOpposte.Text = "反选";
            this.btnSelectOpposte.UseVisualStyleBackColor = true;
            this.btnSelectOpposte.Click += new System.EventHandler(this.btnSelectOpposte_Click);
            // 
            // btnView
            // 
            this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnView.Location = new System.Drawing.Point(261, 495);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.TabIndex = 12;
            this.btnView.Text = "查看";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // GroupFileName
            // 
            this.GroupFileName.Controls.Add(this.txtProLocation);
            this.GroupFileName.Controls.Add(this.lbProPath);
            this.GroupFileName.Controls.Add(this.txtRectName);
            this.GroupFileName.Controls.Add(this.txtProName);
            this.GroupFileName.Controls.Add(this.lbRecName);
            this.GroupFileName.Controls.Add(this.lbProName);
            this.GroupFileName.Location = new System.Drawing.Point(8, 2);
            this.GroupFileName.Name = "GroupFileName";
            this.GroupFileName.Size = new System.Drawing.Size(934, 51);
            this.GroupFileName.TabIndex = 0;
            this.GroupFileName.TabStop = false;
            this.GroupFileName.Text = "文件位置信息：";
            // 
            // txtProLocation
            // 
            this.txtProLocation.Location = new System.Drawing.Point(481, 19);
            this.txtProLocation.Name = "txtProLocation";
            this.txtProLocation.ReadOnly = true;
            this.txtProLocation.Size = new System.Drawing.Size(203, 21);
            this.txtProLocation.TabIndex = 5;
            this.txtProLocation.Visible = false;
            // 
            // lbProPath
            // 
            this.lbProPath.AutoSize = true;
            this.lbProPath.Location = new System.Drawing.Point(349, 24);
            this.lbProPath.Name = "lbProPath";
            this.lbProPath.Size = new System.Drawing.Size(77, 12);
            this.lbProPath.TabIndex = 4;
            this.lbProPath.Text = "管理方案路径";
            this.lbProPath.Visible = false;
            // 
            // txtRectName
            // 
            this.txtRectName.Location = new System.Drawing.Point(434, 19);
            this.txtRectName.Name = "txtRectName";
            this.txtRectName.ReadOnly = true;
            this.txtRectName.Size = new System.Drawing.Size(488, 21);
            this.txtRectName.TabIndex = 2;
            // 
            // txtProName
            // 
            this.txtProName.Location = new System.Drawing.Point(125, 19);
            this.txtProName.Name = "txtProName";
            this.txtProName.ReadOnly = true;
            this.txtProName.Size = new System.Drawing.Size(203, 21);
            this.txtProName.TabIndex = 1;
            // 
            // lbRecName
            // 
            this.lbRecName.AutoSize = true;
            this.lbRecName.Location = new System.Drawing.Point(354, 24);
            this.lbRecName.Name = "lbRecName";
            this.lbRecName.Size = new System.Drawing.Size(53, 12);
            this.lbRecName.TabIndex = 1;
            this.lbRecName.Text = "仪表名称";
            // 
            // lbProName
            // 
            this.lbProName.AutoSize = true;
            this.lbProName.Location = new System.Drawing.Point(14, 22);
            this.lbProName.Name = "lbProName";
            this.lbProName.Size = new System.Drawing.Size(77, 12);
            this.lbProName.TabIndex = 0;
            this.lbProName.Text = "管理方案名称";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem,
            this.文件名称重命名ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 48);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("删除ToolStripMenuItem.Image")));
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 文件名称重命名ToolStripMenuItem
            // 
            this.文件名称重命名ToolStripMenuItem.Name = "文件名称重命名ToolStripMenuItem";
            this.文件名称重命名ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.文件名称重命名ToolStripMenuItem.Text = "文件名称重命名";
            this.文件名称重命名ToolStripMenuItem.Click += new System.EventHandler(this.ReFileNameToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ReUserDefToolMenu});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(161, 26);
            // 
            // ReUserDefToolMenu
            // 
            this.ReUserDefToolMenu.Name = "ReUserDefToolMenu";
            this.ReUserDefToolMenu.Size = new System.Drawing.Size(160, 22);
            this.ReUserDefToolMenu.Text = "修改自定义信息";
            this.ReUserDefToolMenu.Click += new System.EventHandler(this.ReUserDefToolMenu_Click);
            // 
            // FrmSingleFileInfoMange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(980, 530);
            this.Controls.Add(this.GroupFileName);
            this.Controls.Add(this.GroupFileList);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnSelectOpposte);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSingleFileInfoMange";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "文件信息--[单文件模式]";
            this.Text = "文件信息--[单文件模式]";
            this.Activated += new System.EventHandler(this.FrmSingleFileInfoMange_Activated);
            this.Load += new System.EventHandler(this.FileInfoMange_Load);
            this.GroupFileList.ResumeLayout(false);
            this.groupSelect.ResumeLayout(false);
            this.groupSelect.PerformLayout();
            this.GroupFileName.ResumeLayout(false);
            this.GroupFileName.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer control fields; their captions are replaced by LoadResource.
        /// </summary>
        private System.Windows.Forms.GroupBox GroupFileList;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.GroupBox GroupFileName;
        private System.Windows.Forms.TextBox txtProLocation;
        private System.Windows.Forms.Label lbProPath;
        private System.Windows.Forms.Label lbRecName;
        private System.Windows.Forms.Label lbProName;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupSelect;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lbFile;
        private System.Windows.Forms.Button btnSerch;
        private System.Windows.Forms.DateTimePicker dtEndDate;
        private System.Windows.Forms.Label lbFileStr;
        private System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.Label lbFileEnd;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnSelectOpposte;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.ToolStripMenuItem 文件名称重命名ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem ReUserDefToolMenu;
        /// <summary>
        /// Public, unlike most controls here; each row's Name, Tag and ImageKey carry the ids set
        /// in InitFileListView.
        /// </summary>
        public System.Windows.Forms.ListView FileListView;
        /// <summary>
        /// Public channel list; its rows stay index-aligned with mlist.
        /// </summary>
        public System.Windows.Forms.ListView ChCfgListView;
        public System.Windows.Forms.TextBox txtRectName;
        public System.Windows.Forms.TextBox txtProName;
        public System.Windows.Forms.TextBox txtFile;
    }
}
