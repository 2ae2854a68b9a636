using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Model.DB;

namespace ObdaVik.WinForm
{
    /// <summary>
    /// 启动画面：主窗体加载时显示程序名称、版本和“正在启动”，打开首页前隐藏。
    /// The start-up screen. MainForm_Load shows it and timer1_Tick hides it once the start page
    /// opens. The texts come from the app config (SoftName, Edition, CompanyName) and from this
    /// form's resources in the language the caller asks for.
    /// </summary>
    public partial class Splash : Form
    {
        private ResourceManager m_R = null;

        /// <summary>
        /// chinese: true for the Chinese texts (the neutral resources), false for the English
        /// ones. MainForm passes false when its own resources are the English ones.
        /// </summary>
        public Splash(bool chinese)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(Splash));
            LoadResource(chinese ? CultureInfo.InvariantCulture : new CultureInfo("en"));
        }

        /// <summary>
        /// Sets the texts in the given culture; the invariant culture gives the neutral (Chinese)
        /// resources.
        /// </summary>
        private void LoadResource(CultureInfo culture)
        {
            lblSoftName.Text = (ConfigAppCode.SOFTNAME ?? string.Empty).Trim();
            lblEdition.Text = m_R.GetString("lblEdition", culture) + ConfigAppCode.EDITION;
            lblLoading.Text = m_R.GetString("lblLoading", culture);
            lblCompany.Text = ConfigAppCode.COMPANY_NAME;
        }
    }
}
