namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmDropForm1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbxDataSwitchType;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gbxFileLocation;
        private System.Windows.Forms.TextBox tbFile;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        public System.Windows.Forms.Button btnNext;
        public System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lbRevert;
        private System.Windows.Forms.Label lbPercent;
        private System.Windows.Forms.Button btncancels;
        public System.Windows.Forms.RadioButton rdbJoin;
        public System.Windows.Forms.RadioButton rdbTemp;
        public System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.OpenFileDialog OFDlgInput;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rdbTemp = new System.Windows.Forms.RadioButton();
            this.rdbJoin = new System.Windows.Forms.RadioButton();
            this.gbxDataSwitchType = new System.Windows.Forms.GroupBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbxFileLocation = new System.Windows.Forms.GroupBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.tbFile = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lbRevert = new System.Windows.Forms.Label();
            this.lbPercent = new System.Windows.Forms.Label();
            this.btncancels = new System.Windows.Forms.Button();
            this.OFDlgInput = new System.Windows.Forms.OpenFileDialog();
            this.gbxDataSwitchType.SuspendLayout();
            this.gbxFileLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbTemp
            // 
            this.rdbTemp.AutoSize = true;
            this.rdbTemp.Location = new System.Drawing.Point(249, 27);
            this.rdbTemp.Name = "rdbTemp";
            this.rdbTemp.Size = new System.Drawing.Size(71, 16);
            this.rdbTemp.TabIndex = 3;
            this.rdbTemp.Text = "临时查看";
            this.rdbTemp.UseVisualStyleBackColor = true;
            this.rdbTemp.CheckedChanged += new System.EventHandler(this.rdbTemp_CheckedChanged);
            // 
            // rdbJoin
            // 
            this.rdbJoin.AutoSize = true;
            this.rdbJoin.Location = new System.Drawing.Point(30, 27);
            this.rdbJoin.Name = "rdbJoin";
            this.rdbJoin.Size = new System.Drawing.Size(83, 16);
            this.rdbJoin.TabIndex = 2;
            this.rdbJoin.Text = "导入仪表组";
            this.rdbJoin.UseVisualStyleBackColor = true;
            this.rdbJoin.CheckedChanged += new System.EventHandler(this.rdbJoin_CheckedChanged);
            // 
            // gbxDataSwitchType
            // 
            this.gbxDataSwitchType.Controls.Add(this.rdbTemp);
            this.gbxDataSwitchType.Controls.Add(this.rdbJoin);
            this.gbxDataSwitchType.Location = new System.Drawing.Point(12, 12);
            this.gbxDataSwitchType.Name = "gbxDataSwitchType";
            this.gbxDataSwitchType.Size = new System.Drawing.Size(440, 56);
            this.gbxDataSwitchType.TabIndex = 1;
            this.gbxDataSwitchType.TabStop = false;
            this.gbxDataSwitchType.Text = "数据浏览模式：";
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.Location = new System.Drawing.Point(145, 209);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 9;
            this.btnNext.Text = "转存";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnClose
            // 
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(377, 209);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbxFileLocation
            // 
            this.gbxFileLocation.Controls.Add(this.btnSelect);
            this.gbxFileLocation.Controls.Add(this.tbFile);
            this.gbxFileLocation.Location = new System.Drawing.Point(12, 82);
            this.gbxFileLocation.Name = "gbxFileLocation";
            this.gbxFileLocation.Size = new System.Drawing.Size(440, 56);
            this.gbxFileLocation.TabIndex = 4;
            this.gbxFileLocation.TabStop = false;
            this.gbxFileLocation.Text = "文件所在路径：";
            // 
            // btnSelect
            // 
            this.btnSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelect.Location = new System.Drawing.Point(355, 23);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 6;
            this.btnSelect.Text = "浏览";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(18, 23);
            this.tbFile.Name = "tbFile";
            this.tbFile.ReadOnly = true;
            this.tbFile.Size = new System.Drawing.Size(331, 21);
            this.tbFile.TabIndex = 5;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 171);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(440, 22);
            this.progressBar1.TabIndex = 7;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btnBrowse
            // 
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(12, 209);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(92, 23);
            this.btnBrowse.TabIndex = 8;
            this.btnBrowse.Text = "配置管理方案";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Visible = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lbRevert
            // 
            this.lbRevert.AutoSize = true;
            this.lbRevert.Location = new System.Drawing.Point(12, 149);
            this.lbRevert.Name = "lbRevert";
            this.lbRevert.Size = new System.Drawing.Size(53, 12);
            this.lbRevert.TabIndex = 11;
            this.lbRevert.Text = "转存进度";
            // 
            // lbPercent
            // 
            this.lbPercent.AutoSize = true;
            this.lbPercent.ForeColor = System.Drawing.Color.Green;
            this.lbPercent.Location = new System.Drawing.Point(239, 151);
            this.lbPercent.Name = "lbPercent";
            this.lbPercent.Size = new System.Drawing.Size(0, 12);
            this.lbPercent.TabIndex = 12;
            // 
            // btncancels
            // 
            this.btncancels.AccessibleName = "n";
            this.btncancels.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btncancels.Location = new System.Drawing.Point(261, 209);
            this.btncancels.Name = "btncancels";
            this.btncancels.Size = new System.Drawing.Size(75, 23);
            this.btncancels.TabIndex = 10;
            this.btncancels.Text = "取消";
            this.btncancels.UseVisualStyleBackColor = true;
            this.btncancels.Click += new System.EventHandler(this.btncancels_Click);
            // 
            // OFDlgInput
            // 
            this.OFDlgInput.FileName = "OFDlgInput";
            // 
            // FrmDropForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 245);
            this.Controls.Add(this.btncancels);
            this.Controls.Add(this.lbPercent);
            this.Controls.Add(this.lbRevert);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.gbxFileLocation);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.gbxDataSwitchType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDropForm1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "查看向导";
            this.Text = "数据转存向导";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDropForm1_FormClosed);
            this.Load += new System.EventHandler(this.FrmDropForm1_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmDropForm1_MouseMove);
            this.gbxDataSwitchType.ResumeLayout(false);
            this.gbxDataSwitchType.PerformLayout();
            this.gbxFileLocation.ResumeLayout(false);
            this.gbxFileLocation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
