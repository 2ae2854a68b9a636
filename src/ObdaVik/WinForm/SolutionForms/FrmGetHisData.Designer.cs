namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmGetHisData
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

        private void InitializeComponent()
        {
            this.lbProName = new System.Windows.Forms.Label();
            this.tbProName = new System.Windows.Forms.TextBox();
            this.lbProKey = new System.Windows.Forms.Label();
            this.tbProPath = new System.Windows.Forms.TextBox();
            this.RecList = new System.Windows.Forms.ListView();
            this.GroupReadItems = new System.Windows.Forms.GroupBox();
            this.groupPublic = new System.Windows.Forms.GroupBox();
            this.lbRecName = new System.Windows.Forms.Label();
            this.tbRecName = new System.Windows.Forms.TextBox();
            this.lbAI = new System.Windows.Forms.Label();
            this.AINum = new System.Windows.Forms.TextBox();
            this.btSet = new System.Windows.Forms.Button();
            this.groupTime = new System.Windows.Forms.GroupBox();
            this.lbStart = new System.Windows.Forms.Label();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.lbEnd = new System.Windows.Forms.Label();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.btnSelALL = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.GroupReadItems.SuspendLayout();
            this.groupPublic.SuspendLayout();
            this.groupTime.SuspendLayout();
            this.SuspendLayout();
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
            // tbProName
            // 
            this.tbProName.Location = new System.Drawing.Point(177, 13);
            this.tbProName.Name = "tbProName";
            this.tbProName.ReadOnly = true;
            this.tbProName.Size = new System.Drawing.Size(589, 21);
            this.tbProName.TabIndex = 1;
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
            // tbProPath
            // 
            this.tbProPath.Location = new System.Drawing.Point(177, 42);
            this.tbProPath.Name = "tbProPath";
            this.tbProPath.ReadOnly = true;
            this.tbProPath.Size = new System.Drawing.Size(589, 21);
            this.tbProPath.TabIndex = 2;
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
            this.RecList.SelectedIndexChanged += new System.EventHandler(this.RecList_SelectedIndexChanged);
            // 
            // GroupReadItems
            // 
            this.GroupReadItems.Controls.Add(this.groupPublic);
            this.GroupReadItems.Controls.Add(this.btSet);
            this.GroupReadItems.Location = new System.Drawing.Point(459, 72);
            this.GroupReadItems.Name = "GroupReadItems";
            this.GroupReadItems.Size = new System.Drawing.Size(307, 159);
            this.GroupReadItems.TabIndex = 4;
            this.GroupReadItems.TabStop = false;
            this.GroupReadItems.Text = "读取选项：";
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
            // lbRecName
            // 
            this.lbRecName.AutoSize = true;
            this.lbRecName.Location = new System.Drawing.Point(6, 27);
            this.lbRecName.Name = "lbRecName";
            this.lbRecName.Size = new System.Drawing.Size(53, 12);
            this.lbRecName.TabIndex = 22;
            this.lbRecName.Text = "仪表名称";
            // 
            // tbRecName
            // 
            this.tbRecName.Location = new System.Drawing.Point(140, 23);
            this.tbRecName.Name = "tbRecName";
            this.tbRecName.ReadOnly = true;
            this.tbRecName.Size = new System.Drawing.Size(136, 21);
            this.tbRecName.TabIndex = 6;
            // 
            // lbAI
            // 
            this.lbAI.AutoSize = true;
            this.lbAI.Location = new System.Drawing.Point(6, 60);
            this.lbAI.Name = "lbAI";
            this.lbAI.Size = new System.Drawing.Size(53, 12);
            this.lbAI.TabIndex = 23;
            this.lbAI.Text = "AI通道数";
            // 
            // AINum
            // 
            this.AINum.Location = new System.Drawing.Point(140, 56);
            this.AINum.MaxLength = 2;
            this.AINum.Name = "AINum";
            this.AINum.Size = new System.Drawing.Size(136, 21);
            this.AINum.TabIndex = 7;
            this.AINum.Text = "8";
            this.AINum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AINum_KeyPress);
            // 
            // btSet
            // 
            this.btSet.Location = new System.Drawing.Point(197, 124);
            this.btSet.Name = "btSet";
            this.btSet.Size = new System.Drawing.Size(99, 23);
            this.btSet.TabIndex = 8;
            this.btSet.Text = "应用";
            this.btSet.UseVisualStyleBackColor = true;
            this.btSet.Click += new System.EventHandler(this.btSet_Click);
            // 
            // groupTime
            // 
            this.groupTime.Controls.Add(this.lbStart);
            this.groupTime.Controls.Add(this.dtStartDate);
            this.groupTime.Controls.Add(this.dtStartTime);
            this.groupTime.Controls.Add(this.lbEnd);
            this.groupTime.Controls.Add(this.dtEndDate);
            this.groupTime.Controls.Add(this.dtEndTime);
            this.groupTime.Location = new System.Drawing.Point(459, 238);
            this.groupTime.Name = "groupTime";
            this.groupTime.Size = new System.Drawing.Size(307, 122);
            this.groupTime.TabIndex = 9;
            this.groupTime.TabStop = false;
            this.groupTime.Text = "读取时间范围";
            // 
            // lbStart
            // 
            this.lbStart.AutoSize = true;
            this.lbStart.Location = new System.Drawing.Point(8, 30);
            this.lbStart.Name = "lbStart";
            this.lbStart.Size = new System.Drawing.Size(53, 12);
            this.lbStart.TabIndex = 24;
            this.lbStart.Text = "开始时间";
            // 
            // dtStartDate
            // 
            this.dtStartDate.CustomFormat = "yyyy-MM-dd";
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartDate.Location = new System.Drawing.Point(90, 26);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(105, 21);
            this.dtStartDate.TabIndex = 10;
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "HH:mm:ss";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(201, 26);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.ShowUpDown = true;
            this.dtStartTime.Size = new System.Drawing.Size(90, 21);
            this.dtStartTime.TabIndex = 11;
            // 
            // lbEnd
            // 
            this.lbEnd.AutoSize = true;
            this.lbEnd.Location = new System.Drawing.Point(8, 70);
            this.lbEnd.Name = "lbEnd";
            this.lbEnd.Size = new System.Drawing.Size(53, 12);
            this.lbEnd.TabIndex = 25;
            this.lbEnd.Text = "结束时间";
            // 
            // dtEndDate
            // 
            this.dtEndDate.CustomFormat = "yyyy-MM-dd";
            this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndDate.Location = new System.Drawing.Point(90, 66);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(105, 21);
            this.dtEndDate.TabIndex = 12;
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "HH:mm:ss";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(201, 66);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.ShowUpDown = true;
            this.dtEndTime.Size = new System.Drawing.Size(90, 21);
            this.dtEndTime.TabIndex = 13;
            // 
            // btnSelALL
            // 
            this.btnSelALL.Location = new System.Drawing.Point(469, 366);
            this.btnSelALL.Name = "btnSelALL";
            this.btnSelALL.Size = new System.Drawing.Size(75, 23);
            this.btnSelALL.TabIndex = 14;
            this.btnSelALL.Text = "全选";
            this.btnSelALL.UseVisualStyleBackColor = true;
            this.btnSelALL.Click += new System.EventHandler(this.btnSelALL_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(575, 366);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 23);
            this.btnRead.TabIndex = 15;
            this.btnRead.Text = "启动";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(681, 366);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmGetHisData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(778, 401);
            this.Controls.Add(this.groupTime);
            this.Controls.Add(this.btnSelALL);
            this.Controls.Add(this.GroupReadItems);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tbProPath);
            this.Controls.Add(this.lbProKey);
            this.Controls.Add(this.RecList);
            this.Controls.Add(this.tbProName);
            this.Controls.Add(this.lbProName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGetHisData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "历史数据读取设置";
            this.GroupReadItems.ResumeLayout(false);
            this.groupPublic.ResumeLayout(false);
            this.groupPublic.PerformLayout();
            this.groupTime.ResumeLayout(false);
            this.groupTime.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbProName;
        private System.Windows.Forms.TextBox tbProName;
        private System.Windows.Forms.Label lbProKey;
        private System.Windows.Forms.TextBox tbProPath;
        private System.Windows.Forms.ListView RecList;
        private System.Windows.Forms.GroupBox GroupReadItems;
        private System.Windows.Forms.GroupBox groupPublic;
        private System.Windows.Forms.Label lbRecName;
        private System.Windows.Forms.TextBox tbRecName;
        private System.Windows.Forms.Label lbAI;
        private System.Windows.Forms.TextBox AINum;
        private System.Windows.Forms.Button btSet;
        private System.Windows.Forms.GroupBox groupTime;
        private System.Windows.Forms.Label lbStart;
        private System.Windows.Forms.DateTimePicker dtStartDate;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private System.Windows.Forms.Label lbEnd;
        private System.Windows.Forms.DateTimePicker dtEndDate;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.Button btnSelALL;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnClose;
    }
}
