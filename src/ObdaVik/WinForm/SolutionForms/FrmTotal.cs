/*
 * Computes per-channel statistics and an over-limit log for one recorded data set. The constructor
 * builds the list columns, adds one list row and one combo entry per channel of ListRect[0], and
 * sets the date pickers and two track bars to the record's full time span. The track bars and the
 * pickers keep each other in step through their ValueChanged handlers, and the shared ret flag
 * stops the changes they make from bouncing back. The statistics button queries the record's table
 * for the chosen range and fills in the max, min and average of each checked channel. The alarm
 * button queries rows above and at-or-below a limit and writes them to AlarmLog.txt in the startup
 * folder as paired alarm and recovery lines, and the view button opens that file in Notepad.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using UIManage;
using Model.DB;
using CommProc;
using Model.DB.MeterCfg;
using Comm.Media;
using System.IO;
using System.Globalization;
using Bll.MeterCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmTotal : System.Windows.Forms.Form
    {
        /// <summary>
        /// Through ListRect[0] it supplies both the channel list (mRectInfoList) and the record
        /// header (meDataMain) that every query and time conversion here reads.
        /// </summary>
        public SingleRectManage Mange = null;//记录界面管理类
        /// <summary>
        /// Holds a copy of the caller's data set, so changes made through it do not reach the
        /// caller's tables.
        /// </summary>
        public DataSet Dset = null;
        /// <summary>
        /// Cleared at the start of each statistics run in GetList(DataTable).
        /// </summary>
        private List<Double> MaxList = new List<double>();
        private List<Double> MinList = new List<double>();
        private List<string> MaxTime = new List<string>();
        private List<string> MinTime = new List<string>();
        /// <summary>
        /// Path of the alarm log. GetAlarmRep deletes the same path before writing, so each report
        /// starts from an empty file.
        /// </summary>
        private string FILE_NAME = Application.StartupPath + @"\AlarmLog.txt";

        /// <summary>
        /// A single wait window is shared by the statistics and alarm runs, and every exit path of
        /// those handlers hides it again.
        /// </summary>
        private WaitForm _wait = new WaitForm();
        ////语言转换
        private System.Resources.ResourceManager m_R = null;
        /// <summary>
        /// True only after a track bar has written the pickers. The picker handlers push values
        /// back to the bars only while it is true, and the bar handlers clear it while they assign
        /// pickers so the picker handlers skip those changes. It starts false, so the pickers set
        /// in InitForms do not touch the bars before their ranges exist.
        /// </summary>
        private bool ret = false;

        ///语言转换
        public FrmTotal(SingleRectManage _mrect, DataSet _Dset)
        {
            // Must exist before GetListHead, which reads the column captions from these resources.
            m_R = new System.Resources.ResourceManager(typeof(FrmTotal));

            // InitializeComponent has to come first, because GetListHead and the later calls use
            // controls it creates.
            InitializeComponent();
            GetListHead();
            this.Dset = _Dset.Copy();
            Mange = _mrect;
            // Mange must be assigned before this call, because InitForms, GetList and
            // GetCmbChanList all read ListRect[0].
            InitForms();
            GetList();
            GetCmbChanList();
            progressBar1.Visible = false;

            // Replaces the designer captions with localized strings looked up by key.
            this.Text = m_R.GetString("this");//统计
            //时间范围
            lblTimeRange.Text = m_R.GetString("lblTimeRange");
            //文件名称
            lblFileName.Text = m_R.GetString("lblFileName");
            //起始时间
            lblStart.Text = m_R.GetString("lblStart");
            //结束时间
            lblendTime.Text = m_R.GetString("lblendTime");
            //通道号
            lblChanelNo.Text = m_R.GetString("lblChanelNo");
            //起始时间
            lblStart.Text = m_R.GetString("lblStart");
            //结束时间
            lblendTime.Text = m_R.GetString("lblendTime");
            //通道号
            lblChanelNo.Text = m_R.GetString("lblChanelNo");
            //超限值
            lblAlarm.Text = m_R.GetString("lblAlarm");
            //生成当前通道超限日志
            btnAla.Text = m_R.GetString("lblAlarm");
            //关闭
            btnClose.Text = m_R.GetString("btnClose");
            //查看/打印日志
            btnViewLog.Text = m_R.GetString("btnViewLog");
            //统计
            btnTotal.Text = m_R.GetString("btnTotal");
        }

        //为每个通道添加列表行
        public void GetList()
        {
             

            // Row order follows mRectInfoList. Row i later takes its figures from table column
            // i+2, and the filter in btnCal_Click covers Data1 up to Data{row count}.
            for (int i = 0; i < Mange.ListRect[0].mRectInfoList.Count; i++)
            {   //最高值 最高时间 最低值  最低时间 平均值
                // Six cells: the channel caption with HisChlNum appended, then empty cells for
                // high, high time, low, low time and average, which GetList(DataTable) fills.
                string[] s = new string[] { m_R.GetString("lblChanl") + ((ModMeDataCfgDtl)Mange.ListRect[0].mRectInfoList[i]).HisChlNum.ToString(), "", "", "", "", "" };
                ListViewItem item = new ListViewItem(s, 0);
                // Checked by default, so every channel takes part until the user unchecks it.
                item.Checked = true;
                listView1.Items.Add(item);
            }
        }

        public void GetList(DataTable ds)
        {
            // A null table and an empty table both show MsgInfo3 and leave the list as it was.
            if (ds == null)
            {
                System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgInfo3"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (ds.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgInfo3"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            MaxList.Clear();
            MinList.Clear();

            for (int i = 0; i < listView1.Items.Count; i++)
            {
                // Unchecked rows have their five result cells blanked, so values from an earlier
                // run do not stay visible.
                if (!listView1.Items[i].Checked)
                { 
                    listView1.Items[i].SubItems[1].Text = "";
                    listView1.Items[i].SubItems[2].Text = "";
                    listView1.Items[i].SubItems[3].Text = "";
                    listView1.Items[i].SubItems[4].Text = "";
                    listView1.Items[i].SubItems[5].Text = "";
                }
                else
                {
                    // Row i uses column i+2, so row 0 uses column 2. Column 1 is read below as the
                    // time stamp.
                    string s = ds.Columns[i + 2].ColumnName.ToString();
                    // Sorting the default view in descending order puts a row holding the maximum
                    // first, so Rows[0][1] of the sorted copy gives the time of that maximum.
                    ds.DefaultView.Sort = s + " desc";
                    ds.AcceptChanges();
                    // MAX is computed over all rows (empty filter) and shown with one decimal, so
                    // 23.46 becomes "23.5".
                    listView1.Items[i].SubItems[1].Text = float.Parse(" " + ds.Compute("MAX(" + s + ")", "")).ToString("f1");
                    listView1.Items[i].SubItems[2].Text = " " + ds.DefaultView.ToTable().Rows[0][1].ToString();
                    // Ascending order puts a row holding the minimum first, so the time of the
                    // minimum is read the same way.
                    ds.DefaultView.Sort = s + " asc";
                    ds.AcceptChanges();
                    listView1.Items[i].SubItems[3].Text = float.Parse(" " + ds.Compute("MIN(" + s + ")", "")).ToString("f1");
                    listView1.Items[i].SubItems[4].Text = " " + ds.DefaultView.ToTable().Rows[0][1].ToString();
                    // The filter "true" admits every row, so the average covers the whole queried
                    // range.
                    listView1.Items[i].SubItems[5].Text = float.Parse(ds.Compute("Avg(" + s + ")", "true").ToString()).ToString("f1");
                }
                
            }

        }

        /// <summary>
        /// The six columns match the cell order of the rows built in GetList. Widths are in pixels.
        /// </summary>
        public void GetListHead()
        {
            listView1.Columns.Clear();
            listView1.Columns.Add(m_R.GetString("listChanel"), 60, HorizontalAlignment.Center);
            listView1.Columns.Add(m_R.GetString("listHigh"), 60, HorizontalAlignment.Center);
            listView1.Columns.Add( m_R.GetString("listHighTime"), 150, HorizontalAlignment.Center);
            listView1.Columns.Add( m_R.GetString("listLow"), 60, HorizontalAlignment.Center); ;
            listView1.Columns.Add( m_R.GetString("listLowTime"), 150, HorizontalAlignment.Center);
            listView1.Columns.Add(m_R.GetString("listAvg"), 60, HorizontalAlignment.Center);
        }

        /// <summary>
        /// 填充通道下拉框
        /// </summary>
        private void GetCmbChanList()
        {

           

            // Uses the same order as GetList, so combo index k matches list row k. btnAla_Click
            // turns index k into column Data{k+1}.
            for (int i = 0; i < Mange.ListRect[0].mRectInfoList.Count; i++)
            {
                comboBox1.Items.Add(m_R.GetString("lblChanl") + ((ModMeDataCfgDtl)Mange.ListRect[0].mRectInfoList[i]).HisChlNum.ToString());
            }
            // With an empty channel list this assignment throws ArgumentOutOfRangeException.
            comboBox1.SelectedIndex = 0;
        }


        

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitForms()
        {
            //最大时间数
            TimeSpan tsMaxInterval =((ModMeDataMain) Mange.ListRect[0].meDataMain).AllEndTime - ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;
            // Offset of the record's start within its own day, so a start at 17:00:00 gives 17
            // hours.
            tsInterval = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime - ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime.Date;
            TimeSpan tsCurInterval = Convert.ToDateTime(dtStartDate.Value)- ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;

            // Shows the full recorded range as "start-->end".
            lbTimeRange.Text = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime.ToString( @"yyyy-MM-dd HH:mm:ss" ) + "-->" + ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllEndTime.ToString( @"yyyy-MM-dd HH:mm:ss" );

            lblFileNames.Text = ((ModMeDataMain) Mange.ListRect[0].meDataMain).RecordName;

            // The pickers are set while ret is still false, so their handlers do not try to move
            // the bars before the bar ranges are set.
            dtStartDate.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;

            dtEndDate.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllEndTime;

            dtStartTime.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;
            dtEndTime.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllEndTime;

            ///设置起始拉动条
            trackBarStartTime.Minimum = 0;
            // Bar units are seconds after AllBeginTime, so a two-hour record gives Maximum 7200.
            trackBarStartTime.Maximum = Convert.ToInt32(tsMaxInterval.TotalSeconds);

            trackBarEndTime.Minimum = 0;
            trackBarEndTime.Maximum = Convert.ToInt32(tsMaxInterval.TotalSeconds);

            // Moving the end bar to the full span raises trackBarEndTime_ValueChanged. That
            // handler rewrites the end pickers as AllBeginTime plus Maximum seconds and sets ret
            // to true. If the span is zero the value does not change, so ret stays false.
            trackBarEndTime.Value = Convert.ToInt32(tsMaxInterval.TotalSeconds);

        }

        /// <summary>
        /// Validates the chosen range, queries the record's table, and passes the rows to
        /// GetList(DataTable) for the statistics.
        /// </summary>
        private void btnCal_Click(object sender, EventArgs e)
        {
            try
            {
                // At least one checked channel is required.
                if (listView1.CheckedItems.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgNoCH"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                _wait.Show(m_R.GetString("lblwait"));

                //dtStartDate.Value主要界面起始时间控件 dtStartTime.Value统计起始时间控件
                DateTime dtStartTime = DateTime.Parse(dtStartDate.Value.ToString(@"yyyy-MM-dd") + " " + this.dtStartTime.Value.ToString(@"HH:mm:ss"));
                // Each bound joins the date from a date picker with the time of day from a time
                // picker. The date pickers are disabled, so only the bars change them.
                DateTime dtEndTime = DateTime.Parse(dtEndDate.Value.ToString(@"yyyy-MM-dd") + " " + this.dtEndTime.Value.ToString(@"HH:mm:ss"));

                // A start later than the end is refused. Equal times are allowed.
                if (dtStartTime > dtEndTime)
                {
                    _wait.Hide();
                    System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgTime"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                string chose = string.Empty;
                // Loops over every list row, checked or not, so two rows give " and [Data1]<>B and
                // [Data2]<>B" with B being DEF_VALUE.BREAK_AREA. A row carrying that marker in any
                // channel is left out of the statistics.
                for (int i = 1; i <= listView1.Items.Count; i++)
                {
                    chose = chose + " and " + "[Data" + i.ToString() + "]" + "<>" + DEF_VALUE.BREAK_AREA;
                }

                // The detail id and then the database file name are looked up in the configuration
                // database under the record's ProPath.
                int iId = BllMeDataDtl.Instance().GetDataDtlId(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain) Mange.ListRect[0].meDataMain).ProPath + HIS_DB.METER_CONFIG_PATH, ((ModMeDataMain) Mange.ListRect[0].meDataMain).Id);
                string dbname = BllMeDBInfo.Instance().GetDbNameByID(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain) Mange.ListRect[0].meDataMain).ProPath + HIS_DB.METER_CONFIG_PATH, iId);
                // The upper bound is exclusive at the end time plus one second, so an end of
                // 10:00:00 becomes [Time]<'…10:00:01.000' and every record within the end second
                // is included.
                DataTable dt = BllPubOperate.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain) Mange.ListRect[0].meDataMain).ProPath + dbname, 0, "", "[Time]>='" + dtStartTime.ToString( @"yyyy-MM-dd HH:mm:ss" ) + "' and [Time]<'" + dtEndTime.AddSeconds( 1 ).ToString( @"yyyy-MM-dd HH:mm:ss.fff" ) + "'" + chose, "", ((ModMeDataMain) Mange.ListRect[0].meDataMain).TableName);
                // A null result stops here. An empty table is reported later by
                // GetList(DataTable).
                if (dt == null)
                {
                    _wait.Hide();
                    System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgNoData"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                GetList(dt);


                _wait.Hide();
            }
            catch
            {
                // Any exception in the run hides the wait window and shows MsgErro.
                _wait.Hide();
                System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgErro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Wired to btnClose's Click in the designer.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// 从开始拉动条
        /// </summary>
        TimeSpan tsInterval;
        /// <summary>
        /// Keeps the start bar at or below the end bar, and mirrors the bar position into both
        /// start pickers.
        /// </summary>
        private void trackBarStartTime_ValueChanged(object sender, EventArgs e)
        {
            ret = false;
            if (trackBarStartTime.Value > trackBarEndTime.Value)
            {
                // Assigning the bar raises this handler again with equal values. That call takes
                // the else branch, so the start pickers end up showing the end position before the
                // message appears.
                trackBarStartTime.Value = trackBarEndTime.Value;
                System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgInfo"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // ret is false during these two assignments, so the picker handlers ignore them.
                // Both pickers get the same DateTime, and each shows only its own part through its
                // format.
                dtStartTime.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime.AddSeconds(trackBarStartTime.Value);
                dtStartDate.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime.AddSeconds(trackBarStartTime.Value);
                ret = true;
            }

        }

        /// <summary>
        /// 到截止拉动条
        /// </summary>
        private void trackBarEndTime_ValueChanged(object sender, EventArgs e)
        {
            ret = false;
            if (trackBarEndTime.Value < trackBarStartTime.Value)
            {
                // Snapping back re-enters this handler, which then writes the end pickers from the
                // start bar's value.
                trackBarEndTime.Value = trackBarStartTime.Value;
                System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgInfo1"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                dtEndTime.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime.AddSeconds(trackBarEndTime.Value);
                dtEndDate.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime.AddSeconds(trackBarEndTime.Value);
                ret = true;
            }
        }

        /// <summary>
        /// Turns the picker's date and time into seconds after AllBeginTime and moves the start bar
        /// there. A begin of 08:00:00 and a picker showing 09:30:00 on the same day gives 5400.
        /// </summary>
        private void dtStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (ret)
            {
                TimeSpan tsCurInterval = Convert.ToDateTime(dtStartDate.Text + " " + dtStartTime.Text) - ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    // A value outside the bar's range makes the setter throw. A value inside it
                    // raises trackBarStartTime_ValueChanged, which enforces start ≤ end and
                    // rewrites the pickers.
                    trackBarStartTime.Value = Convert.ToInt32(tsCurInterval.TotalSeconds);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgInfo2"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // ret is cleared so resetting the date does not re-enter this logic. It is set
                    // again before the time reset, so that change runs through the handler,
                    // computes 0 seconds and puts the bar back at 0.
                    ret = false;
                    dtStartDate.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;
                    ret = true;
                    dtStartTime.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;
                }
            }
        }

        private void dtStartTime_ValueChanged(object sender, EventArgs e)
        {
            if (ret)
            {
                // Works the same way as the date handler. The time picker is enabled, so it is the
                // usual way a user reaches this path.
                TimeSpan tsCurInterval = Convert.ToDateTime(dtStartDate.Text + " " + dtStartTime.Text) - ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    trackBarStartTime.Value = Convert.ToInt32(tsCurInterval.TotalSeconds);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgInfo2"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ret = false;
                    dtStartDate.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;
                    ret = true;
                    dtStartTime.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;
                }
            }
        }

        private void dtEndDate_ValueChanged(object sender, EventArgs e)
        {
            if (ret)
            {
                // Same conversion for the end bar. Seconds are counted from AllBeginTime, not from
                // AllEndTime.
                TimeSpan tsEndInterval = Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text) - ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    trackBarEndTime.Value = Convert.ToInt32(tsEndInterval.TotalSeconds);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgInfo2"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // On failure the end pickers return to AllEndTime, and the second reset runs
                    // with ret true so the end bar follows.
                    ret = false;
                    dtEndDate.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllEndTime;
                    ret = true;
                    dtEndTime.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllEndTime;
                }
            }
        }

        private void dtEndTime_ValueChanged(object sender, EventArgs e)
        {
            if (ret)
            {
                TimeSpan tsEndInterval = Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text) - ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    trackBarEndTime.Value = Convert.ToInt32(tsEndInterval.TotalSeconds);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgInfo2"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ret = false;
                    dtEndDate.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllEndTime;
                    ret = true;
                    dtEndTime.Value = ((ModMeDataMain) Mange.ListRect[0].meDataMain).AllEndTime;
                }
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the over-limit log for the channel selected in comboBox1 over the picker range.
        /// </summary>
        private void btnAla_Click(object sender, EventArgs e)
        {
            try
            {
                _wait.Show(m_R.GetString("MsgLog"));
              
                // The range is built the same way as in btnCal_Click.
                DateTime dtStart = DateTime.Parse(dtStartDate.Value.ToString(@"yyyy-MM-dd") + " " + this.dtStartTime.Value.ToString(@"HH:mm:ss"));
                DateTime dtEnd = DateTime.Parse(dtEndDate.Value.ToString(@"yyyy-MM-dd") + " " + this.dtEndTime.Value.ToString(@"HH:mm:ss"));

                if (dtStart > dtEnd)
                {
                    _wait.Hide();
                    System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgStart"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //超限值按数字格式化后再拼入查询条件
                string sAlarmValue = double.Parse(txtAlarmValue.Text.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);

                // Same database lookup as the statistics run.
                int iId = BllMeDataDtl.Instance().GetDataDtlId(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain) Mange.ListRect[0].meDataMain).ProPath + HIS_DB.METER_CONFIG_PATH, ((ModMeDataMain) Mange.ListRect[0].meDataMain).Id);
                string dbname = BllMeDBInfo.Instance().GetDbNameByID(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain) Mange.ListRect[0].meDataMain).ProPath + HIS_DB.METER_CONFIG_PATH, iId);

                // Both queries return Id, Time and the selected channel column in ascending time
                // order. SelectedIndex 0 selects Data1, dtOver holds values above the limit and
                // dtLow holds values at or below it.
                DataTable dtOver = BllPubOperate.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain) Mange.ListRect[0].meDataMain).ProPath + dbname, 0, "[Id],[Time],[Data" + (comboBox1.SelectedIndex + 1).ToString() + "]", ("[Data" + (comboBox1.SelectedIndex + 1).ToString() + "]>" + sAlarmValue + " and " + " [Time]>='" + dtStart.ToString(@"yyyy-MM-dd HH:mm:ss" ) + "' and [Time]<'" + dtEnd.AddSeconds(1).ToString(@"yyyy-MM-dd HH:mm:ss.fff") + "'"), "[Time] asc", ((ModMeDataMain) Mange.ListRect[0].meDataMain).TableName);
                DataTable dtLow = BllPubOperate.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain) Mange.ListRect[0].meDataMain).ProPath + dbname, 0, "[Id],[Time],[Data" + (comboBox1.SelectedIndex + 1).ToString() + "]", ("[Data" + (comboBox1.SelectedIndex + 1).ToString() + "]<=" + sAlarmValue + " and " + " [Time]>='" + dtStart.ToString(@"yyyy-MM-dd HH:mm:ss" ) + "' and [Time]<'" + dtEnd.AddSeconds(1).ToString(@"yyyy-MM-dd HH:mm:ss.fff") + "'"), "[Time] asc", ((ModMeDataMain) Mange.ListRect[0].meDataMain).TableName);
                
                GetAlarmRep(dtOver, dtLow, dtStart.ToString( @"yyyy-MM-dd HH:mm:ss" ), dtEnd.ToString( @"yyyy-MM-dd HH:mm:ss" ));
                _wait.Hide();
            }
            catch
            {
                _wait.Hide();
                System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgLogF"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// For each excursion it logs the first row above the limit, then the next row at or below
        /// the limit with a higher Id as its recovery. Ids are compared as if a higher Id were
        /// later. With over Ids 3,4,5,9 and low Ids 1,2,6,7,8,10 it logs 3 then 6, skips 4 and 5
        /// because both are below 6, then logs 9 then 10.
        /// </summary>
        public void GetAlarmRep(DataTable dtOver, DataTable dtLow, string dtStartTime, string endTime)
        {
            try
            {
                // Deleting the old file makes WriteFile's appends start a new report.
                if (System.IO.File.Exists(Application.StartupPath + "\\AlarmLog.txt"))
                {
                    System.IO.File.Delete(Application.StartupPath + "\\AlarmLog.txt");
                }

                // Three header lines: the channel caption, the range with the limit as the text
                // box shows it, and the column titles.
                WriteFile("------------------" + comboBox1.Text + "    " + m_R.GetString("logR") + "-------------------------------");
                WriteFile(m_R.GetString("logStartTime") + dtStartTime + "  " + m_R.GetString("logEndTime") + endTime + "  " + m_R.GetString("logAlarm") + txtAlarmValue.Text);
                WriteFile(" " + m_R.GetString("logTime") + "                            " + m_R.GetString("logCurrentValue") + "                      " + m_R.GetString("logBak"));

                int iRecNo = 0;
                int j = 0;
                for (int i = 0; i < dtOver.Rows.Count; i++)
                {
                    int sId = int.Parse(dtOver.Rows[i]["Id"].ToString());
                    // iRecNo holds the Id of the last low row scanned, so over-limit rows before
                    // that recovery count as the same excursion and are skipped.
                    if (sId < iRecNo)
                    {
                        continue;
                    }
                    string sTime = dtOver.Rows[i]["Time"].ToString();//显示报警日志时间
                    string sChlValue = dtOver.Rows[i]["Data" + (comboBox1.SelectedIndex + 1).ToString()].ToString();
                    WriteFile(sTime + "                 " + sChlValue + "            " + m_R.GetString("LogAlarmRange"));

                    // With no low rows there can be no recovery, so only the first excursion is
                    // logged.
                    if (dtLow.Rows.Count == 0)
                    {
                        break;
                    }
                    // If no low row follows this one, the excursion is left open and the loop ends
                    // without a separator line.
                    if (sId >= int.Parse(dtLow.Rows[dtLow.Rows.Count - 1]["Id"].ToString()))
                    {
                        break;
                    }
                    // The scan restarts from j, the index of the last recovery used, because
                    // earlier low rows cannot follow later over-limit rows.
                    for (int k = j; k < dtLow.Rows.Count; k++)
                    {

                        iRecNo = int.Parse(dtLow.Rows[k]["Id"].ToString());

                        if (iRecNo > sId)
                        {
                            string sTimeRec = dtLow.Rows[k]["Time"].ToString();//显示报警日志时间
                            string sChlValueRec = dtLow.Rows[k]["Data" + (comboBox1.SelectedIndex + 1).ToString()].ToString();
                            WriteFile(sTimeRec + "                 " + sChlValueRec + "            " + m_R.GetString("LogRec"));
                            j = k;
                            break;
                        }
                    }
                    WriteFile("------------------------------------------------------------------------------");
                }
                System.Windows.Forms.MessageBox.Show(m_R.GetString("MsglogC"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(m_R.GetString("MsglogC"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }



        }


        /// <summary>
        /// Opens the log, appends one line and closes it on every call, creating the file when it
        /// is missing.
        /// </summary>
        public void WriteFile(string str)
        {
            StreamWriter sw;
            if (File.Exists(FILE_NAME))
            {
                sw = File.AppendText(FILE_NAME);
            }
            else//没有文件，则创建
            {
                sw = File.CreateText(FILE_NAME);
            }
            sw.WriteLine(str);
            sw.Flush();
            // Closing after each line keeps the file free for the delete in GetAlarmRep and for
            // Notepad.
            sw.Close();
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnViewLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Quoted so that Mono, which parses the arguments as a shell does, keeps the backslash.
                System.Diagnostics.Process.Start("notepad.exe", "\"" + Application.StartupPath + @"\AlarmLog.txt" + "\"");
            }
            catch
            {
                // Shown when Notepad cannot be started.
                System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgLogR"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //控制输入报警值格式
        private void txtAlarmValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            HISCurrFun.TextBox_KeyPress2(sender, e);
        }

        /// <summary>
        /// Reformats the limit with two decimals and group separators from a default
        /// NumberFormatInfo, so "1234.5" becomes "1,234.50". btnAla_Click parses it back with
        /// AllowThousands under the invariant culture and gets 1234.5.
        /// </summary>
        private void txtAlarmValue_Leave(object sender, EventArgs e)
        {
            try
            {
                NumberFormatInfo numf = new NumberFormatInfo();
                numf.NumberDecimalDigits = 2;
                double d = Convert.ToDouble(txtAlarmValue.Text);
                txtAlarmValue.Text = d.ToString("N", numf);
                // The reformatted text is parsed once more. A failure here also leads to the reset
                // branch.
                float.Parse(txtAlarmValue.Text.Trim());

            }
            catch
            {
                // Invalid input shows MsgAgain and resets the box to "0".
                System.Windows.Forms.MessageBox.Show(m_R.GetString("MsgAgain"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtAlarmValue.Clear();
                txtAlarmValue.Text = "0";
            }
        }
    }
}
