namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmModbusServerAddr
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

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewAddr = new System.Windows.Forms.DataGridView();
            this.btnExportAddr = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAddr)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewAddr
            // 
            this.dataGridViewAddr.AllowUserToAddRows = false;
            this.dataGridViewAddr.AllowUserToDeleteRows = false;
            this.dataGridViewAddr.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridViewAddr.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewAddr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAddr.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewAddr.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewAddr.MultiSelect = false;
            this.dataGridViewAddr.Name = "dataGridViewAddr";
            this.dataGridViewAddr.RowHeadersVisible = false;
            this.dataGridViewAddr.RowTemplate.Height = 23;
            this.dataGridViewAddr.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAddr.Size = new System.Drawing.Size(434, 356);
            this.dataGridViewAddr.TabIndex = 2;
            this.dataGridViewAddr.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridViewAddr.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // btnExportAddr
            // 
            this.btnExportAddr.Location = new System.Drawing.Point(454, 345);
            this.btnExportAddr.Name = "btnExportAddr";
            this.btnExportAddr.Size = new System.Drawing.Size(108, 23);
            this.btnExportAddr.TabIndex = 3;
            this.btnExportAddr.Text = "导出地址表";
            this.btnExportAddr.UseVisualStyleBackColor = true;
            this.btnExportAddr.Click += new System.EventHandler(this.btnExportAddr_Click);
            // 
            // FrmModbusServerAddr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 379);
            this.Controls.Add(this.btnExportAddr);
            this.Controls.Add(this.dataGridViewAddr);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmModbusServerAddr";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modbus服务器地址设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmModbusServerAddr_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAddr)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewAddr;
        private System.Windows.Forms.Button btnExportAddr;
    }
}
