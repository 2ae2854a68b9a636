namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmTotal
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
            this.lblTimeRange = new System.Windows.Forms.Label();
            this.lbTimeRange = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnViewLog = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.txtAlarmValue = new System.Windows.Forms.TextBox();
            this.btnAla = new System.Windows.Forms.Button();
            this.lblAlarm = new System.Windows.Forms.Label();
            this.lblChanelNo = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.trackBarEndTime = new System.Windows.Forms.TrackBar();
            this.trackBarStartTime = new System.Windows.Forms.TrackBar();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.btnTotal = new System.Windows.Forms.Button();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblendTime = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblFileNames = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEndTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarStartTime)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTimeRange
            // 
            this.lblTimeRange.AutoSize = true;
            this.lblTimeRange.Location = new System.Drawing.Point(12, 9);
            this.lblTimeRange.Name = "lblTimeRange";
            this.lblTimeRange.Size = new System.Drawing.Size(53, 12);
            this.lblTimeRange.TabIndex = 0;
            this.lblTimeRange.Text = "时间范围";
            // 
            // lbTimeRange
            // 
            this.lbTimeRange.AutoSize = true;
            this.lbTimeRange.Location = new System.Drawing.Point(122, 9);
            this.lbTimeRange.Name = "lbTimeRange";
            this.lbTimeRange.Size = new System.Drawing.Size(251, 12);
            this.lbTimeRange.TabIndex = 1;
            this.lbTimeRange.Text = "2000-10-10 17:00:00==>2013-10-10 00:00:00";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Controls.Add(this.btnViewLog);
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.txtAlarmValue);
            this.groupBox1.Controls.Add(this.btnAla);
            this.groupBox1.Controls.Add(this.lblAlarm);
            this.groupBox1.Controls.Add(this.lblChanelNo);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.trackBarEndTime);
            this.groupBox1.Controls.Add(this.trackBarStartTime);
            this.groupBox1.Controls.Add(this.dtEndTime);
            this.groupBox1.Controls.Add(this.dtStartTime);
            this.groupBox1.Controls.Add(this.dtEndDate);
            this.groupBox1.Controls.Add(this.btnTotal);
            this.groupBox1.Controls.Add(this.dtStartDate);
            this.groupBox1.Controls.Add(this.lblendTime);
            this.groupBox1.Controls.Add(this.lblStart);
            this.groupBox1.Location = new System.Drawing.Point(7, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(623, 192);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(153, 100);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(428, 23);
            this.progressBar1.TabIndex = 25;
            // 
            // btnViewLog
            // 
            this.btnViewLog.Location = new System.Drawing.Point(296, 158);
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Size = new System.Drawing.Size(137, 23);
            this.btnViewLog.TabIndex = 24;
            this.btnViewLog.Text = "查看/打印日志";
            this.btnViewLog.UseVisualStyleBackColor = true;
            this.btnViewLog.Click += new System.EventHandler(this.btnViewLog_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(444, 157);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(137, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtAlarmValue
            // 
            this.txtAlarmValue.Location = new System.Drawing.Point(153, 160);
            this.txtAlarmValue.Name = "txtAlarmValue";
            this.txtAlarmValue.Size = new System.Drawing.Size(121, 21);
            this.txtAlarmValue.TabIndex = 22;
            this.txtAlarmValue.Text = "0";
            this.txtAlarmValue.Leave += new System.EventHandler(this.txtAlarmValue_Leave);
            // 
            // btnAla
            // 
            this.btnAla.Location = new System.Drawing.Point(296, 128);
            this.btnAla.Name = "btnAla";
            this.btnAla.Size = new System.Drawing.Size(137, 23);
            this.btnAla.TabIndex = 23;
            this.btnAla.Text = "生成当前通道超限日志";
            this.btnAla.UseVisualStyleBackColor = true;
            this.btnAla.Click += new System.EventHandler(this.btnAla_Click);
            // 
            // lblAlarm
            // 
            this.lblAlarm.AutoSize = true;
            this.lblAlarm.Location = new System.Drawing.Point(12, 163);
            this.lblAlarm.Name = "lblAlarm";
            this.lblAlarm.Size = new System.Drawing.Size(41, 12);
            this.lblAlarm.TabIndex = 21;
            this.lblAlarm.Text = "超限值";
            // 
            // lblChanelNo
            // 
            this.lblChanelNo.AutoSize = true;
            this.lblChanelNo.Location = new System.Drawing.Point(12, 134);
            this.lblChanelNo.Name = "lblChanelNo";
            this.lblChanelNo.Size = new System.Drawing.Size(41, 12);
            this.lblChanelNo.TabIndex = 19;
            this.lblChanelNo.Text = "通道号";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(153, 131);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 20;
            // 
            // trackBarEndTime
            // 
            this.trackBarEndTime.Location = new System.Drawing.Point(376, 49);
            this.trackBarEndTime.Name = "trackBarEndTime";
            this.trackBarEndTime.Size = new System.Drawing.Size(211, 45);
            this.trackBarEndTime.TabIndex = 6;
            this.trackBarEndTime.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarEndTime.ValueChanged += new System.EventHandler(this.trackBarEndTime_ValueChanged);
            // 
            // trackBarStartTime
            // 
            this.trackBarStartTime.Location = new System.Drawing.Point(80, 49);
            this.trackBarStartTime.Name = "trackBarStartTime";
            this.trackBarStartTime.Size = new System.Drawing.Size(212, 45);
            this.trackBarStartTime.TabIndex = 3;
            this.trackBarStartTime.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarStartTime.ValueChanged += new System.EventHandler(this.trackBarStartTime_ValueChanged);
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "HH:mm:ss";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(492, 22);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.ShowUpDown = true;
            this.dtEndTime.Size = new System.Drawing.Size(99, 21);
            this.dtEndTime.TabIndex = 5;
            this.dtEndTime.ValueChanged += new System.EventHandler(this.dtEndTime_ValueChanged);
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "HH:mm:ss";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(196, 22);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Size = new System.Drawing.Size(99, 21);
            this.dtStartTime.TabIndex = 2;
            this.dtStartTime.ValueChanged += new System.EventHandler(this.dtStartTime_ValueChanged);
            // 
            // dtEndDate
            // 
            this.dtEndDate.CustomFormat = "yyyy-MM-dd";
            this.dtEndDate.Enabled = false;
            this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new System.Drawing.Point(386, 22);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(99, 21);
            this.dtEndDate.TabIndex = 4;
            this.dtEndDate.ValueChanged += new System.EventHandler(this.dtEndDate_ValueChanged);
            // 
            // btnTotal
            // 
            this.btnTotal.Location = new System.Drawing.Point(444, 128);
            this.btnTotal.Name = "btnTotal";
            this.btnTotal.Size = new System.Drawing.Size(137, 23);
            this.btnTotal.TabIndex = 7;
            this.btnTotal.Text = "统计";
            this.btnTotal.UseVisualStyleBackColor = true;
            this.btnTotal.Click += new System.EventHandler(this.btnCal_Click);
            // 
            // dtStartDate
            // 
            this.dtStartDate.CustomFormat = "yyyy-MM-dd";
            this.dtStartDate.Enabled = false;
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new System.Drawing.Point(92, 22);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(99, 21);
            this.dtStartDate.TabIndex = 1;
            this.dtStartDate.ValueChanged += new System.EventHandler(this.dtStartDate_ValueChanged);
            // 
            // lblendTime
            // 
            this.lblendTime.AutoSize = true;
            this.lblendTime.Location = new System.Drawing.Point(302, 28);
            this.lblendTime.Name = "lblendTime";
            this.lblendTime.Size = new System.Drawing.Size(53, 12);
            this.lblendTime.TabIndex = 1;
            this.lblendTime.Text = "结束时间";
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(12, 28);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(53, 12);
            this.lblStart.TabIndex = 0;
            this.lblStart.Text = "起始时间";
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(7, 252);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(623, 255);
            this.listView1.TabIndex = 8;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(12, 30);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(53, 12);
            this.lblFileName.TabIndex = 7;
            this.lblFileName.Text = "文件名称";
            // 
            // lblFileNames
            // 
            this.lblFileNames.AutoSize = true;
            this.lblFileNames.Location = new System.Drawing.Point(127, 29);
            this.lblFileNames.Name = "lblFileNames";
            this.lblFileNames.Size = new System.Drawing.Size(53, 12);
            this.lblFileNames.TabIndex = 8;
            this.lblFileNames.Text = "文件名称";
            // 
            // FrmTotal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 519);
            this.Controls.Add(this.lblFileNames);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbTimeRange);
            this.Controls.Add(this.lblTimeRange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTotal";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "统计";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarStartTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblTimeRange;
        private System.Windows.Forms.Label lbTimeRange;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblendTime;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.DateTimePicker dtEndDate;
        private System.Windows.Forms.Button btnTotal;
        private System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblFileNames;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private System.Windows.Forms.TrackBar trackBarEndTime;
        private System.Windows.Forms.TrackBar trackBarStartTime;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnViewLog;
        private System.Windows.Forms.TextBox txtAlarmValue;
        private System.Windows.Forms.Button btnAla;
        private System.Windows.Forms.Label lblAlarm;
        private System.Windows.Forms.Label lblChanelNo;
        private System.Windows.Forms.ComboBox comboBox1;
    }
}
