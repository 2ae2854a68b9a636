namespace ObdaVik.WinForm
{
    partial class FrmNewProject
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewProject));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK001 = new System.Windows.Forms.Button();
            this.gbxNewProject = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbSolutionName = new System.Windows.Forms.TextBox();
            this.tbProjectLocation = new System.Windows.Forms.TextBox();
            this.tbProjectName = new System.Windows.Forms.TextBox();
            this.lbsolutionName = new System.Windows.Forms.Label();
            this.lbLocation = new System.Windows.Forms.Label();
            this.lbNewName = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gbxNewProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(422, 151);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK001
            // 
            this.btnOK001.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK001.Location = new System.Drawing.Point(316, 151);
            this.btnOK001.Name = "btnOK001";
            this.btnOK001.Size = new System.Drawing.Size(75, 23);
            this.btnOK001.TabIndex = 5;
            this.btnOK001.Text = "新建";
            this.btnOK001.UseVisualStyleBackColor = true;
            this.btnOK001.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbxNewProject
            // 
            this.gbxNewProject.Controls.Add(this.btnBrowse);
            this.gbxNewProject.Controls.Add(this.tbSolutionName);
            this.gbxNewProject.Controls.Add(this.tbProjectLocation);
            this.gbxNewProject.Controls.Add(this.tbProjectName);
            this.gbxNewProject.Controls.Add(this.lbsolutionName);
            this.gbxNewProject.Controls.Add(this.lbLocation);
            this.gbxNewProject.Controls.Add(this.lbNewName);
            this.gbxNewProject.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gbxNewProject.Location = new System.Drawing.Point(10, 12);
            this.gbxNewProject.Name = "gbxNewProject";
            this.gbxNewProject.Size = new System.Drawing.Size(487, 121);
            this.gbxNewProject.TabIndex = 0;
            this.gbxNewProject.TabStop = false;
            this.gbxNewProject.Text = "新建仪表组：";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(392, 52);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "浏览";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbSolutionName
            // 
            this.tbSolutionName.Location = new System.Drawing.Point(134, 82);
            this.tbSolutionName.Name = "tbSolutionName";
            this.tbSolutionName.ReadOnly = true;
            this.tbSolutionName.Size = new System.Drawing.Size(251, 21);
            this.tbSolutionName.TabIndex = 4;
            // 
            // tbProjectLocation
            // 
            this.tbProjectLocation.Location = new System.Drawing.Point(134, 53);
            this.tbProjectLocation.Name = "tbProjectLocation";
            this.tbProjectLocation.ReadOnly = true;
            this.tbProjectLocation.Size = new System.Drawing.Size(251, 21);
            this.tbProjectLocation.TabIndex = 2;
            // 
            // tbProjectName
            // 
            this.tbProjectName.Location = new System.Drawing.Point(134, 24);
            this.tbProjectName.Name = "tbProjectName";
            this.tbProjectName.Size = new System.Drawing.Size(251, 21);
            this.tbProjectName.TabIndex = 1;
            this.tbProjectName.TextChanged += new System.EventHandler(this.tbProjectName_TextChanged);
            this.tbProjectName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbProjectName_KeyPress);
            // 
            // lbsolutionName
            // 
            this.lbsolutionName.AutoSize = true;
            this.lbsolutionName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbsolutionName.Location = new System.Drawing.Point(29, 87);
            this.lbsolutionName.Name = "lbsolutionName";
            this.lbsolutionName.Size = new System.Drawing.Size(65, 12);
            this.lbsolutionName.TabIndex = 2;
            this.lbsolutionName.Text = "存储文件夹";
            // 
            // lbLocation
            // 
            this.lbLocation.AutoSize = true;
            this.lbLocation.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbLocation.Location = new System.Drawing.Point(29, 57);
            this.lbLocation.Name = "lbLocation";
            this.lbLocation.Size = new System.Drawing.Size(53, 12);
            this.lbLocation.TabIndex = 1;
            this.lbLocation.Text = "存储路径";
            // 
            // lbNewName
            // 
            this.lbNewName.AutoSize = true;
            this.lbNewName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbNewName.Location = new System.Drawing.Point(29, 27);
            this.lbNewName.Name = "lbNewName";
            this.lbNewName.Size = new System.Drawing.Size(65, 12);
            this.lbNewName.TabIndex = 0;
            this.lbNewName.Text = "仪表组名称";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FrmNewProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(506, 190);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK001);
            this.Controls.Add(this.gbxNewProject);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNewProject";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新建仪表组";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmNewProject_FormClosed);
            this.Load += new System.EventHandler(this.NewProject_Load);
            this.gbxNewProject.ResumeLayout(false);
            this.gbxNewProject.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK001;
        private System.Windows.Forms.GroupBox gbxNewProject;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox tbSolutionName;
        private System.Windows.Forms.TextBox tbProjectLocation;
        private System.Windows.Forms.TextBox tbProjectName;
        private System.Windows.Forms.Label lbsolutionName;
        private System.Windows.Forms.Label lbLocation;
        private System.Windows.Forms.Label lbNewName;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
