namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmDropFiles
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rdbTemp = new System.Windows.Forms.RadioButton();
            this.rdbJoin = new System.Windows.Forms.RadioButton();
            this.gbxDataSwitchType = new System.Windows.Forms.GroupBox();
            this.lblImportState = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbxFileLocation = new System.Windows.Forms.GroupBox();
            this.tbFile = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lbRevert = new System.Windows.Forms.Label();
            this.lbPercent = new System.Windows.Forms.Label();
            this.btncancels = new System.Windows.Forms.Button();
            this.OFDlgInput = new System.Windows.Forms.OpenFileDialog();
            this.TimeNext = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbFailedFiles = new System.Windows.Forms.ListBox();
            this.gbxDataSwitchType.SuspendLayout();
            this.gbxFileLocation.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbTemp
            // 
            this.rdbTemp.AutoSize = true;
            this.rdbTemp.Location = new System.Drawing.Point(353, 27);
            this.rdbTemp.Name = "rdbTemp";
            this.rdbTemp.Size = new System.Drawing.Size(71, 16);
            this.rdbTemp.TabIndex = 3;
            this.rdbTemp.Text = "临时查看";
            this.rdbTemp.UseVisualStyleBackColor = true;
            this.rdbTemp.Visible = false;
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
            this.gbxDataSwitchType.Controls.Add(this.lblImportState);
            this.gbxDataSwitchType.Controls.Add(this.rdbTemp);
            this.gbxDataSwitchType.Controls.Add(this.rdbJoin);
            this.gbxDataSwitchType.Location = new System.Drawing.Point(12, 12);
            this.gbxDataSwitchType.Name = "gbxDataSwitchType";
            this.gbxDataSwitchType.Size = new System.Drawing.Size(440, 56);
            this.gbxDataSwitchType.TabIndex = 1;
            this.gbxDataSwitchType.TabStop = false;
            this.gbxDataSwitchType.Text = "数据浏览模式：";
            // 
            // lblImportState
            // 
            this.lblImportState.AutoSize = true;
            this.lblImportState.ForeColor = System.Drawing.Color.Green;
            this.lblImportState.Location = new System.Drawing.Point(171, 29);
            this.lblImportState.Name = "lblImportState";
            this.lblImportState.Size = new System.Drawing.Size(113, 12);
            this.lblImportState.TabIndex = 13;
            this.lblImportState.Text = "文件批量导入完成！";
            this.lblImportState.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.Location = new System.Drawing.Point(141, 307);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 9;
            this.btnNext.Text = "转存";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnClose
            // 
            this.btnClose.Enabled = false;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(373, 307);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbxFileLocation
            // 
            this.gbxFileLocation.Controls.Add(this.tbFile);
            this.gbxFileLocation.Location = new System.Drawing.Point(12, 82);
            this.gbxFileLocation.Name = "gbxFileLocation";
            this.gbxFileLocation.Size = new System.Drawing.Size(440, 56);
            this.gbxFileLocation.TabIndex = 4;
            this.gbxFileLocation.TabStop = false;
            this.gbxFileLocation.Text = "当前转存文件：";
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(18, 23);
            this.tbFile.Name = "tbFile";
            this.tbFile.ReadOnly = true;
            this.tbFile.Size = new System.Drawing.Size(407, 21);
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
            this.btnBrowse.Location = new System.Drawing.Point(8, 307);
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
            this.lbPercent.Location = new System.Drawing.Point(193, 151);
            this.lbPercent.Name = "lbPercent";
            this.lbPercent.Size = new System.Drawing.Size(17, 12);
            this.lbPercent.TabIndex = 12;
            this.lbPercent.Text = "0%";
            this.lbPercent.Visible = false;
            // 
            // btncancels
            // 
            this.btncancels.AccessibleName = "n";
            this.btncancels.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btncancels.Location = new System.Drawing.Point(257, 307);
            this.btncancels.Name = "btncancels";
            this.btncancels.Size = new System.Drawing.Size(75, 23);
            this.btncancels.TabIndex = 10;
            this.btncancels.Text = "取消";
            this.btncancels.UseVisualStyleBackColor = true;
            this.btncancels.Visible = false;
            this.btncancels.Click += new System.EventHandler(this.btncancels_Click);
            // 
            // OFDlgInput
            // 
            this.OFDlgInput.FileName = "OFDlgInput";
            // 
            // TimeNext
            // 
            this.TimeNext.Interval = 2000;
            this.TimeNext.Tick += new System.EventHandler(this.TimeNext_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbFailedFiles);
            this.groupBox1.Location = new System.Drawing.Point(12, 199);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 102);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "失败文件列表：";
            // 
            // lbFailedFiles
            // 
            this.lbFailedFiles.FormattingEnabled = true;
            this.lbFailedFiles.HorizontalScrollbar = true;
            this.lbFailedFiles.ItemHeight = 12;
            this.lbFailedFiles.Location = new System.Drawing.Point(6, 20);
            this.lbFailedFiles.Name = "lbFailedFiles";
            this.lbFailedFiles.Size = new System.Drawing.Size(428, 76);
            this.lbFailedFiles.TabIndex = 0;
            // 
            // FrmDropFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 340);
            this.Controls.Add(this.groupBox1);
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
            this.Name = "FrmDropFiles";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "查看向导";
            this.Text = "数据转存向导";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDropFiles_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDropFiles_FormClosed);
            this.Load += new System.EventHandler(this.FrmDropFiles_Load);
            this.Shown += new System.EventHandler(this.FrmDropFiles_Shown);
            this.gbxDataSwitchType.ResumeLayout(false);
            this.gbxDataSwitchType.PerformLayout();
            this.gbxFileLocation.ResumeLayout(false);
            this.gbxFileLocation.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
        private System.Windows.Forms.OpenFileDialog OFDlgInput;
        private System.Windows.Forms.Timer TimeNext;
        private System.Windows.Forms.Label lblImportState;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox lbFailedFiles;
    }
}
