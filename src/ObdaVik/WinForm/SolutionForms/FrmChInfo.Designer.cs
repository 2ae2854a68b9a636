using System;
using System.Windows.Forms;
using System.Drawing;

using ObdaVik.WinForm.Class;

namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmChInfo
    {
        private System.ComponentModel.IContainer components = null;

        private SplitContainer splitContainer1;
        public Label lbTime;
        public ListViewUser listView1;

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
            this.splitContainer1 = new SplitContainer();
            this.lbTime = new Label();
            this.listView1 = new ListViewUser();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.lbTime);
            this.splitContainer1.Panel2.Controls.Add(this.listView1);
            this.splitContainer1.Size = new Size(284, 525);
            this.splitContainer1.SplitterDistance = 27;
            this.splitContainer1.TabIndex = 0;
            // 
            // lbTime
            // 
            this.lbTime.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new Point(85, 12);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new Size(106, 13);
            this.lbTime.TabIndex = 0;
            this.lbTime.Text = "0001-01-01 00:00:00";
            this.lbTime.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.Location = new Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(284, 494);
            this.listView1.TabIndex = 4;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            // 
            // FrmChInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 525);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FrmChInfo";
            this.TabText = "通道信息";
            this.Text = "通道信息";
            this.Load += new EventHandler(this.FrmChInfo_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
