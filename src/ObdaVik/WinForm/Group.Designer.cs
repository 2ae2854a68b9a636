namespace ObdaVik.WinForm
{
    partial class Group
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Group));
            this.GroupListView = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbProName = new System.Windows.Forms.Label();
            this.tbProName = new System.Windows.Forms.TextBox();
            this.lbProPath = new System.Windows.Forms.Label();
            this.tbProLocation = new System.Windows.Forms.TextBox();
            this.GrouPro = new System.Windows.Forms.GroupBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.GrouPro.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupListView
            // 
            this.GroupListView.FullRowSelect = true;
            this.GroupListView.GridLines = true;
            this.GroupListView.Location = new System.Drawing.Point(9, 102);
            this.GroupListView.MultiSelect = false;
            this.GroupListView.Name = "GroupListView";
            this.GroupListView.Size = new System.Drawing.Size(536, 234);
            this.GroupListView.SmallImageList = this.imageList1;
            this.GroupListView.TabIndex = 3;
            this.GroupListView.UseCompatibleStateImageBehavior = false;
            this.GroupListView.View = System.Windows.Forms.View.Details;
            this.GroupListView.DoubleClick += new System.EventHandler(this.GroupListView_DoubleClick);
            this.GroupListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GroupListView_MouseUp);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "application_osx_cascade.png");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("删除ToolStripMenuItem.Image")));
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // lbProName
            // 
            this.lbProName.AutoSize = true;
            this.lbProName.Location = new System.Drawing.Point(3, 25);
            this.lbProName.Name = "lbProName";
            this.lbProName.Size = new System.Drawing.Size(65, 12);
            this.lbProName.TabIndex = 0;
            this.lbProName.Text = "仪表组名称";
            // 
            // tbProName
            // 
            this.tbProName.Location = new System.Drawing.Point(166, 19);
            this.tbProName.Name = "tbProName";
            this.tbProName.ReadOnly = true;
            this.tbProName.Size = new System.Drawing.Size(341, 21);
            this.tbProName.TabIndex = 1;
            // 
            // lbProPath
            // 
            this.lbProPath.AutoSize = true;
            this.lbProPath.Location = new System.Drawing.Point(5, 51);
            this.lbProPath.Name = "lbProPath";
            this.lbProPath.Size = new System.Drawing.Size(65, 12);
            this.lbProPath.TabIndex = 4;
            this.lbProPath.Text = "仪表组路径";
            this.lbProPath.Click += new System.EventHandler(this.lbProPath_Click);
            // 
            // tbProLocation
            // 
            this.tbProLocation.Location = new System.Drawing.Point(166, 47);
            this.tbProLocation.Name = "tbProLocation";
            this.tbProLocation.ReadOnly = true;
            this.tbProLocation.Size = new System.Drawing.Size(341, 21);
            this.tbProLocation.TabIndex = 2;
            // 
            // GrouPro
            // 
            this.GrouPro.Controls.Add(this.tbProLocation);
            this.GrouPro.Controls.Add(this.lbProPath);
            this.GrouPro.Controls.Add(this.tbProName);
            this.GrouPro.Controls.Add(this.lbProName);
            this.GrouPro.Location = new System.Drawing.Point(9, 10);
            this.GrouPro.Name = "GrouPro";
            this.GrouPro.Size = new System.Drawing.Size(536, 80);
            this.GrouPro.TabIndex = 0;
            this.GrouPro.TabStop = false;
            this.GrouPro.Text = "仪表组信息：";
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(134, 348);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 4;
            this.btnOpen.Text = "打开";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(237, 348);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 5;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(340, 348);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // Group
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 384);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.GrouPro);
            this.Controls.Add(this.GroupListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Group";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "显示组信息";
            this.contextMenuStrip1.ResumeLayout(false);
            this.GrouPro.ResumeLayout(false);
            this.GrouPro.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView GroupListView;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.Label lbProName;
        private System.Windows.Forms.TextBox tbProName;
        private System.Windows.Forms.Label lbProPath;
        private System.Windows.Forms.TextBox tbProLocation;
        private System.Windows.Forms.GroupBox GrouPro;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnClose;
    }
}
