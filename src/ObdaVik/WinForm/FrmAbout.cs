using System;
using System.Resources;
using System.Windows.Forms;
using Model.DB;

namespace ObdaVik.WinForm
{
    /// <summary>
    /// 关于：显示程序名称、版本号、版权信息（帮助菜单“关于”及工具栏“关于”打开）。
    /// The About box. The program name, version and company come from the app config (SoftName,
    /// Edition, CompanyName: ConfigAppCode), the same values as the main window title.
    /// </summary>
    public partial class FrmAbout : Form
    {
        private ResourceManager m_R = null;

        public FrmAbout()
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmAbout));
            LoadResource();
        }

        /// <summary>
        /// 加载资源
        /// </summary>
        public void LoadResource()
        {
            // SoftName may end in a space ("ObdaVik "), as the window title is SoftName + Edition.
            string softName = (ConfigAppCode.SOFTNAME ?? string.Empty).Trim();
            this.Text = m_R.GetString("FrmAbout") + softName;
            lblSoftName.Text = softName;
            lblDescription.Text = m_R.GetString("lblDescription");
            // For example "版本：7.4".
            lblVersion.Text = m_R.GetString("lblVersion") + ConfigAppCode.EDITION;
            lblCopyright.Text = string.Format(m_R.GetString("lblCopyright"), ConfigAppCode.COMPANY_NAME);
            btnOK.Text = m_R.GetString("btnOK");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
