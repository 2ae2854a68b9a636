using System;
using System.Windows.Forms;
using System.Drawing;

namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmDelProForm
    {
        private System.ComponentModel.IContainer components = null;

        private GroupBox groupBox1;
        private RadioButton rdoDelAll;
        private RadioButton rdoDelList;
        private Button btnOK;
        private Button btnCancel;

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
            this.groupBox1 = new GroupBox();
            this.rdoDelAll = new RadioButton();
            this.rdoDelList = new RadioButton();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdoDelAll);
            this.groupBox1.Controls.Add(this.rdoDelList);
            this.groupBox1.Location = new Point(14, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(309, 60);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "删除选项：";
            // 
            // rdoDelAll
            // 
            this.rdoDelAll.AutoSize = true;
            this.rdoDelAll.Location = new Point(101, 25);
            this.rdoDelAll.Name = "rdoDelAll";
            this.rdoDelAll.Size = new Size(143, 16);
            this.rdoDelAll.TabIndex = 2;
            this.rdoDelAll.Text = "彻底删除（不可恢复）";
            this.rdoDelAll.UseVisualStyleBackColor = true;
            // 
            // rdoDelList
            // 
            this.rdoDelList.AutoSize = true;
            this.rdoDelList.Checked = true;
            this.rdoDelList.Location = new Point(8, 25);
            this.rdoDelList.Name = "rdoDelList";
            this.rdoDelList.Size = new Size(71, 16);
            this.rdoDelList.TabIndex = 1;
            this.rdoDelList.TabStop = true;
            this.rdoDelList.Text = "删除列表";
            this.rdoDelList.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(138, 85);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(248, 85);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FrmDelProForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(335, 118);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDelProForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "删除仪表组";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
