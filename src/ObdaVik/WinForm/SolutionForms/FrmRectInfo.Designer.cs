namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmRectInfo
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
            this.groupRecInfo = new System.Windows.Forms.GroupBox();
            this.picDevImg = new System.Windows.Forms.PictureBox();
            this.cmbRecVertion = new System.Windows.Forms.ComboBox();
            this.lblRecType = new System.Windows.Forms.Label();
            this.cmbSeriesRect = new System.Windows.Forms.ComboBox();
            this.lblRecSeri = new System.Windows.Forms.Label();
            this.tbpath = new System.Windows.Forms.TextBox();
            this.tbrectName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblRecName = new System.Windows.Forms.Label();
            this.lblRecSavePath = new System.Windows.Forms.Label();
            this.groupTranPara = new System.Windows.Forms.GroupBox();
            this.GroupNetPara = new System.Windows.Forms.GroupBox();
            this.ipAddress = new IPAddressControlLib.IPAddressControl();
            this.lblIPaddr = new System.Windows.Forms.Label();
            this.txtRbus = new System.Windows.Forms.TextBox();
            this.txtModBus = new System.Windows.Forms.TextBox();
            this.lblModbus = new System.Windows.Forms.Label();
            this.lblRbus = new System.Windows.Forms.Label();
            this.txtrectAddr = new System.Windows.Forms.TextBox();
            this.groupComPara = new System.Windows.Forms.GroupBox();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.cmbRectDatabit = new System.Windows.Forms.ComboBox();
            this.cmbCRC = new System.Windows.Forms.ComboBox();
            this.cmbRectBaud = new System.Windows.Forms.ComboBox();
            this.cmbCom = new System.Windows.Forms.ComboBox();
            this.lb1Stop = new System.Windows.Forms.Label();
            this.lb1DataBits = new System.Windows.Forms.Label();
            this.lb1CRC = new System.Windows.Forms.Label();
            this.lb1Baudrate = new System.Windows.Forms.Label();
            this.lb1ComPort = new System.Windows.Forms.Label();
            this.lb1RecAddr = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.GroupTranslate = new System.Windows.Forms.GroupBox();
            this.rdoNoCom = new System.Windows.Forms.RadioButton();
            this.rdoCom = new System.Windows.Forms.RadioButton();
            this.rdoNet = new System.Windows.Forms.RadioButton();
            this.btnAdvance = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLast = new System.Windows.Forms.Button();
            this.groupRecInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDevImg)).BeginInit();
            this.groupTranPara.SuspendLayout();
            this.GroupNetPara.SuspendLayout();
            this.groupComPara.SuspendLayout();
            this.GroupTranslate.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupRecInfo
            // 
            this.groupRecInfo.Controls.Add(this.picDevImg);
            this.groupRecInfo.Controls.Add(this.cmbRecVertion);
            this.groupRecInfo.Controls.Add(this.lblRecType);
            this.groupRecInfo.Controls.Add(this.cmbSeriesRect);
            this.groupRecInfo.Controls.Add(this.lblRecSeri);
            this.groupRecInfo.Controls.Add(this.tbpath);
            this.groupRecInfo.Controls.Add(this.tbrectName);
            this.groupRecInfo.Controls.Add(this.label3);
            this.groupRecInfo.Controls.Add(this.lblRecName);
            this.groupRecInfo.Controls.Add(this.lblRecSavePath);
            this.groupRecInfo.Location = new System.Drawing.Point(16, 12);
            this.groupRecInfo.Name = "groupRecInfo";
            this.groupRecInfo.Size = new System.Drawing.Size(589, 115);
            this.groupRecInfo.TabIndex = 0;
            this.groupRecInfo.TabStop = false;
            this.groupRecInfo.Text = "仪表信息：";
            // 
            // picDevImg
            // 
            this.picDevImg.Location = new System.Drawing.Point(464, 13);
            this.picDevImg.Name = "picDevImg";
            this.picDevImg.Size = new System.Drawing.Size(115, 97);
            this.picDevImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picDevImg.TabIndex = 15;
            this.picDevImg.TabStop = false;
            // 
            // cmbRecVertion
            // 
            this.cmbRecVertion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRecVertion.FormattingEnabled = true;
            this.cmbRecVertion.Location = new System.Drawing.Point(319, 81);
            this.cmbRecVertion.Name = "cmbRecVertion";
            this.cmbRecVertion.Size = new System.Drawing.Size(121, 20);
            this.cmbRecVertion.TabIndex = 4;
            this.cmbRecVertion.SelectedIndexChanged += new System.EventHandler(this.cmbRecVertion_SelectedIndexChanged);
            // 
            // lblRecType
            // 
            this.lblRecType.AutoSize = true;
            this.lblRecType.Location = new System.Drawing.Point(249, 87);
            this.lblRecType.Name = "lblRecType";
            this.lblRecType.Size = new System.Drawing.Size(53, 12);
            this.lblRecType.TabIndex = 13;
            this.lblRecType.Text = "仪表型号";
            // 
            // cmbSeriesRect
            // 
            this.cmbSeriesRect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeriesRect.FormattingEnabled = true;
            this.cmbSeriesRect.Location = new System.Drawing.Point(116, 81);
            this.cmbSeriesRect.Name = "cmbSeriesRect";
            this.cmbSeriesRect.Size = new System.Drawing.Size(121, 20);
            this.cmbSeriesRect.TabIndex = 3;
            this.cmbSeriesRect.SelectedIndexChanged += new System.EventHandler(this.cmbSeriesRect_SelectedIndexChanged);
            // 
            // lblRecSeri
            // 
            this.lblRecSeri.AutoSize = true;
            this.lblRecSeri.Location = new System.Drawing.Point(29, 87);
            this.lblRecSeri.Name = "lblRecSeri";
            this.lblRecSeri.Size = new System.Drawing.Size(53, 12);
            this.lblRecSeri.TabIndex = 11;
            this.lblRecSeri.Text = "仪表系列";
            // 
            // tbpath
            // 
            this.tbpath.Location = new System.Drawing.Point(116, 52);
            this.tbpath.Name = "tbpath";
            this.tbpath.ReadOnly = true;
            this.tbpath.Size = new System.Drawing.Size(324, 21);
            this.tbpath.TabIndex = 2;
            // 
            // tbrectName
            // 
            this.tbrectName.Location = new System.Drawing.Point(116, 22);
            this.tbrectName.Name = "tbrectName";
            this.tbrectName.ReadOnly = true;
            this.tbrectName.Size = new System.Drawing.Size(324, 21);
            this.tbrectName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 12);
            this.label3.TabIndex = 2;
            // 
            // lblRecName
            // 
            this.lblRecName.AutoSize = true;
            this.lblRecName.Location = new System.Drawing.Point(29, 28);
            this.lblRecName.Name = "lblRecName";
            this.lblRecName.Size = new System.Drawing.Size(53, 12);
            this.lblRecName.TabIndex = 1;
            this.lblRecName.Text = "仪表名称";
            // 
            // lblRecSavePath
            // 
            this.lblRecSavePath.AutoSize = true;
            this.lblRecSavePath.Location = new System.Drawing.Point(29, 57);
            this.lblRecSavePath.Name = "lblRecSavePath";
            this.lblRecSavePath.Size = new System.Drawing.Size(77, 12);
            this.lblRecSavePath.TabIndex = 0;
            this.lblRecSavePath.Text = "仪表存储路径";
            // 
            // groupTranPara
            // 
            this.groupTranPara.Controls.Add(this.GroupNetPara);
            this.groupTranPara.Controls.Add(this.txtrectAddr);
            this.groupTranPara.Controls.Add(this.groupComPara);
            this.groupTranPara.Controls.Add(this.lb1RecAddr);
            this.groupTranPara.Location = new System.Drawing.Point(3, 3);
            this.groupTranPara.Name = "groupTranPara";
            this.groupTranPara.Size = new System.Drawing.Size(589, 149);
            this.groupTranPara.TabIndex = 9;
            this.groupTranPara.TabStop = false;
            this.groupTranPara.Text = "通讯参数：";
            // 
            // GroupNetPara
            // 
            this.GroupNetPara.Controls.Add(this.ipAddress);
            this.GroupNetPara.Controls.Add(this.lblIPaddr);
            this.GroupNetPara.Controls.Add(this.txtRbus);
            this.GroupNetPara.Controls.Add(this.txtModBus);
            this.GroupNetPara.Controls.Add(this.lblModbus);
            this.GroupNetPara.Controls.Add(this.lblRbus);
            this.GroupNetPara.Location = new System.Drawing.Point(11, 20);
            this.GroupNetPara.Name = "GroupNetPara";
            this.GroupNetPara.Size = new System.Drawing.Size(564, 100);
            this.GroupNetPara.TabIndex = 17;
            this.GroupNetPara.TabStop = false;
            this.GroupNetPara.Text = "以太网通讯设置：";
            // 
            // ipAddress
            // 
            this.ipAddress.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddress.Location = new System.Drawing.Point(113, 26);
            this.ipAddress.MinimumSize = new System.Drawing.Size(116, 21);
            this.ipAddress.Name = "ipAddress";
            this.ipAddress.ReadOnly = false;
            this.ipAddress.Size = new System.Drawing.Size(116, 21);
            this.ipAddress.TabIndex = 18;
            // 
            // lblIPaddr
            // 
            this.lblIPaddr.AutoSize = true;
            this.lblIPaddr.Location = new System.Drawing.Point(31, 30);
            this.lblIPaddr.Name = "lblIPaddr";
            this.lblIPaddr.Size = new System.Drawing.Size(41, 12);
            this.lblIPaddr.TabIndex = 18;
            this.lblIPaddr.Text = "IP地址";
            // 
            // txtRbus
            // 
            this.txtRbus.Location = new System.Drawing.Point(113, 58);
            this.txtRbus.Name = "txtRbus";
            this.txtRbus.Size = new System.Drawing.Size(116, 21);
            this.txtRbus.TabIndex = 19;
            this.txtRbus.Text = "32760";
            this.txtRbus.Leave += new System.EventHandler(this.txtRbus_Leave);
            // 
            // txtModBus
            // 
            this.txtModBus.Location = new System.Drawing.Point(413, 24);
            this.txtModBus.Name = "txtModBus";
            this.txtModBus.Size = new System.Drawing.Size(116, 21);
            this.txtModBus.TabIndex = 20;
            this.txtModBus.Text = "502";
            this.txtModBus.Visible = false;
            this.txtModBus.Leave += new System.EventHandler(this.txtModBus_Leave);
            // 
            // lblModbus
            // 
            this.lblModbus.AutoSize = true;
            this.lblModbus.Location = new System.Drawing.Point(313, 29);
            this.lblModbus.Name = "lblModbus";
            this.lblModbus.Size = new System.Drawing.Size(23, 12);
            this.lblModbus.TabIndex = 7;
            this.lblModbus.Text = "TCP";
            this.lblModbus.Visible = false;
            // 
            // lblRbus
            // 
            this.lblRbus.AutoSize = true;
            this.lblRbus.Location = new System.Drawing.Point(36, 62);
            this.lblRbus.Name = "lblRbus";
            this.lblRbus.Size = new System.Drawing.Size(23, 12);
            this.lblRbus.TabIndex = 6;
            this.lblRbus.Text = "UDP";
            // 
            // txtrectAddr
            // 
            this.txtrectAddr.Location = new System.Drawing.Point(150, 124);
            this.txtrectAddr.Name = "txtrectAddr";
            this.txtrectAddr.Size = new System.Drawing.Size(71, 21);
            this.txtrectAddr.TabIndex = 21;
            this.txtrectAddr.Text = "6";
            this.txtrectAddr.Leave += new System.EventHandler(this.txtrectAddr_Leave);
            // 
            // groupComPara
            // 
            this.groupComPara.Controls.Add(this.cmbStopBits);
            this.groupComPara.Controls.Add(this.cmbRectDatabit);
            this.groupComPara.Controls.Add(this.cmbCRC);
            this.groupComPara.Controls.Add(this.cmbRectBaud);
            this.groupComPara.Controls.Add(this.cmbCom);
            this.groupComPara.Controls.Add(this.lb1Stop);
            this.groupComPara.Controls.Add(this.lb1DataBits);
            this.groupComPara.Controls.Add(this.lb1CRC);
            this.groupComPara.Controls.Add(this.lb1Baudrate);
            this.groupComPara.Controls.Add(this.lb1ComPort);
            this.groupComPara.Location = new System.Drawing.Point(29, 20);
            this.groupComPara.Name = "groupComPara";
            this.groupComPara.Size = new System.Drawing.Size(546, 100);
            this.groupComPara.TabIndex = 29;
            this.groupComPara.TabStop = false;
            this.groupComPara.Text = "串口通讯设置";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Location = new System.Drawing.Point(444, 71);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(70, 20);
            this.cmbStopBits.TabIndex = 14;
            // 
            // cmbRectDatabit
            // 
            this.cmbRectDatabit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRectDatabit.FormattingEnabled = true;
            this.cmbRectDatabit.Location = new System.Drawing.Point(124, 46);
            this.cmbRectDatabit.Name = "cmbRectDatabit";
            this.cmbRectDatabit.Size = new System.Drawing.Size(70, 20);
            this.cmbRectDatabit.TabIndex = 12;
            // 
            // cmbCRC
            // 
            this.cmbCRC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCRC.FormattingEnabled = true;
            this.cmbCRC.Location = new System.Drawing.Point(444, 42);
            this.cmbCRC.Name = "cmbCRC";
            this.cmbCRC.Size = new System.Drawing.Size(70, 20);
            this.cmbCRC.TabIndex = 13;
            // 
            // cmbRectBaud
            // 
            this.cmbRectBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRectBaud.FormattingEnabled = true;
            this.cmbRectBaud.Items.AddRange(new object[] {
            "1200",
            "9600",
            "19200",
            "57600",
            "115200"});
            this.cmbRectBaud.Location = new System.Drawing.Point(124, 16);
            this.cmbRectBaud.Name = "cmbRectBaud";
            this.cmbRectBaud.Size = new System.Drawing.Size(70, 20);
            this.cmbRectBaud.TabIndex = 10;
            this.cmbRectBaud.SelectedIndexChanged += new System.EventHandler(this.cmbRectBaud_SelectedIndexChanged);
            // 
            // cmbCom
            // 
            this.cmbCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCom.FormattingEnabled = true;
            this.cmbCom.Location = new System.Drawing.Point(444, 13);
            this.cmbCom.Name = "cmbCom";
            this.cmbCom.Size = new System.Drawing.Size(70, 20);
            this.cmbCom.TabIndex = 11;
            // 
            // lb1Stop
            // 
            this.lb1Stop.AutoSize = true;
            this.lb1Stop.Location = new System.Drawing.Point(336, 76);
            this.lb1Stop.Name = "lb1Stop";
            this.lb1Stop.Size = new System.Drawing.Size(41, 12);
            this.lb1Stop.TabIndex = 34;
            this.lb1Stop.Text = "停止位";
            // 
            // lb1DataBits
            // 
            this.lb1DataBits.AutoSize = true;
            this.lb1DataBits.Location = new System.Drawing.Point(38, 50);
            this.lb1DataBits.Name = "lb1DataBits";
            this.lb1DataBits.Size = new System.Drawing.Size(41, 12);
            this.lb1DataBits.TabIndex = 33;
            this.lb1DataBits.Text = "数据位";
            // 
            // lb1CRC
            // 
            this.lb1CRC.AutoSize = true;
            this.lb1CRC.Location = new System.Drawing.Point(336, 46);
            this.lb1CRC.Name = "lb1CRC";
            this.lb1CRC.Size = new System.Drawing.Size(41, 12);
            this.lb1CRC.TabIndex = 32;
            this.lb1CRC.Text = "校验位";
            // 
            // lb1Baudrate
            // 
            this.lb1Baudrate.AutoSize = true;
            this.lb1Baudrate.Location = new System.Drawing.Point(38, 21);
            this.lb1Baudrate.Name = "lb1Baudrate";
            this.lb1Baudrate.Size = new System.Drawing.Size(41, 12);
            this.lb1Baudrate.TabIndex = 31;
            this.lb1Baudrate.Text = "波特率";
            // 
            // lb1ComPort
            // 
            this.lb1ComPort.AutoSize = true;
            this.lb1ComPort.Location = new System.Drawing.Point(336, 16);
            this.lb1ComPort.Name = "lb1ComPort";
            this.lb1ComPort.Size = new System.Drawing.Size(41, 12);
            this.lb1ComPort.TabIndex = 30;
            this.lb1ComPort.Text = "串口号";
            // 
            // lb1RecAddr
            // 
            this.lb1RecAddr.AutoSize = true;
            this.lb1RecAddr.Location = new System.Drawing.Point(67, 130);
            this.lb1RecAddr.Name = "lb1RecAddr";
            this.lb1RecAddr.Size = new System.Drawing.Size(53, 12);
            this.lb1RecAddr.TabIndex = 29;
            this.lb1RecAddr.Text = "仪表地址";
            // 
            // btnOK
            // 
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(389, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 24;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(496, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 25;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(25, 410);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(0, 12);
            this.label20.TabIndex = 30;
            // 
            // GroupTranslate
            // 
            this.GroupTranslate.Controls.Add(this.rdoNoCom);
            this.GroupTranslate.Controls.Add(this.rdoCom);
            this.GroupTranslate.Controls.Add(this.rdoNet);
            this.GroupTranslate.Location = new System.Drawing.Point(16, 144);
            this.GroupTranslate.Name = "GroupTranslate";
            this.GroupTranslate.Size = new System.Drawing.Size(589, 46);
            this.GroupTranslate.TabIndex = 5;
            this.GroupTranslate.TabStop = false;
            this.GroupTranslate.Text = "通讯方式：";
            // 
            // rdoNoCom
            // 
            this.rdoNoCom.AutoSize = true;
            this.rdoNoCom.Checked = true;
            this.rdoNoCom.Location = new System.Drawing.Point(32, 20);
            this.rdoNoCom.Name = "rdoNoCom";
            this.rdoNoCom.Size = new System.Drawing.Size(59, 16);
            this.rdoNoCom.TabIndex = 6;
            this.rdoNoCom.TabStop = true;
            this.rdoNoCom.Text = "无通讯";
            this.rdoNoCom.UseVisualStyleBackColor = true;
            this.rdoNoCom.CheckedChanged += new System.EventHandler(this.rdoNoCom_CheckedChanged);
            // 
            // rdoCom
            // 
            this.rdoCom.AutoSize = true;
            this.rdoCom.Location = new System.Drawing.Point(186, 20);
            this.rdoCom.Name = "rdoCom";
            this.rdoCom.Size = new System.Drawing.Size(47, 16);
            this.rdoCom.TabIndex = 7;
            this.rdoCom.Text = "串口";
            this.rdoCom.UseVisualStyleBackColor = true;
            this.rdoCom.CheckedChanged += new System.EventHandler(this.rdoCom_CheckedChanged);
            // 
            // rdoNet
            // 
            this.rdoNet.AutoSize = true;
            this.rdoNet.Location = new System.Drawing.Point(343, 20);
            this.rdoNet.Name = "rdoNet";
            this.rdoNet.Size = new System.Drawing.Size(59, 16);
            this.rdoNet.TabIndex = 8;
            this.rdoNet.Text = "以太网";
            this.rdoNet.UseVisualStyleBackColor = true;
            this.rdoNet.CheckedChanged += new System.EventHandler(this.rdoNet_CheckedChanged);
            // 
            // btnAdvance
            // 
            this.btnAdvance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvance.Location = new System.Drawing.Point(175, 6);
            this.btnAdvance.Name = "btnAdvance";
            this.btnAdvance.Size = new System.Drawing.Size(79, 23);
            this.btnAdvance.TabIndex = 22;
            this.btnAdvance.Text = "高级设置";
            this.btnAdvance.UseVisualStyleBackColor = true;
            this.btnAdvance.Click += new System.EventHandler(this.btnAdvance_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupTranPara);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(13, 199);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(599, 203);
            this.flowLayoutPanel1.TabIndex = 34;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnLast);
            this.panel1.Controls.Add(this.btnAdvance);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Location = new System.Drawing.Point(3, 158);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(589, 35);
            this.panel1.TabIndex = 33;
            // 
            // btnLast
            // 
            this.btnLast.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLast.Location = new System.Drawing.Point(282, 6);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(75, 23);
            this.btnLast.TabIndex = 23;
            this.btnLast.Text = "上一步";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // FrmRectInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 410);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.GroupTranslate);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.groupRecInfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRectInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "仪表组态信息";
            this.groupRecInfo.ResumeLayout(false);
            this.groupRecInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDevImg)).EndInit();
            this.groupTranPara.ResumeLayout(false);
            this.groupTranPara.PerformLayout();
            this.GroupNetPara.ResumeLayout(false);
            this.GroupNetPara.PerformLayout();
            this.groupComPara.ResumeLayout(false);
            this.groupComPara.PerformLayout();
            this.GroupTranslate.ResumeLayout(false);
            this.GroupTranslate.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupRecInfo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblRecName;
        private System.Windows.Forms.PictureBox picDevImg;
        private System.Windows.Forms.Label lblRecType;
        private System.Windows.Forms.Label lblRecSeri;
        private System.Windows.Forms.GroupBox groupTranPara;
        private System.Windows.Forms.Label lblModbus;
        private System.Windows.Forms.Label lblRbus;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox txtModBus;
        private System.Windows.Forms.TextBox txtRbus;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox GroupTranslate;
        private System.Windows.Forms.RadioButton rdoNet;
        private System.Windows.Forms.GroupBox GroupNetPara;
        private System.Windows.Forms.Label lblIPaddr;
        private System.Windows.Forms.GroupBox groupComPara;
        private System.Windows.Forms.TextBox txtrectAddr;
        private System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.ComboBox cmbRectDatabit;
        private System.Windows.Forms.ComboBox cmbCRC;
        private System.Windows.Forms.ComboBox cmbRectBaud;
        private System.Windows.Forms.ComboBox cmbCom;
        private System.Windows.Forms.Label lb1Stop;
        private System.Windows.Forms.Label lb1DataBits;
        private System.Windows.Forms.Label lb1CRC;
        private System.Windows.Forms.Label lb1Baudrate;
        private System.Windows.Forms.Label lb1ComPort;
        private System.Windows.Forms.Label lb1RecAddr;
        private System.Windows.Forms.RadioButton rdoCom;
        private System.Windows.Forms.Label lblRecSavePath;
        private System.Windows.Forms.RadioButton rdoNoCom;
        private System.Windows.Forms.Button btnAdvance;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private IPAddressControlLib.IPAddressControl ipAddress;
        private System.Windows.Forms.Button btnLast;
        public System.Windows.Forms.TextBox tbrectName;
        public System.Windows.Forms.TextBox tbpath;
        public System.Windows.Forms.ComboBox cmbRecVertion;
        public System.Windows.Forms.ComboBox cmbSeriesRect;
    }
}
