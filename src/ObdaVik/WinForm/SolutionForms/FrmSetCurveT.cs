using System;
using System.Resources;
using System.Windows.Forms;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 打印标题设置：对比曲线打印前输入曲线图的标题。
    /// On OK the title is put on the chart, which FrmMulCurve then prints through the print
    /// preview and clears again afterwards.
    /// </summary>
    public partial class FrmSetCurveT : Form
    {
        private FrmMulCurve m_Curve = null;
        private ResourceManager m_R = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="frm">对比曲线窗口；标题默认为其默认打印标题</param>
        public FrmSetCurveT(FrmMulCurve frm)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmSetCurveT));
            LoadResource();
            m_Curve = frm;
            txtTitle.Text = frm.DefaultPrintT;
        }

        public void LoadResource()
        {
            this.Text = m_R.GetString("FrmSetCurveT");
            this.lbTitle.Text = m_R.GetString("lbTitle");
            this.btnOK.Text = m_R.GetString("btnOK");
            this.btnCancel.Text = m_R.GetString("btnCancel");
        }

        /// <summary>
        /// 确定：标题写到曲线图上
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_Curve.zedGraphSingelY.GraphPane.Title.Text = txtTitle.Text.Trim();
            m_Curve.zedGraphSingelY.GraphPane.Title.IsVisible = true;
            m_Curve.zedGraphSingelY.Refresh();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
