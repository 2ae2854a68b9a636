#region //命名空间引用
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using Model.DB;
using Model.DB.ProjectCfg;
using Bll.ProjectCfg;
using Bll.MeterCfg;
using Assistant;
#endregion

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 历史数据采集设置：勾选仪表组中的仪表、设定读取时间范围，然后以 HIS 方式启动采集程序
    /// （&lt;app&gt;\Velmeto RT），由它从仪表读取该时间段的历史数据存入仪表组。
    /// The history counterpart of FrmGetRealData, with the same checks: for every listed meter a
    /// ReadHis row of the group's ProjectConfig.mdb is written (checked meters from scratch, with
    /// the chosen time range) and ProjectDB.DBState marks the checked ones; then the acquisition
    /// program is started with "group,app,HIS,langFlag". It reads StartTime..EndTime in windows of
    /// ReadCycle minutes, ModReadHis.ChNumber channels per meter (MeterStrategy, CommProcManager,
    /// HISDataMonitor).
    /// </summary>
    public partial class FrmGetHisData : Form
    {
        #region //变量
        /// <summary>
        /// ReadCycle: one request window of the history read, in minutes. HISDataMonitor counts
        /// the windows as days (TimeNum, 天数计数器), so a window is one day.
        /// </summary>
        private const int READ_CYCLE_MINUTES = 24 * 60;

        /// <summary>
        /// The ReadHis entry of each item of RecList, at the same index.
        /// </summary>
        List<ModReadHis> list = new List<ModReadHis>();
        private ResourceManager m_R = null;
        private AppPara m_App = null;
        private MainForm m_Main = null;

        /// <summary>
        /// main: the main window; mpMain: the open group; dRec: its meters (ProjectDB rows with Id
        /// and DBName), as the navigation tree holds them.
        /// </summary>
        public FrmGetHisData(MainForm main, ModProjectMain mpMain, DataTable dRec)
        {
            InitializeComponent();

            m_R = new ResourceManager(typeof(FrmGetHisData));
            LoadResource();

            m_Main = main;
            m_App = new AppPara();
            tbProPath.Text = mpMain.ShmPath;
            // The group name is the last segment of the path, as in FrmGetRealData.
            tbProName.Text = mpMain.ShmPath.Substring(mpMain.ShmPath.LastIndexOf("\\") + 1);
            QueryConditionListHead();
            InitList(dRec);

            // The default range is the last day up to now.
            DateTime now = DateTime.Now;
            dtStartDate.Value = now.AddDays(-1);
            dtStartTime.Value = now.AddDays(-1);
            dtEndDate.Value = now;
            dtEndTime.Value = now;
        }
        #endregion

        #region //资源加载
        public void LoadResource()
        {
            this.Text = m_R.GetString("GetHisData");
            lbProName.Text = m_R.GetString("lbProName");
            lbProKey.Text = m_R.GetString("lbProKey");
            GroupReadItems.Text = m_R.GetString("GroupReadItems");
            lbRecName.Text = m_R.GetString("lbRecName");
            groupPublic.Text = m_R.GetString("groupPublic");
            lbAI.Text = m_R.GetString("lbAI");
            btSet.Text = m_R.GetString("btSet");
            groupTime.Text = m_R.GetString("groupTime");
            lbStart.Text = m_R.GetString("lbStart");
            lbEnd.Text = m_R.GetString("lbEnd");
            btnClose.Text = m_R.GetString("btnClose");
            btnRead.Text = m_R.GetString("btnRead");
            btnSelALL.Text = m_R.GetString("btnSelALL");
        }
        #endregion

        #region //列表初始化
        public void QueryConditionListHead()
        {
            RecList.Columns.Clear();
            RecList.Columns.Add(m_R.GetString("ListRecName"), 120, HorizontalAlignment.Left);
            RecList.Columns.Add(m_R.GetString("ComType"), (RecList.Width - 120), HorizontalAlignment.Left);
        }

        /// <summary>
        /// Lists the meters whose MeterConfig.mdb exists, with their communication type (serial,
        /// network, or none for imported meters); the item Tag holds the ProjectDB Id. The ReadHis
        /// entry of each listed meter goes to list at the item's index (a new entry for a meter
        /// that has no ReadHis row yet).
        /// </summary>
        public void InitList(DataTable dt)
        {
            if (dt == null)
            {
                return;
            }
            List<ModReadHis> readInfo = BllReadHis.Instance().ListReadInfo(HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text, dt);
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                DataRow dr = dt.Rows[row];
                string[] linevalue = new string[2];
                if (File.Exists(tbProPath.Text + "\\" + dr["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH))
                {
                    linevalue[0] = dr["DBName"].ToString();
                    int result = -1;
                    try
                    {
                        result = BllMeterInfo.Instance().GetMeterComType(MeterConfigConn(linevalue[0]), linevalue[0]);
                    }
                    catch { }
                    if (result == 0)
                    {
                        linevalue[1] = m_R.GetString("Com");
                    }
                    else if (result == 1)
                    {
                        linevalue[1] = m_R.GetString("NET");
                    }
                    else
                    {
                        linevalue[1] = m_R.GetString("NOCom");
                    }
                    ListViewItem item = new ListViewItem(linevalue, 0);
                    item.Tag = dr["Id"];
                    RecList.Items.Add(item);
                    list.Add(readInfo[row]);
                }
            }
        }

        private string MeterConfigConn(string meterName)
        {
            return HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + "\\" + meterName + HIS_DB.METER_CONFIG_PATH;
        }

        private string ProjectConfigConn()
        {
            return HIS_DB.ACCESS_DB_DEFCONN + tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH;
        }
        #endregion

        #region //读取历史数据设置
        /// <summary>
        /// Writes the ReadHis row and the ProjectDB state of every listed meter. A checked meter
        /// with a communication type starts a fresh read (ReadState 0, Percent 0, channel 0) of
        /// begin..end over its AI channels, stored as history (ReadRealDataState 0); a meter
        /// without one is left out (-1). Unchecked meters get DBState 0, so the acquisition program
        /// skips them. Returns false when a database call fails.
        /// </summary>
        private bool HisReadSet(DateTime begin, DateTime end)
        {
            try
            {
                for (int i = 0; i < RecList.Items.Count; i++)
                {
                    ModReadHis readHis = list[i];
                    readHis.RecID = Convert.ToInt32(RecList.Items[i].Tag);
                    bool noComm = RecList.Items[i].SubItems[1].Text == m_R.GetString("NOCom");
                    bool isChecked = RecList.Items[i].Checked;
                    if (isChecked)
                    {
                        readHis.StartTime = begin.ToString("yyyy-MM-dd HH:mm:ss");
                        readHis.EndTime = end.ToString("yyyy-MM-dd HH:mm:ss");
                        readHis.ReadState = 0;
                        readHis.Percent = 0;
                        readHis.CurrentChl = 0;
                        readHis.ChNumber = GetAINum(RecList.Items[i].Text);
                        readHis.ReadCycle = READ_CYCLE_MINUTES;
                    }
                    readHis.ReadRealDataState = noComm ? -1 : 0;

                    if (BllReadHis.Instance().IsExsitRecord(ProjectConfigConn(), readHis.RecID))
                    {
                        BllReadHis.Instance().Update(ProjectConfigConn(), readHis);
                    }
                    else
                    {
                        BllReadHis.Instance().Add(ProjectConfigConn(), readHis);
                    }
                    BllProjectDB.Instance().updateProDBState(ProjectConfigConn(), RecList.Items[i].Text, isChecked ? 1 : 0);
                }
            }
            catch (Exception ex)
            {
                // Rows written before the failure stay changed, as in FrmGetRealData.
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "FrmGetHisData HisReadSet:" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The meter's AI channel count (MeterInfo.ChNumber); 8, the default of the AI box, when
        /// it is not set.
        /// </summary>
        private int GetAINum(string meterName)
        {
            try
            {
                int num = BllMeterInfo.Instance().GetAINum(MeterConfigConn(meterName), meterName);
                if (num > 0)
                {
                    return num;
                }
            }
            catch { }
            return 8;
        }
        #endregion

        #region //各控件事件
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 启动：checks the selection, the group database and the range, writes the read settings,
        /// refuses while an acquisition program runs, then starts it in HIS mode.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            if (RecList.CheckedItems.Count < 1)
            {
                MessageBox.Show(m_R.GetString("MsgInfo1"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!File.Exists(tbProPath.Text + HIS_DB.PROJECT_CONFIG_PATH))
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DateTime begin = dtStartDate.Value.Date + dtStartTime.Value.TimeOfDay;
            DateTime end = dtEndDate.Value.Date + dtEndTime.Value.TimeOfDay;
            // Whole seconds, as stored.
            begin = begin.AddTicks(-(begin.Ticks % TimeSpan.TicksPerSecond));
            end = end.AddTicks(-(end.Ticks % TimeSpan.TicksPerSecond));
            if (begin >= end)
            {
                MessageBox.Show(m_R.GetString("MsgTime"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    if (StartExe.IsAcquisition(p))
                    {
                        MessageBox.Show(m_R.GetString("MsgRun"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                catch { }
            }
            if (!HisReadSet(begin, end))
            {
                MessageBox.Show(m_R.GetString("MsgSetFail"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            try
            {
                processStartInfo.FileName = m_App.DirectoryPath + "\\Velmeto RT";
                // The last field is the language of the acquisition program: "1" Chinese, "0"
                // English, following this program's language.
                string langFlag = m_Main.g_AppPara.LangType == 0 ? "0" : "1";
                // For example "C:\P\Plant1,C:\App,HIS,1", quoted as in FrmGetRealData.
                processStartInfo.Arguments = "\"" + tbProPath.Text + "," + m_App.DirectoryPath + ",HIS," + langFlag + "\"";
                processStartInfo.WindowStyle = ProcessWindowStyle.Normal;
                this.Close();
                Process.Start(processStartInfo);
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgNotExist"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Shows the selected meter's name and AI channel count.
        /// </summary>
        private void RecList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RecList.SelectedItems.Count < 1)
            {
                tbRecName.Text = "";
                return;
            }
            tbRecName.Text = RecList.SelectedItems[0].Text;
            AINum.Text = GetAINum(tbRecName.Text).ToString();
        }

        /// <summary>
        /// The selection follows the check box, as in FrmGetRealData.
        /// </summary>
        private void RecList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            e.Item.Selected = e.Item.Checked;
        }

        /// <summary>
        /// 应用：stores the AI channel count (1 to 32) of the selected meter in its MeterInfo; it
        /// is the number of channels whose history is read.
        /// </summary>
        private void btSet_Click(object sender, EventArgs e)
        {
            if (RecList.SelectedItems.Count < 1)
            {
                MessageBox.Show(m_R.GetString("MsgSet1"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int num;
            if (!int.TryParse(AINum.Text.Trim(), out num) || num < 1 || num > 32)
            {
                AINum.Text = "32";
                MessageBox.Show(m_R.GetString("MsgInfo"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string meterName = RecList.SelectedItems[0].Text;
            try
            {
                BllMeterInfo.Instance().UpdateMeterInfoSate(MeterConfigConn(meterName), num);
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "FrmGetHisData btSet_Click:" + ex.Message);
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            MessageBox.Show(m_R.GetString("MsgSet"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void AINum_KeyPress(object sender, KeyPressEventArgs e)
        {
            HISCurrFun.CheckNumber(sender, e);
        }

        private void btnSelALL_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in RecList.Items)
            {
                item.Checked = true;
            }
        }
        #endregion
    }
}
