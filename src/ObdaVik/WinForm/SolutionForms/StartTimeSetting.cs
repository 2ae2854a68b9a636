using System;
using System.Resources;
using System.Windows.Forms;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 对比起始时间：为加入对比的文件通道选择对比的起始时间。
    /// The time must lie within the file's own span; on OK the file window adds the checked
    /// channels with that start time (FrmFileInfoMange.InitCompareList).
    /// </summary>
    public partial class StartTimeSetting : Form
    {
        private FrmFileInfoMange m_FileInfo = null;
        private ResourceManager m_R = null;

        /// <summary>
        /// 文件的开始、结束时间
        /// </summary>
        private DateTime m_BeginTime;
        private DateTime m_EndTime;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="frm">文件信息管理窗口</param>
        /// <param name="startTime">默认的起始时间（文件开始时间）</param>
        /// <param name="strSD">文件开始时间文本</param>
        /// <param name="strED">文件结束时间文本</param>
        public StartTimeSetting(FrmFileInfoMange frm, DateTime startTime, string strSD, string strED)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(StartTimeSetting));
            LoadResource();
            m_FileInfo = frm;
            m_BeginTime = Convert.ToDateTime(strSD);
            m_EndTime = Convert.ToDateTime(strED);
            lblFileTime.Text = m_BeginTime.ToString("yyyy-MM-dd HH:mm:ss") + " --> " + m_EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            dtStartDate.Value = startTime;
            dtStartTime.Value = startTime;
        }

        public void LoadResource()
        {
            this.Text = m_R.GetString("StartTimeSetting");
            this.lbFileTime.Text = m_R.GetString("lbFileTime");
            this.lbStart.Text = m_R.GetString("lbStart");
            this.btnOK.Text = m_R.GetString("btnOK");
            this.btnCancel.Text = m_R.GetString("btnCancel");
        }

        /// <summary>
        /// 确定：起始时间须在文件的时间范围内
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Date and time come from two pickers and are joined into one value.
            DateTime start = DateTime.Parse(dtStartDate.Value.ToString("yyyy-MM-dd") + " " + dtStartTime.Value.ToString("HH:mm:ss"));
            // The pickers hold whole seconds, so the file start is compared without its
            // milliseconds.
            DateTime begin = m_BeginTime.AddMilliseconds(-m_BeginTime.Millisecond);
            if (start < begin || start > m_EndTime)
            {
                MessageBox.Show(m_R.GetString("MsgTimeRange"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            m_FileInfo.InitCompareList(start);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
