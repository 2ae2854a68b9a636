namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmMulYConfig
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.picYcolor = new System.Windows.Forms.PictureBox();
            this.lbColor = new System.Windows.Forms.Label();
            this.btnLast = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.groupYname = new System.Windows.Forms.GroupBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnDefault = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picYcolor)).BeginInit();
            this.groupYname.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(196, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // picYcolor
            // 
            this.picYcolor.BackColor = System.Drawing.Color.Maroon;
            this.picYcolor.Location = new System.Drawing.Point(83, 21);
            this.picYcolor.Name = "picYcolor";
            this.picYcolor.Size = new System.Drawing.Size(72, 20);
            this.picYcolor.TabIndex = 2;
            this.picYcolor.TabStop = false;
            this.picYcolor.Click += new System.EventHandler(this.picYcolor_Click);
            // 
            // lbColor
            // 
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new System.Drawing.Point(29, 25);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(29, 12);
            this.lbColor.TabIndex = 1;
            this.lbColor.Text = "颜色";
            // 
            // btnLast
            // 
            this.btnLast.Location = new System.Drawing.Point(183, 18);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(75, 23);
            this.btnLast.TabIndex = 1;
            this.btnLast.Text = "上一条";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(284, 18);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "下一条";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // groupYname
            // 
            this.groupYname.Controls.Add(this.btnNext);
            this.groupYname.Controls.Add(this.btnLast);
            this.groupYname.Controls.Add(this.lbColor);
            this.groupYname.Controls.Add(this.picYcolor);
            this.groupYname.Location = new System.Drawing.Point(13, 14);
            this.groupYname.Name = "groupYname";
            this.groupYname.Size = new System.Drawing.Size(365, 55);
            this.groupYname.TabIndex = 0;
            this.groupYname.TabStop = false;
            this.groupYname.Text = "第一条Y轴：";
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(96, 80);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(75, 23);
            this.btnDefault.TabIndex = 3;
            this.btnDefault.Text = "恢复默认";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // FrmMulYConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 115);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupYname);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMulYConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "横向多Y轴颜色设置";
            ((System.ComponentModel.ISupportInitialize)(this.picYcolor)).EndInit();
            this.groupYname.ResumeLayout(false);
            this.groupYname.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox picYcolor;
        private System.Windows.Forms.Label lbColor;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.GroupBox groupYname;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button btnDefault;
    }
}
