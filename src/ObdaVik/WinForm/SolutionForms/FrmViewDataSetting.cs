/*
 * Dialog where the user picks the time window, data ratio, records per page, one-page compression
 * and channel naming mode for viewing a recorded file, then writes them into the shared m_mod
 * object and the application settings. Each constructor builds the controls, loads localized text,
 * then fills the pickers and sliders from m_mod's file span (AllBeginTime to AllEndTime) and its
 * search range. Sliders hold whole seconds from AllBeginTime. Paired ValueChanged handlers keep
 * them in step with the date and time pickers, and the ret flag stops them from feeding back into
 * each other. btnOK_Click validates the window and counts matching records through BllPubOperate.
 * It sets DialogResult to OK only when the count is acceptable; otherwise the dialog stays open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Model.DB.MeterCfg;
using Bll.MeterCfg;
using ObdaVik.WinForm;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 浏览设置窗口
    /// </summary>
    public class FrmViewDataSetting : Form
    {
        #region GUI变量

        TimeSpan tsInterval; 
        /// <summary>
        /// Holds the start chosen by InitForms or InitForms2, or the one moved to by btnOK_Click.
        /// The start-picker handlers restore it after a bad entry when the search range is longer
        /// than one hour.
        /// </summary>
        DateTime date; // 默认开始时间
        DateTime endDate; // 默认结束时间
        private GroupBox groupTime;
        private System.Windows.Forms.Label lbendStart;
        private Label lbstart;
        private DateTimePicker dtStartDate;
        private DateTimePicker dtEndDate;
        private GroupBox GroupShowMode;
        private RadioButton rdoMulPage;
        private RadioButton rdoOnePage;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox groupShowStyle;
        private RadioButton rdoDef;
        private RadioButton rdoUnit;
        private RadioButton rdoDesc;
        private RadioButton rdoTag;
        private CheckBox chbTime;
        private DateTimePicker dtEndTime;
        private DateTimePicker dtStartTime;
        private GroupBox groupBox1;
        private Label lblFileTime;
        private Label label1;
        private TextBox txtRecordSpan;
        private Label lblCompress;
        private TrackBar trackBarEndTime;
        private TrackBar trackBarStartTime;
        /// <summary>
        /// Shared model. Its AllBeginTime and AllEndTime fix the slider scale, and its search
        /// range, view mode, naming mode and IntervalTime are read at setup and overwritten by
        /// btnOK_Click and cbxOnePage_CheckedChanged.
        /// </summary>
        private ViewMeDataMain m_mod = null;
        private FrmSingleFileInfoMange m_single = null;
        private FrmCurve m_curve = null;
        private CheckBox cbxOnePage;
        private Label label3;
        private TextBox txtPageCount;
        /// <summary>
        /// Mirrors chbTime.Checked through chbTime_CheckedChanged. Both constructors check that
        /// box, so this becomes true during construction.
        /// </summary>
        public bool boolchbTime = false;
        private GroupBox gbxCurve;
        #endregion 

        /// <summary>
        /// Built for this form type. Every control caption and message-box text in this class is
        /// fetched from it by key.
        /// </summary>
        private ResourceManager m_Rm = null;
        /// <summary>
        /// Shown while btnOK_Click saves settings and counts records. It is hidden on each early
        /// return and in the catch, and on the success path it is shown again and not hidden in
        /// this class.
        /// </summary>
        public readonly WaitForm _waitform = new WaitForm();
        /// <summary>
        /// Gate for the four picker ValueChanged handlers, which act only while it is true. Code
        /// clears it while it moves pickers itself and sets it again afterwards.
        /// </summary>
        private bool ret = false;
        private bool trackRetDate = false;
        private bool trackRetTime = false;
        private int MinCount = 2;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// This constructor stores _single and calls InitForms only. It does not call InitRdoBox or
        /// InitCbxOnePage, so the naming buttons, ratio box and one-page box keep their designer
        /// defaults (tag, "1", unchecked).
        /// </summary>
        public FrmViewDataSetting(ViewMeDataMain _mod, FrmSingleFileInfoMange _single)
        {
            // Must come first, because LoadResource, the chbTime assignment and InitForms all
            // write to controls created here.
            InitializeComponent();
            m_Rm = new ResourceManager(typeof(FrmViewDataSetting));
            LoadResource();


            m_mod = _mod;
            m_single = _single;
            // The hidden box is checked so the time group and ratio box are enabled through
            // chbTime_CheckedChanged.
            chbTime.Visible = false;
            chbTime.Checked = true;
            // Runs after m_mod is assigned, because it reads the file span and search range from
            // it and calls getTopDateTime with it.
            InitForms();
        }

        /// <summary>
        /// Replaces the designer captions with resource strings, mostly keyed by control name.
        /// Called from both constructors right after InitializeComponent and before any picker or
        /// slider is filled.
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_Rm.GetString("FrmViewDataSetting");

            this.GroupShowMode.Text = m_Rm.GetString("GroupShowMode");
            this.groupShowStyle.Text = m_Rm.GetString("groupShowStyle");
            this.lbendStart.Text = m_Rm.GetString("lbendStart");
            this.lbstart.Text = m_Rm.GetString("lbstart");
            this.chbTime.Text = m_Rm.GetString("chbTime");
            this.rdoDef.Text = m_Rm.GetString("rdoDef");
            this.rdoDesc.Text = m_Rm.GetString("rdoDesc");
            this.rdoMulPage.Text = m_Rm.GetString("rdoMulPage");
            this.rdoOnePage.Text = m_Rm.GetString("rdoOnePage");
            this.rdoTag.Text = m_Rm.GetString("rdoTag");
            this.rdoUnit.Text = m_Rm.GetString("rdoUnit");
            this.btnOK.Text = m_Rm.GetString("btnOK");
            this.btnCancel.Text = m_Rm.GetString("btnCancel");
            this.label1.Text = m_Rm.GetString("label1");
            this.lblCompress.Text = m_Rm.GetString("label2");
            this.label3.Text = m_Rm.GetString("label3");
            this.groupBox1.Text = m_Rm.GetString("groupBox1");
            this.groupTime.Text = m_Rm.GetString("groupTime");
            this.cbxOnePage.Text = m_Rm.GetString("cbxOnePage");
            this.gbxCurve.Text = m_Rm.GetString("gbxCurve");
            // This later assignment replaces the label2 text set above, so the label starts with
            // the CompleteData text.
            this.lblCompress.Text = m_Rm.GetString("CompleteData");
        }
        /// <summary>
        /// 曲线查看浏览设置initComponent
        /// </summary>
        /// <param name="_mod"></param>
        /// <param name="_single"></param>
        public FrmViewDataSetting(ViewMeDataMain _mod, FrmCurve _single)
        {
            // Curve-view constructor. Unlike the other one, it restores naming mode, ratio and
            // one-page state from m_mod and the settings. It also uses InitForms2, which clamps
            // both ends of the window to the file span.
            InitializeComponent();
            m_Rm = new ResourceManager(typeof(FrmViewDataSetting));
            LoadResource();
            m_mod = _mod;
            m_curve = _single;
            chbTime.Visible = false;
            chbTime.Checked = true;
            groupTime.Enabled = true;
            // Runs before InitForms2, so any handler fired by the checkbox and text changes in it
            // sees m_Rm already loaded.
            InitRdoBox();
            InitForms2();
            InitCbxOnePage();
        }

        /// <summary>
        /// 曲线压缩至1页
        /// </summary>
        private void InitCbxOnePage()
        {
            // Any positive stored value counts as checked here, but InitRdoBox checks only for
            // exactly 1.
            if (Properties.Settings.Default.CbxOnePage > 0)
            {
                // If the box was unchecked, this raises cbxOnePage_CheckedChanged. That handler
                // disables the ratio and page-size boxes and switches the label to the compressed
                // text.
                this.cbxOnePage.Checked = true;
            }
            else
            {
                this.cbxOnePage.Checked = false;
            }
        }

        /// <summary>
        /// 初始化窗体对象  --曲线查看显示文件起止时间/起止数据范围
        /// </summary>
        public void InitForms2()
        {
            // Any exception in the block, such as a slider value outside 0..Maximum, skips the
            // remaining steps. ret then stays false, so the picker handlers stay inert.
            try
            {
                lblFileTime.Text = m_mod.AllBeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "-->" + m_mod.AllEndTime.ToString("yyyy-MM-dd HH:mm:ss");

                // The start is clamped to no earlier than the file's first record and the end to
                // no later than its last, so the slider values below stay within 0..Maximum.
                if (m_mod.SchBeginTime >m_mod.AllBeginTime)
                {
                    dtStartDate.Value = m_mod.SchBeginTime;
                    dtStartTime.Value = m_mod.SchBeginTime;
                }
                else
                {
                    dtStartDate.Value = m_mod.AllBeginTime;
                    dtStartTime.Value = m_mod.AllBeginTime;
                }

                if (m_mod.SchEndTime <= m_mod.AllEndTime)
                {
                    dtEndDate.Value = m_mod.SchEndTime;
                    dtEndTime.Value = m_mod.SchEndTime;
                }
                else
                {
                    dtEndDate.Value = m_mod.AllEndTime;
                    dtEndTime.Value = m_mod.AllEndTime;
                }

                // Both are captured after clamping. They are the values the picker handlers put
                // back after an entry that cannot be mapped onto a slider.
                date = dtStartDate.Value;
                endDate = dtEndDate.Value;

                TimeSpan ts = m_mod.AllEndTime - m_mod.AllBeginTime; // 记录跨度
                // Slider positions are whole seconds from AllBeginTime. A start 90 minutes into
                // the file sets the slider to 5400, and both slider maximums are the file span in
                // seconds.
                TimeSpan tsStart = Convert.ToDateTime(dtStartDate.Value) - m_mod.AllBeginTime; // 开始浏览位置
                tsInterval = m_mod.AllBeginTime - m_mod.AllBeginTime.Date; // 默认开始时间和结束时间最小控制范围
                TimeSpan tsEnd = Convert.ToDateTime(dtEndDate.Value) - m_mod.AllBeginTime; // 结束浏览位置

                trackBarStartTime.Minimum = 0;
                // Convert.ToInt32 throws if the span passes int.MaxValue seconds, about 68 years.
                // Here that is caught by the empty catch and leaves ret false.
                trackBarStartTime.Maximum = Convert.ToInt32(ts.TotalSeconds);
                trackBarEndTime.Minimum = 0;
                trackBarEndTime.Maximum = Convert.ToInt32(ts.TotalSeconds);
                // End is set before start so the start slider's ValueChanged check against the end
                // slider sees the final end value, not the initial 0.
                trackBarEndTime.Value = Convert.ToInt32(tsEnd.TotalSeconds);
                trackBarStartTime.Value = Convert.ToInt32(tsStart.TotalSeconds);
                // Enables the picker handlers only after pickers and sliders agree. Before this
                // point their ValueChanged events do nothing.
                ret = true;

            }
            catch { }
        }

        /// <summary>
        /// 初始化窗体对象
        /// </summary>
        public void InitForms()
        {
            lblFileTime.Text = m_mod.AllBeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "-->" + m_mod.AllEndTime.ToString("yyyy-MM-dd HH:mm:ss");
            // When the search range is longer than one hour, the start is moved to a time taken
            // from getTopDateTime with the saved page size. Otherwise the saved start is kept.
            if (m_mod.SchBeginTime < m_mod.SchEndTime.AddHours(-1))
            {
                date = BllPubOperate.Instance().getTopDateTime(m_mod, Properties.Settings.Default.PageCount);
                dtStartDate.Value = date;
                dtStartTime.Value = date;
            }
            else
            {
                dtStartDate.Value = m_mod.SchBeginTime;
                dtStartTime.Value = m_mod.SchBeginTime;
            }

            // Only the end is clamped to the file span in this method. The start is used as
            // computed above.
            if (m_mod.SchEndTime > m_mod.AllEndTime)
            {
                dtEndDate.Value = m_mod.AllEndTime;
                dtEndTime.Value = m_mod.AllEndTime;
            }
            else
            {
                dtEndDate.Value = m_mod.SchEndTime;
                dtEndTime.Value = m_mod.SchEndTime;
            }
            // endDate is the fallback the end-picker handlers restore after an invalid entry.
            endDate = dtEndDate.Value;
            // Slider setup matches InitForms2, with the end set before the start. There is no try
            // here, so a value outside a slider's range throws out to the constructor.
            TimeSpan ts = m_mod.AllEndTime - m_mod.AllBeginTime;
            TimeSpan tsStart = Convert.ToDateTime(dtStartDate.Value) - m_mod.AllBeginTime;
            tsInterval = m_mod.AllBeginTime - m_mod.AllBeginTime.Date;
            TimeSpan tsEnd = Convert.ToDateTime(dtEndDate.Value) - m_mod.AllBeginTime;
            trackBarStartTime.Minimum = 0;
            trackBarStartTime.Maximum = Convert.ToInt32(ts.TotalSeconds);
            trackBarEndTime.Minimum = 0;
            trackBarEndTime.Maximum = Convert.ToInt32(ts.TotalSeconds);
            trackBarEndTime.Value = Convert.ToInt32(tsEnd.TotalSeconds);
            trackBarStartTime.Value = Convert.ToInt32(tsStart.TotalSeconds);
            // The picker handlers become active only from here on.
            ret = true;

        }

        /// <summary>
        /// Restores view mode, naming mode, ratio and the one-page flag. Only the curve-view
        /// constructor calls it.
        /// </summary>
        public void InitRdoBox()
        {
            // 0 means multi-page. Any other value selects one-screen display.
            if (m_mod.ViewModel == 0)
            {
                // GroupShowMode and rdoOnePage are hidden in the designer. The user never sees
                // this choice, but btnOK_Click still writes it back.
                rdoMulPage.Checked = true;
            }
            else
            {
                rdoOnePage.Checked = true;
            }


            // Codes match btnOK_Click: 3 user-defined, 2 description, 0 tag, 1 unit. Any other
            // code leaves the designer default, the tag button, checked.
            if (m_mod.ShowModel == 3)
            {
                rdoDef.Checked = true;
            }
            if (m_mod.ShowModel == 2)
            {
                rdoDesc.Checked = true;
            }
            if (m_mod.ShowModel == 0)
            {
                rdoTag.Checked = true;
            }
            if (m_mod.ShowModel == 1)
            {
                // rdoUnit is hidden and sits directly on the form, outside groupShowStyle.
                // Checking it therefore does not clear the tag, description or user-defined
                // buttons, which share one container.
                rdoUnit.Checked = true;
            }


            // The ratio box keeps its designer text "1" unless a positive ratio is stored.
            if (m_mod.IntervalTime > 0)
            {
                // Changing the text raises txtRecordSpan_TextChanged, so the ratio label matches
                // the stored ratio. A stored ratio of 4 shows the SelectDataShow text with "4".
                txtRecordSpan.Text = m_mod.IntervalTime.ToString();
            }


            if (Properties.Settings.Default.CbxOnePage == 1)
            {
                cbxOnePage.Checked = true;
            }
            else
            {
                cbxOnePage.Checked = false;
            }
        }
       



        /// <summary>
        /// 确定按钮-对修改后的内容（此处为日期时间控件）进行验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Order matters: validate the window, write the range and modes into m_mod, save the
            // page settings, then count records. The exception handler shows MsgBreak and keeps
            // the dialog open, but m_mod fields written before the exception keep their new
            // values.
            try
            {
                // Date and time come from separate pickers. The date part of one and the time part
                // of the other are joined into one value before comparing against the file's span.
                DateTime start = DateTime.Parse(dtStartDate.Value.ToString("yyyy-MM-dd") + " " + dtStartTime.Value.ToString("HH:mm:ss"));
                DateTime end = DateTime.Parse(dtEndDate.Value.ToString("yyyy-MM-dd") + " " + dtEndTime.Value.ToString("HH:mm:ss"));
                // A start equal to the end passes this check; only a start later than the end is
                // refused.
                if (start > end)
                {
                    MessageBox.Show(m_Rm.GetString("MsgInfo"), 
                        m_Rm.GetString("MsgTip"), MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }
                if (start < m_mod.AllBeginTime)
                {
                    MessageBox.Show(m_Rm.GetString("MsgInfo1"), m_Rm.GetString("MsgTip"), 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (end > m_mod.AllEndTime)
                {
                    MessageBox.Show(m_Rm.GetString("MsgInfo2"), m_Rm.GetString("MsgTip"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The search range is written back only after all three bound checks pass.
                m_mod.SchBeginTime = start;
                m_mod.SchEndTime = end;


                // rdoMulPage sits in the hidden view-mode group. Its state is whatever the
                // designer or InitRdoBox left.
                if (rdoMulPage.Checked == true)
                { 
                    m_mod.ViewModel = 0; 
                }
                else
                {
                    
                    m_mod.ViewModel = 1;
                }


                // The checks run in a row with no else, so if more than one box were checked, the
                // last match would win. Codes: 3 user-defined, 2 description, 1 unit, 0 tag, the
                // same mapping InitRdoBox reads.
                if (rdoDef.Checked == true)
                {
                    m_mod.ShowModel = 3; 
                }
                if (rdoDesc.Checked == true)
                {
                    m_mod.ShowModel = 2; 
                }
                // rdoUnit lives in another container than rdoTag, so both can be checked together.
                // rdoTag is tested last and then sets 0.
                if (rdoUnit.Checked == true)
                { 
                    m_mod.ShowModel = 1;
                }
                if (rdoTag.Checked == true)
                {
                    m_mod.ShowModel = 0;
                }
                
                // Everything from here to DialogResult runs with the wait form up, and each return
                // path below hides it first.
                _waitform.Show(m_Rm.GetString("Loading"));

                long count = 0;

                //当选中压缩至一页时候，把采样间隔设置为1，此时检查数据量
                Properties.Settings.Default.CbxOnePage = cbxOnePage.Checked ? 1 : 0;
                if (cbxOnePage.Checked)
                {
                    // One-page mode pages by MaxCurveCount; otherwise by the user's PageCount. The
                    // choice is saved before counting, so it persists even when a later check
                    // keeps the dialog open or the user then cancels.
                    Properties.Settings.Default.RunPageCount = Properties.Settings.Default.MaxCurveCount; //每页记录数
                }
                else
                {
                    Properties.Settings.Default.RunPageCount = Properties.Settings.Default.PageCount;//每页记录数
                }

                Properties.Settings.Default.Save();

                if (cbxOnePage.Checked)
                {
                    
                    // The ratio is forced to 1 before counting so getCountByDate returns every
                    // record in the range, which the ratio on the next lines is then derived from.
                    m_mod.IntervalTime = 1;//如果转至1页
                    count = BllPubOperate.Instance().getCountByDate(m_mod);
                    // Rounds up to whole records per sample so the thinned count fits
                    // RunPageCount. Adding 0.5 before rounding away from zero makes this a ceiling
                    // for fractional ratios, but an exact ratio also gains one: 7200 records over
                    // 3600 per page gives 2.5, rounded to 3; 7201 gives about 2.5003, also 3.
                    int interval = (int)Math.Round((decimal)(count / (float)Properties.Settings.Default.RunPageCount + 0.5), MidpointRounding.AwayFromZero);//四舍五入
                    // With a count of 0, the sum is 0 + 0.5 and rounds away from zero to 1, so the
                    // ratio is 1 and the count check below refuses the window. A RunPageCount of 0
                    // makes the float division infinite or NaN, and the decimal cast throws into
                    // the catch.
                    m_mod.IntervalTime = interval;

                }
                else
                {
                    // Empty or non-numeric text makes int.Parse throw, which ends in the MsgBreak
                    // message. The KeyPress filter blocks typed signs and letters, but pasted text
                    // is not filtered there.
                    m_mod.IntervalTime = int.Parse(txtRecordSpan.Text.Trim());
                    count = BllPubOperate.Instance().getCountByDate(m_mod);
                    // The limit check runs only when the user chose the ratio. On failure the
                    // start is pulled to the latest stretch allowed by ReportRecord, ending at the
                    // chosen end, and the dialog stays open.
                    if (count > Properties.Settings.Default.ReportRecord + 1)
                    {
                        MessageBox.Show(m_Rm.GetString("MsgMaxCount")+count.ToString()+string.Format(m_Rm.GetString("MsgMaxCount1"),Properties.Settings.Default.ReportRecord),
                            m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                        //浏览时间调整为最后一段数据的时间段
                        date = BllPubOperate.Instance().getTopDateTime(m_mod, Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text), Properties.Settings.Default.ReportRecord); // 抽取最后一段数据   
                        // ret is cleared so the date-picker handlers skip the slider sync while
                        // both pickers are moved to the new start.
                        ret = false;

                        dtStartDate.Value = date;
                        dtStartTime.Value = date;
                        ret = true;
                        // ret is back on before this assignment, so the ValueChanged handler runs
                        // and moves the start slider to match. The extra millisecond makes the
                        // value differ from the one just set, because a picker raises ValueChanged
                        // only when its value changes.
                        dtStartTime.Value = date.AddMilliseconds(1.0);

                        // The dialog stays open with the start moved forward, so the user can
                        // check the new window and press OK again.
                        _waitform.Hide();  
                        return;
                    }
                }
                


                // Reached from both branches: an empty range is refused before DialogResult is
                // set, so the dialog stays open.
                if (count <= 0)
                {
                    MessageBox.Show(m_Rm.GetString("MsgMinCount1"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    _waitform.Hide();                
                    return ;
                }


                // When the dialog is shown modally, setting DialogResult closes it and returns OK
                // to the caller.
                DialogResult = DialogResult.OK;
              
     
                MainForm.boolLeftAndRight = false;//不能前后折线
                _waitform.Show();
            }
            catch
            {
                // Reached from parse failures, conversion overflow or any exception from the
                // BllPubOperate calls. The wait form is hidden and the dialog stays open.
                _waitform.Hide();
                MessageBox.Show(m_Rm.GetString("MsgBreak"),
                    m_Rm.GetString("MsgTip"), MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                
                return;
            }

        }

        /// <summary>
        /// Cancel does not roll back anything already written. That includes PageCount saved by
        /// txtPageCount_Leave, settings saved by an earlier OK attempt, and IntervalTime reset by
        /// unchecking one-page.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Both constructors check the hidden box and nothing in this class unchecks it, so only
        /// the enabling branch runs here.
        /// </summary>
        private void chbTime_CheckedChanged(object sender, EventArgs e)
        {
            if (chbTime.Checked == true)
            {
                groupTime.Enabled = true;
                boolchbTime = true;
                txtRecordSpan.Enabled = true;
            }
            else
            {
                groupTime.Enabled = false;
                boolchbTime = false;
                txtRecordSpan.Enabled = false;
            }
        }

        /// <summary>
        /// Maps the slider back to pickers. With AllBeginTime at 08:00:00, a value of 5400 puts
        /// 09:30:00 in both start pickers. Their ValueChanged handlers return at once because ret
        /// is false.
        /// </summary>
        private void trackBarStartTime_ValueChanged(object sender, EventArgs e)
        {
            // ret is cleared so that setting the pickers from this handler does not feed back into
            // the slider through the picker handlers.
            ret = false;
            if (trackBarStartTime.Value > trackBarEndTime.Value)
            {
                // Snapping back raises ValueChanged again. On that pass the values are equal, so
                // the else branch runs and the pickers follow.
                trackBarStartTime.Value = trackBarEndTime.Value;
                MessageBox.Show(m_Rm.GetString("MsgInfo3"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Both pickers get the full date-time value. Each control shows only its own part
                // through its custom format.
                dtStartTime.Value = m_mod.AllBeginTime.AddSeconds(trackBarStartTime.Value);
                dtStartDate.Value = m_mod.AllBeginTime.AddSeconds(trackBarStartTime.Value);
                // ret returns to true only after both pickers hold the new value. On the snap-back
                // path it is set by the nested pass.
                ret = true; 
            }
        }
        /// <summary>
        /// Mirror of the start handler. An end dragged before the start snaps up to it and shows
        /// MsgInfo, the same text btnOK_Click uses for a start later than the end.
        /// </summary>
        private void trackBarEndTime_ValueChanged(object sender, EventArgs e)
        {
            ret = false;
            if (trackBarStartTime.Value > trackBarEndTime.Value)
            {
                // The snap raises ValueChanged again with equal values, so that nested pass
                // updates the end pickers and sets ret.
                trackBarEndTime.Value = trackBarStartTime.Value;
                MessageBox.Show(m_Rm.GetString("MsgInfo"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                dtEndTime.Value = m_mod.AllBeginTime.AddSeconds(trackBarEndTime.Value);
                dtEndDate.Value = m_mod.AllBeginTime.AddSeconds(trackBarEndTime.Value);
                ret = true; 
            }
        }


        //起始日期-修改事件
        private void dtStartDate_ValueChanged(object sender, EventArgs e)
        {
            // dtStartDate is disabled in the designer, so its value only changes from code. This
            // body runs for those changes while ret is true, such as restores from the catch
            // blocks.
            if (ret)
            {
                try
                {
                    // Any text that falls outside the slider range makes the Value assignment
                    // throw, and the catch restores the start.
                    TimeSpan tsStart = Convert.ToDateTime(dtStartDate.Text + " " + dtStartTime.Text) - m_mod.AllBeginTime;
                    // A valid value raises trackBarStartTime_ValueChanged, which rewrites both
                    // pickers with ret cleared. That write does not come back here.
                    trackBarStartTime.Value = Convert.ToInt32(tsStart.TotalSeconds);

                }
                catch
                {
                    // trackRetDate and trackRetTime are shared between the date and time handlers.
                    // They keep the message from showing twice when restoring one picker fires the
                    // other's handler.
                    if (!trackRetDate)
                    {
                        MessageBox.Show(m_Rm.GetString("MsgInfo4"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        trackRetTime = true; //修改返回状为true
                        return;
                    }
                    // Same test as InitForms. When the search range exceeds one hour the start
                    // goes back to date, otherwise to SchBeginTime.
                    if (m_mod.SchBeginTime < m_mod.SchEndTime.AddHours(-1))
                    {
                        dtStartDate.Value = date;
                        dtStartTime.Value = date;
                        return;
                    }
                    else
                    {
                        dtStartDate.Value = m_mod.SchBeginTime;
                        dtStartTime.Value = m_mod.SchBeginTime;
                    }
                    trackRetDate = false;
                }
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtStartTime_ValueChanged(object sender, EventArgs e)
        {
            // The start-time picker is the one the user edits directly. Unlike the date handler,
            // on failure it always restores the start and then clears trackRetTime.
            if (ret)
            {
                try
                {                    
                    TimeSpan tsStart = Convert.ToDateTime(dtStartDate.Text + " " + dtStartTime.Text) - m_mod.AllBeginTime;
                    trackBarStartTime.Value = Convert.ToInt32(tsStart.TotalSeconds);
                }
                catch
                {
                    if (!trackRetTime)
                    {
                        MessageBox.Show(m_Rm.GetString("MsgInfo4"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        trackRetDate = true;
                    }
                    if (m_mod.SchBeginTime < m_mod.SchEndTime.AddHours(-1))
                    {
                        dtStartDate.Value = date;
                        dtStartTime.Value = date;
                    }
                    else
                    {
                        dtStartDate.Value = m_mod.SchBeginTime;
                        dtStartTime.Value = m_mod.SchBeginTime;
                    }
                    trackRetTime = false;
                }
            }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtEndDate_ValueChanged(object sender, EventArgs e)
        {
            // Like the start-date handler, but for the end. dtEndDate is also disabled in the
            // designer, so code changes are what reach this.
            if (ret)
            {
                try
                {
                   
                    TimeSpan tsEnd = Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text) - m_mod.AllBeginTime;
                    trackBarEndTime.Value = Convert.ToInt32(tsEnd.TotalSeconds);

                }
                catch
                {
                    if (!trackRetDate)
                    {
                        MessageBox.Show(m_Rm.GetString("MsgInfo4"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        trackRetTime = true; //修改返回状为true
                    }
                    
                        // The end always reverts to endDate, the end set when the dialog opened.
                        dtEndDate.Value = endDate;
                        dtEndTime.Value = endDate;
                    
                    trackRetDate = false;
                }
            }
        }
       
        /// <summary>
        /// 结束时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtEndTime_ValueChanged(object sender, EventArgs e)
        {
            // User-edited end time. An end past AllEndTime exceeds the slider Maximum and throws,
            // so the end goes back to endDate.
            if (ret)
            {

                try
                {
                    TimeSpan tsEnd = Convert.ToDateTime(dtEndDate.Text + " " + dtEndTime.Text) - m_mod.AllBeginTime;
                    trackBarEndTime.Value = Convert.ToInt32(tsEnd.TotalSeconds);

                }
                catch
                {
                    if (!trackRetTime)
                    {
                        MessageBox.Show(m_Rm.GetString("MsgInfo4"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        trackRetDate = true; //修改返回状为true
                        
                    }
                    dtEndDate.Value = endDate;
                    dtEndTime.Value = endDate;
                    trackRetTime = false;
                }
            }
        }

        /// <summary>
        /// Validates the ratio when focus leaves the box. Text that will not parse, or any value of
        /// 0 or less, is reset to "1" with focus returned. Setting the text raises TextChanged, so
        /// the label goes back to the complete-data text.
        /// </summary>
        private void txtRecordSpan_Leave(object sender, EventArgs e)
        {
            try
            {
                int count = int.Parse(txtRecordSpan.Text.Trim());
                if (count <= 0)
                {
                    MessageBox.Show(m_Rm.GetString("MsgSpan"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtRecordSpan.Text = "1";
                    txtRecordSpan.Focus();
                }
                else if (txtRecordSpan.Text.Trim().Length > 3)
                {
                    MessageBox.Show(m_Rm.GetString("MsgSpan"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                  
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgSpan"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtRecordSpan.Text = "1";
                txtRecordSpan.Focus();
            }

        }

        /// <summary>
        /// Shows the saved page size, replacing the designer's 3600, and gives OK the initial
        /// focus.
        /// </summary>
        private void FrmViewDataSetting_Load(object sender, EventArgs e)
        {
            btnOK.Focus();
            this.txtPageCount.Text = Properties.Settings.Default.PageCount.ToString();
        }

        /// <summary>
        /// Raised each time the form becomes active again, so focus returns to OK.
        /// </summary>
        private void FrmViewDataSetting_Activated(object sender, EventArgs e)
        {
            btnOK.Focus();
        }

        /// <summary>
        /// Unlike the other choices, unchecking writes m_mod.IntervalTime right away, before OK is
        /// pressed.
        /// </summary>
        private void cbxOnePage_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxOnePage.Checked)
            {
                // In one-page mode both boxes are locked. btnOK_Click then computes the ratio
                // itself and uses MaxCurveCount as the page size.
                txtRecordSpan.Enabled = false;
                txtPageCount.Enabled = false;
                lblCompress.Text = m_Rm.GetString("CompressShow");
            }
            else
            {
                // Unchecking one-page resets the ratio to 1, because the one-page path stored the
                // computed ratio in IntervalTime.
                m_mod.IntervalTime = 1;
                txtRecordSpan.Text = m_mod.IntervalTime.ToString();
                // Called directly because the text may already be "1", and then TextChanged would
                // not fire to refresh the label.
                txtRecordSpan_TextChanged(sender, e);
                txtRecordSpan.Enabled = true;
                txtPageCount.Enabled = true;
            }


        }

        /// <summary>
        /// Only the exact text "1" counts as complete data. "01" or "5" show the SelectDataShow
        /// format with the raw text put into it.
        /// </summary>
        private void txtRecordSpan_TextChanged(object sender, EventArgs e)
        {
            if (txtRecordSpan.Text == "1")
            {
                lblCompress.Text = m_Rm.GetString("CompleteData");
            }
            else 
            {
                lblCompress.Text = string.Format( m_Rm.GetString("SelectDataShow"), txtRecordSpan.Text);
            }
        }

        private void txtPageCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace get through. Pasted text can still be non-numeric, which
            // the Leave handler catches.
            if (e.KeyChar != '\b' && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true; return;
            }
        }
        /// <summary>
        /// Validates and saves the records-per-page value on leaving the box. 1799 becomes 3600,
        /// 1800 is kept, and 70000 warns but is saved as 70000.
        /// </summary>
        private void txtPageCount_Leave(object sender, EventArgs e)
        {
            try
            {
                int count = int.Parse(txtPageCount.Text.Trim());
                // Under 1800 is replaced by 3600. Over 60000 only warns, and the value is still
                // saved. Each valid leave saves the settings right away, even if the dialog is
                // then cancelled.
                if (count <1800)
                {
                    MessageBox.Show(m_Rm.GetString("MsgShow3"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    count = 3600;
                    txtPageCount.Clear();
                    txtPageCount.Text = count.ToString();
                    txtPageCount.Focus();

                }
                if (count >60000)
                {
                    MessageBox.Show(m_Rm.GetString("MsgPageCount"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The saved PageCount becomes RunPageCount in btnOK_Click when one-page is off.
                // InitForms also passes it to getTopDateTime.
                Properties.Settings.Default.PageCount = count;
                Properties.Settings.Default.Save();
            }
            catch
            {
                // Reached on any parse failure. This includes an empty box or digits beyond int
                // range, such as 99999999999, which overflow int.Parse.
                MessageBox.Show(m_Rm.GetString("MsgShow3"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtPageCount.Clear();
                txtPageCount.Text = "3600";
                Properties.Settings.Default.PageCount = 3600;
                Properties.Settings.Default.Save();

                txtPageCount.Focus();
            }
        }

        /// <summary>
        /// Same digit-and-backspace filter as the page-size box. A minus sign cannot be typed, so
        /// values of 0 or less can only come from typing 0 or from pasting.
        /// </summary>
        private void txtRecordSpan_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b' && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true; return;
            }
        }

        #region 窗口GUI 设计
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the controls and wires every event handler in this class. The date pickers are
        /// disabled here. The view-mode group, rdoUnit and chbTime are hidden. The sliders get no
        /// Minimum or Maximum, so they keep TrackBar defaults until InitForms or InitForms2 sets
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupTime = new System.Windows.Forms.GroupBox();
            this.trackBarEndTime = new System.Windows.Forms.TrackBar();
            this.trackBarStartTime = new System.Windows.Forms.TrackBar();
            this.lblCompress = new System.Windows.Forms.Label();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.txtRecordSpan = new System.Windows.Forms.TextBox();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.lbendStart = new System.Windows.Forms.Label();
            this.lbstart = new System.Windows.Forms.Label();
            this.GroupShowMode = new System.Windows.Forms.GroupBox();
            this.rdoOnePage = new System.Windows.Forms.RadioButton();
            this.rdoMulPage = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupShowStyle = new System.Windows.Forms.GroupBox();
            this.rdoDef = new System.Windows.Forms.RadioButton();
            this.rdoDesc = new System.Windows.Forms.RadioButton();
            this.rdoTag = new System.Windows.Forms.RadioButton();
            this.rdoUnit = new System.Windows.Forms.RadioButton();
            this.chbTime = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblFileTime = new System.Windows.Forms.Label();
            this.cbxOnePage = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPageCount = new System.Windows.Forms.TextBox();
            this.gbxCurve = new System.Windows.Forms.GroupBox();
            this.groupTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEndTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarStartTime)).BeginInit();
            this.GroupShowMode.SuspendLayout();
            this.groupShowStyle.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbxCurve.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupTime
            // 
            this.groupTime.Controls.Add(this.trackBarEndTime);
            this.groupTime.Controls.Add(this.trackBarStartTime);
            this.groupTime.Controls.Add(this.lblCompress);
            this.groupTime.Controls.Add(this.dtEndTime);
            this.groupTime.Controls.Add(this.dtStartTime);
            this.groupTime.Controls.Add(this.txtRecordSpan);
            this.groupTime.Controls.Add(this.dtEndDate);
            this.groupTime.Controls.Add(this.label1);
            this.groupTime.Controls.Add(this.dtStartDate);
            this.groupTime.Controls.Add(this.lbendStart);
            this.groupTime.Controls.Add(this.lbstart);
            this.groupTime.Location = new System.Drawing.Point(8, 87);
            this.groupTime.Name = "groupTime";
            this.groupTime.Size = new System.Drawing.Size(329, 197);
            this.groupTime.TabIndex = 100;
            this.groupTime.TabStop = false;
            this.groupTime.Text = "浏览时间：";
            // 
            // trackBarEndTime
            // 
            this.trackBarEndTime.Location = new System.Drawing.Point(88, 118);
            this.trackBarEndTime.Name = "trackBarEndTime";
            this.trackBarEndTime.Size = new System.Drawing.Size(203, 45);
            this.trackBarEndTime.TabIndex = 9;
            this.trackBarEndTime.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarEndTime.ValueChanged += new System.EventHandler(this.trackBarEndTime_ValueChanged);
            // 
            // trackBarStartTime
            // 
            this.trackBarStartTime.Location = new System.Drawing.Point(88, 44);
            this.trackBarStartTime.Name = "trackBarStartTime";
            this.trackBarStartTime.Size = new System.Drawing.Size(203, 45);
            this.trackBarStartTime.TabIndex = 6;
            this.trackBarStartTime.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarStartTime.ValueChanged += new System.EventHandler(this.trackBarStartTime_ValueChanged);
            // 
            // lblCompress
            // 
            this.lblCompress.AutoSize = true;
            this.lblCompress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblCompress.Location = new System.Drawing.Point(172, 170);
            this.lblCompress.Name = "lblCompress";
            this.lblCompress.Size = new System.Drawing.Size(77, 12);
            this.lblCompress.TabIndex = 45;
            this.lblCompress.Text = "数据完整显示";
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "HH:mm:ss";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(202, 90);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.ShowUpDown = true;
            this.dtEndTime.Size = new System.Drawing.Size(80, 21);
            this.dtEndTime.TabIndex = 8;
            this.dtEndTime.ValueChanged += new System.EventHandler(this.dtEndTime_ValueChanged);
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "HH:mm:ss";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(202, 18);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Size = new System.Drawing.Size(80, 21);
            this.dtStartTime.TabIndex = 5;
            this.dtStartTime.ValueChanged += new System.EventHandler(this.dtStartTime_ValueChanged);
            // 
            // txtRecordSpan
            // 
            this.txtRecordSpan.Location = new System.Drawing.Point(101, 166);
            this.txtRecordSpan.Name = "txtRecordSpan";
            this.txtRecordSpan.Size = new System.Drawing.Size(59, 21);
            this.txtRecordSpan.TabIndex = 10;
            this.txtRecordSpan.Text = "1";
            this.txtRecordSpan.TextChanged += new System.EventHandler(this.txtRecordSpan_TextChanged);
            this.txtRecordSpan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRecordSpan_KeyPress);
            this.txtRecordSpan.Leave += new System.EventHandler(this.txtRecordSpan_Leave);
            // 
            // dtEndDate
            // 
            this.dtEndDate.CustomFormat = "yyyy-MM-dd";
            this.dtEndDate.Enabled = false;
            this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new System.Drawing.Point(97, 90);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(99, 21);
            this.dtEndDate.TabIndex = 7;
            this.dtEndDate.ValueChanged += new System.EventHandler(this.dtEndDate_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 169);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 43;
            this.label1.Text = "数据压缩比";
            // 
            // dtStartDate
            // 
            this.dtStartDate.AllowDrop = true;
            this.dtStartDate.CustomFormat = "yyyy-MM-dd";
            this.dtStartDate.Enabled = false;
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new System.Drawing.Point(97, 17);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(99, 21);
            this.dtStartDate.TabIndex = 4;
            this.dtStartDate.ValueChanged += new System.EventHandler(this.dtStartDate_ValueChanged);
            // 
            // lbendStart
            // 
            this.lbendStart.AutoSize = true;
            this.lbendStart.Location = new System.Drawing.Point(22, 94);
            this.lbendStart.Name = "lbendStart";
            this.lbendStart.Size = new System.Drawing.Size(53, 12);
            this.lbendStart.TabIndex = 1;
            this.lbendStart.Text = "结束时间";
            // 
            // lbstart
            // 
            this.lbstart.AutoSize = true;
            this.lbstart.Location = new System.Drawing.Point(22, 23);
            this.lbstart.Name = "lbstart";
            this.lbstart.Size = new System.Drawing.Size(53, 12);
            this.lbstart.TabIndex = 0;
            this.lbstart.Text = "起始时间";
            // 
            // GroupShowMode
            // 
            this.GroupShowMode.Controls.Add(this.rdoOnePage);
            this.GroupShowMode.Controls.Add(this.rdoMulPage);
            this.GroupShowMode.Location = new System.Drawing.Point(12, 409);
            this.GroupShowMode.Name = "GroupShowMode";
            this.GroupShowMode.Size = new System.Drawing.Size(10, 10);
            this.GroupShowMode.TabIndex = 1;
            this.GroupShowMode.TabStop = false;
            this.GroupShowMode.Text = "查看模式：";
            this.GroupShowMode.Visible = false;
            // 
            // rdoOnePage
            // 
            this.rdoOnePage.AutoSize = true;
            this.rdoOnePage.Location = new System.Drawing.Point(193, 21);
            this.rdoOnePage.Name = "rdoOnePage";
            this.rdoOnePage.Size = new System.Drawing.Size(71, 16);
            this.rdoOnePage.TabIndex = 1;
            this.rdoOnePage.Text = "一屏显示";
            this.rdoOnePage.UseVisualStyleBackColor = true;
            this.rdoOnePage.Visible = false;
            // 
            // rdoMulPage
            // 
            this.rdoMulPage.AutoSize = true;
            this.rdoMulPage.Checked = true;
            this.rdoMulPage.Location = new System.Drawing.Point(41, 21);
            this.rdoMulPage.Name = "rdoMulPage";
            this.rdoMulPage.Size = new System.Drawing.Size(71, 16);
            this.rdoMulPage.TabIndex = 0;
            this.rdoMulPage.TabStop = true;
            this.rdoMulPage.Text = "分页显示";
            this.rdoMulPage.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(170, 408);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(259, 408);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupShowStyle
            // 
            this.groupShowStyle.Controls.Add(this.rdoDef);
            this.groupShowStyle.Controls.Add(this.rdoDesc);
            this.groupShowStyle.Controls.Add(this.rdoTag);
            this.groupShowStyle.Location = new System.Drawing.Point(8, 353);
            this.groupShowStyle.Name = "groupShowStyle";
            this.groupShowStyle.Size = new System.Drawing.Size(329, 44);
            this.groupShowStyle.TabIndex = 11;
            this.groupShowStyle.TabStop = false;
            this.groupShowStyle.Text = "通道显示名称：";
            // 
            // rdoDef
            // 
            this.rdoDef.AutoSize = true;
            this.rdoDef.Location = new System.Drawing.Point(222, 20);
            this.rdoDef.Name = "rdoDef";
            this.rdoDef.Size = new System.Drawing.Size(83, 16);
            this.rdoDef.TabIndex = 14;
            this.rdoDef.Text = "用户自定义";
            this.rdoDef.UseVisualStyleBackColor = true;
            // 
            // rdoDesc
            // 
            this.rdoDesc.AutoSize = true;
            this.rdoDesc.Location = new System.Drawing.Point(121, 20);
            this.rdoDesc.Name = "rdoDesc";
            this.rdoDesc.Size = new System.Drawing.Size(47, 16);
            this.rdoDesc.TabIndex = 13;
            this.rdoDesc.Text = "描述";
            this.rdoDesc.UseVisualStyleBackColor = true;
            // 
            // rdoTag
            // 
            this.rdoTag.AutoSize = true;
            this.rdoTag.Checked = true;
            this.rdoTag.Location = new System.Drawing.Point(24, 20);
            this.rdoTag.Name = "rdoTag";
            this.rdoTag.Size = new System.Drawing.Size(47, 16);
            this.rdoTag.TabIndex = 12;
            this.rdoTag.TabStop = true;
            this.rdoTag.Text = "通道";
            this.rdoTag.UseVisualStyleBackColor = true;
            // 
            // rdoUnit
            // 
            this.rdoUnit.AutoSize = true;
            this.rdoUnit.Location = new System.Drawing.Point(12, 425);
            this.rdoUnit.Name = "rdoUnit";
            this.rdoUnit.Size = new System.Drawing.Size(47, 16);
            this.rdoUnit.TabIndex = 200;
            this.rdoUnit.Text = "单位";
            this.rdoUnit.UseVisualStyleBackColor = true;
            this.rdoUnit.Visible = false;
            // 
            // chbTime
            // 
            this.chbTime.AutoSize = true;
            this.chbTime.Location = new System.Drawing.Point(12, 70);
            this.chbTime.Name = "chbTime";
            this.chbTime.Size = new System.Drawing.Size(72, 16);
            this.chbTime.TabIndex = 2;
            this.chbTime.Text = "浏览设置";
            this.chbTime.UseVisualStyleBackColor = true;
            this.chbTime.Visible = false;
            this.chbTime.CheckedChanged += new System.EventHandler(this.chbTime_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblFileTime);
            this.groupBox1.Location = new System.Drawing.Point(8, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(329, 49);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "文件有效时间：";
            // 
            // lblFileTime
            // 
            this.lblFileTime.AutoSize = true;
            this.lblFileTime.Location = new System.Drawing.Point(22, 23);
            this.lblFileTime.Name = "lblFileTime";
            this.lblFileTime.Size = new System.Drawing.Size(41, 12);
            this.lblFileTime.TabIndex = 1;
            this.lblFileTime.Text = "label1";
            // 
            // cbxOnePage
            // 
            this.cbxOnePage.AutoSize = true;
            this.cbxOnePage.Location = new System.Drawing.Point(183, 26);
            this.cbxOnePage.Name = "cbxOnePage";
            this.cbxOnePage.Size = new System.Drawing.Size(84, 16);
            this.cbxOnePage.TabIndex = 203;
            this.cbxOnePage.Text = "压缩至一页";
            this.cbxOnePage.UseVisualStyleBackColor = true;
            this.cbxOnePage.CheckedChanged += new System.EventHandler(this.cbxOnePage_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 202;
            this.label3.Text = "每页记录数";
            // 
            // txtPageCount
            // 
            this.txtPageCount.Location = new System.Drawing.Point(101, 23);
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Size = new System.Drawing.Size(59, 21);
            this.txtPageCount.TabIndex = 201;
            this.txtPageCount.Text = "3600";
            this.txtPageCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageCount_KeyPress);
            this.txtPageCount.Leave += new System.EventHandler(this.txtPageCount_Leave);
            // 
            // gbxCurve
            // 
            this.gbxCurve.Controls.Add(this.txtPageCount);
            this.gbxCurve.Controls.Add(this.cbxOnePage);
            this.gbxCurve.Controls.Add(this.label3);
            this.gbxCurve.Location = new System.Drawing.Point(8, 290);
            this.gbxCurve.Name = "gbxCurve";
            this.gbxCurve.Size = new System.Drawing.Size(329, 57);
            this.gbxCurve.TabIndex = 204;
            this.gbxCurve.TabStop = false;
            this.gbxCurve.Text = "曲线显示：";
            // 
            // FrmViewDataSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(346, 442);
            this.Controls.Add(this.gbxCurve);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rdoUnit);
            this.Controls.Add(this.chbTime);
            this.Controls.Add(this.groupShowStyle);
            this.Controls.Add(this.GroupShowMode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmViewDataSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "浏览选项";
            this.Activated += new System.EventHandler(this.FrmViewDataSetting_Activated);
            this.Load += new System.EventHandler(this.FrmViewDataSetting_Load);
            this.groupTime.ResumeLayout(false);
            this.groupTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarStartTime)).EndInit();
            this.GroupShowMode.ResumeLayout(false);
            this.GroupShowMode.PerformLayout();
            this.groupShowStyle.ResumeLayout(false);
            this.groupShowStyle.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbxCurve.ResumeLayout(false);
            this.gbxCurve.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
