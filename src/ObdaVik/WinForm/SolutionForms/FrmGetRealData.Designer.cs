namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmGetRealData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.GroupReadItems = new System.Windows.Forms.GroupBox();
            this.tbReadInterval = new System.Windows.Forms.TextBox();
            this.lbRe = new System.Windows.Forms.Label();
            this.groupPublic = new System.Windows.Forms.GroupBox();
            this.tbRecName = new System.Windows.Forms.TextBox();
            this.lbRecName = new System.Windows.Forms.Label();
            this.lbAI = new System.Windows.Forms.Label();
            this.AINum = new System.Windows.Forms.TextBox();
            this.btSet = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.RecList = new System.Windows.Forms.ListView();
            this.tbProName = new System.Windows.Forms.TextBox();
            this.lbProName = new System.Windows.Forms.Label();
            this.tbProPath = new System.Windows.Forms.TextBox();
            this.lbProKey = new System.Windows.Forms.Label();
            this.btnSelALL = new System.Windows.Forms.Button();
            this.grxApendCondition = new System.Windows.Forms.GroupBox();
            this.btnAppSet = new System.Windows.Forms.Button();
            this.txtModbusServerPort = new System.Windows.Forms.TextBox();
            this.lbModbusPort = new System.Windows.Forms.Label();
            this.txtModbusServerIP = new System.Windows.Forms.TextBox();
            this.lbModbusIP = new System.Windows.Forms.Label();
            this.GroupReadItems.SuspendLayout();
            this.groupPublic.SuspendLayout();
            this.grxApendCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-132, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 39;
            this.label2.Text = "当前方案标识码";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-132, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 34;
            this.label1.Text = "当前管理方案名称";
            // 
            // GroupReadItems
            // 
            this.GroupReadItems.Controls.Add(this.tbReadInterval);
            this.GroupReadItems.Controls.Add(this.lbRe);
            this.GroupReadItems.Controls.Add(this.groupPublic);
            this.GroupReadItems.Controls.Add(this.btSet);
            this.GroupReadItems.Location = new System.Drawing.Point(459, 72);
            this.GroupReadItems.Name = "GroupReadItems";
            this.GroupReadItems.Size = new System.Drawing.Size(307, 159);
            this.GroupReadItems.TabIndex = 4;
            this.GroupReadItems.TabStop = false;
            this.GroupReadItems.Text = "读取选项：";
            // 
            // tbReadInterval
            // 
            this.tbReadInterval.Location = new System.Drawing.Point(140, 123);
            this.tbReadInterval.Name = "tbReadInterval";
            this.tbReadInterval.Size = new System.Drawing.Size(44, 21);
            this.tbReadInterval.TabIndex = 8;
            this.tbReadInterval.Leave += new System.EventHandler(this.tbReadInterval_Leave);
            // 
            // lbRe
            // 
            this.lbRe.AutoSize = true;
            this.lbRe.Location = new System.Drawing.Point(6, 128);
            this.lbRe.Name = "lbRe";
            this.lbRe.Size = new System.Drawing.Size(77, 12);
            this.lbRe.TabIndex = 26;
            this.lbRe.Text = "存储间隔(*s)";
            // 
            // groupPublic
            // 
            this.groupPublic.Controls.Add(this.tbRecName);
            this.groupPublic.Controls.Add(this.lbRecName);
            this.groupPublic.Controls.Add(this.lbAI);
            this.groupPublic.Controls.Add(this.AINum);
            this.groupPublic.Location = new System.Drawing.Point(9, 22);
            this.groupPublic.Name = "groupPublic";
            this.groupPublic.Size = new System.Drawing.Size(287, 94);
            this.groupPublic.TabIndex = 5;
            this.groupPublic.TabStop = false;
            this.groupPublic.Text = "仪表读取通道数：";
            // 
            // tbRecName
            // 
            this.tbRecName.Location = new System.Drawing.Point(140, 23);
            this.tbRecName.Name = "tbRecName";
            this.tbRecName.ReadOnly = true;
            this.tbRecName.Size = new System.Drawing.Size(136, 21);
            this.tbRecName.TabIndex = 6;
            // 
            // lbRecName
            // 
            this.lbRecName.AutoSize = true;
            this.lbRecName.Location = new System.Drawing.Point(6, 27);
            this.lbRecName.Name = "lbRecName";
            this.lbRecName.Size = new System.Drawing.Size(53, 12);
            this.lbRecName.TabIndex = 22;
            this.lbRecName.Text = "仪表名称";
            // 
            // lbAI
            // 
            this.lbAI.AutoSize = true;
            this.lbAI.Location = new System.Drawing.Point(6, 60);
            this.lbAI.Name = "lbAI";
            this.lbAI.Size = new System.Drawing.Size(53, 12);
            this.lbAI.TabIndex = 22;
            this.lbAI.Text = "AI通道数";
            // 
            // AINum
            // 
            this.AINum.Location = new System.Drawing.Point(140, 56);
            this.AINum.Name = "AINum";
            this.AINum.Size = new System.Drawing.Size(136, 21);
            this.AINum.TabIndex = 7;
            this.AINum.Text = "8";
            this.AINum.TextChanged += new System.EventHandler(this.AINum_TextChanged);
            this.AINum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AINum_KeyPress);
            // 
            // btSet
            // 
            this.btSet.Location = new System.Drawing.Point(190, 121);
            this.btSet.Name = "btSet";
            this.btSet.Size = new System.Drawing.Size(99, 23);
            this.btSet.TabIndex = 9;
            this.btSet.Text = "应用";
            this.btSet.UseVisualStyleBackColor = true;
            this.btSet.Click += new System.EventHandler(this.btSet_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(681, 366);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(575, 366);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 23);
            this.btnRead.TabIndex = 11;
            this.btnRead.Text = "启动";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // RecList
            // 
            this.RecList.CheckBoxes = true;
            this.RecList.FullRowSelect = true;
            this.RecList.GridLines = true;
            this.RecList.HideSelection = false;
            this.RecList.Location = new System.Drawing.Point(20, 72);
            this.RecList.MultiSelect = false;
            this.RecList.Name = "RecList";
            this.RecList.Size = new System.Drawing.Size(433, 317);
            this.RecList.TabIndex = 3;
            this.RecList.UseCompatibleStateImageBehavior = false;
            this.RecList.View = System.Windows.Forms.View.Details;
            this.RecList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.RecList_ItemChecked);
            this.RecList.Click += new System.EventHandler(this.RecList_Click);
            this.RecList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RecList_KeyUp);
            this.RecList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RecList_MouseUp);
            // 
            // tbProName
            // 
            this.tbProName.Location = new System.Drawing.Point(177, 13);
            this.tbProName.Name = "tbProName";
            this.tbProName.ReadOnly = true;
            this.tbProName.Size = new System.Drawing.Size(589, 21);
            this.tbProName.TabIndex = 1;
            // 
            // lbProName
            // 
            this.lbProName.AutoSize = true;
            this.lbProName.Location = new System.Drawing.Point(18, 17);
            this.lbProName.Name = "lbProName";
            this.lbProName.Size = new System.Drawing.Size(65, 12);
            this.lbProName.TabIndex = 40;
            this.lbProName.Text = "仪表组名称";
            // 
            // tbProPath
            // 
            this.tbProPath.Location = new System.Drawing.Point(177, 42);
            this.tbProPath.Name = "tbProPath";
            this.tbProPath.ReadOnly = true;
            this.tbProPath.Size = new System.Drawing.Size(589, 21);
            this.tbProPath.TabIndex = 2;
            // 
            // lbProKey
            // 
            this.lbProKey.AutoSize = true;
            this.lbProKey.Location = new System.Drawing.Point(18, 45);
            this.lbProKey.Name = "lbProKey";
            this.lbProKey.Size = new System.Drawing.Size(65, 12);
            this.lbProKey.TabIndex = 45;
            this.lbProKey.Text = "仪表组路径";
            // 
            // btnSelALL
            // 
            this.btnSelALL.Location = new System.Drawing.Point(469, 366);
            this.btnSelALL.Name = "btnSelALL";
            this.btnSelALL.Size = new System.Drawing.Size(75, 23);
            this.btnSelALL.TabIndex = 10;
            this.btnSelALL.Text = "全选";
            this.btnSelALL.UseVisualStyleBackColor = true;
            this.btnSelALL.Click += new System.EventHandler(this.btnSelALL_Click);
            // 
            // grxApendCondition
            // 
            this.grxApendCondition.Controls.Add(this.btnAppSet);
            this.grxApendCondition.Controls.Add(this.txtModbusServerPort);
            this.grxApendCondition.Controls.Add(this.lbModbusPort);
            this.grxApendCondition.Controls.Add(this.txtModbusServerIP);
            this.grxApendCondition.Controls.Add(this.lbModbusIP);
            this.grxApendCondition.Location = new System.Drawing.Point(459, 238);
            this.grxApendCondition.Name = "grxApendCondition";
            this.grxApendCondition.Size = new System.Drawing.Size(307, 122);
            this.grxApendCondition.TabIndex = 58;
            this.grxApendCondition.TabStop = false;
            this.grxApendCondition.Text = "高级选项";
            // 
            // btnAppSet
            // 
            this.btnAppSet.Location = new System.Drawing.Point(192, 85);
            this.btnAppSet.Name = "btnAppSet";
            this.btnAppSet.Size = new System.Drawing.Size(99, 23);
            this.btnAppSet.TabIndex = 62;
            this.btnAppSet.Text = "应用";
            this.btnAppSet.UseVisualStyleBackColor = true;
            this.btnAppSet.Click += new System.EventHandler(this.btnAppSet_Click);
            // 
            // txtModbusServerPort
            // 
            this.txtModbusServerPort.Location = new System.Drawing.Point(142, 55);
            this.txtModbusServerPort.Name = "txtModbusServerPort";
            this.txtModbusServerPort.Size = new System.Drawing.Size(149, 21);
            this.txtModbusServerPort.TabIndex = 61;
            // 
            // lbModbusPort
            // 
            this.lbModbusPort.AutoSize = true;
            this.lbModbusPort.Location = new System.Drawing.Point(8, 58);
            this.lbModbusPort.Name = "lbModbusPort";
            this.lbModbusPort.Size = new System.Drawing.Size(125, 12);
            this.lbModbusPort.TabIndex = 60;
            this.lbModbusPort.Text = "Modbus服务器端口号：";
            // 
            // txtModbusServerIP
            // 
            this.txtModbusServerIP.Location = new System.Drawing.Point(142, 28);
            this.txtModbusServerIP.Name = "txtModbusServerIP";
            this.txtModbusServerIP.ReadOnly = true;
            this.txtModbusServerIP.Size = new System.Drawing.Size(149, 21);
            this.txtModbusServerIP.TabIndex = 59;
            // 
            // lbModbusIP
            // 
            this.lbModbusIP.AutoSize = true;
            this.lbModbusIP.Location = new System.Drawing.Point(8, 26);
            this.lbModbusIP.Name = "lbModbusIP";
            this.lbModbusIP.Size = new System.Drawing.Size(125, 12);
            this.lbModbusIP.TabIndex = 58;
            this.lbModbusIP.Text = "Modbus服务器IP地址：";
            // 
            // FrmGetRealData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 401);
            this.Controls.Add(this.grxApendCondition);
            this.Controls.Add(this.btnSelALL);
            this.Controls.Add(this.GroupReadItems);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tbProPath);
            this.Controls.Add(this.lbProKey);
            this.Controls.Add(this.RecList);
            this.Controls.Add(this.tbProName);
            this.Controls.Add(this.lbProName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGetRealData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "实时数据读取设置";
            this.GroupReadItems.ResumeLayout(false);
            this.GroupReadItems.PerformLayout();
            this.groupPublic.ResumeLayout(false);
            this.groupPublic.PerformLayout();
            this.grxApendCondition.ResumeLayout(false);
            this.grxApendCondition.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox GroupReadItems;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.ListView RecList;
        private System.Windows.Forms.TextBox tbProName;
        private System.Windows.Forms.Label lbProName;
        private System.Windows.Forms.TextBox tbProPath;
        private System.Windows.Forms.Label lbProKey;
        private System.Windows.Forms.Button btSet;
        private System.Windows.Forms.TextBox AINum;
        private System.Windows.Forms.Label lbAI;
        private System.Windows.Forms.Button btnSelALL;
        private System.Windows.Forms.GroupBox groupPublic;
        private System.Windows.Forms.TextBox tbRecName;
        private System.Windows.Forms.Label lbRecName;
        private System.Windows.Forms.TextBox tbReadInterval;
        private System.Windows.Forms.Label lbRe;
        private System.Windows.Forms.GroupBox grxApendCondition;
        private System.Windows.Forms.Button btnAppSet;
        private System.Windows.Forms.TextBox txtModbusServerPort;
        private System.Windows.Forms.Label lbModbusPort;
        private System.Windows.Forms.TextBox txtModbusServerIP;
        private System.Windows.Forms.Label lbModbusIP;
    }
}
