/*
 * Lets the user choose a time range within the recorded span of the first entry in
 * m_rManage.ListRect, query the records in that range and export them. Two trackbars hold the
 * start and end as whole seconds after AllBeginTime, and the date and time pickers are kept in
 * step with them; the ret flag stops each side from feeding changes back to the other.
 * btnExcel_Click builds the query, caps the row count, renames the columns, then passes the table
 * to WriteExcel. WriteExcel writes tab-separated GB2312 text in files of up to EXCEL_PAGE_MAX
 * rows. While an export runs btnExcel stays disabled, and the close handlers check that before
 * setting IsBreak.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Model.DB;
using Model.DB.MeterCfg;
using Bll.MeterCfg;
using System.Resources;
using System.IO;
using ObdaVik.WinForm.Class;
using UIManage;
using Assistant;
using ObdaVik.WinForm.Properties;


namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmExcel : Form
    {
        //Excel printing the page count 
        private static long EXCEL_PAGE_MAX = 65535L;
        //时间段
        TimeSpan tsInterval = new TimeSpan();
        private Label lbTimeRange;
        private GroupBox GroupRange;
        private Label lbEndTime;
        private Label lbStartTime;
        private ProgressBar progressBar1;
        private Button btnExcel;
        private Button btnClose;
        private Label lbRecordTime;
        private DateTimePicker dtEndTime;
        private DateTimePicker dtStartTime;
        private DateTimePicker dtEndDate;
        private DateTimePicker dtStartDate;
        private Label lblTip;
        private Label lblPrintCount;
        private TextBox txtPrintCount;
        private Label lblImport;
        private TrackBar trackBarStartTime;
        private TrackBar trackBarEndTime;
        private Label lbltotal;
        private Label lblcount;
        /// <summary>
        /// Source of all time bounds and channel settings; every member reads only ListRect[0], so
        /// that entry's meDataMain is expected to be a ModMeDataMain.
        /// </summary>
        SingleRectManage m_rManage = null;
        private System.Resources.ResourceManager m_R = null;
        WaitForm _wait = new WaitForm();
        /// <summary>
        /// Fixed layout of the query result: column 0 is ID, column 1 is Time, and channel data
        /// starts at column 2. Channel column i therefore pairs with mRectInfoList[i - 2].
        /// </summary>
        int intColumnsTime = 1;
        int intColumnsChl = 2;
        /// <summary>
        /// Guard shared by the trackbar and picker handlers. The trackbar handlers clear it while
        /// they write the pickers, and the picker handlers do nothing while it is false, so one
        /// side never re-enters the other.
        /// </summary>
        private bool ret = false;
        //设定的时间导出是否改变
        private bool trackRetDate = false;
        private bool trackRetTime = false;
        /// <summary>
        /// Held in fields rather than locals so the catch block in WriteExcel can still flush and
        /// close the writer that was open when the error occurred.
        /// </summary>
        private StreamWriter sw = null;
        private StringBuilder sb = null;
        /// <summary>
        /// Polled by WriteExcel between cells. Only btnClose_Click and FrmExcel_FormClosing set it.
        /// </summary>
        private bool IsBreak = false;
        public FrmExcel(SingleRectManage m_rManage)
        {
            InitializeComponent();
            // Resources are looked up by this form's type, so every caption and message key used
            // below must exist in the resources tied to FrmExcel.
            m_R = new System.Resources.ResourceManager(typeof(ObdaVik.WinForm.SolutionForms.FrmExcel));
            LoadResource();
            this.m_rManage = m_rManage;
            // Runs after LoadResource, so the range text shown here replaces the resource caption
            // that LoadResource put in lbRecordTime.
            lbRecordTime.Text = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "-->" + ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllEndTime.ToString("yyyy-MM-dd HH:mm:ss");
            dtStartDate.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
            dtEndDate.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllEndTime;
            dtStartTime.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
            dtEndTime.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllEndTime;
            // ts1 is the full recorded span, and its whole seconds become the trackbar maximum.
            // For example, 08:00:00 to 09:00:00 gives a range of 0..3600.
            TimeSpan ts1 = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllEndTime - ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
            tsInterval = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime - ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime.Date;
            if (dtStartDate != null)
            {
                TimeSpan ts = Convert.ToDateTime(dtStartDate.Value) - ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
                // The start picker was set to AllBeginTime just above, so this difference is zero
                // and the start bar begins at its left end.
                trackBarStartTime.Value = Convert.ToInt32(ts.TotalSeconds);
            }
            trackBarStartTime.Minimum = 0;
            trackBarStartTime.Maximum = Convert.ToInt32(ts1.TotalSeconds);
            trackBarEndTime.Minimum = 0;
            trackBarEndTime.Maximum = Convert.ToInt32(ts1.TotalSeconds);
            // When the span is longer than zero seconds, this assignment raises
            // trackBarEndTime_ValueChanged. That handler rewrites the end pickers from the
            // whole-second value and leaves ret true, so later picker edits are synced back to the
            // bars.
            trackBarEndTime.Value = Convert.ToInt32(ts1.TotalSeconds);

            // Replaces the static default with the configured maximum number of rows per file.
            // Because the field is static, the new value is shared by all instances of the form.
            EXCEL_PAGE_MAX = ObdaVik.WinForm.Properties.Settings.Default.MaxExcelPageCount;
        }
        /// <summary>
        /// 加载语言
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_R.GetString("Excel");
            lbEndTime.Text = m_R.GetString("lbEndTime");
            // lbRecordTime gets a caption here, but when LoadResource is called from the
            // constructor, the constructor overwrites it with the recorded range.
            lbRecordTime.Text = m_R.GetString("lbRecordTime");
            lbStartTime.Text = m_R.GetString("lbStartTime");
            GroupRange.Text = m_R.GetString("GroupRange");
            btnClose.Text = m_R.GetString("btnClose");
            btnExcel.Text = m_R.GetString("btnExcel");
            lbTimeRange.Text = m_R.GetString("lbTimeRange");
            lblImport.Text = m_R.GetString("lblImport");
            lblPrintCount.Text = m_R.GetString("lblPrintCount");
        }
        /// <summary>
        /// ds中的数据填到excle中
        /// </summary>
        /// <param name="dataSet">源数据</param>
        /// <param name="isShowExcle">是否显示excle</param>
        /// <returns></returns>
        public bool DataSetToExcel(DataSet dataSet, bool isShowExcle, string strExcelFileName)
        {
            // Exports the first table through Excel automation. Row 1 holds the column names, data
            // starts at row 2, and the progress bar counts data rows. The workbook is saved to
            // strExcelFileName before any cell is written, so a locked or unwritable path fails
            // early with a message and returns false. An empty table also returns false.
            progressBar1.Maximum = dataSet.Tables[0].Rows.Count;
            DataTable dt = dataSet.Tables[0];
            //计算数据总行数，用于设置进度条最大值  
            int iRow = dt.Rows.Count;
            int iRowNow = 1;
            int iCol = 0;

            //行数为0，表示无数据  
            if (iRow == 0)
            {
                return false;
            }
            else
            {
                //新建EXCEL 实例对象  
                Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
                try
                {
                    // Workbooks.Add(true) creates a workbook with one worksheet, and the Cells
                    // writes below go to that sheet.
                    xlApp.Application.Workbooks.Add(true);
                    xlApp.Visible = isShowExcle;

                    //将内容保存到指定文件中  
                    xlApp.ActiveWorkbook.SaveAs(strExcelFileName,

                    Microsoft.Office.Interop.Excel.XlFileFormat.xlExcel9795,
                    null, null, false, false,
                    Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                }
                catch
                {
                    //当文件正在被使用的时候会爆异常，提示信息就可以  

                    MessageBox.Show(strExcelFileName + m_R.GetString("Msg"), m_R.GetString("MsgTip"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);

                    return false;
                }

                //写入字段  
                foreach (DataColumn col in dt.Columns)
                {
                    iCol = iCol + 1;
                    // Excel cells are 1-based, which is why iCol is incremented before each write.
                    xlApp.Cells[1, iCol] = col.ColumnName;
                }
                //写入记录  
                foreach (DataRow row in dt.Rows)
                {
                    //设置进度条当前位置  
                    iRowNow = iRowNow + 1;
                    iCol = 0;
                    foreach (DataColumn col in dt.Columns)
                    {
                        iCol = iCol + 1;

                        // The leading apostrophe makes Excel keep every value as text, so numbers
                        // and times are not reformatted.
                        xlApp.Cells[iRowNow, iCol] = ("'" + row[col.ColumnName]).ToString();
                    }
                    // DoEvents lets the progress bar repaint during a long export, and it also
                    // lets the user's clicks run in the middle of the loop.
                    Application.DoEvents();
                    progressBar1.Value = iRowNow - 1;
                }
                // Saves again to the file chosen earlier with SaveAs, this time with all the rows
                // written.
                xlApp.ActiveWorkbook.Save();
                // Excel is closed only after the completion message is acknowledged, and only when
                // every row has been counted on the progress bar.
                if (progressBar1.Value == progressBar1.Maximum)
                {
                    if (MessageBox.Show(m_R.GetString("MsgComplet"), m_R.GetString("MsgTip"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk) == DialogResult.OK)
                    {
                        xlApp.Quit();
                        xlApp = null;
                        GC.Collect();
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 按条件导出excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the export. The button is disabled for the whole run, and the close
                // handlers use that state to tell that an export is in progress.
                _wait.Show(m_R.GetString("Loading"));
                btnExcel.Enabled = false;
                // The date comes from the date picker and the time of day from the time picker,
                // because each picker shows only its own part.
                DateTime dtStartTime1 = DateTime.Parse(dtStartDate.Value.ToString("yyyy-MM-dd") + " " + dtStartTime.Value.ToString("HH:mm:ss"));
                DateTime dtEndTime1 = DateTime.Parse(dtEndDate.Value.ToString("yyyy-MM-dd") + " " + dtEndTime.Value.ToString("HH:mm:ss"));
                // The detail id comes from the project's meter configuration database, and that id
                // then gives the file name of the data database queried below.
                int dtlID = BllMeDataDtl.Instance().GetDataDtlId(
                                          HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).ProPath
                                          + HIS_DB.METER_CONFIG_PATH, ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).Id);
                string dbName = BllMeDBInfo.Instance().GetDbNameByID(
                                          HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).ProPath
                                          + HIS_DB.METER_CONFIG_PATH, dtlID);
                // The upper bound is one second past the chosen end and is exclusive, so records
                // anywhere inside the end second are included. For example, an end of 10:00:05
                // becomes Time < 10:00:06.000.
                string strWhere = " [Time]>='" + dtStartTime1.ToString("yyyy-MM-dd HH:mm:ss") +
                                        "' and [Time]<'" + dtEndTime1.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss.fff") + "'";
                // An interval n above 0 keeps only rows whose ID is a multiple of n. With the
                // default of 1 every row passes, because every integer is a multiple of 1.
                if (int.Parse(txtPrintCount.Text) > 0)
                {
                    strWhere = strWhere + " and [ID] MOD " + int.Parse(txtPrintCount.Text).ToString() + "=0";
                }
                int iChlNum = 0;
                iChlNum = BllMeDataCfgDtl.Instance().GetCfgNumber(m_rManage.ListRect[0].meDataMain);
                string strFileds = string.Empty;//字段名称

                // The field list is ID, Time, then Data1..DataN for the configured channel count.
                // With 2 channels it reads " ID,Time, Data1, Data2".
                strFileds = " ID,Time,";
                for (int i = 1; i <= iChlNum; i++)
                {
                    strFileds = strFileds + " Data" + i.ToString();
                    if (i != iChlNum)
                    {
                        strFileds = strFileds + ",";
                    }
                }
                //调用Excel数据查询方法
                DataTable dtResult = new DataTable();
                // Results are requested in descending Id order from the meter's table in the data
                // database.
                dtResult = BllPubOperate.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).ProPath + dbName, 0, strFileds, strWhere, "Id desc", m_rManage.ListRect[0].meDataMain.TableName);
                if (dtResult == null || dtResult.Rows.Count == 0)
                {
                    btnExcel.Enabled = true;
                    //没有符合条件，提示
                    MessageBox.Show(m_R.GetString("MsgSelect"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
            ObdaVik.WinForm.Properties.Settings.Default.MessageIcon);
                    _wait.Hide();
                    return;
                }
                else
                {
                    // Too many rows: the export stops here. The start time is moved so that a
                    // second click exports a smaller range. IntervalTime is swapped for the chosen
                    // interval only during the getTopDateTime call and then restored.
                    if (dtResult.Rows.Count > ObdaVik.WinForm.Properties.Settings.Default.ToExcel + 1)
                    {
                        MessageBox.Show(string.Format(m_R.GetString("MsgSelectTime"), dtResult.Rows.Count, ObdaVik.WinForm.Properties.Settings.Default.ToExcel), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                ObdaVik.WinForm.Properties.Settings.Default.MessageIcon);
                        int intervaltime = m_rManage.ListRect[0].meDataMain.IntervalTime;
                        m_rManage.ListRect[0].meDataMain.IntervalTime = int.Parse(txtPrintCount.Text);
                        DateTime tempDt = BllPubOperate.Instance().getTopDateTime(m_rManage.ListRect[0].meDataMain,
                           Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text), ObdaVik.WinForm.Properties.Settings.Default.ToExcel);

                        // With ret false, the first two picker writes do not update the trackbar.
                        // ret is then set back to true, and the time is moved by 1 ms so that the
                        // value differs and ValueChanged fires once, which syncs trackBarStartTime
                        // to the new start.
                        ret = false;
                        m_rManage.ListRect[0].meDataMain.IntervalTime = intervaltime;
                        _wait.Show(m_R.GetString("Loading"));
                        dtStartDate.Value = tempDt;
                        dtStartTime.Value = tempDt;
                        ret = true;
                        dtStartTime.Value = tempDt.AddMilliseconds(1);
                        _wait.Hide();
                        btnExcel.Enabled = true;
                        return;
                    }
                    // Renames the time column to its localized label before the channel columns
                    // are renamed.
                    dtResult.Columns[intColumnsTime].ColumnName = m_R.GetString("MsgTime");
                    lblcount.Text = dtResult.Rows.Count.ToString();
                    #region 解析通道

                    ModMeDataMain m = (ModMeDataMain)m_rManage.ListRect[0].meDataMain;


                    // ShowModel picks the label for each channel column: 2 uses ChlDesc, 0 uses
                    // Tag and 3 uses ChlUserInfo. Any other value keeps the DataN names. Each
                    // label is followed by the unit in parentheses, the localized word Channel and
                    // HisChlNum.
                    if (m.ShowModel == 2)
                    {
                        for (int i = intColumnsChl; i < dtResult.Columns.Count; i++)
                        {
                            // This assumes mRectInfoList is in the same order as Data1..DataN, and
                            // that it has at least as many entries as there are channel columns.
                            dtResult.Columns[i].ColumnName = ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - intColumnsChl]).ChlDesc
                                + "(" + ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - intColumnsChl]).Unit + ")" +
                                m_R.GetString("Channel") + ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - intColumnsChl]).HisChlNum.ToString();

                        }
                    }
                    else if (m.ShowModel == 0)
                    {
                        for (int i = intColumnsChl; i < dtResult.Columns.Count; i++)
                        {
                            dtResult.Columns[i].ColumnName = ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - intColumnsChl]).Tag
                                + "(" + ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - intColumnsChl]).Unit + ")" +
                                m_R.GetString("Channel") + ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - intColumnsChl]).HisChlNum.ToString();

                        }
                    }
                    else if (m.ShowModel == 3)
                    {
                        for (int i = intColumnsChl; i < dtResult.Columns.Count; i++)
                        {
                            dtResult.Columns[i].ColumnName = ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - intColumnsChl]).ChlUserInfo
                                + "(" + ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - intColumnsChl]).Unit + ")" +
                                m_R.GetString("Channel") + ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - intColumnsChl]).HisChlNum.ToString();
                        }
                    }

                    #endregion

                    _wait.Hide();

                    #region 导出处理
                    long RecordNums = dtResult.Rows.Count;
                    int iPageSplit = 0;
                    // This is the number of files needed at EXCEL_PAGE_MAX rows each, rounded up.
                    // With a limit of 1000, 2000 rows divide evenly into 2 files. For 2500 rows,
                    // 2.5 + 0.5 rounds to 3. For 1001 rows, 1.001 + 0.5 rounds to 2.
                    if (RecordNums % EXCEL_PAGE_MAX == 0)
                        iPageSplit = (int)(RecordNums / EXCEL_PAGE_MAX);
                    else
                        iPageSplit = (int)Math.Round((decimal)(((double)RecordNums / (double)EXCEL_PAGE_MAX) + 0.5), MidpointRounding.AwayFromZero);//一个Excel 核心数据
                    FolderBrowserDialog foldDialog = null;
                    // A single file is written to the path the user picks. Several files go into a
                    // chosen folder and are named by their index and time range.
                    if (iPageSplit <= 1)
                    {
                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.DefaultExt = "xls";
                        // Whichever extension is chosen, WriteExcel writes the same tab-separated
                        // text.
                        saveFileDialog1.Filter = m_R.GetString("Excels") + "(*.xls)|*.xls|文本文件(*.txt)|*.txt";
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            dtResult.Columns[0].ColumnName = m_R.GetString("MsgNO");
                            // Column 0 gets its localized header only now, after the query and the
                            // channel renaming have finished.
                            WriteExcel(dtResult, saveFileDialog1.FileName, iPageSplit);

                        }
                        else
                        {
                            btnExcel.Enabled = true;
                        }
                    }
                    else if (iPageSplit > 1)
                    {
                        foldDialog = new FolderBrowserDialog();
                        foldDialog.Description = string.Format(m_R.GetString("FolderDescription"), RecordNums, EXCEL_PAGE_MAX, iPageSplit);
                        // Suggests a new empty folder on the desktop, which CreateFolderPath
                        // creates before the dialog is shown.
                        foldDialog.SelectedPath = CreateFolderPath();

                        if (foldDialog.ShowDialog() == DialogResult.OK)
                        {
                            dtResult.Columns[0].ColumnName = m_R.GetString("MsgNO");
                            WriteExcel(dtResult, foldDialog.SelectedPath, iPageSplit);
                        }
                        else
                        {
                            btnExcel.Enabled = true;
                        }
                    }
                    #endregion
                }

            }
            catch
            {
                _wait.Hide();
                GC.Collect();
                btnExcel.Enabled = true;//恢复
                MessageBox.Show(m_R.GetString("MsgFail"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
        ObdaVik.WinForm.Properties.Settings.Default.MessageIcon);
            }
        }

        /// <summary>
        /// Returns a desktop subfolder named by the current time down to the second, and creates
        /// that folder. If a folder with that name already exists, the name is rebuilt until the
        /// clock reaches a second that has no folder yet.
        /// </summary>
        private string CreateFolderPath()
        {
            string iNewPath = string.Empty;

            iNewPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) +
                "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmss");

            while (Directory.Exists(iNewPath))
            {

                iNewPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) +
                "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            Directory.CreateDirectory(iNewPath);

            return iNewPath;
        }

        /// <summary>
        /// Writes the table as tab-separated lines: a header of the column names, then one line per
        /// row. Each of the iPageSplit files gets its own header. Rows for a file are built up in
        /// sb and written in one go at the end of that file. BREAK values and nulls become " --".
        /// Channel columns marked VACChecked are passed through VAC.CalTableVAC. The form closes
        /// when the method ends.
        /// </summary>
        public void WriteExcel(DataTable ds, string path, int iPageSplit)
        {
            long RecordNums = ds.Rows.Count;
            try
            {
                //Excel导出文件修改开始

                long count = 0;//计数器
                float percent = 0;//当前进度百分比
                int from = 0, GetNum = 0;
                string format = m_R.GetString("FieldTime");
                // Each pass covers rows from..GetNum-1. With EXCEL_PAGE_MAX at 1000 and 2500 rows,
                // the ranges are 0..999, 1000..1999 and 2000..2499.
                for (int iCount = 1; iCount <= iPageSplit; iCount++)
                {
                    sb = new StringBuilder();
                    for (int i = 0; i < ds.Columns.Count; i++)
                    {
                        sb.Append(ds.Columns[i].ColumnName.ToString() + "\t");
                    }
                    sb.Append(Environment.NewLine);
                    from = (int)((iCount - 1) * EXCEL_PAGE_MAX);
                    // GetNum grows by the page size on each pass, except that the last pass is cut
                    // to the total row count so the final file takes the remainder.
                    GetNum += (int)EXCEL_PAGE_MAX;
                    if (iCount == iPageSplit)
                        GetNum = (int)RecordNums;
                    // The file name contains the time values of the first and last rows of the
                    // slice. The time column is found by the name stored in the FieldTime
                    // resource, and the localized hour and minute words go where ':' would be.
                    string fileName0 = "(" + string.Format(Convert.ToDateTime(ds.Rows[from][format]).ToString("yyyy-MM-dd HH{0}mm{1}ss"), m_R.GetString("Hour"), m_R.GetString("Minute"));
                    fileName0 = fileName0 + "~" + string.Format(Convert.ToDateTime(ds.Rows[GetNum - 1][format]).ToString("yyyy-MM-dd HH{0}mm{1}ss"), m_R.GetString("Hour"), m_R.GetString("Minute")) + ")";
                    string FileName = string.Empty;
                    // When there is one file, path is the full name from the save dialog. When
                    // there are several, path is a folder and names are built inside it.
                    if (iPageSplit == 1)
                    {
                        FileName = path;
                    }
                    else
                    {
                        FileName = path + "\\" + m_R.GetString("ExcelFileName") + iCount.ToString() + fileName0 + ".xls";
                    }
                    // false means any existing file of the same name is overwritten.
                    sw = new System.IO.StreamWriter(FileName, false, Encoding.GetEncoding("gb2312"));

                    for (int i = from; i < GetNum; i++)
                    {
                        count = count + 1;
                        percent = (float)(100 * count) / RecordNums;
                        // The progress bar counts rows across all files, so it reaches the total
                        // only at the very last row.
                        progressBar1.Maximum = (int)RecordNums;
                        progressBar1.Value = (int)count;
                        Application.DoEvents();
                        // IsBreak is set by the close handlers. DoEvents above lets that click run
                        // in the middle of the loop. On a break, the partly written file is closed
                        // and deleted, and the export ends there.
                        if (IsBreak)
                        {
                            sw.Flush();
                            sw.Close();
                            if (File.Exists(FileName))
                            {
                                File.Delete(FileName);
                            }
                            return;
                        }
                        for (int j = 0; j < ds.Columns.Count; j++)
                        {
                            if (IsBreak)
                            {
                                sw.Flush();
                                sw.Close();
                                if (File.Exists(FileName))
                                {
                                    File.Delete(FileName);
                                }
                                return;
                            }
                            // BREAK is compared through its text form as a double. Such cells and
                            // nulls are written as " --".
                            if (ds.Rows[i][j] == DBNull.Value || ds.Rows[i][j].ToString() == ((double)StaticMember.BREAK).ToString())
                            {
                                sb.Append(" --\t");
                            }
                            else
                            {
                                if (j >= intColumnsChl)//数据通道 
                                {
                                    if (m_rManage.ListRect[0].mRectInfoList[j - intColumnsChl].VACChecked)
                                    {
                                        // The raw value is scaled to its position in the channel
                                        // range. For example, with ChlRangeL 0, ChlRangeH 10 and a
                                        // value of 2.5, v is 0.25.
                                        double iMaxVac = ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[j - intColumnsChl]).ChlRangeH;
                                        double iMinVac = ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[j - intColumnsChl]).ChlRangeL;
                                        double v = (double.Parse(ds.Rows[i][j].ToString()) - iMinVac)
                                            / (iMaxVac - iMinVac);
                                        //查表VAC2.0

                                        string print = VAC.CalTableVAC(v, m_rManage.ListRect[0].mRectInfoList[j - intColumnsChl].VacMod);

                                        sb.Append(" " + print + "\t");
                                    }
                                    else
                                    {
                                        sb.Append(" " + ds.Rows[i][j].ToString() + "\t");
                                    }
                                }
                                else
                                {
                                    sb.Append(" " + ds.Rows[i][j].ToString() + "\t");
                                }
                            }
                        }
                        sb.Append(Environment.NewLine);
                    }
                    // Writes the header and every row of this file in a single write, then closes
                    // the file before the next pass starts a new one.
                    sw.Write(sb.ToString());
                    sw.Flush();
                    sw.Close();
                }
            }
            catch
            {
                //报错信息

                MessageBox.Show(m_R.GetString("MsgFail"),
                    m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Closes whichever writer was open when the error occurred, so that file is not
                // left locked.
                if (sw != null && sw.BaseStream != null)
                {
                    sw.Flush();
                    sw.Close();
                }
                GC.Collect();
                btnExcel.Enabled = true;
                Close();
                //Excel导出文件修改结束
            }
            btnExcel.Enabled = true;
            MessageBox.Show(m_R.GetString("MsgComplet"),
                                        m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Closed, not disposed: under Mono a dialog disposed inside its own message loop
            // leaves the window below it disabled.
            Close();
        }

        /// <summary>
        /// Writes dt into a new Excel workbook and saves it to path, replacing any file already
        /// there without asking. Column 0 of dt is left out, and the sheet's first column stays
        /// empty. An empty table writes nothing, and any exception is shown as its message.
        /// </summary>
        public void printAll(DataTable dt, string path)
        {
            try
            {
                if (dt.Rows.Count == 0)
                    return;
                //创建Excel相关对象
                Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();

                if (excelApp == null)
                {
                    MessageBox.Show(m_R.GetString("MsgExcel"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                excelApp.Application.Workbooks.Add(true);
                //计算数据总行数
                long iRow = dt.Rows.Count;
                //当前行数
                long iRowNow = 0;

                //设置进度条最大值
                progressBar1.Maximum = (int)iRow;


                excelApp.Visible = false;

                //写表头
                for (int iHeader = 1; iHeader < dt.Columns.Count; iHeader++)
                {
                    // Table column k goes to sheet column k + 1, so data starts in column B. Row 1
                    // holds the headers.
                    excelApp.Cells[1, iHeader + 1] = dt.Columns[iHeader].ColumnName;
                }
                //写表数据
                if (dt.Rows.Count > 0)
                {
                    for (int iCount = 0; iCount < dt.Rows.Count; iCount++)
                    {
                        //设置进度条当前位置
                        iRowNow = iRowNow + 1;
                        progressBar1.Value = (int)iRowNow;

                        for (int iCol = 1; iCol < dt.Columns.Count; iCol++)
                        {
                            string x = dt.Rows[iCount][iCol].ToString();
                            // Table row r goes to sheet row r + 2, below the header. The
                            // apostrophe makes Excel keep each value as text.
                            excelApp.Cells[(iCount + 1) + 1, (iCol + 1)] = ("'" + x);
                        }
                    }

                    MessageBox.Show(m_R.GetString("MsgComplet"));
                }
                //关闭工作簿 保存 并另存为
                excelApp.DisplayAlerts = false; //关闭提示信息
                // With alerts and overwrite prompts turned off, SaveAs replaces an existing file
                // at path without asking.
                excelApp.AlertBeforeOverwriting = false;

                excelApp.ActiveWorkbook.SaveAs(path,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                //退出
                excelApp.Quit();

                excelApp = null;
            }

            catch (Exception ex)
            {

                System.Windows.Forms.MessageBox.Show(ex.Message);
            }


        }
        /// <summary>
        /// Close Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // A disabled export button means an export is running. The user must confirm, and then
            // IsBreak tells the write loop to stop at its next check.
            if (!btnExcel.Enabled)
            {
                if (MessageBox.Show(m_R.GetString("MsgClose"),
                    m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }
                IsBreak = true;
                Dispose();
            }
            Close();
            Dispose();
        }
        /// <summary>
        /// start time range changes 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackBarStartTime_ValueChanged(object sender, EventArgs e)
        {
            // The bar's value is the number of seconds after AllBeginTime. Dragging it to 900 on a
            // range that starts at 08:00:00 sets both start pickers to 08:15:00. ret stays false
            // while the pickers are written, so their handlers do not write back.
            ret = false;
            if (trackBarStartTime.Value > trackBarEndTime.Value)
            {
                // A start later than the end is pulled back to the end value. This raises
                // ValueChanged again, and that time the else branch updates the pickers.
                trackBarStartTime.Value = trackBarEndTime.Value;
                MessageBox.Show(m_R.GetString("MsgInfo"), m_R.GetString("MsgTip"),
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                dtStartTime.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime.AddSeconds(trackBarStartTime.Value);
                dtStartDate.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime.AddSeconds(trackBarStartTime.Value);
                ret = true;
            }
        }
        /// <summary>
        /// end time range changes 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackBarEndTime_ValueChanged(object sender, EventArgs e)
        {
            // Mirror of the start handler for the end bar: an end earlier than the start is pushed
            // up to the start, and otherwise the end pickers follow the bar.
            ret = false;
            if (trackBarEndTime.Value < trackBarStartTime.Value)
            {
                trackBarEndTime.Value = trackBarStartTime.Value;
                MessageBox.Show(m_R.GetString("MsgInfo1"), m_R.GetString("MsgTip"),
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                dtEndTime.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime.AddSeconds(trackBarEndTime.Value);
                dtEndDate.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime.AddSeconds(trackBarEndTime.Value);
                ret = true;
            }
        }
        /// <summary>
        /// if strating time range changes means this event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtStartDate_ValueChanged(object sender, EventArgs e)
        {
            // Parses the picker texts, which follow the pickers' custom formats yyyy-MM-dd and
            // HH:mm:ss, into the seconds offset from AllBeginTime.
            if (ret)
            {
                TimeSpan ts = Convert.ToDateTime(dtStartDate.Text + " " + dtStartTime.Text) - ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    // TrackBar.Value throws when it is set outside Minimum..Maximum, so a time
                    // before AllBeginTime or after AllEndTime lands in the catch block.
                    trackBarStartTime.Value = Convert.ToInt32(ts.TotalSeconds);
                }
                catch
                {
                    MessageBox.Show(m_R.GetString("MsgInfo2"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk);
                    // Resets both start pickers to AllBeginTime. ret is false for the date write
                    // and true again for the time write, so only the second write syncs the bar,
                    // back to 0.
                    ret = false;
                    dtStartDate.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
                    ret = true;
                    dtStartTime.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
                }

            }
        }

        private void dtStartTime_ValueChanged(object sender, EventArgs e)
        {
            // Same sync as dtStartDate_ValueChanged, for edits made in the start time picker.
            if (ret)
            {
                TimeSpan ts = Convert.ToDateTime(dtStartDate.Text + " " + dtStartTime.Text)
                    - ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;

                try
                {
                    trackBarStartTime.Value = Convert.ToInt32(ts.TotalSeconds);
                }
                catch
                {
                    MessageBox.Show(m_R.GetString("MsgInfo2"), m_R.GetString("MsgTip"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ret = false;
                    dtStartDate.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
                    ret = true;
                    dtStartTime.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
                }
            }

        }
        /// <summary>
        /// if ending time range changes means this event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtEndDate_ValueChanged(object sender, EventArgs e)
        {
            // End-side version of the start date sync. An out-of-range end resets both end pickers
            // to AllEndTime.
            if (ret)
            {
                TimeSpan ts = Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text) - ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    trackBarEndTime.Value = Convert.ToInt32(ts.TotalSeconds);
                }
                catch
                {
                    MessageBox.Show(m_R.GetString("MsgInfo4"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk);
                    ret = false;
                    dtEndDate.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllEndTime;
                    ret = true;
                    dtEndTime.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllEndTime;
                }

            }
        }

        private void dtEndTime_ValueChanged(object sender, EventArgs e)
        {
            // Same sync as dtEndDate_ValueChanged, for edits made in the end time picker.
            if (ret)
            {
                TimeSpan ts = Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text) - ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    trackBarEndTime.Value = Convert.ToInt32(ts.TotalSeconds);
                }
                catch
                {
                    MessageBox.Show(m_R.GetString("MsgInfo4"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk);
                    ret = false;
                    dtEndDate.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllEndTime;
                    ret = true;
                    dtEndTime.Value = ((ModMeDataMain)m_rManage.ListRect[0].meDataMain).AllEndTime;
                }
            }
        }

        private void txtPrintCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            HISCurrFun.CheckNumber(sender, e);
        }

        private void txtPrintCount_Leave(object sender, EventArgs e)
        {
            try
            {
                // The export interval must be a whole number from 1 to 999. Text longer than 3
                // characters, values of 0 or below and text that will not parse are all reset to
                // 1.
                if (txtPrintCount.Text.Trim().Length > 3)
                {
                    MessageBox.Show(m_R.GetString("MsgErro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                           MessageBoxIcon.Asterisk);
                    txtPrintCount.Focus();
                    txtPrintCount.Text = "1";
                    return;
                }
                if (int.Parse(txtPrintCount.Text.Trim()) <= 0)
                {

                    MessageBox.Show(m_R.GetString("MsgErro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    txtPrintCount.Focus();
                    txtPrintCount.Text = "1";

                }

            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgErro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                                   MessageBoxIcon.Asterisk);
                txtPrintCount.Focus();
                txtPrintCount.Text = "1";
            }
        }

        private void FrmExcel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same confirmation as btnClose_Click. Answering No cancels the close. Answering Yes
            // sets IsBreak so a running WriteExcel loop stops at its next check.
            if (!btnExcel.Enabled)
            {
                if (MessageBox.Show(m_R.GetString("MsgClose"),
                        m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                IsBreak = true;
            }
            Dispose();
        }

        private void trackBarStartTime_Scroll(object sender, EventArgs e)
        {

        }

        private void txtPrintCount_TextChanged(object sender, EventArgs e)
        {

            if (txtPrintCount.Text == "1")
            {
                lblPrintCount.Text = m_R.GetString("lblPrintCount");
            }
            else
            {
                lblPrintCount.Text = string.Format(m_R.GetString("SelectDataExport"), txtPrintCount.Text);
            }
        }

        /// <summary>
        /// Designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds and wires the controls. The date pickers start disabled, so the date part changes
        /// only through the trackbars or code, while the time pickers are edited with up-down
        /// arrows.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTimeRange = new System.Windows.Forms.Label();
            this.GroupRange = new System.Windows.Forms.GroupBox();
            this.trackBarEndTime = new System.Windows.Forms.TrackBar();
            this.trackBarStartTime = new System.Windows.Forms.TrackBar();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.lbEndTime = new System.Windows.Forms.Label();
            this.lbStartTime = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lbRecordTime = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.lblPrintCount = new System.Windows.Forms.Label();
            this.txtPrintCount = new System.Windows.Forms.TextBox();
            this.lblImport = new System.Windows.Forms.Label();
            this.lbltotal = new System.Windows.Forms.Label();
            this.lblcount = new System.Windows.Forms.Label();
            this.GroupRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEndTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarStartTime)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTimeRange
            // 
            this.lbTimeRange.AutoSize = true;
            this.lbTimeRange.Location = new System.Drawing.Point(9, 13);
            this.lbTimeRange.Name = "lbTimeRange";
            this.lbTimeRange.Size = new System.Drawing.Size(53, 12);
            this.lbTimeRange.TabIndex = 0;
            this.lbTimeRange.Text = "有效时间";
            // 
            // GroupRange
            // 
            this.GroupRange.Controls.Add(this.trackBarEndTime);
            this.GroupRange.Controls.Add(this.trackBarStartTime);
            this.GroupRange.Controls.Add(this.dtEndTime);
            this.GroupRange.Controls.Add(this.dtStartTime);
            this.GroupRange.Controls.Add(this.dtEndDate);
            this.GroupRange.Controls.Add(this.dtStartDate);
            this.GroupRange.Controls.Add(this.lbEndTime);
            this.GroupRange.Controls.Add(this.lbStartTime);
            this.GroupRange.Location = new System.Drawing.Point(8, 38);
            this.GroupRange.Name = "GroupRange";
            this.GroupRange.Size = new System.Drawing.Size(337, 187);
            this.GroupRange.TabIndex = 0;
            this.GroupRange.TabStop = false;
            this.GroupRange.Text = "范围设定：";
            // 
            // trackBarEndTime
            // 
            this.trackBarEndTime.Location = new System.Drawing.Point(87, 139);
            this.trackBarEndTime.Name = "trackBarEndTime";
            this.trackBarEndTime.Size = new System.Drawing.Size(203, 45);
            this.trackBarEndTime.TabIndex = 6;
            this.trackBarEndTime.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarEndTime.ValueChanged += new System.EventHandler(this.trackBarEndTime_ValueChanged);
            // 
            // trackBarStartTime
            // 
            this.trackBarStartTime.Location = new System.Drawing.Point(87, 59);
            this.trackBarStartTime.Name = "trackBarStartTime";
            this.trackBarStartTime.Size = new System.Drawing.Size(203, 45);
            this.trackBarStartTime.TabIndex = 3;
            this.trackBarStartTime.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarStartTime.ValueChanged += new System.EventHandler(this.trackBarStartTime_ValueChanged);
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "HH:mm:ss";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(201, 105);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.ShowUpDown = true;
            this.dtEndTime.Size = new System.Drawing.Size(80, 21);
            this.dtEndTime.TabIndex = 5;
            this.dtEndTime.ValueChanged += new System.EventHandler(this.dtEndTime_ValueChanged);
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "HH:mm:ss";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(201, 25);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Size = new System.Drawing.Size(80, 21);
            this.dtStartTime.TabIndex = 2;
            this.dtStartTime.ValueChanged += new System.EventHandler(this.dtStartTime_ValueChanged);
            // 
            // dtEndDate
            // 
            this.dtEndDate.CustomFormat = "yyyy-MM-dd";
            this.dtEndDate.Enabled = false;
            this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new System.Drawing.Point(96, 105);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(99, 21);
            this.dtEndDate.TabIndex = 4;
            this.dtEndDate.ValueChanged += new System.EventHandler(this.dtEndDate_ValueChanged);
            // 
            // dtStartDate
            // 
            this.dtStartDate.CustomFormat = "yyyy-MM-dd";
            this.dtStartDate.Enabled = false;
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new System.Drawing.Point(96, 25);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(99, 21);
            this.dtStartDate.TabIndex = 1;
            this.dtStartDate.ValueChanged += new System.EventHandler(this.dtStartDate_ValueChanged);
            // 
            // lbEndTime
            // 
            this.lbEndTime.AutoSize = true;
            this.lbEndTime.Location = new System.Drawing.Point(27, 109);
            this.lbEndTime.Name = "lbEndTime";
            this.lbEndTime.Size = new System.Drawing.Size(53, 12);
            this.lbEndTime.TabIndex = 1;
            this.lbEndTime.Text = "结束时间";
            // 
            // lbStartTime
            // 
            this.lbStartTime.AutoSize = true;
            this.lbStartTime.Location = new System.Drawing.Point(27, 31);
            this.lbStartTime.Name = "lbStartTime";
            this.lbStartTime.Size = new System.Drawing.Size(53, 12);
            this.lbStartTime.TabIndex = 0;
            this.lbStartTime.Text = "起始时间";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(8, 266);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(337, 23);
            this.progressBar1.TabIndex = 8;
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(160, 304);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(75, 23);
            this.btnExcel.TabIndex = 9;
            this.btnExcel.Text = "导出";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(270, 304);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 10;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lbRecordTime
            // 
            this.lbRecordTime.AutoSize = true;
            this.lbRecordTime.Location = new System.Drawing.Point(87, 13);
            this.lbRecordTime.Name = "lbRecordTime";
            this.lbRecordTime.Size = new System.Drawing.Size(59, 12);
            this.lbRecordTime.TabIndex = 10;
            this.lbRecordTime.Text = "2012-3-14";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(298, 254);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(0, 12);
            this.lblTip.TabIndex = 11;
            // 
            // lblPrintCount
            // 
            this.lblPrintCount.AutoSize = true;
            this.lblPrintCount.Location = new System.Drawing.Point(194, 243);
            this.lblPrintCount.Name = "lblPrintCount";
            this.lblPrintCount.Size = new System.Drawing.Size(41, 12);
            this.lblPrintCount.TabIndex = 14;
            this.lblPrintCount.Text = "个间隔";
            // 
            // txtPrintCount
            // 
            this.txtPrintCount.Location = new System.Drawing.Point(160, 234);
            this.txtPrintCount.Name = "txtPrintCount";
            this.txtPrintCount.Size = new System.Drawing.Size(23, 21);
            this.txtPrintCount.TabIndex = 7;
            this.txtPrintCount.Text = "1";
            this.txtPrintCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrintCount_KeyPress);
            this.txtPrintCount.Leave += new System.EventHandler(this.txtPrintCount_Leave);
            // 
            // lblImport
            // 
            this.lblImport.AutoSize = true;
            this.lblImport.Location = new System.Drawing.Point(12, 243);
            this.lblImport.Name = "lblImport";
            this.lblImport.Size = new System.Drawing.Size(53, 12);
            this.lblImport.TabIndex = 12;
            this.lblImport.Text = "导出间隔";
            // 
            // lbltotal
            // 
            this.lbltotal.AutoSize = true;
            this.lbltotal.Location = new System.Drawing.Point(287, 234);
            this.lbltotal.Name = "lbltotal";
            this.lbltotal.Size = new System.Drawing.Size(53, 12);
            this.lbltotal.TabIndex = 15;
            this.lbltotal.Text = "总记录数";
            this.lbltotal.Visible = false;
            // 
            // lblcount
            // 
            this.lblcount.AutoSize = true;
            this.lblcount.Location = new System.Drawing.Point(307, 239);
            this.lblcount.Name = "lblcount";
            this.lblcount.Size = new System.Drawing.Size(11, 12);
            this.lblcount.TabIndex = 16;
            this.lblcount.Text = "0";
            this.lblcount.Visible = false;
            // 
            // FrmExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 334);
            this.Controls.Add(this.lblcount);
            this.Controls.Add(this.lbltotal);
            this.Controls.Add(this.lblPrintCount);
            this.Controls.Add(this.txtPrintCount);
            this.Controls.Add(this.lblImport);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lbRecordTime);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExcel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.GroupRange);
            this.Controls.Add(this.lbTimeRange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExcel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导出列表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmExcel_FormClosing);
            this.GroupRange.ResumeLayout(false);
            this.GroupRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarStartTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
