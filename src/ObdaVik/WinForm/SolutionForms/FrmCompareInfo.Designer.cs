namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmCompareInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvCompare;
        private System.Windows.Forms.Label lbSpan;
        private System.Windows.Forms.TextBox txtSpan;
        private System.Windows.Forms.Label lbHour;
        private System.Windows.Forms.Label lbInterval;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.ComboBox cmbIntervalType;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _wait.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lvCompare = new System.Windows.Forms.ListView();
            this.lbSpan = new System.Windows.Forms.Label();
            this.txtSpan = new System.Windows.Forms.TextBox();
            this.lbHour = new System.Windows.Forms.Label();
            this.lbInterval = new System.Windows.Forms.Label();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.cmbIntervalType = new System.Windows.Forms.ComboBox();
            this.btnView = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvCompare
            // 
            this.lvCompare.FullRowSelect = true;
            this.lvCompare.GridLines = true;
            this.lvCompare.Location = new System.Drawing.Point(12, 12);
            this.lvCompare.MultiSelect = false;
            this.lvCompare.Name = "lvCompare";
            this.lvCompare.Size = new System.Drawing.Size(500, 200);
            this.lvCompare.TabIndex = 0;
            this.lvCompare.UseCompatibleStateImageBehavior = false;
            this.lvCompare.View = System.Windows.Forms.View.Details;
            // 
            // lbSpan
            // 
            this.lbSpan.AutoSize = true;
            this.lbSpan.Location = new System.Drawing.Point(12, 227);
            this.lbSpan.Name = "lbSpan";
            this.lbSpan.Size = new System.Drawing.Size(65, 12);
            this.lbSpan.TabIndex = 1;
            this.lbSpan.Text = "对比时长：";
            // 
            // txtSpan
            // 
            this.txtSpan.Location = new System.Drawing.Point(100, 223);
            this.txtSpan.MaxLength = 5;
            this.txtSpan.Name = "txtSpan";
            this.txtSpan.Size = new System.Drawing.Size(60, 21);
            this.txtSpan.TabIndex = 2;
            this.txtSpan.Text = "1";
            this.txtSpan.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDigit_KeyPress);
            // 
            // lbHour
            // 
            this.lbHour.AutoSize = true;
            this.lbHour.Location = new System.Drawing.Point(166, 227);
            this.lbHour.Name = "lbHour";
            this.lbHour.Size = new System.Drawing.Size(29, 12);
            this.lbHour.TabIndex = 3;
            this.lbHour.Text = "小时";
            // 
            // lbInterval
            // 
            this.lbInterval.AutoSize = true;
            this.lbInterval.Location = new System.Drawing.Point(12, 257);
            this.lbInterval.Name = "lbInterval";
            this.lbInterval.Size = new System.Drawing.Size(65, 12);
            this.lbInterval.TabIndex = 4;
            this.lbInterval.Text = "采样间隔：";
            // 
            // txtInterval
            // 
            this.txtInterval.Location = new System.Drawing.Point(100, 253);
            this.txtInterval.MaxLength = 5;
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Size = new System.Drawing.Size(60, 21);
            this.txtInterval.TabIndex = 5;
            this.txtInterval.Text = "1";
            this.txtInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDigit_KeyPress);
            // 
            // cmbIntervalType
            // 
            this.cmbIntervalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIntervalType.FormattingEnabled = true;
            this.cmbIntervalType.Location = new System.Drawing.Point(166, 253);
            this.cmbIntervalType.Name = "cmbIntervalType";
            this.cmbIntervalType.Size = new System.Drawing.Size(70, 20);
            this.cmbIntervalType.TabIndex = 6;
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(275, 251);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.TabIndex = 7;
            this.btnView.Text = "查看";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(356, 251);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(437, 251);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmCompareInfo
            // 
            this.AcceptButton = this.btnView;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(524, 286);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.cmbIntervalType);
            this.Controls.Add(this.txtInterval);
            this.Controls.Add(this.lbInterval);
            this.Controls.Add(this.lbHour);
            this.Controls.Add(this.txtSpan);
            this.Controls.Add(this.lbSpan);
            this.Controls.Add(this.lvCompare);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCompareInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "对比设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
