/*
 * Shows a dialog for a meter's default sampling interval, history-read delay, real-time-read delay
 * and resend count, filled from a ModMeterInfo and written back into it on Confirm. The
 * constructor stores the meter info and the opening FrmRectInfo, then sets every caption from the
 * resource manager. The Load handler then fills the fields. Each text box passes its keys to a
 * shared check, and on Leave resets an out-of-range value to 2, so Confirm normally converts
 * in-range numbers before closing.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using ObdaVik.WinForm.SolutionForms;
namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmAdvance : Form
    {
        public FrmAdvance(Model.DB.MeterCfg.ModMeterInfo modMeterInfo,FrmRectInfo frm)
        {
            InitializeComponent();
          
            m_frm = frm;
            _modMeterInfo = modMeterInfo;
            // LoadResource reads m_R, so m_R must be created before that call.
            m_R = new ResourceManager(typeof(FrmAdvance));//实例化一个ResourceManager对象
            LoadResource();
        }

        //初始化,参数来源读取配置数据,如果没有就赋值默认数据.
        private void FrmAdvance_Load(object sender, EventArgs e)
        {
            // Index 3 (the item "4") is selected first; the saved ReSendTime text is applied at
            // the end of Load.
            cmbReSendTimes.SelectedIndex = 3;
            // Both delays are preset to 5 only when FrmRectInfo is creating a new rect and its
            // version combo shows one of the four listed versions; in every other case they come
            // from the meter info.
            if (m_frm.isCreatRect)
            {
                if (m_frm.cmbRecVertion.Text == "R4000" || m_frm.cmbRecVertion.Text == "C3000" || m_frm.cmbRecVertion.Text == "R3000"
                    || m_frm.cmbRecVertion.Text == "R5000")
                {
                    tbReadDelay.Text = "5";
                    tbReadRealDataDelay.Text = "5";
                }
                else
                {
                    tbReadDelay.Text = _modMeterInfo.DelayTime.ToString();
                    tbReadRealDataDelay.Text = _modMeterInfo.RealDataDelay.ToString();
                }
            }
            else
            {
                tbReadDelay.Text = _modMeterInfo.DelayTime.ToString();
                tbReadRealDataDelay.Text = _modMeterInfo.RealDataDelay.ToString();
            }
            cmbReSendTimes.Text = _modMeterInfo.ReSendTime.ToString();

            tbDef.Text = _modMeterInfo.DefSample.ToString();
        }

        // 界面加载函数.
        public void LoadResource()
        {
            // Replaces the captions set in InitializeComponent, using the form name or each
            // control's name as the resource key.
            this.Text = m_R.GetString("FrmAdvance");//为控件要显示的文本
            GroupPara.Text = m_R.GetString("GroupPara");
            lblRetryTimes.Text = m_R.GetString("lblRetryTimes");
            lblReadHis.Text = m_R.GetString("lblReadHis");
            lblReadDely.Text = m_R.GetString("lblReadDely");
            lblSample.Text = m_R.GetString("lblSample");
            btnCancel.Text = m_R.GetString("btnCancel");
            btConfirm.Text = m_R.GetString("btConfirm");

        }

        //参数定义
        private Model.DB.MeterCfg.ModMeterInfo _modMeterInfo = new Model.DB.MeterCfg.ModMeterInfo();
        /// <summary>
        /// Resource lookup for captions and message texts, created in the constructor.
        /// </summary>
        private ResourceManager m_R = null;
        /// <summary>
        /// Opening form; Load reads its isCreatRect flag and version combo text.
        /// </summary>
        private FrmRectInfo m_frm = null;

        /// <summary>
        /// 确定参数设置按钮.
        /// </summary>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            // Convert.ToInt16 throws on text that is not a number or is above 32767; the Leave
            // handlers keep both delays within 1–50.
            _modMeterInfo.DelayTime = Convert.ToInt16(tbReadDelay.Text.ToString());
            _modMeterInfo.RealDataDelay = Convert.ToInt16(tbReadRealDataDelay.Text.ToString());
            _modMeterInfo.DefSample = Convert.ToInt32(tbDef.Text.ToString());
            _modMeterInfo.ReSendTime = Convert.ToInt16(cmbReSendTimes.Text);
            this.Close();
        }

        //取消参数设置修改
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing to _modMeterInfo, so edits made in the dialog are dropped.
            this.Close();
            this.Dispose();
        }

        private void tbDef_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each KeyPress handler hands its key event to HISCurrFun.CheckNumber.
            HISCurrFun.CheckNumber(sender, e);
        }


        private void tbDef_Leave(object sender, EventArgs e)
        {
            try
            {
                // Accepts 1–20000; "0" or "25000" shows the message and resets the box to 2. Text
                // int.Parse cannot read, such as an empty box, throws and takes the catch path
                // with the same result.
                if (int.Parse(tbDef.Text) < 1 || int.Parse(tbDef.Text) > 20000)
                {
                    MessageBox.Show(m_R.GetString("MsgDefspan"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    tbDef.Text = "2";
                    return;
                }
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgDefspan"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                tbDef.Text = "2";
            }

        }

        private void tbReadDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            HISCurrFun.CheckNumber(sender, e);
        }

        private void tbReadDelay_Leave(object sender, EventArgs e)
        {
            try
            {
                // Same check with a range of 1–50: "51" resets to 2, "50" stays.
                if (int.Parse(tbReadDelay.Text) < 1 || int.Parse(tbReadDelay.Text) > 50)
                {
                    MessageBox.Show(m_R.GetString("MsgDefdelay"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    tbReadDelay.Text = "2";
                    return;
                }
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgDefdelay"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                tbReadDelay.Text = "2";
            }
        }

        private void tbReadRealDataDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            HISCurrFun.CheckNumber(sender, e);
        }

        private void tbReadRealDataDelay_Leave(object sender, EventArgs e)
        {
            try
            {
                // Same 1–50 check as the history delay, with its own message key.
                if (int.Parse(tbReadRealDataDelay.Text) < 1 || int.Parse(tbReadRealDataDelay.Text) > 50)
                {
                    MessageBox.Show(m_R.GetString("MsgDefRealdelay"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    tbReadRealDataDelay.Text = "2";
                    return;
                }
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgDefRealdelay"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                tbReadRealDataDelay.Text = "2";
            }
        }
    }
}
