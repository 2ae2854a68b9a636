/*
 * A dialog for the single-record view that sets how channels are named and how many records each
 * page holds. The constructor copies ViewModel and ShowModel from the MulInfo of the
 * SingleRectManage it receives into radio buttons, and OK writes them back into that same object,
 * so the caller sees the changes through its own manager. The page count is kept in application
 * settings, not in MulInfo. Load fills its box from PageCount, Leave checks the value and saves it
 * at once, and OK saves it again along with RunPageCount.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using UIManage;

namespace ObdaVik.WinForm.SolutionForms
{
	/// <summary>
	/// 单记录时，通道显示设置
	/// </summary>
	public class FrmMulSet : Form
	{
		/// <summary>
		/// FrmMulSet类的构造函数
		/// </summary>
		/// <param name="manage"></param>
		public FrmMulSet(SingleRectManage manage)
		{
			// Controls must exist before InitForms sets them. LoadResource runs last but only
			// changes captions, so the checked states stay as set.
			InitializeComponent();
			// Must be set before InitForms, which reads MulInfo through it.
			m_RManger = manage;
			InitForms();
			// FrmMulSet_Activated also moves focus to OK each time the form is activated.
			btnOK.Focus();
			this.LoadResource();
		}

		private void LoadResource()
		{
			// m_R is a field initializer, so it already exists when the constructor body calls
			// this method.
			this.Text = m_R.GetString("this");
			groupName.Text = m_R.GetString("groupName");
			rdoTag.Text = m_R.GetString("rdoTag");
			rdoDesc.Text = m_R.GetString("rdoDesc");
			rdoDef.Text = m_R.GetString("rdoDef");
			btnCancel.Text = m_R.GetString("btnCancel");
			btnOK.Text = m_R.GetString("btnOK");
			lblCount.Text = m_R.GetString("lblCount");
		}
		

		/// <summary>
		/// 初始化显示设置界面
		/// </summary>
		public void InitForms()
		{
			// ViewModel 0 selects paged display; any other value selects one-page display.
			if( m_RManger.MulInfo.ViewModel == 0)
			{
				rdoMulPage.Checked = true;
			}
			else
				rdoOnePage.Checked = true;

			// ShowModel values: 3 selects custom names, 2 descriptions, 0 tags. For any other
			// value no button is checked here, so the designer default (tag) stays selected.
			if( m_RManger.MulInfo.ShowModel == 3)
            {
              rdoDef.Checked = true;
            }
			if( m_RManger.MulInfo.ShowModel == 2)
            {
              rdoDesc.Checked = true;
            }

			if( m_RManger.MulInfo.ShowModel == 0)
				rdoTag.Checked = true;
			

			// Load sets this box again from the same setting.
			this.txtPageCount.Text = global::ObdaVik.WinForm.Properties.Settings.Default.PageCount.ToString();
		}


		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The view-mode group is hidden in the designer, so unless the stored ViewModel is
			// nonzero this always writes 0 (multi-page).
			if( this.rdoOnePage.Checked)
			{
				this.m_RManger.MulInfo.ViewModel = 1;
			}
			else
				this.m_RManger.MulInfo.ViewModel = 0;

			// Uses the same codes as InitForms. The three buttons share groupName and rdoTag
			// starts checked, so one button is checked and exactly one branch assigns.
			if( this.rdoDef.Checked)
            {
              this.m_RManger.MulInfo.ShowModel = 3;
            }
			if( this.rdoDesc.Checked)
            {
              this.m_RManger.MulInfo.ShowModel = 2;
            }

			if(this.rdoTag.Checked)
				this.m_RManger.MulInfo.ShowModel = 0;

			// RunPageCount is kept equal to PageCount so that the saved value takes effect at once
			// as well as on the next start.
			Properties.Settings.Default.PageCount = int.Parse(this.txtPageCount.Text.ToString());
			Properties.Settings.Default.RunPageCount = Properties.Settings.Default.PageCount;
			Properties.Settings.Default.Save();

			// When the form is shown with ShowDialog, setting DialogResult closes it, so no Close
			// call is needed here.
			this.DialogResult = DialogResult.OK;
		}

		private void FrmMulSet_Activated(object sender, EventArgs e)
		{
			this.btnOK.Focus();
		}

		private void txtPageCount_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Key code 8 is Backspace; only it and digits are accepted, so pasted text can still
			// hold other characters.
			if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Values below 1800, or text that does not parse, are reset to 3600. Values above 60000
		/// only produce a warning and are still kept. Either way the value is saved straight away,
		/// even if the dialog is then cancelled.
		/// </summary>
		private void txtPageCount_Leave(object sender, EventArgs e)
		{
			try
			{
				int page = int.Parse(this.txtPageCount.Text.Trim());
				// For example, 1200 shows a message and becomes 3600, while 70000 shows a warning
				// and is kept as 70000.
				if (page < 1800)
				{
					MessageBox.Show(m_R.GetString("MsgCount"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					page = 3600;
					this.txtPageCount.Clear();
					this.txtPageCount.Text = page.ToString();
					// Focus returns to the box so the reset value is shown for editing.
					this.txtPageCount.Focus();
				}
				// This check is separate from the one above; a value reset to 3600 cannot reach
				// it.
				if (page > 60000)
				{
					MessageBox.Show(m_R.GetString("MsgPageCount"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				Properties.Settings.Default.PageCount = page;
				Properties.Settings.Default.Save();
			}
			catch
			{
				// int.Parse also throws when the digits exceed the int range, as with 99999999999,
				// so such input is reset to 3600 as well.
				MessageBox.Show(m_R.GetString("MsgCount"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtPageCount.Clear();
				this.txtPageCount.Text = "3600";
				Properties.Settings.Default.PageCount = 3600;
				Properties.Settings.Default.Save();
				this.txtPageCount.Focus();
			}
		}

		private void FrmMulSet_Load(object sender, EventArgs e)
		{
			// The page count is reloaded on Load, replacing the designer default of 3600 with the
			// saved setting.
			this.txtPageCount.Text = Properties.Settings.Default.PageCount.ToString();
		}

		#region code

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
			this.groupName = new System.Windows.Forms.GroupBox();
			this.rdoDef = new System.Windows.Forms.RadioButton();
			this.rdoDesc = new System.Windows.Forms.RadioButton();
			this.rdoTag = new System.Windows.Forms.RadioButton();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rdoOnePage = new System.Windows.Forms.RadioButton();
			this.rdoMulPage = new System.Windows.Forms.RadioButton();
			this.lblCount = new System.Windows.Forms.Label();
			this.txtPageCount = new System.Windows.Forms.TextBox();
			this.groupName.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupName
			// 
			this.groupName.Controls.Add(this.rdoDef);
			this.groupName.Controls.Add(this.rdoDesc);
			this.groupName.Controls.Add(this.rdoTag);
			this.groupName.Location = new System.Drawing.Point(12, 12);
			this.groupName.Name = "groupName";
			this.groupName.Size = new System.Drawing.Size(331, 59);
			this.groupName.TabIndex = 2;
			this.groupName.TabStop = false;
			this.groupName.Text = "通道显示名称：";
			// 
			// rdoDef
			// 
			this.rdoDef.AutoSize = true;
			this.rdoDef.Location = new System.Drawing.Point(226, 25);
			this.rdoDef.Name = "rdoDef";
			this.rdoDef.Size = new System.Drawing.Size(59, 16);
			this.rdoDef.TabIndex = 5;
			this.rdoDef.Text = "自定义";
			this.rdoDef.UseVisualStyleBackColor = true;
			// 
			// rdoDesc
			// 
			this.rdoDesc.AutoSize = true;
			this.rdoDesc.Location = new System.Drawing.Point(134, 25);
			this.rdoDesc.Name = "rdoDesc";
			this.rdoDesc.Size = new System.Drawing.Size(47, 16);
			this.rdoDesc.TabIndex = 4;
			this.rdoDesc.Text = "描述";
			this.rdoDesc.UseVisualStyleBackColor = true;
			// 
			// rdoTag
			// 
			this.rdoTag.AutoSize = true;
			this.rdoTag.Checked = true;
			this.rdoTag.Location = new System.Drawing.Point(37, 25);
			this.rdoTag.Name = "rdoTag";
			this.rdoTag.Size = new System.Drawing.Size(47, 16);
			this.rdoTag.TabIndex = 3;
			this.rdoTag.TabStop = true;
			this.rdoTag.Text = "通道";
			this.rdoTag.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(268, 87);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 22);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(179, 87);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 22);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rdoOnePage);
			this.groupBox2.Controls.Add(this.rdoMulPage);
			this.groupBox2.Location = new System.Drawing.Point(14, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(297, 48);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "查看模式：";
			this.groupBox2.Visible = false;
			// 
			// rdoOnePage
			// 
			this.rdoOnePage.AutoSize = true;
			this.rdoOnePage.Location = new System.Drawing.Point(156, 20);
			this.rdoOnePage.Name = "rdoOnePage";
			this.rdoOnePage.Size = new System.Drawing.Size(71, 16);
			this.rdoOnePage.TabIndex = 1;
			this.rdoOnePage.Text = "一屏显示";
			this.rdoOnePage.UseVisualStyleBackColor = true;
			this.rdoOnePage.Visible = false;
			// 
			// rdoMulPage
			// 
			this.rdoMulPage.AutoSize = true;
			this.rdoMulPage.Checked = true;
			this.rdoMulPage.Location = new System.Drawing.Point(38, 21);
			this.rdoMulPage.Name = "rdoMulPage";
			this.rdoMulPage.Size = new System.Drawing.Size(71, 16);
			this.rdoMulPage.TabIndex = 0;
			this.rdoMulPage.TabStop = true;
			this.rdoMulPage.Text = "分页显示";
			this.rdoMulPage.UseVisualStyleBackColor = true;
			// 
			// lblCount
			// 
			this.lblCount.AutoSize = true;
			this.lblCount.Location = new System.Drawing.Point(12, 92);
			this.lblCount.Name = "lblCount";
			this.lblCount.Size = new System.Drawing.Size(65, 12);
			this.lblCount.TabIndex = 50;
			this.lblCount.Text = "每页记录数";
			// 
			// txtPageCount
			// 
			this.txtPageCount.Location = new System.Drawing.Point(86, 88);
			this.txtPageCount.Name = "txtPageCount";
			this.txtPageCount.Size = new System.Drawing.Size(59, 21);
			this.txtPageCount.TabIndex = 49;
			this.txtPageCount.Text = "3600";
			this.txtPageCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageCount_KeyPress);
			this.txtPageCount.Leave += new System.EventHandler(this.txtPageCount_Leave);
			// 
			// FrmMulSet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(355, 129);
			this.Controls.Add(this.lblCount);
			this.Controls.Add(this.txtPageCount);
			this.Controls.Add(this.groupName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmMulSet";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "显示设置";
			this.Activated += new System.EventHandler(this.FrmMulSet_Activated);
			this.Load += new System.EventHandler(this.FrmMulSet_Load);
			this.groupName.ResumeLayout(false);
			this.groupName.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private IContainer components = null;

		private GroupBox groupName;
		private RadioButton rdoDef;
		private RadioButton rdoDesc;
		private RadioButton rdoTag;
		private Button btnCancel;
		private Button btnOK;
		private GroupBox groupBox2;
		private RadioButton rdoOnePage;
		private RadioButton rdoMulPage;
		private Label lblCount;
		private TextBox txtPageCount;

		/// <summary>
		/// Public and set by the constructor; its MulInfo is shared with the caller that created
		/// the dialog.
		/// </summary>
		public SingleRectManage m_RManger = null;
		private ResourceManager m_R = new ResourceManager(typeof(FrmMulSet));

		#endregion
	}
}
