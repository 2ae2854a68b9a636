using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using System.Data;
using Model.DB;
using Model.DB.MeterCfg;
using Bll.MeterCfg;
using UIManage;
namespace ObdaVik.WinForm.SolutionForms
{
    public class FrmAddLable : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lbLableTime;
        private System.Windows.Forms.Label lbLabel;
        private System.Windows.Forms.DateTimePicker dtLabelDate;
        private System.Windows.Forms.TextBox txtLabelName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DateTimePicker dtLabelTime;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Resources.ResourceManager m_Rm = null;
        private MainForm mainform = null;
        private AppPara m_AppPara = null;
        private SingleRectManage m_rManage = null;
        private ModMeDataMain MainMod = null;
        #region 添加标签

        public FrmAddLable(MainForm mainform,SingleRectManage reMange)
        {
            InitializeComponent();
            this.mainform = mainform;
            m_rManage = reMange;
            m_Rm = new System.Resources.ResourceManager(typeof(FrmAddLable));
            m_AppPara = mainform.g_AppPara;
            MainMod = m_rManage.GetfileConfig();
            if (mainform._Curve.frmChinfo.lbTime.Text != "")//游标有时间显示处于游标状态
            {
                this.dtLabelDate.Value
                    = Convert.ToDateTime(
                      Convert.ToDateTime(mainform._Curve.frmChinfo.lbTime.Text).ToString("yyyy-MM-dd HH:mm:ss"));
                this.dtLabelTime.Value
                    = Convert.ToDateTime(
                     Convert.ToDateTime(mainform._Curve.frmChinfo.lbTime.Text).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                this.dtLabelDate.Value
                    = Convert.ToDateTime(
                       System.DateTime.FromOADate(mainform._Curve.myPane.XAxis.Scale.Min)
                       .ToString("yyyy-MM-dd HH:mm:ss"));
                this.dtLabelTime.Value
                    = Convert.ToDateTime(
                      System.DateTime.FromOADate(mainform._Curve.myPane.XAxis.Scale.Min)
                      .ToString("yyyy-MM-dd HH:mm:ss"));
            }
            
           LoadResource();
        }


        public FrmAddLable(MainForm mainform, SingleRectManage reMange,DateTime dt)
        {
            InitializeComponent();
            this.mainform = mainform;
            m_rManage = reMange;
            m_Rm = new System.Resources.ResourceManager(typeof(FrmAddLable));
            m_AppPara = mainform.g_AppPara;
            MainMod = m_rManage.GetfileConfig();
             this.dtLabelDate.Value=dt;
             this.dtLabelTime.Value=dt;
           LoadResource();
        }
        #endregion


        #region 国际化
        /// <summary>
        /// 国际化
        /// </summary>
        public void LoadResource()
        {
            lbLableTime.Text = m_Rm.GetString("lbLableTime");
            lbLabel.Text = m_Rm.GetString("lbLabel");
            this.Text = m_Rm.GetString("AddLable");
            btnOk.Text = m_Rm.GetString("btnOk");
            groupBox1.Text = m_Rm.GetString("lblGroup");
            btnClose.Text = m_Rm.GetString("btnClose");
        }
        #endregion

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime RxTime = DateTime.Parse(this.dtLabelDate.Value.ToString("yyyy-MM-dd") + " " + this.dtLabelTime.Value.ToString("HH:mm:ss"));
                ModMeDataTag _Tag = new ModMeDataTag();
                if (this.txtLabelName.Text == "")
                {
                    MessageBox.Show(m_Rm.GetString("MsgInfo"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                _Tag.StartCount = mainform._Curve.StartCount;
                _Tag.EndCount = mainform._Curve.endCount;
                _Tag.TagTime = RxTime.ToString("yyyy-MM-dd HH:mm:ss");
                _Tag.TagInfo = this.txtLabelName.Text;
                _Tag.MeDataMainId = m_rManage.GetMainID()[0];
                int sid = BllMeDataTag.Instance().Add(HIS_DB.ACCESS_DB_DEFCONN + MainMod.RectPath + HIS_DB.METER_CONFIG_PATH, _Tag);
                if (sid > 0)
                {
                    MessageBox.Show(m_Rm.GetString("MsgAdd"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    string where = "CDate([TagTime])>=CDate('" + m_rManage.ListRect[0].meDataMain.SchBeginTime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    where += "  and CDate([TagTime])<=CDate('" + m_rManage.ListRect[0].meDataMain.SchEndTime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    m_rManage.Label = m_rManage.GetDataTag(HIS_DB.ACCESS_DB_DEFCONN + MainMod.RectPath + HIS_DB.METER_CONFIG_PATH, m_rManage.GetMainID()[0], where);
                    mainform._Curve.InitTag();
                    this.DialogResult = DialogResult.OK;
                    this.Dispose();
                }
            }
            catch
            {
            MessageBox.Show(m_Rm.GetString("MsgBreak"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);            
            }
        }

        /// <summary>
        /// 离开时间控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtLabelDate_Leave(object sender, EventArgs e)
        {
            DateTime RxTime = Convert.ToDateTime(this.dtLabelDate.Value.ToString("yyyy-MM-dd") + " " + this.dtLabelTime.Value.ToString("HH:mm:ss"));
            if (RxTime < m_rManage.ListRect[0].meDataMain.AllBeginTime || RxTime > m_rManage.ListRect[0].meDataMain.AllEndTime)
            {
                MessageBox.Show(m_Rm.GetString("MsgDate1"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.dtLabelDate.Value
                    = Convert.ToDateTime(
                    System.DateTime.FromOADate(mainform._Curve.myPane.XAxis.Scale.Max)
                    .ToString("yyyy-MM-dd HH:mm:ss"));
                this.dtLabelTime.Value
                    = Convert.ToDateTime(
                      System.DateTime.FromOADate(mainform._Curve.myPane.XAxis.Scale.Max)
                      .ToString("yyyy-MM-dd HH:mm:ss"));
                this.dtLabelDate.Focus();
            }
        }

       
        private void dtLabelTime_Leave(object sender, EventArgs e)
        {
            DateTime RxTime = Convert.ToDateTime(this.dtLabelDate.Value.ToString("yyyy-MM-dd") + " " + this.dtLabelTime.Value.ToString("HH:mm:ss"));
            if (RxTime < m_rManage.ListRect[0].meDataMain.AllBeginTime || RxTime > m_rManage.ListRect[0].meDataMain.AllEndTime)
            {
                MessageBox.Show(m_Rm.GetString("MsgDate1"), m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.dtLabelDate.Value
                      = Convert.ToDateTime(
                      System.DateTime.FromOADate(mainform._Curve.myPane.XAxis.Scale.Max)
                      .ToString("yyyy-MM-dd HH:mm:ss"));
                this.dtLabelTime.Value
                    = Convert.ToDateTime(
                      System.DateTime.FromOADate(mainform._Curve.myPane.XAxis.Scale.Max)
                      .ToString("yyyy-MM-dd HH:mm:ss"));
                this.dtLabelTime.Focus();
            }
        }



        private void dtLabelDate_ValueChanged(object sender, EventArgs e)
        {
        }
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbLableTime = new System.Windows.Forms.Label();
            this.lbLabel = new System.Windows.Forms.Label();
            this.dtLabelDate = new System.Windows.Forms.DateTimePicker();
            this.txtLabelName = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dtLabelTime = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbLableTime
            // 
            this.lbLableTime.AutoSize = true;
            this.lbLableTime.Location = new System.Drawing.Point(30, 25);
            this.lbLableTime.Name = "lbLableTime";
            this.lbLableTime.Size = new System.Drawing.Size(53, 12);
            this.lbLableTime.TabIndex = 0;
            this.lbLableTime.Text = "标签时间";
            // 
            // lbLabel
            // 
            this.lbLabel.AutoSize = true;
            this.lbLabel.Location = new System.Drawing.Point(30, 57);
            this.lbLabel.Name = "lbLabel";
            this.lbLabel.Size = new System.Drawing.Size(53, 12);
            this.lbLabel.TabIndex = 1;
            this.lbLabel.Text = "标签名称";
            // 
            // dtLabelDate
            // 
            this.dtLabelDate.CustomFormat = "yyyy-MM-dd";
            this.dtLabelDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtLabelDate.Location = new System.Drawing.Point(96, 22);
            this.dtLabelDate.Name = "dtLabelDate";
            this.dtLabelDate.Size = new System.Drawing.Size(105, 21);
            this.dtLabelDate.TabIndex = 1;
            this.dtLabelDate.ValueChanged += new System.EventHandler(this.dtLabelDate_ValueChanged);
            this.dtLabelDate.Leave += new System.EventHandler(this.dtLabelDate_Leave);
            // 
            // txtLabelName
            // 
            this.txtLabelName.Location = new System.Drawing.Point(96, 51);
            this.txtLabelName.MaxLength = 20;
            this.txtLabelName.Name = "txtLabelName";
            this.txtLabelName.Size = new System.Drawing.Size(216, 21);
            this.txtLabelName.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(126, 78);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(237, 78);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dtLabelTime
            // 
            this.dtLabelTime.CustomFormat = "HH:mm:ss";
            this.dtLabelTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtLabelTime.Location = new System.Drawing.Point(207, 22);
            this.dtLabelTime.Name = "dtLabelTime";
            this.dtLabelTime.ShowUpDown = true;
            this.dtLabelTime.Size = new System.Drawing.Size(105, 21);
            this.dtLabelTime.TabIndex = 2;
            this.dtLabelTime.Leave += new System.EventHandler(this.dtLabelTime_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbLableTime);
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.dtLabelTime);
            this.groupBox1.Controls.Add(this.btnOk);
            this.groupBox1.Controls.Add(this.dtLabelDate);
            this.groupBox1.Controls.Add(this.txtLabelName);
            this.groupBox1.Controls.Add(this.lbLabel);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(326, 112);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标签设定：";
            // 
            // FrmAddLable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 136);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddLable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加标签";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
