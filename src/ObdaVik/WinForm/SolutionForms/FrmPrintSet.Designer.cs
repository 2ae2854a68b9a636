namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmPrintSet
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listPrint = new System.Windows.Forms.ListView();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblDevName = new System.Windows.Forms.Label();
            this.tbDevName = new System.Windows.Forms.TextBox();
            this.lblPrint = new System.Windows.Forms.Label();
            this.txtPrintCount = new System.Windows.Forms.TextBox();
            this.lblPrintCount = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listPrint);
            this.groupBox1.Location = new System.Drawing.Point(12, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(344, 335);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "请选择需要打印的通道：";
            // 
            // listPrint
            // 
            this.listPrint.CheckBoxes = true;
            this.listPrint.GridLines = true;
            this.listPrint.Location = new System.Drawing.Point(6, 20);
            this.listPrint.Name = "listPrint";
            this.listPrint.Size = new System.Drawing.Size(332, 309);
            this.listPrint.TabIndex = 4;
            this.listPrint.UseCompatibleStateImageBehavior = false;
            this.listPrint.View = System.Windows.Forms.View.Details;
            this.listPrint.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listPrint_ItemChecked);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(162, 409);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 5;
            this.btnNext.Text = "打印预览";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(281, 409);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblDevName
            // 
            this.lblDevName.AutoSize = true;
            this.lblDevName.Location = new System.Drawing.Point(13, 13);
            this.lblDevName.Name = "lblDevName";
            this.lblDevName.Size = new System.Drawing.Size(53, 12);
            this.lblDevName.TabIndex = 4;
            this.lblDevName.Text = "设备名称";
            // 
            // tbDevName
            // 
            this.tbDevName.Location = new System.Drawing.Point(107, 10);
            this.tbDevName.Name = "tbDevName";
            this.tbDevName.Size = new System.Drawing.Size(243, 21);
            this.tbDevName.TabIndex = 1;
            this.tbDevName.Text = "设备名称";
            this.tbDevName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDevName_KeyPress);
            this.tbDevName.Leave += new System.EventHandler(this.tbDevName_Leave);
            // 
            // lblPrint
            // 
            this.lblPrint.AutoSize = true;
            this.lblPrint.Location = new System.Drawing.Point(13, 43);
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Size = new System.Drawing.Size(53, 12);
            this.lblPrint.TabIndex = 6;
            this.lblPrint.Text = "打印间隔";
            // 
            // txtPrintCount
            // 
            this.txtPrintCount.Location = new System.Drawing.Point(107, 39);
            this.txtPrintCount.Name = "txtPrintCount";
            this.txtPrintCount.Size = new System.Drawing.Size(61, 21);
            this.txtPrintCount.TabIndex = 2;
            this.txtPrintCount.Text = "1";
            this.txtPrintCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrintCount_KeyPress);
            this.txtPrintCount.Leave += new System.EventHandler(this.txtPrintCount_Leave);
            // 
            // lblPrintCount
            // 
            this.lblPrintCount.AutoSize = true;
            this.lblPrintCount.Location = new System.Drawing.Point(173, 43);
            this.lblPrintCount.Name = "lblPrintCount";
            this.lblPrintCount.Size = new System.Drawing.Size(41, 12);
            this.lblPrintCount.TabIndex = 8;
            this.lblPrintCount.Text = "个间隔";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(340, 54);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(10, 10);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.Visible = false;
            // 
            // FrmPrintSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 444);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblPrintCount);
            this.Controls.Add(this.txtPrintCount);
            this.Controls.Add(this.lblPrint);
            this.Controls.Add(this.tbDevName);
            this.Controls.Add(this.lblDevName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrintSet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "预览设置";
            this.Load += new System.EventHandler(this.FrmPrintSet_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblDevName;
        private System.Windows.Forms.TextBox tbDevName;
        private System.Windows.Forms.Label lblPrint;
        private System.Windows.Forms.TextBox txtPrintCount;
        private System.Windows.Forms.Label lblPrintCount;
        private System.Windows.Forms.ListView listPrint;
        private System.Windows.Forms.DataGridView dataGridView1;
    }
}
