namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmLocationData
    {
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
            this.btnFind = new System.Windows.Forms.Button();
            this.txt = new System.Windows.Forms.TextBox();
            this.lblserch = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdoEndTime = new System.Windows.Forms.RadioButton();
            this.rdoStartTime = new System.Windows.Forms.RadioButton();
            this.lblUPorDown = new System.Windows.Forms.GroupBox();
            this.rdoDown = new System.Windows.Forms.RadioButton();
            this.rdoUp = new System.Windows.Forms.RadioButton();
            this.lblChNO = new System.Windows.Forms.Label();
            this.cmbChl = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.lblUPorDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(178, 125);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 6;
            this.btnFind.Text = "查找";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.button1_Click);
            // 
            // txt
            // 
            this.txt.Location = new System.Drawing.Point(80, 18);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(80, 21);
            this.txt.TabIndex = 1;
            // 
            // lblserch
            // 
            this.lblserch.AutoSize = true;
            this.lblserch.Location = new System.Drawing.Point(12, 21);
            this.lblserch.Name = "lblserch";
            this.lblserch.Size = new System.Drawing.Size(53, 12);
            this.lblserch.TabIndex = 2;
            this.lblserch.Text = "查找数值";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(281, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoEndTime);
            this.groupBox1.Controls.Add(this.rdoStartTime);
            this.groupBox1.Location = new System.Drawing.Point(12, 65);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(241, 36);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "开始位置：";
            this.groupBox1.Visible = false;
            // 
            // rdoEndTime
            // 
            this.rdoEndTime.AutoSize = true;
            this.rdoEndTime.Location = new System.Drawing.Point(136, 26);
            this.rdoEndTime.Name = "rdoEndTime";
            this.rdoEndTime.Size = new System.Drawing.Size(71, 16);
            this.rdoEndTime.TabIndex = 10;
            this.rdoEndTime.Text = "结束时间";
            this.rdoEndTime.UseVisualStyleBackColor = true;
            // 
            // rdoStartTime
            // 
            this.rdoStartTime.AutoSize = true;
            this.rdoStartTime.Checked = true;
            this.rdoStartTime.Location = new System.Drawing.Point(17, 26);
            this.rdoStartTime.Name = "rdoStartTime";
            this.rdoStartTime.Size = new System.Drawing.Size(71, 16);
            this.rdoStartTime.TabIndex = 9;
            this.rdoStartTime.TabStop = true;
            this.rdoStartTime.Text = "开始时间";
            this.rdoStartTime.UseVisualStyleBackColor = true;
            // 
            // lblUPorDown
            // 
            this.lblUPorDown.Controls.Add(this.rdoDown);
            this.lblUPorDown.Controls.Add(this.rdoUp);
            this.lblUPorDown.Location = new System.Drawing.Point(12, 49);
            this.lblUPorDown.Name = "lblUPorDown";
            this.lblUPorDown.Size = new System.Drawing.Size(340, 58);
            this.lblUPorDown.TabIndex = 3;
            this.lblUPorDown.TabStop = false;
            this.lblUPorDown.Text = "查找方向：";
            // 
            // rdoDown
            // 
            this.rdoDown.AutoSize = true;
            this.rdoDown.Checked = true;
            this.rdoDown.Location = new System.Drawing.Point(197, 26);
            this.rdoDown.Name = "rdoDown";
            this.rdoDown.Size = new System.Drawing.Size(71, 16);
            this.rdoDown.TabIndex = 5;
            this.rdoDown.TabStop = true;
            this.rdoDown.Text = "向下查询";
            this.rdoDown.UseVisualStyleBackColor = true;
            this.rdoDown.CheckedChanged += new System.EventHandler(this.rdoDown_CheckedChanged);
            // 
            // rdoUp
            // 
            this.rdoUp.AutoSize = true;
            this.rdoUp.Location = new System.Drawing.Point(68, 26);
            this.rdoUp.Name = "rdoUp";
            this.rdoUp.Size = new System.Drawing.Size(71, 16);
            this.rdoUp.TabIndex = 4;
            this.rdoUp.Text = "向上查询";
            this.rdoUp.UseVisualStyleBackColor = true;
            this.rdoUp.CheckedChanged += new System.EventHandler(this.rdoUp_CheckedChanged);
            // 
            // lblChNO
            // 
            this.lblChNO.AutoSize = true;
            this.lblChNO.Location = new System.Drawing.Point(185, 21);
            this.lblChNO.Name = "lblChNO";
            this.lblChNO.Size = new System.Drawing.Size(41, 12);
            this.lblChNO.TabIndex = 10;
            this.lblChNO.Text = "通道号";
            // 
            // cmbChl
            // 
            this.cmbChl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChl.FormattingEnabled = true;
            this.cmbChl.Location = new System.Drawing.Point(259, 18);
            this.cmbChl.Name = "cmbChl";
            this.cmbChl.Size = new System.Drawing.Size(80, 20);
            this.cmbChl.TabIndex = 2;
            this.cmbChl.SelectedIndexChanged += new System.EventHandler(this.cmbChl_SelectedIndexChanged);
            // 
            // FrmLocationData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 158);
            this.Controls.Add(this.cmbChl);
            this.Controls.Add(this.lblChNO);
            this.Controls.Add(this.lblUPorDown);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblserch);
            this.Controls.Add(this.txt);
            this.Controls.Add(this.btnFind);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLocationData";
            this.Text = "查找";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.lblUPorDown.ResumeLayout(false);
            this.lblUPorDown.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.TextBox txt;
        private System.Windows.Forms.Label lblserch;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoEndTime;
        private System.Windows.Forms.RadioButton rdoStartTime;
        private System.Windows.Forms.GroupBox lblUPorDown;
        private System.Windows.Forms.RadioButton rdoDown;
        private System.Windows.Forms.RadioButton rdoUp;
        private System.Windows.Forms.Label lblChNO;
        private System.Windows.Forms.ComboBox cmbChl;
    }
}
