namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmAdvance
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
            this.GroupPara = new System.Windows.Forms.GroupBox();
            this.tbDef = new System.Windows.Forms.TextBox();
            this.cmbReSendTimes = new System.Windows.Forms.ComboBox();
            this.lblRetryTimes = new System.Windows.Forms.Label();
            this.lblSample = new System.Windows.Forms.Label();
            this.lblReadHis = new System.Windows.Forms.Label();
            this.tbReadRealDataDelay = new System.Windows.Forms.TextBox();
            this.tbReadDelay = new System.Windows.Forms.TextBox();
            this.lblReadDely = new System.Windows.Forms.Label();
            this.btConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.GroupPara.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupPara
            // 
            this.GroupPara.Controls.Add(this.tbDef);
            this.GroupPara.Controls.Add(this.cmbReSendTimes);
            this.GroupPara.Controls.Add(this.lblRetryTimes);
            this.GroupPara.Controls.Add(this.lblSample);
            this.GroupPara.Controls.Add(this.lblReadHis);
            this.GroupPara.Controls.Add(this.tbReadRealDataDelay);
            this.GroupPara.Controls.Add(this.tbReadDelay);
            this.GroupPara.Controls.Add(this.lblReadDely);
            this.GroupPara.Location = new System.Drawing.Point(12, 12);
            this.GroupPara.Name = "GroupPara";
            this.GroupPara.Size = new System.Drawing.Size(500, 87);
            this.GroupPara.TabIndex = 33;
            this.GroupPara.TabStop = false;
            this.GroupPara.Text = "参数设置：";
            // 
            // tbDef
            // 
            this.tbDef.Location = new System.Drawing.Point(199, 18);
            this.tbDef.Name = "tbDef";
            this.tbDef.Size = new System.Drawing.Size(36, 21);
            this.tbDef.TabIndex = 1;
            this.tbDef.Text = "2";
            this.tbDef.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDef_KeyPress);
            this.tbDef.Leave += new System.EventHandler(this.tbDef_Leave);
            // 
            // cmbReSendTimes
            // 
            this.cmbReSendTimes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReSendTimes.FormattingEnabled = true;
            this.cmbReSendTimes.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cmbReSendTimes.Location = new System.Drawing.Point(199, 51);
            this.cmbReSendTimes.Name = "cmbReSendTimes";
            this.cmbReSendTimes.Size = new System.Drawing.Size(36, 20);
            this.cmbReSendTimes.TabIndex = 3;
            // 
            // lblRetryTimes
            // 
            this.lblRetryTimes.AutoSize = true;
            this.lblRetryTimes.Location = new System.Drawing.Point(6, 55);
            this.lblRetryTimes.Name = "lblRetryTimes";
            this.lblRetryTimes.Size = new System.Drawing.Size(53, 12);
            this.lblRetryTimes.TabIndex = 30;
            this.lblRetryTimes.Text = "重发次数";
            // 
            // lblSample
            // 
            this.lblSample.AutoSize = true;
            this.lblSample.Location = new System.Drawing.Point(6, 23);
            this.lblSample.Name = "lblSample";
            this.lblSample.Size = new System.Drawing.Size(95, 12);
            this.lblSample.TabIndex = 36;
            this.lblSample.Text = "默认采样间隔*ms";
            // 
            // lblReadHis
            // 
            this.lblReadHis.AutoSize = true;
            this.lblReadHis.Location = new System.Drawing.Point(248, 23);
            this.lblReadHis.Name = "lblReadHis";
            this.lblReadHis.Size = new System.Drawing.Size(107, 12);
            this.lblReadHis.TabIndex = 32;
            this.lblReadHis.Text = "读历史数据延时*ms";
            // 
            // tbReadRealDataDelay
            // 
            this.tbReadRealDataDelay.Location = new System.Drawing.Point(446, 51);
            this.tbReadRealDataDelay.Name = "tbReadRealDataDelay";
            this.tbReadRealDataDelay.Size = new System.Drawing.Size(44, 21);
            this.tbReadRealDataDelay.TabIndex = 4;
            this.tbReadRealDataDelay.Text = "2";
            this.tbReadRealDataDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbReadRealDataDelay_KeyPress);
            this.tbReadRealDataDelay.Leave += new System.EventHandler(this.tbReadRealDataDelay_Leave);
            // 
            // tbReadDelay
            // 
            this.tbReadDelay.Location = new System.Drawing.Point(446, 18);
            this.tbReadDelay.Name = "tbReadDelay";
            this.tbReadDelay.Size = new System.Drawing.Size(44, 21);
            this.tbReadDelay.TabIndex = 2;
            this.tbReadDelay.Text = "2";
            this.tbReadDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbReadDelay_KeyPress);
            this.tbReadDelay.Leave += new System.EventHandler(this.tbReadDelay_Leave);
            // 
            // lblReadDely
            // 
            this.lblReadDely.AutoSize = true;
            this.lblReadDely.Location = new System.Drawing.Point(248, 55);
            this.lblReadDely.Name = "lblReadDely";
            this.lblReadDely.Size = new System.Drawing.Size(107, 12);
            this.lblReadDely.TabIndex = 34;
            this.lblReadDely.Text = "读实时数据延时*ms";
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(317, 114);
            this.btConfirm.Name = "btConfirm";
            this.btConfirm.Size = new System.Drawing.Size(75, 23);
            this.btConfirm.TabIndex = 5;
            this.btConfirm.Text = "确定";
            this.btConfirm.UseVisualStyleBackColor = true;
            this.btConfirm.Click += new System.EventHandler(this.btConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(437, 114);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmAdvance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 143);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btConfirm);
            this.Controls.Add(this.GroupPara);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAdvance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "高级设置";
            this.Load += new System.EventHandler(this.FrmAdvance_Load);
            this.GroupPara.ResumeLayout(false);
            this.GroupPara.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox GroupPara;
        private System.Windows.Forms.TextBox tbDef;
        private System.Windows.Forms.ComboBox cmbReSendTimes;
        private System.Windows.Forms.Label lblRetryTimes;
        private System.Windows.Forms.Label lblSample;
        private System.Windows.Forms.Label lblReadHis;
        private System.Windows.Forms.TextBox tbReadRealDataDelay;
        private System.Windows.Forms.TextBox tbReadDelay;
        private System.Windows.Forms.Label lblReadDely;
        private System.Windows.Forms.Button btConfirm;
        private System.Windows.Forms.Button btnCancel;
    }
}
