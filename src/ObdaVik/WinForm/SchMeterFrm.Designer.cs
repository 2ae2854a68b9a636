namespace ObdaVik.WinForm
{
    partial class SchMeterFrm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.labClew = new System.Windows.Forms.Label();
            this.ListMeter = new System.Windows.Forms.ListView();
            this.labelSeachInfo = new System.Windows.Forms.Label();
            this.schPercent = new System.Windows.Forms.Label();
            this.progSearch = new System.Windows.Forms.ProgressBar();
            this.btStop = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labClew
            // 
            this.labClew.AutoSize = true;
            this.labClew.Location = new System.Drawing.Point(7, 12);
            this.labClew.Name = "labClew";
            this.labClew.Size = new System.Drawing.Size(209, 12);
            this.labClew.TabIndex = 0;
            this.labClew.Text = "按所选的通讯参数搜索到的仪表：";
            // 
            // ListMeter
            // 
            this.ListMeter.FullRowSelect = true;
            this.ListMeter.GridLines = true;
            this.ListMeter.Location = new System.Drawing.Point(7, 32);
            this.ListMeter.MultiSelect = false;
            this.ListMeter.Name = "ListMeter";
            this.ListMeter.Size = new System.Drawing.Size(536, 240);
            this.ListMeter.TabIndex = 1;
            this.ListMeter.UseCompatibleStateImageBehavior = false;
            this.ListMeter.View = System.Windows.Forms.View.Details;
            // 
            // labelSeachInfo
            // 
            this.labelSeachInfo.AutoSize = true;
            this.labelSeachInfo.Location = new System.Drawing.Point(5, 282);
            this.labelSeachInfo.Name = "labelSeachInfo";
            this.labelSeachInfo.Size = new System.Drawing.Size(0, 12);
            this.labelSeachInfo.TabIndex = 2;
            // 
            // schPercent
            // 
            this.schPercent.AutoSize = true;
            this.schPercent.Location = new System.Drawing.Point(219, 302);
            this.schPercent.Name = "schPercent";
            this.schPercent.Size = new System.Drawing.Size(17, 12);
            this.schPercent.TabIndex = 3;
            this.schPercent.Text = "0%";
            // 
            // progSearch
            // 
            this.progSearch.Location = new System.Drawing.Point(7, 299);
            this.progSearch.Name = "progSearch";
            this.progSearch.Size = new System.Drawing.Size(206, 19);
            this.progSearch.Step = 1;
            this.progSearch.TabIndex = 4;
            // 
            // btStop
            // 
            this.btStop.Location = new System.Drawing.Point(252, 297);
            this.btStop.Name = "btStop";
            this.btStop.Size = new System.Drawing.Size(66, 23);
            this.btStop.TabIndex = 5;
            this.btStop.Text = "停止";
            this.btStop.UseVisualStyleBackColor = true;
            this.btStop.Click += new System.EventHandler(this.btStop_Click);
            // 
            // btnLast
            // 
            this.btnLast.Location = new System.Drawing.Point(327, 297);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(66, 23);
            this.btnLast.TabIndex = 6;
            this.btnLast.Text = "上一步";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(402, 297);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(66, 23);
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(477, 297);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SchMeterFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 330);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btStop);
            this.Controls.Add(this.progSearch);
            this.Controls.Add(this.schPercent);
            this.Controls.Add(this.labelSeachInfo);
            this.Controls.Add(this.ListMeter);
            this.Controls.Add(this.labClew);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SchMeterFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "搜索仪表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SchMeterFrm_FormClosing);
            this.Shown += new System.EventHandler(this.SchMeterFrm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labClew;
        private System.Windows.Forms.ListView ListMeter;
        private System.Windows.Forms.Label labelSeachInfo;
        private System.Windows.Forms.Label schPercent;
        private System.Windows.Forms.ProgressBar progSearch;
        private System.Windows.Forms.Button btStop;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
    }
}
