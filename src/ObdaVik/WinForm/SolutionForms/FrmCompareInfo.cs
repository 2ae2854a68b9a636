using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Assistant;
using Bll.MeterCfg;
using Model.DB;
using Model.DB.MeterCfg;
using ObdaVik.WinForm.Properties;
using UIManage;
using WeifenLuo.WinFormsUI.Docking;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 对比设置：多文件模式下，对所选各文件通道设定对比时长和采样间隔后打开对比曲线（FrmMulCurve），
    /// 或把这组对比保存为显示组（SaveGroup）。
    /// Every group of the manager (ListMulRect) is one file with its own start time
    /// (MeDataMain.SchBeginTime). The comparison table that FrmMulCurve draws has the time since
    /// each file's start in seconds in column 0 and one column per channel, in the order of
    /// GetMulFilecfgFileInfo, so that files recorded at different times lie over each other.
    /// </summary>
    public partial class FrmCompareInfo : Form
    {
        private MainForm m_Main = null;

        /// <summary>
        /// 打开本窗口的显示组窗口；从显示组打开时查看后一起关闭
        /// </summary>
        private Group m_Group = null;

        private SingleRectManage m_Manager = null;
        private ResourceManager m_R = null;
        private WaitForm _wait = new WaitForm();

        /// <summary>
        /// 间隔单位，与下拉框各项对应（TIME_TYPE 的值即 IntervalTimeTypeId）
        /// </summary>
        private static readonly TIME_TYPE[] IntervalTypes = { TIME_TYPE.SECOND, TIME_TYPE.MINUTE, TIME_TYPE.HOUR };

        /// <summary>
        /// 从文件信息管理（多文件模式）打开：各组由“添加”按钮加入
        /// </summary>
        /// <param name="frm">文件信息管理窗口</param>
        /// <param name="mgr">对比各组</param>
        /// <param name="main">主窗体</param>
        public FrmCompareInfo(FrmFileInfoMange frm, SingleRectManage mgr, MainForm main)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmCompareInfo));
            LoadResource();
            m_Main = main;
            m_Manager = mgr;
            // A new comparison starts at one hour, sampled at the recording interval of the first
            // file unless an interval was chosen before.
            int span = m_Manager.MulInfo.TimeSpan > 0 ? m_Manager.MulInfo.TimeSpan : 1;
            if (m_Manager.MulInfo.IntervalTime <= 0 && m_Manager.ListMulRect.Count > 0)
            {
                m_Manager.MulInfo.IntervalTime = m_Manager.ListMulRect[0].MeDataMain.IntervalTime;
                m_Manager.MulInfo.IntervalTimeTypeId = m_Manager.ListMulRect[0].MeDataMain.IntervalTimeTypeId;
            }
            InitForm(span.ToString());
        }

        /// <summary>
        /// 从显示组打开：各组、时长和间隔已由显示组读出
        /// </summary>
        /// <param name="main">主窗体</param>
        /// <param name="group">显示组窗口</param>
        /// <param name="mgr">对比各组</param>
        /// <param name="timespan">显示组的时长（小时）</param>
        public FrmCompareInfo(MainForm main, Group group, SingleRectManage mgr, string timespan)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmCompareInfo));
            LoadResource();
            m_Main = main;
            m_Group = group;
            m_Manager = mgr;
            InitForm(timespan);
        }

        public void LoadResource()
        {
            this.Text = m_R.GetString("FrmCompareInfo");
            this.lbSpan.Text = m_R.GetString("lbSpan");
            this.lbHour.Text = m_R.GetString("lbHour");
            this.lbInterval.Text = m_R.GetString("lbInterval");
            this.btnView.Text = m_R.GetString("btnView");
            this.btnSave.Text = m_R.GetString("btnSave");
            this.btnClose.Text = m_R.GetString("btnClose");
            this.cmbIntervalType.Items.Clear();
            // The combo refuses null items, so a missing key shows the key itself.
            this.cmbIntervalType.Items.Add(m_R.GetString("Second") ?? "Second");
            this.cmbIntervalType.Items.Add(m_R.GetString("Minute") ?? "Minute");
            this.cmbIntervalType.Items.Add(m_R.GetString("Hour") ?? "Hour");
            this.lvCompare.Columns.Clear();
            this.lvCompare.Columns.Add(m_R.GetString("ListMeter"), 90);
            this.lvCompare.Columns.Add(m_R.GetString("ListFile"), 130);
            this.lvCompare.Columns.Add(m_R.GetString("ListChl"), 120);
            this.lvCompare.Columns.Add(m_R.GetString("ListStart"), 140);
        }

        /// <summary>
        /// 显示各组通道及当前的时长和间隔
        /// </summary>
        private void InitForm(string timespan)
        {
            txtSpan.Text = timespan;
            int interval = m_Manager.MulInfo.IntervalTime > 0 ? m_Manager.MulInfo.IntervalTime : 1;
            int typeIndex = Array.IndexOf(IntervalTypes, (TIME_TYPE)m_Manager.MulInfo.IntervalTimeTypeId);
            if (m_Manager.MulInfo.IntervalTimeTypeId == (int)TIME_TYPE.MILLI_SECOND)
            {
                // The sub-second recording intervals are offered as one second.
                interval = 1;
                typeIndex = 0;
            }
            txtInterval.Text = interval.ToString();
            cmbIntervalType.SelectedIndex = typeIndex < 0 ? 0 : typeIndex;

            lvCompare.Items.Clear();
            foreach (MulRect mul in m_Manager.ListMulRect)
            {
                foreach (ModMeGroupDtl dtl in mul.RectInfoList)
                {
                    lvCompare.Items.Add(new ListViewItem(new string[] {
                        mul.MeDataMain.RecName,
                        mul.MeDataMain.RecordName,
                        m_R.GetString("chl") + dtl.HisChlNum.ToString() + " " + dtl.Tag,
                        mul.MeDataMain.SchBeginTime.ToString("yyyy-MM-dd HH:mm:ss") }));
                }
            }
        }

        /// <summary>
        /// 读取并检查时长和间隔，写入 MulInfo 及各组的结束时间
        /// </summary>
        /// <returns>输入有效时为 true</returns>
        private bool ReadSetting()
        {
            int span, interval;
            if (!int.TryParse(txtSpan.Text.Trim(), out span) || span <= 0 || span > short.MaxValue)
            {
                MessageBox.Show(m_R.GetString("MsgSpan"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtSpan.Focus();
                return false;
            }
            if (!int.TryParse(txtInterval.Text.Trim(), out interval) || interval <= 0)
            {
                MessageBox.Show(m_R.GetString("MsgInterval"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtInterval.Focus();
                return false;
            }
            TIME_TYPE type = IntervalTypes[Math.Max(cmbIntervalType.SelectedIndex, 0)];
            // Example: 2 hours at 1 second make 7201 rows; more than ReportRecord rows are refused,
            // as in the single-file view.
            double rows = span * 3600.0 / IntervalSeconds(interval, (int)type) + 1;
            if (rows > Settings.Default.ReportRecord)
            {
                MessageBox.Show(string.Format(m_R.GetString("MsgMaxCount"), Settings.Default.ReportRecord), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            m_Manager.MulInfo.TimeSpan = span;
            m_Manager.MulInfo.IntervalTime = interval;
            m_Manager.MulInfo.IntervalTimeTypeId = (int)type;
            foreach (MulRect mul in m_Manager.ListMulRect)
            {
                mul.MeDataMain.SchEndTime = mul.MeDataMain.SchBeginTime.AddHours(span);
                foreach (ModMeGroupDtl dtl in mul.RectInfoList)
                {
                    dtl.TimeSpan = span;
                    dtl.StartTime = mul.MeDataMain.SchBeginTime;
                }
            }
            return true;
        }

        /// <summary>
        /// 间隔换算为秒；IntervalTimeTypeId 为 Assistant.TIME_TYPE 的值
        /// </summary>
        private static double IntervalSeconds(int interval, int typeId)
        {
            switch ((TIME_TYPE)typeId)
            {
                case TIME_TYPE.MILLI_SECOND:
                    return interval / 1000.0;
                case TIME_TYPE.MINUTE:
                    return interval * 60.0;
                case TIME_TYPE.HOUR:
                    return interval * 3600.0;
                case TIME_TYPE.DAY:
                    return interval * 86400.0;
                default:
                    return interval;
            }
        }

        /// <summary>
        /// 生成对比数据表：第0列为距各文件起始时间的秒数（0, 间隔, 2×间隔 … 时长），其后每个通道一列。
        /// Each cell holds the last record of that file at or before the grid time, read with
        /// BllPubOperate.GetTblByMulRect (which also returns the last record before the start).
        /// A cell stays empty, and the curve has a gap, where the file has a break record, where
        /// the last record is older than the file's recording interval, or after the file ends.
        /// </summary>
        private DataTable BuildCompareTable()
        {
            MulInfo info = m_Manager.MulInfo;
            double step = IntervalSeconds(info.IntervalTime, info.IntervalTimeTypeId);
            int rows = (int)Math.Floor(info.TimeSpan * 3600.0 / step) + 1;
            List<ModMeGroupDtl> channels = m_Manager.GetMulFilecfgFileInfo();

            DataTable table = new DataTable();
            table.Columns.Add("X", typeof(double));
            for (int c = 0; c < channels.Count; c++)
            {
                table.Columns.Add(FIELD_CODE.DB + (c + 1).ToString(), typeof(double));
            }
            for (int i = 0; i < rows; i++)
            {
                DataRow row = table.NewRow();
                row[0] = i * step;
                table.Rows.Add(row);
            }

            int column = 0;
            foreach (MulRect mul in m_Manager.ListMulRect)
            {
                if (mul.RectInfoList.Count == 0)
                {
                    continue;
                }
                ViewMeDataMain view = mul.MeDataMain;
                // The file's recording interval is read with its record: a display group (Group.cs)
                // gives the file's Id and path, but not its interval.
                BllMeDataMain.Instance().GetViewMeDataMainById(HIS_DB.ACCESS_DB_DEFCONN + view.RectPath + HIS_DB.METER_CONFIG_PATH, view);
                DataTable src = BllPubOperate.Instance().GetTblByMulRect(HIS_DB.GetSqlConn(view.DBAbsPath), view, mul.RectInfoList);
                // A record stands for its value until the next record is due.
                double hold = IntervalSeconds(view.IntervalTime > 0 ? view.IntervalTime : 1, view.IntervalTimeTypeId);
                double[] offsets = new double[src.Rows.Count];
                for (int k = 0; k < offsets.Length; k++)
                {
                    offsets[k] = (Convert.ToDateTime(src.Rows[k][FIELD_CODE.TIME_TEMP].ToString()) - view.SchBeginTime).TotalSeconds;
                }
                foreach (ModMeGroupDtl dtl in mul.RectInfoList)
                {
                    int col = channels.IndexOf(dtl) + 1;
                    if (col <= 0)
                    {
                        col = column + 1;
                    }
                    column++;
                    string field = FIELD_CODE.DB + dtl.HisChlNum.ToString();
                    int k = -1;
                    for (int i = 0; i < rows; i++)
                    {
                        double x = i * step + 0.0005;
                        while (k + 1 < offsets.Length && offsets[k + 1] <= x)
                        {
                            k++;
                        }
                        if (k < 0 || x - offsets[k] > hold + 0.001)
                        {
                            continue;
                        }
                        object cell = src.Rows[k][field];
                        double v;
                        if (cell != DBNull.Value && double.TryParse(cell.ToString(), out v) && Math.Abs(v - StaticMember.BREAK) >= 0.5)
                        {
                            table.Rows[i][col] = v;
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// 查看：生成对比数据并在文档区打开对比曲线（替换已打开的对比曲线）
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            if (!ReadSetting())
            {
                return;
            }
            if (m_Manager.GetMulListCfgCount() <= 0)
            {
                MessageBox.Show(m_R.GetString("MsgNoChl"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                _wait.Show(m_R.GetString("Loading"));
                DataTable table = BuildCompareTable();
                if (table.Rows.Count == 0)
                {
                    _wait.Hide();
                    MessageBox.Show(m_R.GetString("MsgNoData"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (m_Main._mulCurve != null)
                {
                    if (m_Main._mulCurve.m_frmchl != null)
                    {
                        m_Main._mulCurve.m_frmchl.Dispose();
                    }
                    m_Main._mulCurve.Dispose();
                    m_Main._mulCurve = null;
                }
                m_Main._mulCurve = new FrmMulCurve(m_Main, m_Manager, table);
                m_Main._mulCurve.Show(m_Main.DockPanelMain, DockState.Document);
                // The next channel added in the file window starts a new set of groups.
                MainForm.boolViewMulCurve = true;
                _wait.Hide();
                this.DialogResult = DialogResult.OK;
                this.Close();
                if (m_Group != null)
                {
                    m_Group.Close();
                }
            }
            catch (Exception ex)
            {
                _wait.Hide();
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "FrmCompareInfo.cs btnView_Click: " + ex.Message);
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 保存为显示组
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ReadSetting())
            {
                return;
            }
            if (m_Manager.GetMulListCfgCount() <= 0)
            {
                MessageBox.Show(m_R.GetString("MsgNoChl"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SaveGroup frm = new SaveGroup(m_Manager.ListMulRect, m_Manager.MulInfo);
            frm.TopMost = true;
            frm.ShowDialog();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 时长和间隔只接受数字
        /// </summary>
        private void txtDigit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Back && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
