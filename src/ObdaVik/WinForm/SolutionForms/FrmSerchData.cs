/*
 * Lets the user choose a start and an end moment inside the full recorded span of the first entry
 * in Mange.ListRect, then loads the matching rows and hands them to the FrmData passed in. Each
 * end of the range is shown three ways that are kept in step: a date picker, a time picker and a
 * track bar whose value counts seconds from AllBeginTime. Track bar handlers write the pickers,
 * and picker handlers write the track bars. The shared ret flag is cleared while one side writes
 * the other, so a change does not echo back. OK runs the query and then either binds the rows and
 * closes, or, when too many rows match, pulls the start forward and leaves the form open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Bll.MeterCfg;
using Model.DB.MeterCfg;
using UIManage;
using ObdaVik.WinForm.Properties;
using System.Resources;
using Model.DB;
namespace ObdaVik.WinForm.SolutionForms
{
    public class FrmSerchData : Form
    {
        private TimeSpan tsInterval;
        private Button btnOK;
        private Button btnCancel;
        private DateTimePicker dtEndDate;
        private DateTimePicker dtStartDate;
        private Label lblEndTime;
        private Label lblStartTime;
        private Label lbTimeRange;
        private Label lblTimeRange;
        private DateTimePicker dtStartTime;
        private DateTimePicker dtEndTime;
        private GroupBox GroupC;
        private TrackBar trackBarEndTime;
        private TrackBar trackBarStartTime;
        /// <summary>
        /// Only the first entry of ListRect is read. Its meDataMain supplies the scheduled range,
        /// the full range, the project path, the interval and the table to query.
        /// </summary>
        public SingleRectManage Mange = null;
        /// <summary>
        /// Receives the query result through BindData when a search is accepted.
        /// </summary>
        public FrmData m_data = null;
        public WaitForm _wait = new WaitForm();
        ResourceManager m_Rm = null;
        private IContainer components = null;
        public FrmSerchData(SingleRectManage _Mange, FrmData _ds)
        {
            // Created before any caption is set, because every caption below and every message box
            // in the handlers looks up its text here by key. The designer texts set in
            // InitializeComponent are replaced by these.
            m_Rm = new ResourceManager(typeof(FrmSerchData));
            InitializeComponent();
            Mange = _Mange;
            m_data = _ds;
            // Must run after Mange is assigned, because InitForm reads the first rect's data. It
            // also fires the track bar handlers, which leave ret set to true.
            InitForm();
            this.GroupC.Text = m_Rm.GetString("GroupC");
            this.Text = m_Rm.GetString("FrmTxt");
            this.lblTimeRange.Text = m_Rm.GetString("lblTimeRange");
            this.lblStartTime.Text = m_Rm.GetString("lblStartTime");
            this.lblEndTime.Text = m_Rm.GetString("lblEndTime");
            this.btnOK.Text = m_Rm.GetString("btnOK");
            this.btnCancel.Text = m_Rm.GetString("btnCancel");
        }

        #region 事件响应
        /// <summary>
        /// Loads the scheduled range into the pickers, then sizes both track bars to the whole span
        /// in seconds. Example: AllBeginTime 08:00:00 and AllEndTime 10:00:00 give a maximum of
        /// 7200, and a scheduled start of 08:30:00 puts the start bar at 1800. The scheduled start
        /// must lie within the span, because a TrackBar throws when Value leaves Minimum..Maximum.
        /// </summary>
        public void InitForm()
        {
            // ret is still false here, so the picker handlers return without touching the track
            // bars.
            dtStartDate.Value = Mange.ListRect[0].meDataMain.SchBeginTime;
            dtEndDate.Value = Mange.ListRect[0].meDataMain.SchEndTime;
            dtStartTime.Value = Mange.ListRect[0].meDataMain.SchBeginTime;
            dtEndTime.Value = Mange.ListRect[0].meDataMain.SchEndTime;
            lbTimeRange.Text = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "-->" + ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllEndTime.ToString("yyyy-MM-dd HH:mm:ss");
            TimeSpan sn = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllEndTime - ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime;
            tsInterval = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime - ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime.Date;
            TimeSpan signTime = Convert.ToDateTime(dtStartDate.Value) - ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime;
            this.trackBarStartTime.Minimum = 0;
            this.trackBarStartTime.Maximum = Convert.ToInt32(sn.TotalSeconds);
            this.trackBarEndTime.Minimum = 0;
            this.trackBarEndTime.Maximum = Convert.ToInt32(sn.TotalSeconds);
            // The end bar is set before the start bar. While the start bar is still 0, this passes
            // the start<=end check, and the end handler rewrites the end pickers as AllBeginTime
            // plus whole seconds. If the start bar were set first, it would exceed the end bar,
            // which is still 0, then clamp to 0 and show MsgInfo.
            this.trackBarEndTime.Value = Convert.ToInt32(sn.TotalSeconds);
            this.trackBarStartTime.Value = Convert.ToInt32(signTime.TotalSeconds);
        }
        /// <summary>
        /// Builds each bound from the date part of one picker and the time part of the other. It
        /// then queries the data database and either binds the rows and closes, or narrows the
        /// start and stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                _wait.Show(m_Rm.GetString("Loading"));
                DateTime t1 = DateTime.Parse(dtStartDate.Value.ToString("yyyy-MM-dd") + " " + dtStartTime.Value.ToString("HH:mm:ss"));
                DateTime t2 = DateTime.Parse(dtEndDate.Value.ToString("yyyy-MM-dd") + " " + dtEndTime.Value.ToString("HH:mm:ss"));

                ModMeDataMain meDataMain2 = (ModMeDataMain)Mange.ListRect[0].meDataMain;
                // The config database path is the default connection plus the project path and the
                // meter config path. In it, the detail id for this main record leads to the name
                // of the data database used below.
                int d1 = BllMeDataDtl.Instance().GetDataDtlId(HIS_DB.ACCESS_DB_DEFCONN + meDataMain2.ProPath + HIS_DB.METER_CONFIG_PATH,
                                                                  meDataMain2.Id);
                string d2 = BllMeDBInfo.Instance().GetDbNameByID(HIS_DB.ACCESS_DB_DEFCONN + meDataMain2.ProPath + HIS_DB.METER_CONFIG_PATH,
                                                                 d1);
                int ColumnCoun = 0;
                ColumnCoun = BllMeDataCfgDtl.Instance().GetCfgNumber(Mange.ListRect[0].meDataMain);
                string strSearch = string.Empty;
                strSearch = " ID,Time,";
                // Builds the column list for the query. With three configured columns it becomes "
                // ID,Time, Data1, Data2, Data3".
                for (int i = 1; i <= ColumnCoun; i++)
                {
                    strSearch += " Data" + i.ToString();
                    if (i != ColumnCoun)
                        strSearch += ",";
                }
                // The upper bound is the end second plus one and is exclusive, so the whole last
                // second is included: an end of 10:00:05 matches rows up to 10:00:05.999. Rows
                // come back newest first.
                DataTable searchResult = BllPubOperate.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + meDataMain2.ProPath + d2,
                                0, strSearch, " [Time]>='" + t1.ToString("yyyy-MM-dd HH:mm:ss.fff")
                                                    + "' and [Time]<'" + t2.AddSeconds(1).ToString("yyyy-MM-dd HH:mm:ss.fff") + "'",
                                                    "[Time] Desc", Mange.ListRect[0].meDataMain.TableName);
                if (searchResult == null)
                {
                    _wait.Hide();
                    MessageBox.Show(m_Rm.GetString("MsgSelect"),
                        m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Above the row limit from settings, the result is not shown. Instead, the start
                // moves to the time that getTopDateTime returns for the chosen end and that limit,
                // so a second OK covers a smaller range.
                if (searchResult.Rows.Count > Settings.Default.ReportRecord)
                {
                    int saveIntervalTime = Mange.ListRect[0].meDataMain.IntervalTime;
                    // IntervalTime is forced to 1 only for the getTopDateTime call and is restored
                    // afterwards.
                    Mange.ListRect[0].meDataMain.IntervalTime = 1;
                    MessageBox.Show(string.Format(m_Rm.GetString("MsgCount"), searchResult.Rows.Count,Settings.Default.ReportRecord),
                        m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DateTime signInTime = BllPubOperate.Instance().getTopDateTime(Mange.ListRect[0].meDataMain,
                                                    Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text),
                                                    Settings.Default.ReportRecord);
                    // With ret false, the start date and time assignments below do not move the
                    // track bar.
                    ret = false;
                    Mange.ListRect[0].meDataMain.IntervalTime = saveIntervalTime;
                    _wait.Show(m_Rm.GetString("MsgCount"));

                    dtStartDate.Value = signInTime;
                    dtStartTime.Value = signInTime;
                    ret = true;
                    // dtStartTime already holds signInTime, so adding a millisecond makes the
                    // value differ and ValueChanged fires, now with ret true. The handler reads
                    // the picker text, which drops the millisecond, and moves the start bar to
                    // match.
                    dtStartTime.Value = signInTime.AddMilliseconds(1);
                    _wait.Hide();
                    return;
                }
                m_data.BindData(searchResult);
                _wait.Hide();
                this.Close();
            }
            catch
            {
                // Any failure in the lookup or the query ends here. The wait form is hidden, and
                // the form stays open with its current range.
                _wait.Hide();
                MessageBox.Show(m_Rm.GetString("MsgBreak"),
                    m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Picker handlers act only while this is true. Each code path that writes pickers clears
        /// it before the assignment and sets it again afterwards, so a change does not bounce
        /// between bar and picker.
        /// </summary>
        private bool ret = false;
        /// <summary>
        /// Keeps the start at or below the end. Clamping reassigns Value, which re-enters this
        /// handler with equal values and takes the else branch, so the pickers update before the
        /// message appears.
        /// </summary>
        private void trackBarStartTime_ValueChanged(object sender, EventArgs e)
        {
            ret = false;
            if (this.trackBarStartTime.Value > this.trackBarEndTime.Value)
            {
                this.trackBarStartTime.Value = this.trackBarEndTime.Value;
                MessageBox.Show(m_Rm.GetString("MsgInfo"),
                    m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The full date-time value goes to both pickers. Each picker then shows only its
                // own part through its custom format.
                dtStartTime.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime.AddSeconds(this.trackBarStartTime.Value);
                // ret is false during both assignments, so the picker handlers skip them.
                dtStartDate.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime.AddSeconds(this.trackBarStartTime.Value);
                ret = true;
            }
        }

        /// <summary>
        /// Mirrors the start handler: an end moved below the start is raised to it, and otherwise
        /// the end pickers follow the bar.
        /// </summary>
        private void trackBarEndTime_ValueChanged(object sender, EventArgs e)
        {
            ret = false;
            if (this.trackBarStartTime.Value > this.trackBarEndTime.Value)
            {
                this.trackBarEndTime.Value = this.trackBarStartTime.Value;
                MessageBox.Show(m_Rm.GetString("MsgInfo1"),
                    m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                dtEndTime.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime.AddSeconds(this.trackBarEndTime.Value);
                dtEndDate.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime.AddSeconds(this.trackBarEndTime.Value);
                ret = true;
            }
        }

        /// <summary>
        /// Runs for picker edits. The displayed date text and time text are joined, which drops
        /// fractions of a second, and the seconds since AllBeginTime move the start bar. That bar's
        /// handler then rewrites the pickers with ret false.
        /// </summary>
        private void dtStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (ret)
            {
                TimeSpan signTime = Convert.ToDateTime(dtStartDate.Text + " " + dtStartTime.Text) - ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    // Throws when the seconds fall outside the bar's range, that is, a start
                    // before AllBeginTime or past the span, or when they do not fit an int.
                    trackBarStartTime.Value = Convert.ToInt32(signTime.TotalSeconds);
                }
                catch
                {
                    MessageBox.Show(m_Rm.GetString("MsgInfo2"),
                        m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The date is reset silently with ret false. The time reset that follows runs
                    // this handler again with ret true and resyncs the bar.
                    ret = false;
                    dtStartDate.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime;
                    ret = true;
                    dtStartTime.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime;
                }
            }
        }

        /// <summary>
        /// Same steps as the start date handler, for the time picker. It is the only start picker
        /// the user can change directly, since dtStartDate is disabled.
        /// </summary>
        private void dtStartTime_ValueChanged(object sender, EventArgs e)
        {
            if (ret)
            {
                TimeSpan signTime = Convert.ToDateTime(dtStartDate.Text + " " + dtStartTime.Text) - ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    trackBarStartTime.Value = Convert.ToInt32(signTime.TotalSeconds);
                }
                catch
                {
                    MessageBox.Show(m_Rm.GetString("MsgInfo2"),
                                        m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ret = false;
                    dtStartDate.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime;
                    ret = true;
                    dtStartTime.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime;
                }
            }
        }

        /// <summary>
        /// End counterpart of the start handlers. An end outside the span resets both end pickers
        /// to AllEndTime.
        /// </summary>
        private void dtEndDate_ValueChanged(object sender, EventArgs e)
        {
            if (ret)
            {
                TimeSpan signTime = Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text) - ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    trackBarEndTime.Value = Convert.ToInt32(signTime.TotalSeconds);
                }
                catch
                {
                    MessageBox.Show(m_Rm.GetString("MsgInfo2"),
                        m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ret = false;
                    dtEndDate.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllEndTime;
                    ret = true;
                    dtEndTime.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllEndTime;
                }
            }
        }

        /// <summary>
        /// Same steps as the end date handler, for edits in the end time picker.
        /// </summary>
        private void dtEndTime_ValueChanged(object sender, EventArgs e)
        {
            if (ret)
            {
                TimeSpan signTime = Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text) - ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllBeginTime;
                try
                {
                    trackBarEndTime.Value = Convert.ToInt32(signTime.TotalSeconds);
                }
                catch
                {
                    MessageBox.Show(m_Rm.GetString("MsgInfo2"),
                        m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ret = false;
                    dtEndDate.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllEndTime;
                    ret = true;
                    dtEndTime.Value = ((ModMeDataMain)Mange.ListRect[0].meDataMain).AllEndTime;
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both date pickers are disabled, so dates change only through the track
        /// bars. The track bar ranges are set later in InitForm, and the captions here are replaced
        /// by resource strings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.dtEndDate = new DateTimePicker();
            this.dtStartDate = new DateTimePicker();
            this.lblEndTime = new Label();
            this.lblStartTime = new Label();
            this.lbTimeRange = new Label();
            this.lblTimeRange = new Label();
            this.dtStartTime = new DateTimePicker();
            this.dtEndTime = new DateTimePicker();
            this.GroupC = new GroupBox();
            this.trackBarEndTime = new TrackBar();
            this.trackBarStartTime = new TrackBar();
            this.GroupC.SuspendLayout();
            ((ISupportInitialize)(this.trackBarEndTime)).BeginInit();
            ((ISupportInitialize)(this.trackBarStartTime)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(150, 218);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(269, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // dtEndDate
            // 
            this.dtEndDate.CustomFormat = "yyyy-MM-dd";
            this.dtEndDate.Enabled = false;
            this.dtEndDate.Format = DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new Point(101, 130);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new Size(97, 21);
            this.dtEndDate.TabIndex = 4;
            this.dtEndDate.ValueChanged += new EventHandler(this.dtEndDate_ValueChanged);
            // 
            // dtStartDate
            // 
            this.dtStartDate.CustomFormat = "yyyy-MM-dd";
            this.dtStartDate.Enabled = false;
            this.dtStartDate.Format = DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new Point(101, 53);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new Size(97, 21);
            this.dtStartDate.TabIndex = 1;
            this.dtStartDate.ValueChanged += new EventHandler(this.dtStartDate_ValueChanged);
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Location = new Point(30, 134);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new Size(65, 12);
            this.lblEndTime.TabIndex = 38;
            this.lblEndTime.Text = "结束时间：";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Location = new Point(30, 58);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new Size(65, 12);
            this.lblStartTime.TabIndex = 37;
            this.lblStartTime.Text = "起始时间：";
            // 
            // lbTimeRange
            // 
            this.lbTimeRange.AutoSize = true;
            this.lbTimeRange.Location = new Point(101, 26);
            this.lbTimeRange.Name = "lbTimeRange";
            this.lbTimeRange.Size = new Size(251, 12);
            this.lbTimeRange.TabIndex = 44;
            this.lbTimeRange.Text = "2000-10-10 17:00:00-->2013-10-10 00:00:00";
            // 
            // lblTimeRange
            // 
            this.lblTimeRange.AutoSize = true;
            this.lblTimeRange.Location = new Point(30, 26);
            this.lblTimeRange.Name = "lblTimeRange";
            this.lblTimeRange.Size = new Size(65, 12);
            this.lblTimeRange.TabIndex = 43;
            this.lblTimeRange.Text = "时间范围：";
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "HH:mm:ss";
            this.dtStartTime.Format = DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new Point(204, 53);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Size = new Size(97, 21);
            this.dtStartTime.TabIndex = 2;
            this.dtStartTime.ValueChanged += new EventHandler(this.dtStartTime_ValueChanged);
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "HH:mm:ss";
            this.dtEndTime.Format = DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new Point(204, 130);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.ShowUpDown = true;
            this.dtEndTime.Size = new Size(97, 21);
            this.dtEndTime.TabIndex = 5;
            this.dtEndTime.ValueChanged += new EventHandler(this.dtEndTime_ValueChanged);
            // 
            // GroupC
            // 
            this.GroupC.Controls.Add(this.trackBarEndTime);
            this.GroupC.Controls.Add(this.trackBarStartTime);
            this.GroupC.Controls.Add(this.lblTimeRange);
            this.GroupC.Controls.Add(this.dtEndTime);
            this.GroupC.Controls.Add(this.lblStartTime);
            this.GroupC.Controls.Add(this.dtStartTime);
            this.GroupC.Controls.Add(this.lblEndTime);
            this.GroupC.Controls.Add(this.lbTimeRange);
            this.GroupC.Controls.Add(this.dtStartDate);
            this.GroupC.Controls.Add(this.dtEndDate);
            this.GroupC.Controls.Add(this.btnOK);
            this.GroupC.Controls.Add(this.btnCancel);
            this.GroupC.Location = new Point(12, 12);
            this.GroupC.Name = "GroupC";
            this.GroupC.Size = new Size(361, 249);
            this.GroupC.TabIndex = 0;
            this.GroupC.TabStop = false;
            this.GroupC.Text = "搜索条件：";
            // 
            // trackBarEndTime
            // 
            this.trackBarEndTime.Location = new Point(93, 160);
            this.trackBarEndTime.Name = "trackBarEndTime";
            this.trackBarEndTime.Size = new Size(217, 45);
            this.trackBarEndTime.TabIndex = 7;
            this.trackBarEndTime.TickStyle = TickStyle.None;
            this.trackBarEndTime.ValueChanged += new EventHandler(this.trackBarEndTime_ValueChanged);
            // 
            // trackBarStartTime
            // 
            this.trackBarStartTime.Location = new Point(93, 83);
            this.trackBarStartTime.Name = "trackBarStartTime";
            this.trackBarStartTime.Size = new Size(217, 45);
            this.trackBarStartTime.TabIndex = 3;
            this.trackBarStartTime.TickStyle = TickStyle.None;
            this.trackBarStartTime.ValueChanged += new EventHandler(this.trackBarStartTime_ValueChanged);
            // 
            // FrmSerchData
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(385, 273);
            this.Controls.Add(this.GroupC);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSerchData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "搜索数据";
            this.GroupC.ResumeLayout(false);
            this.GroupC.PerformLayout();
            ((ISupportInitialize)(this.trackBarEndTime)).EndInit();
            ((ISupportInitialize)(this.trackBarStartTime)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
