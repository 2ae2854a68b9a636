namespace ObdaVik.WinForm
{
    partial class QueryPraSetting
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.gbxSearch = new System.Windows.Forms.GroupBox();
            this.tabCtlComm = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gbxCom = new System.Windows.Forms.GroupBox();
            this.cmbStopBits = new System.Windows.Forms.ComboBox();
            this.lb1Stop = new System.Windows.Forms.Label();
            this.cmbRectDatabit = new System.Windows.Forms.ComboBox();
            this.cmbCRC = new System.Windows.Forms.ComboBox();
            this.lb1DataBits = new System.Windows.Forms.Label();
            this.lb1CRC = new System.Windows.Forms.Label();
            this.cmbComNO = new System.Windows.Forms.ComboBox();
            this.cmbcheck = new System.Windows.Forms.ComboBox();
            this.cmbBaudrate = new System.Windows.Forms.ComboBox();
            this.gbxComlb103 = new System.Windows.Forms.Label();
            this.gbxComlb102 = new System.Windows.Forms.Label();
            this.gbxComlb101 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gbxEtn = new System.Windows.Forms.GroupBox();
            this.endIpAddress = new IPAddressControlLib.IPAddressControl();
            this.startIpAddress = new IPAddressControlLib.IPAddressControl();
            this.gbxEthlb102 = new System.Windows.Forms.Label();
            this.tbPortNO = new System.Windows.Forms.TextBox();
            this.gbxEthlb103 = new System.Windows.Forms.Label();
            this.gbxEthlb101 = new System.Windows.Forms.Label();
            this.gbxAdds = new System.Windows.Forms.GroupBox();
            this.gbxAddsLbl02 = new System.Windows.Forms.Label();
            this.tbxAddEnd = new System.Windows.Forms.TextBox();
            this.tbxAddStart = new System.Windows.Forms.TextBox();
            this.gbxAddsLbl01 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.gbxSearch.SuspendLayout();
            this.tabCtlComm.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gbxCom.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.gbxEtn.SuspendLayout();
            this.gbxAdds.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxSearch
            // 
            this.gbxSearch.BackColor = System.Drawing.SystemColors.Control;
            this.gbxSearch.Controls.Add(this.tabCtlComm);
            this.gbxSearch.Location = new System.Drawing.Point(8, 4);
            this.gbxSearch.Name = "gbxSearch";
            this.gbxSearch.Size = new System.Drawing.Size(379, 214);
            this.gbxSearch.TabIndex = 0;
            this.gbxSearch.TabStop = false;
            this.gbxSearch.Text = "通讯方式：";
            // 
            // tabCtlComm
            // 
            this.tabCtlComm.Controls.Add(this.tabPage1);
            this.tabCtlComm.Controls.Add(this.tabPage2);
            this.tabCtlComm.Location = new System.Drawing.Point(24, 16);
            this.tabCtlComm.Name = "tabCtlComm";
            this.tabCtlComm.SelectedIndex = 0;
            this.tabCtlComm.Size = new System.Drawing.Size(331, 192);
            this.tabCtlComm.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.gbxCom);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(323, 166);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "串口通讯";
            // 
            // gbxCom
            // 
            this.gbxCom.BackColor = System.Drawing.SystemColors.Control;
            this.gbxCom.Controls.Add(this.cmbStopBits);
            this.gbxCom.Controls.Add(this.lb1Stop);
            this.gbxCom.Controls.Add(this.cmbRectDatabit);
            this.gbxCom.Controls.Add(this.cmbCRC);
            this.gbxCom.Controls.Add(this.lb1DataBits);
            this.gbxCom.Controls.Add(this.lb1CRC);
            this.gbxCom.Controls.Add(this.cmbComNO);
            this.gbxCom.Controls.Add(this.cmbcheck);
            this.gbxCom.Controls.Add(this.cmbBaudrate);
            this.gbxCom.Controls.Add(this.gbxComlb103);
            this.gbxCom.Controls.Add(this.gbxComlb102);
            this.gbxCom.Controls.Add(this.gbxComlb101);
            this.gbxCom.Location = new System.Drawing.Point(15, 6);
            this.gbxCom.Name = "gbxCom";
            this.gbxCom.Size = new System.Drawing.Size(291, 157);
            this.gbxCom.TabIndex = 12;
            this.gbxCom.TabStop = false;
            this.gbxCom.Text = "串口搜索条件：";
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Location = new System.Drawing.Point(99, 126);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new System.Drawing.Size(136, 20);
            this.cmbStopBits.TabIndex = 6;
            // 
            // lb1Stop
            // 
            this.lb1Stop.AutoSize = true;
            this.lb1Stop.Cursor = System.Windows.Forms.Cursors.Default;
            this.lb1Stop.Location = new System.Drawing.Point(31, 133);
            this.lb1Stop.Name = "lb1Stop";
            this.lb1Stop.Size = new System.Drawing.Size(41, 12);
            this.lb1Stop.TabIndex = 43;
            this.lb1Stop.Text = "停止位";
            // 
            // cmbRectDatabit
            // 
            this.cmbRectDatabit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRectDatabit.FormattingEnabled = true;
            this.cmbRectDatabit.Location = new System.Drawing.Point(99, 100);
            this.cmbRectDatabit.Name = "cmbRectDatabit";
            this.cmbRectDatabit.Size = new System.Drawing.Size(136, 20);
            this.cmbRectDatabit.TabIndex = 5;
            // 
            // cmbCRC
            // 
            this.cmbCRC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCRC.FormattingEnabled = true;
            this.cmbCRC.Location = new System.Drawing.Point(379, 97);
            this.cmbCRC.Name = "cmbCRC";
            this.cmbCRC.Size = new System.Drawing.Size(121, 20);
            this.cmbCRC.TabIndex = 41;
            // 
            // lb1DataBits
            // 
            this.lb1DataBits.AutoSize = true;
            this.lb1DataBits.Location = new System.Drawing.Point(31, 106);
            this.lb1DataBits.Name = "lb1DataBits";
            this.lb1DataBits.Size = new System.Drawing.Size(41, 12);
            this.lb1DataBits.TabIndex = 40;
            this.lb1DataBits.Text = "数据位";
            // 
            // lb1CRC
            // 
            this.lb1CRC.AutoSize = true;
            this.lb1CRC.Location = new System.Drawing.Point(331, 101);
            this.lb1CRC.Name = "lb1CRC";
            this.lb1CRC.Size = new System.Drawing.Size(41, 12);
            this.lb1CRC.TabIndex = 39;
            this.lb1CRC.Text = "校验位";
            // 
            // cmbComNO
            // 
            this.cmbComNO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComNO.FormattingEnabled = true;
            this.cmbComNO.Location = new System.Drawing.Point(99, 22);
            this.cmbComNO.Name = "cmbComNO";
            this.cmbComNO.Size = new System.Drawing.Size(136, 20);
            this.cmbComNO.TabIndex = 2;
            this.cmbComNO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbComNO_KeyPress);
            // 
            // cmbcheck
            // 
            this.cmbcheck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbcheck.FormattingEnabled = true;
            this.cmbcheck.Location = new System.Drawing.Point(99, 74);
            this.cmbcheck.Name = "cmbcheck";
            this.cmbcheck.Size = new System.Drawing.Size(136, 20);
            this.cmbcheck.TabIndex = 4;
            this.cmbcheck.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbcheck_KeyPress);
            // 
            // cmbBaudrate
            // 
            this.cmbBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudrate.FormattingEnabled = true;
            this.cmbBaudrate.Location = new System.Drawing.Point(99, 48);
            this.cmbBaudrate.Name = "cmbBaudrate";
            this.cmbBaudrate.Size = new System.Drawing.Size(136, 20);
            this.cmbBaudrate.TabIndex = 3;
            this.cmbBaudrate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbBaudrate_KeyPress);
            // 
            // gbxComlb103
            // 
            this.gbxComlb103.AutoSize = true;
            this.gbxComlb103.BackColor = System.Drawing.SystemColors.Control;
            this.gbxComlb103.Location = new System.Drawing.Point(31, 79);
            this.gbxComlb103.Name = "gbxComlb103";
            this.gbxComlb103.Size = new System.Drawing.Size(41, 12);
            this.gbxComlb103.TabIndex = 14;
            this.gbxComlb103.Text = "校验位";
            // 
            // gbxComlb102
            // 
            this.gbxComlb102.AutoSize = true;
            this.gbxComlb102.BackColor = System.Drawing.SystemColors.Control;
            this.gbxComlb102.Location = new System.Drawing.Point(31, 52);
            this.gbxComlb102.Name = "gbxComlb102";
            this.gbxComlb102.Size = new System.Drawing.Size(41, 12);
            this.gbxComlb102.TabIndex = 13;
            this.gbxComlb102.Text = "波特率";
            // 
            // gbxComlb101
            // 
            this.gbxComlb101.AutoSize = true;
            this.gbxComlb101.BackColor = System.Drawing.SystemColors.Control;
            this.gbxComlb101.Location = new System.Drawing.Point(31, 25);
            this.gbxComlb101.Name = "gbxComlb101";
            this.gbxComlb101.Size = new System.Drawing.Size(41, 12);
            this.gbxComlb101.TabIndex = 12;
            this.gbxComlb101.Text = "串口号";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.gbxEtn);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(323, 166);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "以太网通讯";
            // 
            // gbxEtn
            // 
            this.gbxEtn.BackColor = System.Drawing.SystemColors.Control;
            this.gbxEtn.Controls.Add(this.endIpAddress);
            this.gbxEtn.Controls.Add(this.startIpAddress);
            this.gbxEtn.Controls.Add(this.gbxEthlb102);
            this.gbxEtn.Controls.Add(this.tbPortNO);
            this.gbxEtn.Controls.Add(this.gbxEthlb103);
            this.gbxEtn.Controls.Add(this.gbxEthlb101);
            this.gbxEtn.Location = new System.Drawing.Point(15, 6);
            this.gbxEtn.Name = "gbxEtn";
            this.gbxEtn.Size = new System.Drawing.Size(287, 113);
            this.gbxEtn.TabIndex = 21;
            this.gbxEtn.TabStop = false;
            this.gbxEtn.Text = "以太网搜索条件：";
            // 
            // endIpAddress
            // 
            this.endIpAddress.BackColor = System.Drawing.SystemColors.Window;
            this.endIpAddress.Location = new System.Drawing.Point(99, 49);
            this.endIpAddress.MinimumSize = new System.Drawing.Size(116, 21);
            this.endIpAddress.Name = "endIpAddress";
            this.endIpAddress.ReadOnly = false;
            this.endIpAddress.Size = new System.Drawing.Size(116, 21);
            this.endIpAddress.TabIndex = 9;
            // 
            // startIpAddress
            // 
            this.startIpAddress.BackColor = System.Drawing.SystemColors.Window;
            this.startIpAddress.Location = new System.Drawing.Point(99, 21);
            this.startIpAddress.MinimumSize = new System.Drawing.Size(116, 21);
            this.startIpAddress.Name = "startIpAddress";
            this.startIpAddress.ReadOnly = false;
            this.startIpAddress.Size = new System.Drawing.Size(116, 21);
            this.startIpAddress.TabIndex = 8;
            // 
            // gbxEthlb102
            // 
            this.gbxEthlb102.AutoSize = true;
            this.gbxEthlb102.Location = new System.Drawing.Point(6, 53);
            this.gbxEthlb102.Name = "gbxEthlb102";
            this.gbxEthlb102.Size = new System.Drawing.Size(53, 12);
            this.gbxEthlb102.TabIndex = 25;
            this.gbxEthlb102.Text = "结束地址";
            // 
            // tbPortNO
            // 
            this.tbPortNO.Location = new System.Drawing.Point(99, 76);
            this.tbPortNO.Name = "tbPortNO";
            this.tbPortNO.Size = new System.Drawing.Size(116, 21);
            this.tbPortNO.TabIndex = 10;
            this.tbPortNO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPortNO_KeyPress);
            this.tbPortNO.Leave += new System.EventHandler(this.tbPortNO_Leave);
            // 
            // gbxEthlb103
            // 
            this.gbxEthlb103.AutoSize = true;
            this.gbxEthlb103.Location = new System.Drawing.Point(6, 81);
            this.gbxEthlb103.Name = "gbxEthlb103";
            this.gbxEthlb103.Size = new System.Drawing.Size(47, 12);
            this.gbxEthlb103.TabIndex = 22;
            this.gbxEthlb103.Text = "UDP端口";
            // 
            // gbxEthlb101
            // 
            this.gbxEthlb101.AutoSize = true;
            this.gbxEthlb101.Location = new System.Drawing.Point(6, 24);
            this.gbxEthlb101.Name = "gbxEthlb101";
            this.gbxEthlb101.Size = new System.Drawing.Size(53, 12);
            this.gbxEthlb101.TabIndex = 20;
            this.gbxEthlb101.Text = "起始地址";
            // 
            // gbxAdds
            // 
            this.gbxAdds.BackColor = System.Drawing.SystemColors.Control;
            this.gbxAdds.Controls.Add(this.gbxAddsLbl02);
            this.gbxAdds.Controls.Add(this.tbxAddEnd);
            this.gbxAdds.Controls.Add(this.tbxAddStart);
            this.gbxAdds.Controls.Add(this.gbxAddsLbl01);
            this.gbxAdds.Location = new System.Drawing.Point(8, 225);
            this.gbxAdds.Name = "gbxAdds";
            this.gbxAdds.Size = new System.Drawing.Size(379, 58);
            this.gbxAdds.TabIndex = 11;
            this.gbxAdds.TabStop = false;
            this.gbxAdds.Text = "设备地址搜索区间：";
            // 
            // gbxAddsLbl02
            // 
            this.gbxAddsLbl02.AutoSize = true;
            this.gbxAddsLbl02.BackColor = System.Drawing.SystemColors.Control;
            this.gbxAddsLbl02.Location = new System.Drawing.Point(201, 26);
            this.gbxAddsLbl02.Name = "gbxAddsLbl02";
            this.gbxAddsLbl02.Size = new System.Drawing.Size(17, 12);
            this.gbxAddsLbl02.TabIndex = 20;
            this.gbxAddsLbl02.Text = "至";
            // 
            // tbxAddEnd
            // 
            this.tbxAddEnd.Location = new System.Drawing.Point(224, 20);
            this.tbxAddEnd.Name = "tbxAddEnd";
            this.tbxAddEnd.Size = new System.Drawing.Size(64, 21);
            this.tbxAddEnd.TabIndex = 13;
            this.tbxAddEnd.Leave += new System.EventHandler(this.tbxAddEnd_Leave);
            // 
            // tbxAddStart
            // 
            this.tbxAddStart.Location = new System.Drawing.Point(128, 20);
            this.tbxAddStart.Name = "tbxAddStart";
            this.tbxAddStart.Size = new System.Drawing.Size(64, 21);
            this.tbxAddStart.TabIndex = 12;
            this.tbxAddStart.Leave += new System.EventHandler(this.tbxAddStart_Leave);
            // 
            // gbxAddsLbl01
            // 
            this.gbxAddsLbl01.AutoSize = true;
            this.gbxAddsLbl01.BackColor = System.Drawing.SystemColors.Control;
            this.gbxAddsLbl01.Location = new System.Drawing.Point(22, 26);
            this.gbxAddsLbl01.Name = "gbxAddsLbl01";
            this.gbxAddsLbl01.Size = new System.Drawing.Size(53, 12);
            this.gbxAddsLbl01.TabIndex = 16;
            this.gbxAddsLbl01.Text = "地址区间";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(312, 292);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(211, 292);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 14;
            this.btnFind.Text = "搜索";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // QueryPraSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(396, 326);
            this.Controls.Add(this.gbxAdds);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.gbxSearch);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QueryPraSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.gbxSearch.ResumeLayout(false);
            this.tabCtlComm.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gbxCom.ResumeLayout(false);
            this.gbxCom.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.gbxEtn.ResumeLayout(false);
            this.gbxEtn.PerformLayout();
            this.gbxAdds.ResumeLayout(false);
            this.gbxAdds.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxSearch;
        private System.Windows.Forms.TabControl tabCtlComm;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox gbxCom;
        private System.Windows.Forms.ComboBox cmbcheck;
        private System.Windows.Forms.ComboBox cmbBaudrate;
        private System.Windows.Forms.Label gbxComlb103;
        private System.Windows.Forms.Label gbxComlb102;
        private System.Windows.Forms.Label gbxComlb101;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox gbxEtn;
        private System.Windows.Forms.Label gbxEthlb102;
        private System.Windows.Forms.TextBox tbPortNO;
        private System.Windows.Forms.Label gbxEthlb103;
        private System.Windows.Forms.Label gbxEthlb101;
        private System.Windows.Forms.ComboBox cmbComNO;
        private System.Windows.Forms.GroupBox gbxAdds;
        private System.Windows.Forms.Label gbxAddsLbl02;
        private System.Windows.Forms.TextBox tbxAddEnd;
        private System.Windows.Forms.TextBox tbxAddStart;
        private System.Windows.Forms.Label gbxAddsLbl01;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.ComboBox cmbRectDatabit;
        private System.Windows.Forms.ComboBox cmbCRC;
        private System.Windows.Forms.Label lb1DataBits;
        private System.Windows.Forms.Label lb1CRC;
        private System.Windows.Forms.ComboBox cmbStopBits;
        private System.Windows.Forms.Label lb1Stop;
        private IPAddressControlLib.IPAddressControl endIpAddress;
        private IPAddressControlLib.IPAddressControl startIpAddress;
    }
}
