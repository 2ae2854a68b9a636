/*
 * A dialog that edits the multi-curve display settings: the Y-axis division count, the curve
 * background colour, the grid colour and whether the grid is shown. The constructor builds the
 * controls and loads localized captions. It then uses SingleRectManage to fetch a ModMulYConfig
 * record and copies its values into the controls. Until OK is pressed, the two colour boxes hold
 * the chosen colours only in their BackColor. btnOk_Click copies the controls back into that same
 * record, saves it through BllMulYConfig, and on success asks the owning FrmMulCurve to rebuild
 * its curve.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Bll.HisCfg;
using Model.DB;
using Model.DB.MeterCfg;
using UIManage;
using Model.DB.HisCfg;

#endregion

namespace ObdaVik.WinForm.SolutionForms
{
	/// <summary>
	/// 通道多次曲线信息设置
	/// </summary>
	public class FrmMulFileInfo : Form
	{
		private IContainer components = null;

		/// <summary>
		/// Supplies both the file list and the configuration record; it must be assigned before
		/// either is fetched.
		/// </summary>
		private SingleRectManage m_rManage = null;
		private List<ModMeGroupDtl> listCfg = null;
		/// <summary>
		/// Owning curve form; its InitCurve is called only after a successful save.
		/// </summary>
		public FrmMulCurve cr = null;
		/// <summary>
		/// Loaded by InitForm and edited in place by btnOk_Click, so both methods work on the same
		/// object.
		/// </summary>
		public ModMulYConfig mod = null;

		private GroupBox GroupCurveSetting;
		private CheckBox isYsingleShowGrid;
		private PictureBox GridYsingleColor;
		private Label lbGridColor;
		private PictureBox GraphYsingleBackColor;
		private Label lbCurveBackColor;
		private GroupBox GroupYsetting;
		private Label lbYGridNumber;
		private TextBox tbYSingleRecord;
		private ColorDialog colorDlgBackColor;
		private Button btnCancel;
		private Button btnOk;
		private Button btnDefault;

		/// <summary>
		/// Created in the constructor rather than as a field initializer, so any caption lookup
		/// before that assignment would find it null.
		/// </summary>
		private ResourceManager m_R = null;

		public FrmMulFileInfo(FrmMulCurve cur, SingleRectManage mr)
		{
			this.InitializeComponent();
			// The resource lookups that follow need this manager to exist before LoadResource
			// runs; it is keyed on this form's type.
			m_R = new ResourceManager(typeof(FrmMulFileInfo));
			this.LoadResource();
			// Assigned before GetMulFilecfgFileInfo and InitForm, which both call through it.
			this.m_rManage = mr;
			this.cr = cur;
			this.listCfg = this.m_rManage.GetMulFilecfgFileInfo();
			this.InitForm();
		}

		public void LoadResource()
		{
			this.Text = m_R.GetString("MulFileInfo");

			GroupYsetting.Text = m_R.GetString("GroupYsetting");
			lbYGridNumber.Text = m_R.GetString("lbYGridNumber");

			GroupCurveSetting.Text = m_R.GetString("GroupCurveSetting");
			lbCurveBackColor.Text = m_R.GetString("lbCurveBackColor");
			lbGridColor.Text = m_R.GetString("lbGridColor");
			isYsingleShowGrid.Text = m_R.GetString("isYsingleShowGrid");

			btnOk.Text = m_R.GetString("btnOk");
			btnCancel.Text = m_R.GetString("btnCancel");
			btnDefault.Text = m_R.GetString("btnDefault");
		}

		public void InitForm()
		{
			// If no configuration comes back, mod stays null and the controls keep their designer
			// defaults; btnOk_Click then dereferences mod without a check.
			mod = this.m_rManage.GetMulFileConfig();
			if (mod != null)
			{
				tbYSingleRecord.Text = mod.YGrid.ToString();
				// Colours are stored as ARGB integers, and FromArgb and ToArgb convert both ways;
				// for example, opaque black is -16777216.
				this.GridYsingleColor.BackColor = Color.FromArgb(mod.GridColor);
				this.GraphYsingleBackColor.BackColor = Color.FromArgb(mod.BackColor);

				// ShowGrid is stored inverted: 0 means the grid is shown and 1 means hidden.
				// btnOk_Click writes the same mapping back.
				if (mod.ShowGrid == 0)
				{
					isYsingleShowGrid.Checked = true;
				}
				else
				{
					isYsingleShowGrid.Checked = false;
				}
			}
		}


		/// <summary>
		/// Both colour boxes share one ColorDialog. Cancelling leaves the box colour as it was.
		/// </summary>
		private void GraphYsingleBackColor_Click(object sender, EventArgs e)
		{
			if (colorDlgBackColor.ShowDialog() == DialogResult.OK)
			{
				GraphYsingleBackColor.BackColor = colorDlgBackColor.Color;
			}
		}

		private void GridYsingleColor_Click(object sender, EventArgs e)
		{
			if (colorDlgBackColor.ShowDialog() == DialogResult.OK)
			{
				GridYsingleColor.BackColor = colorDlgBackColor.Color;
			}
		}

		/// <summary>
		/// Wired to btnCancel. Closing discards edits, because mod is changed only in btnOk_Click.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// These fields are written into mod before the update runs, so after a failed update
			// mod already holds the edited values.
			mod.GridColor = GridYsingleColor.BackColor.ToArgb();
			// Only digits get past the KeyPress filter, but an empty box still reaches int.Parse
			// here. The Leave handler keeps the value within 1 to 100.
			mod.YGrid = int.Parse(tbYSingleRecord.Text);
			mod.ShowGrid = this.isYsingleShowGrid.Checked ? 0 : 1;
			mod.BackColor = this.GraphYsingleBackColor.BackColor.ToArgb();
			// The curve is redrawn and the dialog closed only when the database update succeeds;
			// on failure the dialog stays open with the edited values.
			if (((Bll.Base.HisCfg.BllMulYConfig)BllMulYConfig.Instance()).Update(HIS_DB.GetHisSqlConn(), mod))
			{
				cr.InitCurve();
				this.Close();
			}
		}

		private void btnDefault_Click(object sender, EventArgs e)
		{
			// Only the controls change here. Nothing is saved until OK is pressed.
			tbYSingleRecord.Text = Assistant.DEF_MULCURVE_PARA_SETTING.YGRID.ToString();
			GridYsingleColor.BackColor = Color.FromArgb(Assistant.DEF_MULCURVE_PARA_SETTING.GRID_COLOR);
			GraphYsingleBackColor.BackColor = Color.FromArgb(Assistant.DEF_MULCURVE_PARA_SETTING.BACK_COLOR);
			// Restoring defaults unchecks the box, which saves as ShowGrid = 1, so the grid is
			// hidden.
			isYsingleShowGrid.Checked = false;
		}

		private void isYsingleShowGrid_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void tbYSingleRecord_KeyPress(object sender, KeyPressEventArgs e)
		{
			HISCurrFun.CheckNumber(sender, e);
		}

		/// <summary>
		/// Any value outside 1 to 100, or text that does not parse, is replaced with 10 after a
		/// message. Parsing as int means a value such as 5.5 is also replaced, so btnOk_Click
		/// can parse it.
		/// </summary>
		private void tbYSingleRecord_Leave(object sender, EventArgs e)
		{
			try
			{
				int YGrid = int.Parse(tbYSingleRecord.Text.Trim());
				if (YGrid < 1 || YGrid > 100)
				{
					MessageBox.Show(
						m_R.GetString("MsgYErro"),
						m_R.GetString("MsgTip"),
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					tbYSingleRecord.Text = "10";
					return;
				}
			}
			catch
			{
				MessageBox.Show(
					m_R.GetString("MsgYErro"),
					m_R.GetString("MsgTip"),
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				tbYSingleRecord.Text = "10";
				return;
			}
		}

		#region code

		/// <summary>
		/// Releases the designer component container when there is one, then lets the base form
		/// dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.GroupCurveSetting = new System.Windows.Forms.GroupBox();
            this.isYsingleShowGrid = new System.Windows.Forms.CheckBox();
            this.GridYsingleColor = new System.Windows.Forms.PictureBox();
            this.lbGridColor = new System.Windows.Forms.Label();
            this.GraphYsingleBackColor = new System.Windows.Forms.PictureBox();
            this.lbCurveBackColor = new System.Windows.Forms.Label();
            this.GroupYsetting = new System.Windows.Forms.GroupBox();
            this.lbYGridNumber = new System.Windows.Forms.Label();
            this.tbYSingleRecord = new System.Windows.Forms.TextBox();
            this.colorDlgBackColor = new System.Windows.Forms.ColorDialog();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.GroupCurveSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridYsingleColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphYsingleBackColor)).BeginInit();
            this.GroupYsetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupCurveSetting
            // 
            this.GroupCurveSetting.Controls.Add(this.isYsingleShowGrid);
            this.GroupCurveSetting.Controls.Add(this.GridYsingleColor);
            this.GroupCurveSetting.Controls.Add(this.lbGridColor);
            this.GroupCurveSetting.Controls.Add(this.GraphYsingleBackColor);
            this.GroupCurveSetting.Controls.Add(this.lbCurveBackColor);
            this.GroupCurveSetting.Location = new System.Drawing.Point(18, 74);
            this.GroupCurveSetting.Name = "GroupCurveSetting";
            this.GroupCurveSetting.Size = new System.Drawing.Size(337, 78);
            this.GroupCurveSetting.TabIndex = 2;
            this.GroupCurveSetting.TabStop = false;
            this.GroupCurveSetting.Text = "曲线设置：";
            // 
            // isYsingleShowGrid
            // 
            this.isYsingleShowGrid.AutoSize = true;
            this.isYsingleShowGrid.Location = new System.Drawing.Point(34, 55);
            this.isYsingleShowGrid.Name = "isYsingleShowGrid";
            this.isYsingleShowGrid.Size = new System.Drawing.Size(72, 16);
            this.isYsingleShowGrid.TabIndex = 3;
            this.isYsingleShowGrid.Text = "显示栅格";
            this.isYsingleShowGrid.UseVisualStyleBackColor = true;
            this.isYsingleShowGrid.CheckedChanged += new System.EventHandler(this.isYsingleShowGrid_CheckedChanged);
            // 
            // GridYsingleColor
            // 
            this.GridYsingleColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.GridYsingleColor.Location = new System.Drawing.Point(256, 24);
            this.GridYsingleColor.Name = "GridYsingleColor";
            this.GridYsingleColor.Size = new System.Drawing.Size(61, 19);
            this.GridYsingleColor.TabIndex = 9;
            this.GridYsingleColor.TabStop = false;
            this.GridYsingleColor.Click += new System.EventHandler(this.GridYsingleColor_Click);
            // 
            // lbGridColor
            // 
            this.lbGridColor.AutoSize = true;
            this.lbGridColor.Location = new System.Drawing.Point(198, 29);
            this.lbGridColor.Name = "lbGridColor";
            this.lbGridColor.Size = new System.Drawing.Size(41, 12);
            this.lbGridColor.TabIndex = 8;
            this.lbGridColor.Text = "栅格色";
            // 
            // GraphYsingleBackColor
            // 
            this.GraphYsingleBackColor.BackColor = System.Drawing.Color.Black;
            this.GraphYsingleBackColor.Location = new System.Drawing.Point(111, 24);
            this.GraphYsingleBackColor.Name = "GraphYsingleBackColor";
            this.GraphYsingleBackColor.Size = new System.Drawing.Size(61, 19);
            this.GraphYsingleBackColor.TabIndex = 7;
            this.GraphYsingleBackColor.TabStop = false;
            this.GraphYsingleBackColor.Click += new System.EventHandler(this.GraphYsingleBackColor_Click);
            // 
            // lbCurveBackColor
            // 
            this.lbCurveBackColor.AutoSize = true;
            this.lbCurveBackColor.Location = new System.Drawing.Point(32, 29);
            this.lbCurveBackColor.Name = "lbCurveBackColor";
            this.lbCurveBackColor.Size = new System.Drawing.Size(65, 12);
            this.lbCurveBackColor.TabIndex = 6;
            this.lbCurveBackColor.Text = "曲线背景色";
            // 
            // GroupYsetting
            // 
            this.GroupYsetting.Controls.Add(this.lbYGridNumber);
            this.GroupYsetting.Controls.Add(this.tbYSingleRecord);
            this.GroupYsetting.Location = new System.Drawing.Point(18, 12);
            this.GroupYsetting.Name = "GroupYsetting";
            this.GroupYsetting.Size = new System.Drawing.Size(336, 56);
            this.GroupYsetting.TabIndex = 0;
            this.GroupYsetting.TabStop = false;
            this.GroupYsetting.Text = "Y轴显示方式：";
            // 
            // lbYGridNumber
            // 
            this.lbYGridNumber.AutoSize = true;
            this.lbYGridNumber.Location = new System.Drawing.Point(32, 25);
            this.lbYGridNumber.Name = "lbYGridNumber";
            this.lbYGridNumber.Size = new System.Drawing.Size(59, 12);
            this.lbYGridNumber.TabIndex = 7;
            this.lbYGridNumber.Text = "Y轴分度值";
            // 
            // tbYSingleRecord
            // 
            this.tbYSingleRecord.Location = new System.Drawing.Point(111, 20);
            this.tbYSingleRecord.Name = "tbYSingleRecord";
            this.tbYSingleRecord.Size = new System.Drawing.Size(68, 21);
            this.tbYSingleRecord.TabIndex = 1;
            this.tbYSingleRecord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbYSingleRecord_KeyPress);
            this.tbYSingleRecord.Leave += new System.EventHandler(this.tbYSingleRecord_Leave);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(279, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.button5_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(148, 170);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(17, 170);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(75, 23);
            this.btnDefault.TabIndex = 4;
            this.btnDefault.Text = "恢复默认";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // FrmMulFileInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 210);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.GroupCurveSetting);
            this.Controls.Add(this.GroupYsetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMulFileInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "信息设置";
            this.GroupCurveSetting.ResumeLayout(false);
            this.GroupCurveSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridYsingleColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphYsingleBackColor)).EndInit();
            this.GroupYsetting.ResumeLayout(false);
            this.GroupYsetting.PerformLayout();
            this.ResumeLayout(false);
        }

		#endregion
	}
}
