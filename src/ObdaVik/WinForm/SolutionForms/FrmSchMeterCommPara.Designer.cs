namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmSchMeterCommPara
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSchMeterCommPara));
            this.labClew1 = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.schPercent = new System.Windows.Forms.Label();
            this.btStop = new System.Windows.Forms.Button();
            this.progSearch = new System.Windows.Forms.ProgressBar();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.ListMeter = new System.Windows.Forms.ListView();
            this.gbxAdds = new System.Windows.Forms.GroupBox();
            this.labAddressSpan2 = new System.Windows.Forms.Label();
            this.tbxAddEnd = new System.Windows.Forms.TextBox();
            this.tbxAddStart = new System.Windows.Forms.TextBox();
            this.labAddressSpan1 = new System.Windows.Forms.Label();
            this.tabCtlComm = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbcheck = new System.Windows.Forms.ComboBox();
            this.checkBoxLockCheck = new System.Windows.Forms.CheckBox();
            this.cmbBaudrate = new System.Windows.Forms.ComboBox();
            this.checkBoxLockBaudrate = new System.Windows.Forms.CheckBox();
            this.checkBoxApendComm = new System.Windows.Forms.CheckBox();
            this.cmbComNO = new System.Windows.Forms.ComboBox();
            this.labCommPort = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxLockPort = new System.Windows.Forms.CheckBox();
            this.endIpAddress = new IPAddressControlLib.IPAddressControl();
            this.startIpAddress = new IPAddressControlLib.IPAddressControl();
            this.labEndNetAddress = new System.Windows.Forms.Label();
            this.tbPortNO = new System.Windows.Forms.TextBox();
            this.labSTNetAddress = new System.Windows.Forms.Label();
            this.checkBoxApendNet = new System.Windows.Forms.CheckBox();
            this.labelSeachInfo = new System.Windows.Forms.Label();
            this.gbxAdds.SuspendLayout();
            this.tabCtlComm.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labClew1
            // 
            this.labClew1.ForeColor = System.Drawing.Color.Red;
            this.labClew1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labClew1.Location = new System.Drawing.Point(9, 8);
            this.labClew1.Name = "labClew1";
            this.labClew1.Size = new System.Drawing.Size(534, 36);
            this.labClew1.TabIndex = 50;
            this.labClew1.Text = "该功能仅在无法通过仪表预先获知准确的通讯参数的情况下（如U6不配显示屏的情况）被推荐使用！如已知部分通讯参数可使用高级选项功能！";
            // 
            // btnExport
            // 
            this.btnExport.Enabled = false;
            this.btnExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnExport.Location = new System.Drawing.Point(386, 502);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 46;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // schPercent
            // 
            this.schPercent.AutoSize = true;
            this.schPercent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.schPercent.Location = new System.Drawing.Point(191, 489);
            this.schPercent.Name = "schPercent";
            this.schPercent.Size = new System.Drawing.Size(17, 12);
            this.schPercent.TabIndex = 49;
            this.schPercent.Text = "0%";
            // 
            // btStop
            // 
            this.btStop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btStop.Location = new System.Drawing.Point(303, 502);
            this.btStop.Name = "btStop";
            this.btStop.Size = new System.Drawing.Size(75, 23);
            this.btStop.TabIndex = 45;
            this.btStop.Text = "停止";
            this.btStop.UseVisualStyleBackColor = true;
            this.btStop.Click += new System.EventHandler(this.btStop_Click);
            // 
            // progSearch
            // 
            this.progSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.progSearch.Location = new System.Drawing.Point(7, 504);
            this.progSearch.Name = "progSearch";
            this.progSearch.Size = new System.Drawing.Size(206, 19);
            this.progSearch.Step = 1;
            this.progSearch.TabIndex = 43;
            // 
            // btnSearch
            // 
            this.btnSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSearch.Location = new System.Drawing.Point(220, 502);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 44;
            this.btnSearch.Text = "搜索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(468, 501);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 48;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "R1000.png");
            // 
            // ListMeter
            // 
            this.ListMeter.FullRowSelect = true;
            this.ListMeter.GridLines = true;
            this.ListMeter.Location = new System.Drawing.Point(7, 321);
            this.ListMeter.Name = "ListMeter";
            this.ListMeter.Size = new System.Drawing.Size(536, 163);
            this.ListMeter.TabIndex = 42;
            this.ListMeter.UseCompatibleStateImageBehavior = false;
            this.ListMeter.View = System.Windows.Forms.View.Details;
            // 
            // gbxAdds
            // 
            this.gbxAdds.BackColor = System.Drawing.SystemColors.Control;
            this.gbxAdds.Controls.Add(this.labAddressSpan2);
            this.gbxAdds.Controls.Add(this.tbxAddEnd);
            this.gbxAdds.Controls.Add(this.tbxAddStart);
            this.gbxAdds.Controls.Add(this.labAddressSpan1);
            this.gbxAdds.Controls.Add(this.tabCtlComm);
            this.gbxAdds.Location = new System.Drawing.Point(7, 56);
            this.gbxAdds.Name = "gbxAdds";
            this.gbxAdds.Size = new System.Drawing.Size(536, 258);
            this.gbxAdds.TabIndex = 51;
            this.gbxAdds.TabStop = false;
            this.gbxAdds.Text = "通讯设置";
            // 
            // labAddressSpan2
            // 
            this.labAddressSpan2.AutoSize = true;
            this.labAddressSpan2.BackColor = System.Drawing.SystemColors.Control;
            this.labAddressSpan2.Location = new System.Drawing.Point(163, 234);
            this.labAddressSpan2.Name = "labAddressSpan2";
            this.labAddressSpan2.Size = new System.Drawing.Size(17, 12);
            this.labAddressSpan2.TabIndex = 56;
            this.labAddressSpan2.Text = "至";
            // 
            // tbxAddEnd
            // 
            this.tbxAddEnd.Location = new System.Drawing.Point(186, 228);
            this.tbxAddEnd.MaxLength = 3;
            this.tbxAddEnd.Name = "tbxAddEnd";
            this.tbxAddEnd.Size = new System.Drawing.Size(64, 21);
            this.tbxAddEnd.TabIndex = 54;
            // 
            // tbxAddStart
            // 
            this.tbxAddStart.Location = new System.Drawing.Point(90, 228);
            this.tbxAddStart.MaxLength = 3;
            this.tbxAddStart.Name = "tbxAddStart";
            this.tbxAddStart.Size = new System.Drawing.Size(64, 21);
            this.tbxAddStart.TabIndex = 53;
            // 
            // labAddressSpan1
            // 
            this.labAddressSpan1.AutoSize = true;
            this.labAddressSpan1.BackColor = System.Drawing.SystemColors.Control;
            this.labAddressSpan1.Location = new System.Drawing.Point(23, 234);
            this.labAddressSpan1.Name = "labAddressSpan1";
            this.labAddressSpan1.Size = new System.Drawing.Size(53, 12);
            this.labAddressSpan1.TabIndex = 55;
            this.labAddressSpan1.Text = "地址区间";
            // 
            // tabCtlComm
            // 
            this.tabCtlComm.Controls.Add(this.tabPage1);
            this.tabCtlComm.Controls.Add(this.tabPage2);
            this.tabCtlComm.Location = new System.Drawing.Point(21, 20);
            this.tabCtlComm.Name = "tabCtlComm";
            this.tabCtlComm.SelectedIndex = 0;
            this.tabCtlComm.Size = new System.Drawing.Size(497, 202);
            this.tabCtlComm.TabIndex = 52;
            this.tabCtlComm.SelectedIndexChanged += new System.EventHandler(this.tabCtlComm_SelectedIndexChanged);
            this.tabCtlComm.TabIndexChanged += new System.EventHandler(this.tabCtlComm_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.checkBoxApendComm);
            this.tabPage1.Controls.Add(this.cmbComNO);
            this.tabPage1.Controls.Add(this.labCommPort);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(489, 176);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "串口通讯";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.cmbcheck);
            this.groupBox1.Controls.Add(this.checkBoxLockCheck);
            this.groupBox1.Controls.Add(this.cmbBaudrate);
            this.groupBox1.Controls.Add(this.checkBoxLockBaudrate);
            this.groupBox1.Location = new System.Drawing.Point(5, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(227, 84);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            // 
            // cmbcheck
            // 
            this.cmbcheck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbcheck.FormattingEnabled = true;
            this.cmbcheck.Location = new System.Drawing.Point(116, 52);
            this.cmbcheck.Name = "cmbcheck";
            this.cmbcheck.Size = new System.Drawing.Size(86, 20);
            this.cmbcheck.TabIndex = 28;
            // 
            // checkBoxLockCheck
            // 
            this.checkBoxLockCheck.AutoSize = true;
            this.checkBoxLockCheck.Location = new System.Drawing.Point(9, 55);
            this.checkBoxLockCheck.Name = "checkBoxLockCheck";
            this.checkBoxLockCheck.Size = new System.Drawing.Size(72, 16);
            this.checkBoxLockCheck.TabIndex = 26;
            this.checkBoxLockCheck.Text = "定校验位";
            this.checkBoxLockCheck.UseVisualStyleBackColor = true;
            this.checkBoxLockCheck.CheckedChanged += new System.EventHandler(this.checkBoxLockCheck_CheckedChanged);
            // 
            // cmbBaudrate
            // 
            this.cmbBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudrate.FormattingEnabled = true;
            this.cmbBaudrate.Location = new System.Drawing.Point(116, 20);
            this.cmbBaudrate.Name = "cmbBaudrate";
            this.cmbBaudrate.Size = new System.Drawing.Size(86, 20);
            this.cmbBaudrate.TabIndex = 25;
            // 
            // checkBoxLockBaudrate
            // 
            this.checkBoxLockBaudrate.AutoSize = true;
            this.checkBoxLockBaudrate.Location = new System.Drawing.Point(9, 23);
            this.checkBoxLockBaudrate.Name = "checkBoxLockBaudrate";
            this.checkBoxLockBaudrate.Size = new System.Drawing.Size(72, 16);
            this.checkBoxLockBaudrate.TabIndex = 24;
            this.checkBoxLockBaudrate.Text = "定波特率";
            this.checkBoxLockBaudrate.UseVisualStyleBackColor = true;
            this.checkBoxLockBaudrate.CheckedChanged += new System.EventHandler(this.checkBoxLockBaudrate_CheckedChanged);
            // 
            // checkBoxApendComm
            // 
            this.checkBoxApendComm.AutoSize = true;
            this.checkBoxApendComm.Location = new System.Drawing.Point(14, 53);
            this.checkBoxApendComm.Name = "checkBoxApendComm";
            this.checkBoxApendComm.Size = new System.Drawing.Size(84, 16);
            this.checkBoxApendComm.TabIndex = 26;
            this.checkBoxApendComm.Text = "高级选项>>";
            this.checkBoxApendComm.UseVisualStyleBackColor = true;
            this.checkBoxApendComm.CheckedChanged += new System.EventHandler(this.checkBoxApendComm_CheckedChanged);
            // 
            // cmbComNO
            // 
            this.cmbComNO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComNO.FormattingEnabled = true;
            this.cmbComNO.Location = new System.Drawing.Point(77, 20);
            this.cmbComNO.Name = "cmbComNO";
            this.cmbComNO.Size = new System.Drawing.Size(95, 20);
            this.cmbComNO.TabIndex = 23;
            // 
            // labCommPort
            // 
            this.labCommPort.AutoSize = true;
            this.labCommPort.BackColor = System.Drawing.SystemColors.Control;
            this.labCommPort.Location = new System.Drawing.Point(14, 23);
            this.labCommPort.Name = "labCommPort";
            this.labCommPort.Size = new System.Drawing.Size(41, 12);
            this.labCommPort.TabIndex = 22;
            this.labCommPort.Text = "串口号";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.checkBoxApendNet);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(489, 176);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "以太网通讯";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.checkBoxLockPort);
            this.groupBox2.Controls.Add(this.endIpAddress);
            this.groupBox2.Controls.Add(this.startIpAddress);
            this.groupBox2.Controls.Add(this.labEndNetAddress);
            this.groupBox2.Controls.Add(this.tbPortNO);
            this.groupBox2.Controls.Add(this.labSTNetAddress);
            this.groupBox2.Location = new System.Drawing.Point(8, 32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(255, 114);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            // 
            // checkBoxLockPort
            // 
            this.checkBoxLockPort.AutoSize = true;
            this.checkBoxLockPort.Checked = true;
            this.checkBoxLockPort.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLockPort.Enabled = false;
            this.checkBoxLockPort.Location = new System.Drawing.Point(11, 78);
            this.checkBoxLockPort.Name = "checkBoxLockPort";
            this.checkBoxLockPort.Size = new System.Drawing.Size(78, 16);
            this.checkBoxLockPort.TabIndex = 33;
            this.checkBoxLockPort.Text = "定UDP端口";
            this.checkBoxLockPort.UseVisualStyleBackColor = true;
            // 
            // endIpAddress
            // 
            this.endIpAddress.BackColor = System.Drawing.SystemColors.Window;
            this.endIpAddress.Location = new System.Drawing.Point(121, 48);
            this.endIpAddress.MinimumSize = new System.Drawing.Size(116, 21);
            this.endIpAddress.Name = "endIpAddress";
            this.endIpAddress.ReadOnly = false;
            this.endIpAddress.Size = new System.Drawing.Size(116, 21);
            this.endIpAddress.TabIndex = 27;
            // 
            // startIpAddress
            // 
            this.startIpAddress.BackColor = System.Drawing.SystemColors.Window;
            this.startIpAddress.Location = new System.Drawing.Point(121, 20);
            this.startIpAddress.MinimumSize = new System.Drawing.Size(116, 21);
            this.startIpAddress.Name = "startIpAddress";
            this.startIpAddress.ReadOnly = false;
            this.startIpAddress.Size = new System.Drawing.Size(116, 21);
            this.startIpAddress.TabIndex = 26;
            // 
            // labEndNetAddress
            // 
            this.labEndNetAddress.AutoSize = true;
            this.labEndNetAddress.Location = new System.Drawing.Point(11, 53);
            this.labEndNetAddress.Name = "labEndNetAddress";
            this.labEndNetAddress.Size = new System.Drawing.Size(53, 12);
            this.labEndNetAddress.TabIndex = 31;
            this.labEndNetAddress.Text = "结束地址";
            // 
            // tbPortNO
            // 
            this.tbPortNO.Location = new System.Drawing.Point(121, 75);
            this.tbPortNO.MaxLength = 5;
            this.tbPortNO.Name = "tbPortNO";
            this.tbPortNO.Size = new System.Drawing.Size(116, 21);
            this.tbPortNO.TabIndex = 28;
            // 
            // labSTNetAddress
            // 
            this.labSTNetAddress.AutoSize = true;
            this.labSTNetAddress.Location = new System.Drawing.Point(11, 24);
            this.labSTNetAddress.Name = "labSTNetAddress";
            this.labSTNetAddress.Size = new System.Drawing.Size(53, 12);
            this.labSTNetAddress.TabIndex = 29;
            this.labSTNetAddress.Text = "起始地址";
            // 
            // checkBoxApendNet
            // 
            this.checkBoxApendNet.AutoSize = true;
            this.checkBoxApendNet.Location = new System.Drawing.Point(8, 17);
            this.checkBoxApendNet.Name = "checkBoxApendNet";
            this.checkBoxApendNet.Size = new System.Drawing.Size(84, 16);
            this.checkBoxApendNet.TabIndex = 27;
            this.checkBoxApendNet.Text = "高级选项>>";
            this.checkBoxApendNet.UseVisualStyleBackColor = true;
            this.checkBoxApendNet.CheckedChanged += new System.EventHandler(this.checkBoxApendNet_CheckedChanged);
            // 
            // labelSeachInfo
            // 
            this.labelSeachInfo.AutoSize = true;
            this.labelSeachInfo.BackColor = System.Drawing.SystemColors.Control;
            this.labelSeachInfo.Location = new System.Drawing.Point(5, 489);
            this.labelSeachInfo.Name = "labelSeachInfo";
            this.labelSeachInfo.Size = new System.Drawing.Size(53, 12);
            this.labelSeachInfo.TabIndex = 56;
            this.labelSeachInfo.Text = "搜索信息";
            // 
            // FrmSchMeterCommPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 534);
            this.Controls.Add(this.labelSeachInfo);
            this.Controls.Add(this.gbxAdds);
            this.Controls.Add(this.labClew1);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.schPercent);
            this.Controls.Add(this.btStop);
            this.Controls.Add(this.progSearch);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ListMeter);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSchMeterCommPara";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "搜索仪表通讯参数";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSchMeterCommPara_FormClosing);
            this.gbxAdds.ResumeLayout(false);
            this.gbxAdds.PerformLayout();
            this.tabCtlComm.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labClew1;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label schPercent;
        private System.Windows.Forms.Button btStop;
        private System.Windows.Forms.ProgressBar progSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ListView ListMeter;
        private System.Windows.Forms.GroupBox gbxAdds;
        private System.Windows.Forms.Label labAddressSpan2;
        private System.Windows.Forms.TextBox tbxAddEnd;
        private System.Windows.Forms.TextBox tbxAddStart;
        private System.Windows.Forms.Label labAddressSpan1;
        private System.Windows.Forms.TabControl tabCtlComm;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cmbcheck;
        private System.Windows.Forms.CheckBox checkBoxLockCheck;
        private System.Windows.Forms.ComboBox cmbBaudrate;
        private System.Windows.Forms.CheckBox checkBoxLockBaudrate;
        private System.Windows.Forms.CheckBox checkBoxApendComm;
        private System.Windows.Forms.ComboBox cmbComNO;
        private System.Windows.Forms.Label labCommPort;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxLockPort;
        private IPAddressControlLib.IPAddressControl endIpAddress;
        private IPAddressControlLib.IPAddressControl startIpAddress;
        private System.Windows.Forms.Label labEndNetAddress;
        private System.Windows.Forms.TextBox tbPortNO;
        private System.Windows.Forms.Label labSTNetAddress;
        private System.Windows.Forms.CheckBox checkBoxApendNet;
        private System.Windows.Forms.Label labelSeachInfo;
    }
}
