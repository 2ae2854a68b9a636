/*
 * Lists the recorded files of one or more meter databases under a project path, shows the channel
 * setup of the picked file, and collects checked channels from any number of files into a compare
 * list that is handed to FrmCompareInfo. Each meter's connection string is built as
 * HIS_DB.ACCESS_DB_DEFCONN + project path + "\\" + meter name + HIS_DB.METER_CONFIG_PATH, and
 * BllMeDataMain does all database reads and the state update. A file click fills ChCfgListView;
 * btnAdd_Click checks limits and opens StartTimeSetting; InitCompareList turns checked channels
 * into ModMeGroupDtl entries kept in m_GroupDtlListTemp and rows in CompareListView; btnView_Click
 * moves those entries into m_RectManger's MulRect groups before opening the compare form. List
 * items carry keys in Tag, Name and ImageKey that later handlers parse back, so those formats must
 * stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Assistant;
using Bll.MeterCfg;
using Model.DB;
using Model.DB.MeterCfg;
using UIManage;
using WeifenLuo.WinFormsUI.Docking;
using ObdaVik.WinForm.Properties;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 文件信息管理
    /// </summary>
    public partial class FrmFileInfoMange : DockContent
    {
        /// <summary>
        /// 主窗口
        /// </summary>
        public MainForm m_Main = null;

        /// <summary>
        /// 执行查询条件构造后返回
        /// </summary>
        private string m_ConstrTemp = string.Empty;

        /// <summary>
        /// 多文件表
        /// </summary>
        public DataTable m_TblTemp = null;

        /// <summary>
        /// 仪表信息表
        /// </summary>
        public System.Data.DataTable m_TblMeterInfo = null;


        /// <summary>
        /// 查询信息
        /// </summary>
        public ModQueryCondition m_ModQueryCondition = new ModQueryCondition();

        /// <summary>
        /// 对比通道信息
        /// </summary>
        public ModMeGroupDtl m_ComPareInfo = null;

        /// <summary>
        ///记录明细
        /// </summary>
        public ViewMeDataMain m_ViewMeDataMain = null;

        /// <summary>
        ///多记录查看信息
        /// </summary>
        public List<MulRect> m_MulRectList = new List<MulRect>();

        /// <summary>
        /// 记录查看管理
        /// </summary>
        public SingleRectManage m_RectManger = new SingleRectManage();

        /// <summary>
        /// 通道对比集合
        /// </summary>
        public List<ModMeGroupDtl> m_GroupDtlList = new List<ModMeGroupDtl>();

        /// <summary>
        /// 资源管理
        /// </summary>
        private ResourceManager m_R = null;

        /// <summary>
        /// 文件有路径
        /// </summary>
        private string m_ProPath = string.Empty;

        /// <summary>
        /// 仪表名称
        /// </summary>
        private string m_RectName = string.Empty;

        public ModQueryCondition ModQueryCondition = new ModQueryCondition();

        /// <summary>
        /// Every channel added for comparison, in the order added. A CompareListView row stores its
        /// entry's index here in ImageKey and OrgMulChInfos reads it back, so entries are only
        /// appended; removing a compare row leaves its entry in place and the other rows' indexes
        /// stay valid. btnView_Click clears the list only after OrgMulChInfos has used it.
        /// </summary>
        public List<ModMeGroupDtl> m_GroupDtlListTemp = new List<ModMeGroupDtl>();

        /// <summary>
        /// The compare form last opened by btnView_Click; it is shown modally and given this form,
        /// m_RectManger and m_Main.
        /// </summary>
        FrmCompareInfo mcp = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="MainTemp"></param>
        /// <param name="ProNamePath"></param>
        /// <param name="Constr"></param>
        /// <param name="RectName"></param>
        public FrmFileInfoMange(MainForm MainTemp, string ProNamePath, string Constr, string RectName)
        {
            // Controls must exist before LoadResource sets their texts, and m_R must be created
            // before LoadResource because every caption and message comes from it.
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmFileInfoMange));
            LoadResource();
            m_Main = MainTemp;
            // m_ProPath has to be set before Init2, since InitText and GetFileListView build the
            // project name and connection strings from it.
            m_ProPath = ProNamePath;
            Init2(Constr, RectName);
            // The panel hides instead of closing, so its file list, channel checks and compare
            // list survive until it is shown again; it can only sit in the document area and the
            // user cannot redock it.
            this.HideOnClose = true;
            this.DockHandler.AllowEndUserDocking = false;
            this.DockHandler.HideOnClose = true;
            //不允许关闭，只允许隐藏
            this.DockHandler.CloseButton = false;
            this.DockAreas = DockAreas.Document;
        }

        /// <summary>
        /// 第二次初始化
        /// </summary>
        /// <param name="Constr"></param>
        /// <param name="RectName"></param>
        public void Init2(string Constr, string RectName)
        {
            // Single-meter setup: m_RectName must be set before InitText shows it and before
            // GetFileListView uses it, because m_TblMeterInfo is still null on this path and the
            // single-database branch is taken.
            m_RectName = RectName;
            InitText();
            btnSave.Enabled = true;
            GetListViewHeader();
            GetCfgListViewHead();
            GetCompareListHead();
            // Loads every ENABLE-state file with no date or name filter; the two times are not
            // passed on when bSchByInfo is false.
            GetFileListView(STATE.ENABLE, false, System.DateTime.Now, System.DateTime.Now, string.Empty);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="MainTemp"></param>
        /// <param name="ProNamePath"></param>
        /// <param name="TblRectName"></param>
        public FrmFileInfoMange(MainForm MainTemp, string ProNamePath, System.Data.DataTable TblRectName)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmFileInfoMange));
            LoadResource();
            btnSave.Enabled = true;
            m_Main = MainTemp;
            m_ProPath = ProNamePath;
            // Multi-meter setup: the table's DBName column lists the meter databases to search,
            // and Init runs after m_ProPath is set for the same reason as in the other
            // constructor.
            Init(TblRectName);
            this.HideOnClose = true;
            this.DockHandler.AllowEndUserDocking = false;
            this.DockHandler.HideOnClose = true;
            //不允许关闭，只允许隐藏
            this.DockHandler.CloseButton = false;
            this.DockAreas = DockAreas.Document;
        }

        /// <summary>
        /// 按仪表表初始化
        /// </summary>
        /// <param name="TblRectName"></param>
        public void Init(System.Data.DataTable TblRectName)
        {

            // Setting m_TblMeterInfo switches GetFileListView to its per-meter loop; txtRectName
            // then shows the meters joined by spaces.
            this.m_TblMeterInfo = TblRectName;
            InitTextByRect();
            GetListViewHeader();
            GetCfgListViewHead();
            GetCompareListHead();
            GetFileListView(STATE.ENABLE, false, System.DateTime.Now, System.DateTime.Now, string.Empty);
            // The channel list starts empty; it is filled only when a file row is clicked.
            ChCfgListView.Items.Clear();
        }


        /// <summary>
        /// 文本数据的初始化
        /// </summary>
        protected void InitText()
        {
            this.txtRectName.Text = m_RectName;
            // Shows only the last path segment, e.g. a path ending in \Plant\GroupA shows GroupA;
            // with no backslash LastIndexOf returns -1, the start index becomes 0 and the whole
            // string is shown.
            this.txtProLocation.Text = m_ProPath.Substring(m_ProPath.LastIndexOf("\\") + 1);
        }

        /// <summary>
        /// 文本数据的初始化
        /// </summary>
        protected void InitTextByRect()
        {
            // GetRectList joins the DBName values with single spaces, the same form GetDataTable
            // later splits.
            this.txtRectName.Text = GetRectList(this.m_TblMeterInfo);
            this.txtProLocation.Text = m_ProPath.Substring(m_ProPath.LastIndexOf("\\") + 1);
        }

        /// <summary>
        /// 保持查询条件
        /// </summary>
        /// <param name="m_Tep"></param>
        /// <param name="frm"></param>
        public FrmFileInfoMange(ModQueryCondition m_Tep, Querycondition frm)
        {
            InitializeComponent();
            // The query-condition form that opened this one is hidden, not closed.
            frm.Hide();
            m_R = new ResourceManager(typeof(FrmFileInfoMange));
            LoadResource();
            btnSave.Enabled = true;
            //进行构造
            if (m_Tep.CurrentRect.Contains(" "))
            {
                // A space in the saved meter text means several meters were saved, in the form
                // GetRectList writes; they are rebuilt into a DBName table so GetFileListView
                // searches each one. A single name leaves m_TblMeterInfo null and m_RectName is
                // used instead.
                m_TblMeterInfo = GetDataTable(m_Tep.CurrentRect);
            }


            this.txtRectName.Text = m_Tep.CurrentRect;
            // Here the whole saved location is shown and later used as m_ProPath, not only its
            // last segment as in InitText.
            this.txtProLocation.Text = m_Tep.CurrentProLocation;
            // The date and time pickers both take the whole saved "yyyy-MM-dd HH:mm:ss" time as
            // their Value; each picker shows only its own part because of its custom format.
            // (Mono's picker parses Text with that custom format only, and throws on the string.)
            this.dtEndDate.Value = Convert.ToDateTime(m_Tep.CurrentEndTime);
            this.dtEndTime.Value = Convert.ToDateTime(m_Tep.CurrentEndTime);
            this.dtStartDate.Value = Convert.ToDateTime(m_Tep.CurrentStartTime);
            this.dtStartTime.Value = Convert.ToDateTime(m_Tep.CurrentStartTime);
            this.txtFile.Text = m_Tep.CurrentText;
            // Only the file list headers are built here; ChCfgListView and CompareListView get
            // their headers when FileListView_Click and AddComPareList rebuild them.
            GetListViewHeader();
            if (m_Tep.CurrentRect != ""  )
            {
                m_ProPath = m_Tep.CurrentProLocation;
                m_RectName = m_Tep.CurrentRect;
                // Runs the saved search at once with the restored filter and times; with an empty
                // meter name nothing is searched and the file list stays empty.
                btnSerch_Click(null, null);
            }
            this.HideOnClose = true;
            this.DockHandler.AllowEndUserDocking = false;
            this.DockHandler.HideOnClose = true;
            //不允许关闭，只允许隐藏
            this.DockHandler.CloseButton = false;
            this.DockAreas = DockAreas.Document;
        }

        /// <summary>
        /// 保持查询条件
        /// </summary>
        /// <param name="m_Tep"></param>
        public void WriteQuery(ModQueryCondition m_Tep)
        {
            // Unlike the restoring constructor, a single meter name resets m_TblMeterInfo to null
            // here, so an earlier multi-meter table does not carry into the new search.
            if (m_Tep.CurrentRect.Contains(" "))
            {
                m_TblMeterInfo = GetDataTable(m_Tep.CurrentRect);
            }
            else
            {
                m_TblMeterInfo = null;
            }
            // Only the name filter is copied; the date and time pickers keep their current values,
            // which btnSerch_Click then reads, and txtRectName and txtProLocation are left as they
            // are.
            this.txtFile.Text = m_Tep.CurrentText;
            if (m_Tep.CurrentRect != "")
            {
                m_ProPath = m_Tep.CurrentProLocation;
                m_RectName = m_Tep.CurrentRect;
                btnSerch_Click(null, null);
            }
        }
        /// <summary>
        /// 资源加载
        /// </summary>
        public void LoadResource()
        {
            // Replaces the designer captions with strings from the form's resources, so captions
            // can differ from the texts set in InitializeComponent.
            this.Text = m_R.GetString("FileInfoMange");
            //文本数据的初始化
            this.TabText = m_R.GetString("FileInfoMange");
            GroupFileName.Text = m_R.GetString("groupFileInfo");
            lbProPath.Text = m_R.GetString("lbProPath");
            lbRecName.Text = m_R.GetString("lbRecName");

            //总共文件信息
            GroupFile.Text = m_R.GetString("GroupFile");
            GroupQuery.Text = m_R.GetString("GroupQuery");
            lbFileStr.Text = m_R.GetString("lbStartTime");
            lbFileEnd.Text = m_R.GetString("lbEndTime");
            lbFileName.Text = m_R.GetString("lbFileName");
            btnSerch.Text = m_R.GetString("btnSerch");
            btnSave.Text = m_R.GetString("btnSave");
            GroupChInfo.Text = m_R.GetString("GroupChInfo");
            groupComPareInfo.Text = m_R.GetString("groupComPareInfo");
            btnView.Text = m_R.GetString("btnView");
            删除ToolStripMenuItem.Text = m_R.GetString("删除ToolStripMenuItem");
            toolStripMenuItemDel.Text = m_R.GetString("toolStripMenuItemDel");
            btnSelectALL.Text = m_R.GetString("btnSelectALL");
            btnView.Text = m_R.GetString("btnView");
            btnClear.Text = m_R.GetString("btnClear");
            btnDisSelectAll.Text = m_R.GetString("btnDisSelectAll");
        }

        /// <summary>
        /// 得到Datatable
        /// </summary>
        /// <param name="RectStr"></param>
        /// <returns></returns>
        public DataTable GetDataTable(String RectStr)
        {
            // Splitting on single spaces gives empty pieces for repeated spaces, e.g. "A  B"
            // yields A, "", B; the empty piece is skipped so the table gets rows A and B.
            string[] str = RectStr.Split(' ');
            System.Data.DataTable Tbl_temp = new System.Data.DataTable();
            Tbl_temp.Columns.Add("DBName", typeof(string));
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == string.Empty)
                {
                    continue;
                }
                System.Data.DataRow dr = Tbl_temp.NewRow();
                dr["DBName"] = str[i];
                Tbl_temp.Rows.Add(dr);
            }
            return Tbl_temp;
        }

        /// <summary>
        /// 构造CompareListView
        /// </summary>
        public void GetCompareListHead()
        {
            // Columns are cleared first, so calling this again, as AddComPareList does for every
            // row, does not duplicate headers; existing rows are kept.
            this.CompareListView.Columns.Clear();
            this.CompareListView.Columns.Add(this.m_R.GetString("ListRecName"),
                                             80, HorizontalAlignment.Center);
            this.CompareListView.Columns.Add(this.m_R.GetString("ListFileName"),
                                            80, HorizontalAlignment.Center);
            this.CompareListView.Columns.Add(this.m_R.GetString("ListChNameNO"),
                                            80, HorizontalAlignment.Center);
            this.CompareListView.Columns.Add(this.m_R.GetString("ListStartTime"),
                                            120, HorizontalAlignment.Center);
            this.CompareListView.Columns.Add(this.m_R.GetString("ListRecPath"),
                                            100, HorizontalAlignment.Center);
        }

        /// <summary>
        /// 添加对比的通道
        /// </summary>
        /// <param name="meGroupDtl"></param>
        /// <param name="MainIndex"></param>
        public void AddComPareList(ModMeGroupDtl meGroupDtl, int MainIndex)
        {
            this.GetCompareListHead();
            // The sixth value, the channel Id, has no header among the five columns, so it is
            // carried as a sub item without being shown.
            string[] strList = new string[] {meGroupDtl.RecName,
                                             meGroupDtl.FileName,
                                             meGroupDtl.HisChlNum.ToString(),
                                             meGroupDtl.StartTime.ToString("yyyy-MM-dd HH:mm:ss"),
                                             meGroupDtl.RectPath,
                                             meGroupDtl.Id.ToString()};
            ListViewItem lvItem = new ListViewItem(strList, 0);
            // Tag holds the index in m_RectManger.ListMulRect of the group OrgMulChInfos adds this
            // channel to.
            lvItem.Tag = MainIndex;
            // ImageKey is the index of this channel in m_GroupDtlListTemp, so the caller must
            // append the entry there first; e.g. after the third append Count is 3 and the key is
            // "2".
            lvItem.ImageKey = (m_GroupDtlListTemp.Count - 1).ToString();
            this.CompareListView.Items.Add(lvItem);
        }

        /// <summary>
        /// 构造CfgList的成员
        /// </summary>
        public void GetCfgListViewHead()
        {
            // The seven columns match strTag in FileListView_Click; colour, decimals and AI sample
            // follow as sub items 7, 8 and 9 with no header, read back by InitCompareList.
            ChCfgListView.Columns.Clear();
            ChCfgListView.Columns.Add(this.m_R.GetString("ListChNo"), 80, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(this.m_R.GetString("ListChTag"), 50, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(this.m_R.GetString("ListUnit"), 80, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(this.m_R.GetString("ListHigh"), 50, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(this.m_R.GetString("ListLow"), 50, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(this.m_R.GetString("ListDesc"), 100, HorizontalAlignment.Center);
            ChCfgListView.Columns.Add(this.m_R.GetString("ListUserDef"), 80, HorizontalAlignment.Center);
        }

        /// <summary>
        /// Listview表头
        /// </summary>
        public void GetListViewHeader()
        {

            FileListView.Columns.Clear();
            FileListView.Columns.Add(this.m_R.GetString("ListFileName"), 120, HorizontalAlignment.Center);
            FileListView.Columns.Add(this.m_R.GetString("ListStartTime"), 150, HorizontalAlignment.Center);
            FileListView.Columns.Add(this.m_R.GetString("ListEndTime"), 150, HorizontalAlignment.Center);
            FileListView.Columns.Add(this.m_R.GetString("ListRec"), 80, HorizontalAlignment.Center);
            FileListView.Columns.Add(this.m_R.GetString("ListGetFileType"), 120, HorizontalAlignment.Center);
            // The first five columns take 120+150+150+80+120 = 620 pixels, so the table-name
            // column gets the rest of the view's width; at the designer width of 956 that is 336.
            FileListView.Columns.Add(this.m_R.GetString("ListTable"), FileListView.Width - 620, HorizontalAlignment.Center);
        }

        /// <summary>
        /// 将搜索条件转去查询
        /// </summary>
        /// <param name="state"></param>
        /// <param name="bSchByInfo"></param>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="condition"></param>
        public void GetFileListView(int state, bool bSchByInfo, System.DateTime beginTime, System.DateTime endTime, string condition)
        {
            try
            {
                // Rows are cleared up front, so on an exception the list keeps only the files
                // added before the failure.
                this.FileListView.Items.Clear();
                DataTable TblResult = null;

                string ConstrTemp = string.Empty;
                //初始化要查哪些文件
                if (m_TblMeterInfo != null)
                {
                    // Multi-meter path: each DBName row gets its own connection string and query,
                    // and the results are appended, so the list can mix files from several meters,
                    // told apart by the meter column.
                    foreach (DataRow tblRow in m_TblMeterInfo.Rows)
                    {
                        ConstrTemp = HIS_DB.ACCESS_DB_DEFCONN
                                     + this.m_ProPath + "\\" + tblRow["DBName"]?.ToString() + HIS_DB.METER_CONFIG_PATH;
                        // bSchByInfo picks the query filtered by time range and name text;
                        // otherwise only the state filter is applied.
                        if (bSchByInfo)
                        {

                            TblResult = BllMeDataMain.Instance().GetTblByDateAndState(ConstrTemp, state, beginTime, endTime, condition);
                        }
                        else
                        {
                            TblResult = BllMeDataMain.Instance().GetTblByState(ConstrTemp, state);
                        }
                        //开始装载值ListView
                        foreach (DataRow dr in TblResult.Rows)
                        {
                            AddFileListView(dr, tblRow["DBName"].ToString());
                        }
                    }
                }
                else
                {
                    // Single-meter path, taken whenever m_TblMeterInfo is null; m_RectName names
                    // the database folder under the project path.
                    ConstrTemp = HIS_DB.ACCESS_DB_DEFCONN
                                 + this.m_ProPath + "\\" + m_RectName + HIS_DB.METER_CONFIG_PATH;
                    if (bSchByInfo)
                    {

                        TblResult = BllMeDataMain.Instance().GetTblByDateAndState(ConstrTemp, state, beginTime, endTime, condition);
                    }
                    else
                    {

                        TblResult = BllMeDataMain.Instance().GetTblByState(ConstrTemp, state);
                    }
                    //开始装载值ListView
                    foreach (DataRow dr in TblResult.Rows)
                    {
                        AddFileListView(dr, m_RectName);
                    }
                }
            }
            catch
            {

                // Any failure in building a connection, querying or adding a row ends here with
                // one generic message and no details.
                MessageBox.Show(m_R.GetString("MsgBreak"),
                                m_R.GetString("MsgTip"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// 增加文件列表项
        /// </summary>
        /// <param name="dr"></param>
        protected void AddFileListView(DataRow dr, string strDBName)
        {
            // Of the seven slots six are filled; str[4] gets text only for FileGetTypeId 0, 1 or
            // 2, mapped to the import, history and real-time captions, and stays null for other
            // values.
            string[] str = new string[7];
            str[0] = dr["RecordName"].ToString();
            str[1] = Convert.ToDateTime(dr["AllBeginTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
            str[2] = Convert.ToDateTime(dr["AllEndTime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
            str[3] = strDBName;
            if (dr["FileGetTypeId"].ToString() == 0.ToString())
            {
                str[4] = this.m_R.GetString("FileImport");
            }
            if (dr["FileGetTypeId"].ToString() == 1.ToString())
            {
                str[4] = this.m_R.GetString("GetByHis");
            }
            if (dr["FileGetTypeId"].ToString() == 2.ToString())
            {
                str[4] = this.m_R.GetString("GetByReal");
            }
            str[5] = dr["TableName"].ToString();
            ListViewItem item = new ListViewItem(str, 0);
            // Name keeps the meter folder name; InitCompareList builds the record path from it.
            item.Name = strDBName;
            // Tag packs two numbers as "cfgId.channelCount", e.g. "12.8"; FileListView_Click
            // splits it at the last dot into file id 12 and channel count 8.
            item.Tag = dr["MeDataCfgMainId"].ToString() + "." + dr["ReadChlNum"].ToString();
            // ImageKey carries the record's Id; InitCompareList parses it as an int and the delete
            // handler uses it as the file id to mark deleted.
            item.ImageKey = dr["Id"].ToString();
            FileListView.Items.Add(item);
        }

        private void FileListView_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click rebuilds the channel header and empties the list, so checks on the
                // previous file's channels are lost.
                this.GetCfgListViewHead();
                this.ChCfgListView.Items.Clear();
                if (FileListView.SelectedItems.Count > 0)
                {
                    // Tag "12.8" gives FileId 12 from the text before the last dot, and the next
                    // line takes ReadChlNum 8 from the text after it; a tag that does not parse
                    // throws and is caught below.
                    int FileId = int.Parse(FileListView.SelectedItems[0].Tag.ToString().Substring(0, FileListView.SelectedItems[0].Tag.ToString().LastIndexOf(".")));
                    int ReadChlNum = int.Parse(FileListView.SelectedItems[0].Tag.ToString().Substring(FileListView.SelectedItems[0].Tag.ToString().LastIndexOf(".") + 1));
                    // m_ComPareInfo remembers the clicked file; InitCompareList reads its
                    // RectPath, so it relies on this handler having run for the current selection,
                    // which the KeyUp handler also ensures for arrow keys.
                    m_ComPareInfo = new ModMeGroupDtl();
                    m_ComPareInfo.RecName = FileListView.SelectedItems[0].SubItems[3].Text;
                    m_ComPareInfo.FileName = FileListView.SelectedItems[0].SubItems[0].Text;
                    m_ComPareInfo.StartTime = Convert.ToDateTime(FileListView.SelectedItems[0].SubItems[1].Text);
                    m_ComPareInfo.RectPath = m_ProPath + "\\" + m_ComPareInfo.RecName;
                    m_ComPareInfo.FileID = FileId;
                    DataTable TblResult = BllMeDataMain.Instance().GetFileCfg(HIS_DB.ACCESS_DB_DEFCONN
                                                                                        + m_ComPareInfo.RectPath + HIS_DB.METER_CONFIG_PATH, FileId, ReadChlNum);
                    // No channel rows means the list stays empty with only its header shown.
                    if (TblResult.Rows.Count == 0)
                    {
                        return;
                    }
                    //开始构造通道信息
                    string[] strTag = new string[7];
                    foreach (DataRow rowTemp in TblResult.Rows)
                    {
                        strTag[0] = rowTemp["HisChlNum"].ToString();
                        strTag[1] = rowTemp["Tag"].ToString();
                        strTag[2] = rowTemp["Unit"].ToString();
                        // Ranges are shown with the stored decimal count, e.g. ChlRangeH 100 with
                        // Decimals 2 becomes "100.00"; InitCompareList parses this text back with
                        // Double.Parse.
                        strTag[3] = Double.Parse(rowTemp["ChlRangeH"].ToString()).ToString("F" + rowTemp["Decimals"].ToString());
                        strTag[4] = Double.Parse(rowTemp["ChlRangeL"].ToString()).ToString("F" + rowTemp["Decimals"].ToString());
                        strTag[5] = rowTemp["ChlDesc"].ToString();
                        strTag[6] = rowTemp["ChlUserInfo"].ToString();
                        ListViewItem lvItem = new ListViewItem(strTag, 0);
                        // These three sub items sit past the seven headed columns at positions 7,
                        // 8 and 9, the positions InitCompareList reads.
                        lvItem.SubItems.Add(rowTemp["ChlColor"].ToString());
                        lvItem.SubItems.Add(rowTemp["Decimals"].ToString());
                        lvItem.SubItems.Add(rowTemp["AISample"].ToString());
                        // Name holds the channel's Id, parsed back into ModMeGroupDtl.Id.
                        lvItem.Name = rowTemp["Id"].ToString();
                        // Each channel row carries the file-id part of the file's Tag and the
                        // file's record Id, tying it to the file it came from.
                        lvItem.Tag = FileListView.SelectedItems[0].Tag.ToString().Substring(0, FileListView.SelectedItems[0].Tag.ToString().LastIndexOf("."));
                        lvItem.ImageKey = FileListView.SelectedItems[0].ImageKey.ToString();
                        ChCfgListView.Items.Add(lvItem);
                    }
                }
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"),
                               m_R.GetString("MsgTip"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 获取仪表记录的DataTable
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public String GetRectList(DataTable dt)
        {
            string strTemp = string.Empty;
            // An empty table returns an empty string; otherwise names are joined with one space
            // and no trailing space, e.g. rows A and B give "A B".
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    strTemp += dt.Rows[i]["DBName"].ToString() + ((i == dt.Rows.Count - 1) ? "" : " ");
                }
            }
            return strTemp;
        }

        #region 事件处理

        /// <summary>
        /// 文件ListView鼠标点击事件代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileListView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A click on empty space leaves no selection, so the channel list of the previously
            // shown file is cleared; a click on a row is handled by FileListView_Click.
            if (((ListView)sender).SelectedItems.Count > 0)
            {
            }
            else
            {
                this.ChCfgListView.Items.Clear();
            }
        }

        /// <summary>
        /// 保存查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //获取开始搜索的时间
            System.DateTime beginTime = DateTime.Parse(this.dtStartDate.Value.ToString("yyyy-MM-dd") + " " + this.dtStartTime.Value.ToString("HH:mm:ss"));
            // The date comes from the date picker and the clock time from the time picker; each
            // value is cut to its part by format and the two parts are joined, so the other half
            // of each picker's value is ignored.
            System.DateTime endTime = DateTime.Parse(this.dtEndDate.Value.ToString("yyyy-MM-dd") + " " + this.dtEndTime.Value.ToString("HH:mm:ss"));
            m_ModQueryCondition.CurrentText = this.txtFile.Text;
            m_ModQueryCondition.CurrentStartTime = beginTime.ToString("yyyy-MM-dd HH:mm:ss");
            m_ModQueryCondition.CurrentEndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss");
            m_ModQueryCondition.CurrentProLocation = this.m_ProPath;
            // The meter text saved is what txtRectName shows, which for several meters is the
            // space-joined list that GetDataTable splits when the condition is restored.
            m_ModQueryCondition.CurrentRect = this.txtRectName.Text;
            // CurrentForms records 0 when Globle._ShowModel is 0 and 1 for any other value.
            if (Globle._ShowModel == 0)
            {
                m_ModQueryCondition.CurrentForms = 0;
            }
            else
            {
                m_ModQueryCondition.CurrentForms = 1;
            }
            // The save dialog is modal and receives the shared m_ModQueryCondition object.
            FrmSaveQueryCondition FrmSaveQueryCondition = new FrmSaveQueryCondition(m_ModQueryCondition);
            FrmSaveQueryCondition.ShowDialog();
        }

        /// <summary>
        /// 点击搜索获取文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSerch_Click(object sender, EventArgs e)
        {
            // Both lists are emptied before validation, so a rejected search still leaves them
            // empty.
            ChCfgListView.Items.Clear();
            FileListView.Items.Clear();
            // The trimmed name filter is checked with HISCurrFun.IsNumAndEnCh before any time is
            // read.
            if (!HISCurrFun.IsNumAndEnCh(txtFile.Text.Trim()))
            {

                MessageBox.Show(m_R.GetString("MsgErroString"),
                                m_R.GetString("MsgTip"),
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Information);

                return;
            }
            //获取开始搜索的时间
            System.DateTime beginTime = DateTime.Parse(this.dtStartDate.Value.ToString("yyyy-MM-dd") + " " + this.dtStartTime.Value.ToString("HH:mm:ss"));
            System.DateTime endTime = DateTime.Parse(this.dtEndDate.Value.ToString("yyyy-MM-dd") + " " + this.dtEndTime.Value.ToString("HH:mm:ss"));
            // An end earlier than the start is rejected; equal times pass and search a zero-length
            // range.
            if (endTime < beginTime)
            {
                MessageBox.Show(m_R.GetString("MsgInfo"),
                                          m_R.GetString("MsgTip"),
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Information);
                return;
            }
            // The same trimmed text that passed the check is used as the query condition.
            GetFileListView(STATE.ENABLE, true, beginTime, endTime, txtFile.Text.Trim());
        }

        #endregion

        #region 搜索

        /// <summary>
        /// 增加到对比通道
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Limits are checked before anything changes, so a rejected add leaves the compare
                // state as it was.
                if (!CheckChanAdd())
                {
                    return;
                }
                // If MainForm.boolViewMulCurve is set, the earlier MulRect groups are discarded
                // and the flag reset before new channels are gathered.
                if (MainForm.boolViewMulCurve == true)
                {
                    m_RectManger.ListMulRect.Clear();
                    MainForm.boolViewMulCurve = false;
                }
                //获取文件开始、结束时间并赋值
                String strSD = FileListView.SelectedItems[0].SubItems[1].Text;
                String strED = FileListView.SelectedItems[0].SubItems[2].Text;
                // The dialog gets this form plus the selected file's start time and its start and
                // end texts; with no file selected SelectedItems[0] throws and the catch shows the
                // generic message.
                StartTimeSetting startTimeSetting = new StartTimeSetting(this, Convert.ToDateTime(FileListView.SelectedItems[0].SubItems[1].Text), strSD, strED);
                startTimeSetting.ShowDialog();
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"),
                                m_R.GetString("MsgTip"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 检查选择的通道数
        /// </summary>
        /// <returns></returns>
        protected Boolean CheckChanAdd()
        {
            // Three checks in order: at least one channel checked, no more than
            // Settings.Default.MaxChlCount checked, and checked plus already listed channels
            // within that limit. E.g. with a limit of 8 and 3 rows in CompareListView, checking 6
            // channels fails the third check since 9 > 8.
            if (ChCfgListView.CheckedItems.Count <= 0)
            {
                MessageBox.Show(m_R.GetString("MsgViewChl"),
                                m_R.GetString("MsgTip"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return false;
            }

            int maxChlCount = Settings.Default.MaxChlCount;
            if (ChCfgListView.CheckedItems.Count > maxChlCount)
            {
                MessageBox.Show(string.Format(m_R.GetString("MsgMaxCurveInfo"), maxChlCount),
                                m_R.GetString("MsgTip"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return false;
            }

            if (ChCfgListView.CheckedItems.Count + CompareListView.Items.Count > maxChlCount)
            {
                MessageBox.Show(string.Format(m_R.GetString("MsgMaxCurveInfo"), maxChlCount),
                                m_R.GetString("MsgTip"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 初始化对比ListView
        /// </summary>
        public void InitCompareList(System.DateTime StartTime)
        {
            try
            {
                // Builds one MulRect entry for the selected file and one compare row per checked
                // channel; the StartTime parameter becomes SchBeginTime and each channel's
                // StartTime.
                ViewMeDataMain viewMeDataMain = new ViewMeDataMain();
                List<ModMeGroupDtl> list = new List<ModMeGroupDtl>();
                // The new tag comes from m_RectManger; Tag - 1 is used as this entry's index in
                // ListMulRect and is what AddComPareList stores in each row's Tag.
                viewMeDataMain.Tag = m_RectManger.CreateMulRectTag();
                // The file row's ImageKey holds the record Id set by AddFileListView.
                viewMeDataMain.Id = int.Parse(FileListView.SelectedItems[0].ImageKey.ToString());

                viewMeDataMain.SchBeginTime = StartTime;
                viewMeDataMain.ProPath = m_ProPath;
                viewMeDataMain.RecordName = FileListView.SelectedItems[0].SubItems[0].Text;
                viewMeDataMain.RectPath = m_ProPath + "\\" + FileListView.SelectedItems[0].Name;
                viewMeDataMain.RecName = FileListView.SelectedItems[0].SubItems[3].Text;
                // Reads the rest of the record through m_ComPareInfo.RectPath, the path set by the
                // last FileListView_Click; if the read reports failure no channel is added.
                if (!BllMeDataMain.Instance().GetViewMeDataMainById(HIS_DB.ACCESS_DB_DEFCONN
                                                                   + m_ComPareInfo.RectPath + HIS_DB.METER_CONFIG_PATH, viewMeDataMain))
                {
                    MessageBox.Show(m_R.GetString("MsgBreak"),
                                    m_R.GetString("MsgTip"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }

                ModMeGroupDtl mod = null;
                // Sub item indexes follow FileListView_Click: 0 to 6 are the headed columns, 7
                // colour, 8 decimals, 9 AI sample; ranges are parsed back from their formatted
                // text.
                for (int i = 0; i < ChCfgListView.CheckedItems.Count; i++)
                {
                    mod = new ModMeGroupDtl();
                    mod.Id = int.Parse(ChCfgListView.CheckedItems[i].Name.ToString());
                    mod.HisChlNum = short.Parse(ChCfgListView.CheckedItems[i].SubItems[0].Text);
                    mod.Tag = ChCfgListView.CheckedItems[i].SubItems[1].Text;
                    mod.Unit = ChCfgListView.CheckedItems[i].SubItems[2].Text;
                    mod.ChlRangeH = Double.Parse(ChCfgListView.CheckedItems[i].SubItems[3].Text);
                    mod.ChlRangeL = Double.Parse(ChCfgListView.CheckedItems[i].SubItems[4].Text);
                    mod.ChlDesc = ChCfgListView.CheckedItems[i].SubItems[5].Text;
                    mod.ChlUserInfo = ChCfgListView.CheckedItems[i].SubItems[6].Text;
                    mod.ChlColor = ChCfgListView.CheckedItems[i].SubItems[7].Text;
                    mod.Decimals = short.Parse(ChCfgListView.CheckedItems[i].SubItems[8].Text);
                    mod.AISample = int.Parse(ChCfgListView.CheckedItems[i].SubItems[9].Text);

                    mod.RectPath = m_ProPath + "\\" + FileListView.SelectedItems[0].Name;
                    mod.RecName = viewMeDataMain.RecName;
                    mod.FileName = viewMeDataMain.RecordName;
                    mod.StartTime = viewMeDataMain.SchBeginTime;
                    // Appending before AddComPareList matters: the row's ImageKey is
                    // m_GroupDtlListTemp.Count - 1, the index of the entry just added.
                    m_GroupDtlListTemp.Add(mod);

                    AddComPareList(mod, viewMeDataMain.Tag - 1);
                }
                // The group is registered with m_RectManger after its rows exist; the channels
                // themselves reach the group's RectInfoList in OrgMulChInfos when View is pressed.
                m_RectManger.AddMulRectInfo(viewMeDataMain, list);
            }
            catch
            {
                // A parse error or missing selection midway keeps the rows and entries already
                // added for earlier channels.
                MessageBox.Show(m_R.GetString("MsgBreak"),
                                                  m_R.GetString("MsgTip"),
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Information);
                return;
            }
        }
        #endregion
        #region 事件代理

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a selected file; nothing happens otherwise.
            if (FileListView.SelectedItems.Count > 0)
            {

                int fileId = int.Parse(FileListView.SelectedItems[0].ImageKey.ToString());
                // The path uses the project path and the row's meter column, and the row is
                // removed only when the update succeeds.
                if (BllMeDataMain.Instance().UpdateState(HIS_DB.ACCESS_DB_DEFCONN + this.m_ProPath + "\\"
                                                    + FileListView.SelectedItems[0].SubItems[3].Text + HIS_DB.METER_CONFIG_PATH
                                                    , fileId, STATE.DELETE))
                {
                    // After a successful state update the row goes, and the channel and compare
                    // lists are cleared so nothing shown refers to the deleted file.
                    FileListView.SelectedItems[0].Remove();
                    ChCfgListView.Items.Clear();
                    CompareListView.Items.Clear();
                }
            }
        }

        /// <summary>
        /// CompareListView鼠标事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CompareListView_MouseUp(object sender, MouseEventArgs e)
        {
            // The delete menu is attached only while a compare row is selected, so a right click
            // after clearing the selection shows no menu.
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
        /// 在CompareListView删除选中的项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (CompareListView.SelectedItems.Count > 0)
            {
                // Only the first selected row goes; its entry in m_GroupDtlListTemp stays, so
                // other rows' ImageKey indexes still point at their own entries.
                CompareListView.Items.Remove(CompareListView.SelectedItems[0]);
            }
        }

        /// <summary>
        /// 查看所选通道
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnView_Click(object sender, EventArgs e)
        {
            // An empty compare list stops here with a message.
            if (CompareListView.Items.Count <= 0)
            {

                MessageBox.Show(m_R.GetString("MsgMax"),
                                m_R.GetString("MsgTip"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }
            try
            {
                //限制最大通道数
                if (CompareListView.Items.Count > Settings.Default.MaxChlCount)
                {

                    MessageBox.Show(string.Format(m_R.GetString("MsgMaxCurveInfo"), Settings.Default.MaxChlCount),
                                    m_R.GetString("MsgTip"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }

                // Order matters: each MulRect's channel list is emptied, then refilled from the
                // compare rows, and only after that are the rows and m_GroupDtlListTemp cleared,
                // since OrgMulChInfos reads both.
                ClearMulInfo();
                OrgMulChInfos();
                CompareListView.Items.Clear();
                m_GroupDtlListTemp.Clear();
                if (m_MulRectList != null)
                {
                    m_MulRectList.Clear();
                }
                //调用对比窗体
                mcp = new FrmCompareInfo(this, m_RectManger, m_Main);
                mcp.TopMost = true;
                mcp.ShowDialog();
                mcp.Focus();
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"),
                                          m_R.GetString("MsgTip"),
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Information);
            }
        }

        /// <summary>
        ///方法将清空原有的通道信息
        /// </summary>
        public void ClearMulInfo()
        {
            // The MulRect entries themselves stay so the indexes held in compare rows' Tag still
            // address them; only their channel lists are reset.
            for (int i = 0; i < m_RectManger.ListMulRect.Count; i++)
            {
                m_RectManger.ListMulRect[i].RectInfoList.Clear();
            }
        }
        /// <summary>
        /// 给UIManger组织枚举
        /// </summary>
        public void OrgMulChInfos()
        {
            foreach (ListViewItem temp in CompareListView.Items)
            {
                // Tag selects the MulRect in ListMulRect and ImageKey selects the channel in
                // m_GroupDtlListTemp; e.g. a row with Tag 0 and ImageKey "2" adds the third stored
                // channel to the first group, so channels added from the same file end up in the
                // same group.
                m_RectManger.ListMulRect[int.Parse(temp.Tag.ToString())].RectInfoList.Add(m_GroupDtlListTemp[int.Parse(temp.ImageKey)]);
            }
        }


        /// <summary>
        /// 获取组的总数
        /// </summary>
        /// <returns></returns>
        protected Int32 GetMulRectListDtlCount()
        {
            // Sums RectInfoList counts over all groups; 0 when ListMulRect is empty.
            int iResult = 0;
            foreach (MulRect temp in m_RectManger.ListMulRect)
            {
                iResult = iResult + temp.RectInfoList.Count;
            }
            return iResult;
        }

        #endregion


        #region 选择项监测
        /// <summary>
        /// 选中checkboxer按下时选中对应的项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChCfgListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Keeps selection in step with the check box: checking selects the row, unchecking
            // deselects it.
            e.Item.Selected = e.Item.Checked;
        }


        /// <summary>
        /// 选项出现选中的时候选择checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChCfgListView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // Hovering over a selected row checks it too, which in turn keeps it selected through
            // ItemChecked.
            if (e.Item.Selected)
            {
                e.Item.Checked = true;
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Removes the rows and every MulRect group; m_GroupDtlListTemp is kept, so indexes
            // handed out later continue from its current count.
            CompareListView.Items.Clear();
            m_RectManger.ListMulRect.Clear();
        }

        /// <summary>
        /// 删除所选列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // With no selection only a message is shown.
            if (CompareListView.SelectedItems.Count == 0)
            {

                MessageBox.Show(m_R.GetString("MsgNULL"),
                              m_R.GetString("MsgTip"),
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Information);
            }
            else
            {
                // Each selected row is removed from the view only; as with the menu delete, its
                // stored entry in m_GroupDtlListTemp stays.
                foreach (ListViewItem lvItem in CompareListView.SelectedItems)
                {
                    CompareListView.Items.Remove(lvItem);
                }
            }
        }

        /// <summary>
        /// 全局选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectALL_Click(object sender, EventArgs e)
        {
            // Each check raises ItemChecked, which also selects the row.
            for (int i = 0; i < this.ChCfgListView.Items.Count; i++)
            {
                ChCfgListView.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// 反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDisSelectAll_Click(object sender, EventArgs e)
        {
            // Flips every row's check; each change goes through ItemChecked, so selection follows
            // the new check state.
            for (int i = 0; i < this.ChCfgListView.Items.Count; i++)
            {
                if (ChCfgListView.Items[i].Checked)
                {
                    ChCfgListView.Items[i].Checked = false;
                }
                else
                {
                    ChCfgListView.Items[i].Checked = true;
                }
            }
        }

        /// <summary>
        /// 键盘切换文件做查找通道
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileListView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Arrow keys change the selection without raising Click, so the channel list is
            // reloaded here; KeyData must equal Up or Down exactly, so arrows pressed with a
            // modifier key do not reload.
            if (e.KeyData == System.Windows.Forms.Keys.Up || e.KeyData == System.Windows.Forms.Keys.Down)
            {
                FileListView_Click(null, null);
            }
        }
        #endregion

        /// <summary>
        /// 文字长度处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFile_Leave(object sender, EventArgs e)
        {
            // Names longer than 30 characters are cut to their first 30 after the message, e.g. a
            // 35-character entry keeps characters 0 to 29.
            if (txtFile.Text.Length > 30)
            {

                MessageBox.Show(m_R.GetString("MsgStr"),
                                m_R.GetString("MsgTip"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                txtFile.Text = txtFile.Text.Substring(0, 30);
            }
        }
    }
}
