/*
 * Prompts for a new file name in a small fixed dialog that starts with the current name filled in.
 * The caller reads the public txtFileName once the dialog returns OK. Captions come from resources
 * after the controls exist. The OK handler accepts only a trimmed, non-empty name without an
 * apostrophe.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace ObdaVik.WinForm.SolutionForms
{
    public class FrmReNameFile : System.Windows.Forms.Form
    {
        #region 资源加载

        /// <summary>
        /// Replaces the designer's default captions with strings from this form's resource set.
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_R.GetString("FrmReNameFile");
            lblFileName.Text = m_R.GetString("lblFileName");
            btnOK.Text = m_R.GetString("btnOK");
            btnCancel.Text = m_R.GetString("btnCancel");
        }

        #endregion
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.TextBox txtFileName;

        private System.Resources.ResourceManager m_R = null;

        #region 构造函数
        /// <summary>
        /// InitializeComponent must run before LoadResource, which writes into the controls it
        /// creates. DialogResult starts as Cancel, and btnOK_Click is the only place that sets OK.
        /// </summary>
        public FrmReNameFile(string FileName)
        {
            this.InitializeComponent();

            m_R = new ResourceManager(typeof(FrmReNameFile));
            LoadResource();

            this.txtFileName.Text = FileName;
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rejects an empty or whitespace-only name, or one that contains an apostrophe, with a
        /// message and leaves the dialog open. Otherwise it sets OK, which closes a form shown
        /// modally.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtFileName.Text.Trim() == string.Empty)
            {
                MessageBox.Show(m_R.GetString("MsgNULL"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (txtFileName.Text.Trim().Contains("'"))
            {
                MessageBox.Show(m_R.GetString("MsgFlag"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult = DialogResult.OK;            
        }

        #region Windows Form 设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(12, 24);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(53, 12);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "文件名称";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(81, 21);
            this.txtFileName.MaxLength = 25;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(156, 21);
            this.txtFileName.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(274, 19);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(373, 19);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmReNameFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 59);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblFileName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmReNameFile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "重命名文件名称";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
