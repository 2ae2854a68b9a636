/*
 * Edits the color of each horizontal Y axis one at a time and writes the whole set back to the
 * history configuration database. The constructor loads the axis rows for one language id into
 * YList and shows the first one. Navigation first copies the picture box color into the current
 * row, then moves CurrentIndex with wrap-around. OK and the default reset both save the full list,
 * then have the main window's curve rebuild its Y axes and compound channels before the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Bll;
using Model.DB.HisCfg;
using Assistant;
using ProManager;
using System.Resources;
using Bll.HisCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmMulYConfig : Form
    {
        private ResourceManager m_Rm = null;
        /// <summary>
        /// Wait form shown while the configuration is being saved.
        /// </summary>
        private WaitForm _wait = new WaitForm();
        /// <summary>
        /// 主窗体
        /// </summary>
        private MainForm mainForm = null;
        /// <summary>
        /// 数据交互层
        /// </summary>
        private BllYAxisConfig bll = new BllYAxisConfig();
        /// <summary>
        /// 集合
        /// </summary>
        private List<ModYAxisConfig> YList = null;
        /// <summary>
        /// Index into YList of the axis on screen; the wrap-around in the navigation handlers keeps
        /// it within 0..Count-1.
        /// </summary>
        public int CurrentIndex = 0;
        /// <summary>
        /// 判断显示第几条Y轴
        /// </summary>
        private int id = 0;

        public FrmMulYConfig(MainForm mainForm)
        {
            InitializeComponent();
            this.mainForm = mainForm;
            m_Rm = new ResourceManager(typeof(FrmMulYConfig));
            LoadResource();
            // The language id is taken from the localized cancel caption after LoadResource: the
            // text 取消 selects id 1 and anything else selects id 0. Only rows with that LanguageId
            // are loaded.
            if (btnCancel.Text == "取消")
            {
                id = 1;
            }
            else
            {
                id = 0;
            }
            YList = bll.GetList(mainForm.g_AppPara.HisConfigSqlConn, 0, "", "LanguageId=" + id, "");
            // InitYInfo(0) indexes YList directly, so at least one row is expected.
            InitYInfo(0);
        }

        public void LoadResource()
        {
            this.Text = m_Rm.GetString("MulYConfig");
            btnCancel.Text = m_Rm.GetString("btnCancel");
            btnLast.Text = m_Rm.GetString("btnLast");
            btnNext.Text = m_Rm.GetString("btnNext");
            btnOK.Text = m_Rm.GetString("btnOK");
            lbColor.Text = m_Rm.GetString("lbColor");
            btnDefault.Text = m_Rm.GetString("lbColor");
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="index">第几条Y轴</param>
        public void InitYInfo(int index)
        {
            groupYname.Text = YList[index].Yname;
            // The color is stored as a packed ARGB int and rebuilt with Color.FromArgb.
            picYcolor.BackColor = Color.FromArgb(YList[index].Color);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            // The shown color is saved into the current row before moving; otherwise a change made
            // with the color dialog would be lost on navigation.
            SetYAxisConfig(CurrentIndex);
            CurrentIndex--;
            // Stepping back from index 0 gives -1, which wraps to the last axis: with 3 axes, 0
            // goes to 2.
            if (CurrentIndex > -1)
            {
                InitYInfo(CurrentIndex);
                groupYname.Text = YList[CurrentIndex].Yname;
            }
            else
            {
                CurrentIndex = YList.Count - 1;
                InitYInfo(CurrentIndex);
                groupYname.Text = YList[CurrentIndex].Yname;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            SetYAxisConfig(CurrentIndex);
            CurrentIndex++;
            // Stepping past the last index wraps to 0: with 3 axes, 2 goes to 0.
            if (CurrentIndex < YList.Count)
            {
                InitYInfo(CurrentIndex);
                groupYname.Text = YList[CurrentIndex].Yname;
            }
            else
            {
                CurrentIndex = 0;
                InitYInfo(CurrentIndex);
                groupYname.Text = YList[CurrentIndex].Yname;
            }
        }

        private void picYcolor_Click(object sender, EventArgs e)
        {
            // Only an OK result changes the preview; the row itself takes the color when the user
            // navigates or saves.
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                picYcolor.BackColor = colorDialog1.Color;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            _wait.Show(m_Rm.GetString("MsgCfg"));
            // Captures the axis on screen, since the other axes were captured while navigating.
            SetYAxisConfig(CurrentIndex);
            YList[CurrentIndex].LanguageId = id;
            // Writes every row in YList, not just the current one.
            if (bll.Update(YList, mainForm.g_AppPara.HisConfigSqlConn))
            {
                MessageBox.Show(m_Rm.GetString("MsgOK"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The curve is rebuilt whether or not the update returned true.
            mainForm._Curve.InitMulY1(); //!< 加载完数据，设置横向Y轴的坐标详细参数
            mainForm._Curve.InitFrmchl();//!< 横向复合通道
            Close();
            _wait.Hide();
        }

        /// <summary>
        /// Returns 32 fixed ARGB values in axis order; on reset, entry i becomes the color of axis
        /// i.
        /// </summary>
        public List<int> GetDefaultY()
        {
            List<int> dy = new List<int>();
            dy.Add(-65536);
            dy.Add(-16776961);
            dy.Add(-16744448);
            dy.Add(-65408);
            dy.Add(-32768);
            dy.Add(-8355840);
            dy.Add(-12550016);
            dy.Add(-32513);
            dy.Add(-65536);
            dy.Add(-256);
            dy.Add(-8323328);
            dy.Add(-16711872);
            dy.Add(-16711681);
            dy.Add(-16744256);
            dy.Add(-8355648);
            dy.Add(-65281);
            dy.Add(-8372160);
            dy.Add(-32704);
            dy.Add(-16711936);
            dy.Add(-16744320);
            dy.Add(-16760704);
            dy.Add(-8355585);
            dy.Add(-8388544);
            dy.Add(-65408);
            dy.Add(-8388608);
            dy.Add(-32768);
            dy.Add(-16744448);
            dy.Add(-16744384);
            dy.Add(-16776961);
            dy.Add(-16777056);
            dy.Add(-8388480);
            dy.Add(-8388353);
            return dy;
        }

        /// <summary>
        /// 设置一个Y轴数据
        /// </summary>
        /// <param name="Index">第几条数据</param>
        public void SetYAxisConfig(int Index)
        {
            // Copies the picture box color into the given row as an ARGB int; nothing is written
            // to the database here.
            YList[Index].Color = picYcolor.BackColor.ToArgb();
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            _wait.Show(m_Rm.GetString("MsgCfg"));
            List<int> dy = GetDefaultY();
            // Each axis takes the value at its own position in the default list, and the list is
            // saved at once without waiting for OK.
            for (int i = 0; i < YList.Count; i++)
            {
                YList[i].Color = dy[i];
            }
            if (bll.Update(YList, mainForm.g_AppPara.HisConfigSqlConn))
            {
                MessageBox.Show(m_Rm.GetString("MsgOK"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            mainForm._Curve.InitMulY1(); //!< 加载完数据，设置横向Y轴的坐标详细参数
            mainForm._Curve.InitFrmchl();//!< 横向复合通道
            Close();
            _wait.Hide();
        }
    }
}
