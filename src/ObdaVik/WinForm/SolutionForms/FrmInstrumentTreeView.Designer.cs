namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmInstrumentTreeView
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
            System.Windows.Forms.ImageList imageList1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInstrumentTreeView));
            this.treeViewGuid = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemNewRec = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemCfg = new System.Windows.Forms.ToolStripMenuItem();
            this.toolDelRecInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemViewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemReName = new System.Windows.Forms.ToolStripMenuItem();
            imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewGuid
            // 
            this.treeViewGuid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewGuid.ImageIndex = 0;
            this.treeViewGuid.ImageList = imageList1;
            this.treeViewGuid.Location = new System.Drawing.Point( 0 , 0 );
            this.treeViewGuid.Name = "treeViewGuid";
            this.treeViewGuid.SelectedImageIndex = 0;
            this.treeViewGuid.Size = new System.Drawing.Size( 262 , 396 );
            this.treeViewGuid.TabIndex = 0;
            this.treeViewGuid.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler( this.treeViewGuid_AfterLabelEdit );
            this.treeViewGuid.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.treeViewGuid_AfterSelect );
            this.treeViewGuid.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler( this.treeViewGuid_NodeMouseClick );
            this.treeViewGuid.MouseClick += new System.Windows.Forms.MouseEventHandler( this.treeViewGuid_MouseClick );
            this.treeViewGuid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.treeViewGuid_MouseDoubleClick );
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemNewRec,
            this.ToolStripMenuItemOpen,
            this.ToolStripMenuItemClose} );
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size( 173 , 92 );
            // 
            // ToolStripMenuItemNewRec
            // 
            this.ToolStripMenuItemNewRec.Image = ( (System.Drawing.Image)( resources.GetObject( "ToolStripMenuItemNewRec.Image" ) ) );
            this.ToolStripMenuItemNewRec.Name = "ToolStripMenuItemNewRec";
            this.ToolStripMenuItemNewRec.Size = new System.Drawing.Size( 172 , 22 );
            this.ToolStripMenuItemNewRec.Text = "新建仪表";
            this.ToolStripMenuItemNewRec.Click += new System.EventHandler( this.ToolStripMenuItemNewRec_Click );
            // 
            // ToolStripMenuItemOpen
            // 
            this.ToolStripMenuItemOpen.Image = ( (System.Drawing.Image)( resources.GetObject( "ToolStripMenuItemOpen.Image" ) ) );
            this.ToolStripMenuItemOpen.Name = "ToolStripMenuItemOpen";
            this.ToolStripMenuItemOpen.Size = new System.Drawing.Size( 172 , 22 );
            this.ToolStripMenuItemOpen.Text = "打开仪表组文件夹";
            this.ToolStripMenuItemOpen.Click += new System.EventHandler( this.ToolStripMenuItemOpen_Click );
            // 
            // ToolStripMenuItemClose
            // 
            this.ToolStripMenuItemClose.Image = ( (System.Drawing.Image)( resources.GetObject( "ToolStripMenuItemClose.Image" ) ) );
            this.ToolStripMenuItemClose.Name = "ToolStripMenuItemClose";
            this.ToolStripMenuItemClose.Size = new System.Drawing.Size( 172 , 22 );
            this.ToolStripMenuItemClose.Text = "关闭";
            this.ToolStripMenuItemClose.Visible = false;
            this.ToolStripMenuItemClose.Click += new System.EventHandler( this.ToolStripMenuItemClose_Click );
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCfg,
            this.toolDelRecInfo,
            this.ToolStripMenuItemViewFolder,
            this.ToolStripMenuItemReName} );
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size( 161 , 92 );
            // 
            // ToolStripMenuItemCfg
            // 
            this.ToolStripMenuItemCfg.Image = ( (System.Drawing.Image)( resources.GetObject( "ToolStripMenuItemCfg.Image" ) ) );
            this.ToolStripMenuItemCfg.Name = "ToolStripMenuItemCfg";
            this.ToolStripMenuItemCfg.Size = new System.Drawing.Size( 160 , 22 );
            this.ToolStripMenuItemCfg.Text = "组态信息";
            this.ToolStripMenuItemCfg.Click += new System.EventHandler( this.ToolStripMenuItemCFG_Click );
            // 
            // toolDelRecInfo
            // 
            this.toolDelRecInfo.Image = ( (System.Drawing.Image)( resources.GetObject( "toolDelRecInfo.Image" ) ) );
            this.toolDelRecInfo.Name = "toolDelRecInfo";
            this.toolDelRecInfo.Size = new System.Drawing.Size( 160 , 22 );
            this.toolDelRecInfo.Text = "删除仪表信息";
            this.toolDelRecInfo.Click += new System.EventHandler( this.toolDel_Click );
            // 
            // ToolStripMenuItemViewFolder
            // 
            this.ToolStripMenuItemViewFolder.Image = ( (System.Drawing.Image)( resources.GetObject( "ToolStripMenuItemViewFolder.Image" ) ) );
            this.ToolStripMenuItemViewFolder.Name = "ToolStripMenuItemViewFolder";
            this.ToolStripMenuItemViewFolder.Size = new System.Drawing.Size( 160 , 22 );
            this.ToolStripMenuItemViewFolder.Text = "查看仪表文件夹";
            this.ToolStripMenuItemViewFolder.Click += new System.EventHandler( this.ToolStripMenuItemViewFolder_Click );
            // 
            // ToolStripMenuItemReName
            // 
            this.ToolStripMenuItemReName.Name = "ToolStripMenuItemReName";
            this.ToolStripMenuItemReName.Size = new System.Drawing.Size( 160 , 22 );
            this.ToolStripMenuItemReName.Text = "重命名";
            this.ToolStripMenuItemReName.Click += new System.EventHandler( this.ToolStripMenuItemReName_Click );
            // 
            // imageList1
            // 
            imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName( 0 , "application.png" );
            imageList1.Images.SetKeyName( 1 , "coins.png" );
            imageList1.Images.SetKeyName( 2 , "仪表小.png" );
            imageList1.Images.SetKeyName( 3 , "coins_delete.png" );
            imageList1.Images.SetKeyName( 4 , "system_search.gif" );
            imageList1.Images.SetKeyName( 5 , "page_white_gear.png" );
            imageList1.Images.SetKeyName( 6 , "application_osx_cascade.png" );
            imageList1.Images.SetKeyName( 7 , "page_copy.png" );
            imageList1.Images.SetKeyName( 8 , "folder.png" );
            imageList1.Images.SetKeyName( 9 , "cancel.bmp" );
            imageList1.Images.SetKeyName( 10 , "删除方案.png" );
            imageList1.Images.SetKeyName( 11 , "brick_go.png" );
            // 
            // FrmInstrumentTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 262 , 396 );
            this.ControlBox = false;
            this.Controls.Add( this.treeViewGuid );
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "FrmInstrumentTreeView";
            this.ShowInTaskbar = false;
            this.TabText = "导航栏";
            this.Text = "导航栏";
            this.contextMenuStrip1.ResumeLayout( false );
            this.contextMenuStrip2.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemNewRec;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemOpen;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolDelRecInfo;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemViewFolder;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCfg;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemClose;
        public System.Windows.Forms.TreeView treeViewGuid;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemReName;
    }
}
