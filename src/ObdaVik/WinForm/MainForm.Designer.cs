namespace ObdaVik.WinForm
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenManageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.仪表MToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewMeterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FindToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FindCommParaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.OpenFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportsFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HisDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RealDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetModbusAddrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CompareModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SingleModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.语言ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中文简体ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.英语ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NavigationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FirstPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ConfigSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZKFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutHISToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolImport = new System.Windows.Forms.ToolStripButton();
            this.toolImports = new System.Windows.Forms.ToolStripButton();
            this.toolSerch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripGetHisData = new System.Windows.Forms.ToolStripButton();
            this.toolRealData = new System.Windows.Forms.ToolStripButton();
            this.toolStripTime = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolAbout = new System.Windows.Forms.ToolStripButton();
            this.OFDlgInput = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolCompany = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolstripMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolPro = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.DockPanelMain = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.BackgroundImage = global::ObdaVik.WinForm.Properties.Resources.menuStrip1_BackgroundImage;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.仪表MToolStripMenuItem,
            this.SetToolStripMenuItem,
            this.语言ToolStripMenuItem,
            this.HelpToolStripMenuItem,
            this.ViewToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(992, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewToolStripMenuItem,
            this.OpenManageToolStripMenuItem,
            this.BakToolStripMenuItem,
            this.ReToolStripMenuItem,
            this.toolStripSeparator3,
            this.ExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(58, 21);
            this.FileToolStripMenuItem.Text = "文件(&F)";
            // 
            // NewToolStripMenuItem
            // 
            this.NewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("NewToolStripMenuItem.Image")));
            this.NewToolStripMenuItem.Name = "NewToolStripMenuItem";
            this.NewToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.NewToolStripMenuItem.Text = "新建仪表组(&N)";
            this.NewToolStripMenuItem.Click += new System.EventHandler(this.NewToolStripMenuItem_Click);
            // 
            // OpenManageToolStripMenuItem
            // 
            this.OpenManageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("OpenManageToolStripMenuItem.Image")));
            this.OpenManageToolStripMenuItem.Name = "OpenManageToolStripMenuItem";
            this.OpenManageToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.OpenManageToolStripMenuItem.Text = "载入仪表组(&O)";
            this.OpenManageToolStripMenuItem.Click += new System.EventHandler(this.OpenManageToolStripMenuItem_Click);
            // 
            // BakToolStripMenuItem
            // 
            this.BakToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("BakToolStripMenuItem.Image")));
            this.BakToolStripMenuItem.Name = "BakToolStripMenuItem";
            this.BakToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.BakToolStripMenuItem.Text = "备份仪表组(&B)";
            this.BakToolStripMenuItem.Click += new System.EventHandler(this.BakToolStripMenuItem_Click);
            // 
            // ReToolStripMenuItem
            // 
            this.ReToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ReToolStripMenuItem.Image")));
            this.ReToolStripMenuItem.Name = "ReToolStripMenuItem";
            this.ReToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.ReToolStripMenuItem.Text = "恢复仪表组(&R)";
            this.ReToolStripMenuItem.Click += new System.EventHandler(this.ReToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(151, 6);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ExitToolStripMenuItem.Image")));
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.ExitToolStripMenuItem.Text = "退出(&X)";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // 仪表MToolStripMenuItem
            // 
            this.仪表MToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewMeterToolStripMenuItem,
            this.FindToolStripMenuItem,
            this.FindCommParaToolStripMenuItem,
            this.toolStripSeparator5,
            this.OpenFileToolStripMenuItem,
            this.ImportsFileToolStripMenuItem,
            this.HisDataToolStripMenuItem,
            this.RealDataToolStripMenuItem,
            this.SetModbusAddrToolStripMenuItem});
            this.仪表MToolStripMenuItem.Name = "仪表MToolStripMenuItem";
            this.仪表MToolStripMenuItem.Size = new System.Drawing.Size(64, 21);
            this.仪表MToolStripMenuItem.Text = "仪表(&M)";
            // 
            // NewMeterToolStripMenuItem
            // 
            this.NewMeterToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("NewMeterToolStripMenuItem.Image")));
            this.NewMeterToolStripMenuItem.Name = "NewMeterToolStripMenuItem";
            this.NewMeterToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.NewMeterToolStripMenuItem.Text = "新建仪表(&N)";
            this.NewMeterToolStripMenuItem.Click += new System.EventHandler(this.新建仪表ToolStripMenuItem_Click);
            // 
            // FindToolStripMenuItem
            // 
            this.FindToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FindToolStripMenuItem.Image")));
            this.FindToolStripMenuItem.Name = "FindToolStripMenuItem";
            this.FindToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.FindToolStripMenuItem.Text = "搜索仪表(&Q)";
            this.FindToolStripMenuItem.Click += new System.EventHandler(this.FindToolStripMenuItem_Click);
            // 
            // FindCommParaToolStripMenuItem
            // 
            this.FindCommParaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FindCommParaToolStripMenuItem.Image")));
            this.FindCommParaToolStripMenuItem.Name = "FindCommParaToolStripMenuItem";
            this.FindCommParaToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.FindCommParaToolStripMenuItem.Text = "检索通讯参数(&S)";
            this.FindCommParaToolStripMenuItem.Click += new System.EventHandler(this.FindCommParaToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(222, 6);
            // 
            // OpenFileToolStripMenuItem
            // 
            this.OpenFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("OpenFileToolStripMenuItem.Image")));
            this.OpenFileToolStripMenuItem.Name = "OpenFileToolStripMenuItem";
            this.OpenFileToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.OpenFileToolStripMenuItem.Text = "导入文件(&I)";
            this.OpenFileToolStripMenuItem.Click += new System.EventHandler(this.OpenFileToolStripMenuItem_Click);
            // 
            // ImportsFileToolStripMenuItem
            // 
            this.ImportsFileToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ImportsFileToolStripMenuItem.Image")));
            this.ImportsFileToolStripMenuItem.Name = "ImportsFileToolStripMenuItem";
            this.ImportsFileToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.ImportsFileToolStripMenuItem.Text = "批量导入文件(&F)";
            this.ImportsFileToolStripMenuItem.Click += new System.EventHandler(this.ImportsFileToolStripMenuItem_Click);
            // 
            // HisDataToolStripMenuItem
            // 
            this.HisDataToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("HisDataToolStripMenuItem.Image")));
            this.HisDataToolStripMenuItem.Name = "HisDataToolStripMenuItem";
            this.HisDataToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.HisDataToolStripMenuItem.Text = "历史数据采集(&H)";
            this.HisDataToolStripMenuItem.Click += new System.EventHandler(this.HisDataToolStripMenuItem_Click);
            // 
            // RealDataToolStripMenuItem
            // 
            this.RealDataToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("RealDataToolStripMenuItem.Image")));
            this.RealDataToolStripMenuItem.Name = "RealDataToolStripMenuItem";
            this.RealDataToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.RealDataToolStripMenuItem.Text = "实时数据采集(&R)";
            this.RealDataToolStripMenuItem.Click += new System.EventHandler(this.RealDataToolStripMenuItem_Click);
            // 
            // SetModbusAddrToolStripMenuItem
            // 
            this.SetModbusAddrToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("SetModbusAddrToolStripMenuItem.Image")));
            this.SetModbusAddrToolStripMenuItem.Name = "SetModbusAddrToolStripMenuItem";
            this.SetModbusAddrToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.SetModbusAddrToolStripMenuItem.Text = "Modbus服务器地址设置(&A)";
            this.SetModbusAddrToolStripMenuItem.Click += new System.EventHandler(this.SetModbusAddrToolStripMenuItem_Click);
            // 
            // SetToolStripMenuItem
            // 
            this.SetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CompareModeToolStripMenuItem,
            this.SingleModeToolStripMenuItem});
            this.SetToolStripMenuItem.Name = "SetToolStripMenuItem";
            this.SetToolStripMenuItem.Size = new System.Drawing.Size(60, 21);
            this.SetToolStripMenuItem.Text = "查看(&V)";
            // 
            // CompareModeToolStripMenuItem
            // 
            this.CompareModeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CompareModeToolStripMenuItem.Image")));
            this.CompareModeToolStripMenuItem.Name = "CompareModeToolStripMenuItem";
            this.CompareModeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.CompareModeToolStripMenuItem.Text = "多文件模式(&C)";
            this.CompareModeToolStripMenuItem.Click += new System.EventHandler(this.CompareModeToolStripMenuItem_Click);
            // 
            // SingleModeToolStripMenuItem
            // 
            this.SingleModeToolStripMenuItem.Checked = true;
            this.SingleModeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SingleModeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("SingleModeToolStripMenuItem.Image")));
            this.SingleModeToolStripMenuItem.Name = "SingleModeToolStripMenuItem";
            this.SingleModeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.SingleModeToolStripMenuItem.Text = "单文件模式(&S)";
            this.SingleModeToolStripMenuItem.Click += new System.EventHandler(this.SingleModeToolStripMenuItem_Click);
            // 
            // 语言ToolStripMenuItem
            // 
            this.语言ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.中文简体ToolStripMenuItem,
            this.英语ToolStripMenuItem});
            this.语言ToolStripMenuItem.Name = "语言ToolStripMenuItem";
            this.语言ToolStripMenuItem.Size = new System.Drawing.Size(58, 21);
            this.语言ToolStripMenuItem.Text = "语言(&L)";
            // 
            // 中文简体ToolStripMenuItem
            // 
            this.中文简体ToolStripMenuItem.Name = "中文简体ToolStripMenuItem";
            this.中文简体ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.中文简体ToolStripMenuItem.Text = "中文简体(&C)";
            this.中文简体ToolStripMenuItem.Click += new System.EventHandler(this.中文简体ToolStripMenuItem_Click);
            // 
            // 英语ToolStripMenuItem
            // 
            this.英语ToolStripMenuItem.Name = "英语ToolStripMenuItem";
            this.英语ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.英语ToolStripMenuItem.Text = "英语(&E)";
            this.英语ToolStripMenuItem.Click += new System.EventHandler(this.英语ToolStripMenuItem_Click);
            // 
            // ViewToolStripMenuItem
            // 
            this.ViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NavigationToolStripMenuItem,
            this.FirstPageToolStripMenuItem});
            this.ViewToolStripMenuItem.Name = "ViewToolStripMenuItem";
            this.ViewToolStripMenuItem.Size = new System.Drawing.Size(60, 21);
            this.ViewToolStripMenuItem.Text = "视图(&V)";
            this.ViewToolStripMenuItem.Visible = false;
            // 
            // NavigationToolStripMenuItem
            // 
            this.NavigationToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("NavigationToolStripMenuItem.Image")));
            this.NavigationToolStripMenuItem.Name = "NavigationToolStripMenuItem";
            this.NavigationToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.NavigationToolStripMenuItem.Text = "导航栏(&M)";
            this.NavigationToolStripMenuItem.Click += new System.EventHandler(this.NavigationToolStripMenuItem_Click);
            // 
            // FirstPageToolStripMenuItem
            // 
            this.FirstPageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("FirstPageToolStripMenuItem.Image")));
            this.FirstPageToolStripMenuItem.Name = "FirstPageToolStripMenuItem";
            this.FirstPageToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.FirstPageToolStripMenuItem.Text = "起始页(&F)";
            this.FirstPageToolStripMenuItem.Click += new System.EventHandler(this.FirstPageToolStripMenuItem_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConfigSettingToolStripMenuItem,
            this.ZKFileToolStripMenuItem,
            this.UserHelpToolStripMenuItem,
            this.AboutHISToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(61, 21);
            this.HelpToolStripMenuItem.Text = "帮助(&H)";
            // 
            // ConfigSettingToolStripMenuItem
            // 
            this.ConfigSettingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ConfigSettingToolStripMenuItem.Image")));
            this.ConfigSettingToolStripMenuItem.Name = "ConfigSettingToolStripMenuItem";
            this.ConfigSettingToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.ConfigSettingToolStripMenuItem.Text = "参数设置(&S)";
            this.ConfigSettingToolStripMenuItem.Click += new System.EventHandler(this.ConfigSettingToolStripMenuItem_Click);
            // 
            // ZKFileToolStripMenuItem
            // 
            this.ZKFileToolStripMenuItem.Name = "ZKFileToolStripMenuItem";
            this.ZKFileToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.ZKFileToolStripMenuItem.Text = "真空度文件(&Z)";
            this.ZKFileToolStripMenuItem.Click += new System.EventHandler(this.ZKFileToolStripMenuItem_Click);
            // 
            // UserHelpToolStripMenuItem
            // 
            this.UserHelpToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("UserHelpToolStripMenuItem.Image")));
            this.UserHelpToolStripMenuItem.Name = "UserHelpToolStripMenuItem";
            this.UserHelpToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.UserHelpToolStripMenuItem.Text = "使用说明(&V)";
            this.UserHelpToolStripMenuItem.Click += new System.EventHandler(this.UserHelpToolStripMenuItem_Click_1);
            // 
            // AboutHISToolStripMenuItem
            // 
            this.AboutHISToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("AboutHISToolStripMenuItem.Image")));
            this.AboutHISToolStripMenuItem.Name = "AboutHISToolStripMenuItem";
            this.AboutHISToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.AboutHISToolStripMenuItem.Text = "关于Inscan HIS(&A)";
            this.AboutHISToolStripMenuItem.Click += new System.EventHandler(this.AboutHISToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.toolStrip1.BackgroundImage = global::ObdaVik.WinForm.Properties.Resources.toolStrip1_BackgroundImage;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolNew,
            this.toolOpen,
            this.toolStripSeparator1,
            this.toolImport,
            this.toolImports,
            this.toolSerch,
            this.toolStripSeparator2,
            this.toolStripGetHisData,
            this.toolRealData,
            this.toolStripTime,
            this.toolStripSeparator11,
            this.toolAbout});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 25);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(992, 46);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolNew
            // 
            this.toolNew.Image = ((System.Drawing.Image)(resources.GetObject("toolNew.Image")));
            this.toolNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new System.Drawing.Size(36, 37);
            this.toolNew.Text = "新建";
            this.toolNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolNew.ToolTipText = "新建仪表";
            this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // toolOpen
            // 
            this.toolOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolOpen.Image")));
            this.toolOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOpen.Name = "toolOpen";
            this.toolOpen.Size = new System.Drawing.Size(36, 37);
            this.toolOpen.Text = "删除";
            this.toolOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolOpen.Visible = false;
            this.toolOpen.Click += new System.EventHandler(this.toolOpen_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // toolImport
            // 
            this.toolImport.Image = ((System.Drawing.Image)(resources.GetObject("toolImport.Image")));
            this.toolImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolImport.Name = "toolImport";
            this.toolImport.Size = new System.Drawing.Size(36, 37);
            this.toolImport.Text = "导入";
            this.toolImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolImport.ToolTipText = "导入文件";
            this.toolImport.Click += new System.EventHandler(this.toolComeback_Click);
            // 
            // toolImports
            // 
            this.toolImports.Image = ((System.Drawing.Image)(resources.GetObject("toolImports.Image")));
            this.toolImports.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolImports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolImports.Name = "toolImports";
            this.toolImports.Size = new System.Drawing.Size(36, 37);
            this.toolImports.Text = "批导";
            this.toolImports.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolImports.ToolTipText = "*.HDA,*.HIS文件的批量导入";
            this.toolImports.Click += new System.EventHandler(this.toolImports_Click);
            // 
            // toolSerch
            // 
            this.toolSerch.Image = ((System.Drawing.Image)(resources.GetObject("toolSerch.Image")));
            this.toolSerch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolSerch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSerch.Name = "toolSerch";
            this.toolSerch.Size = new System.Drawing.Size(36, 37);
            this.toolSerch.Text = "搜索";
            this.toolSerch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSerch.ToolTipText = "搜索仪表";
            this.toolSerch.Click += new System.EventHandler(this.toolSerch_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripGetHisData
            // 
            this.toolStripGetHisData.Image = ((System.Drawing.Image)(resources.GetObject("toolStripGetHisData.Image")));
            this.toolStripGetHisData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripGetHisData.Name = "toolStripGetHisData";
            this.toolStripGetHisData.Size = new System.Drawing.Size(36, 37);
            this.toolStripGetHisData.Text = "历史";
            this.toolStripGetHisData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripGetHisData.ToolTipText = "历史采集";
            this.toolStripGetHisData.Click += new System.EventHandler(this.toolStripGetHisData_Click);
            // 
            // toolRealData
            // 
            this.toolRealData.Image = ((System.Drawing.Image)(resources.GetObject("toolRealData.Image")));
            this.toolRealData.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolRealData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRealData.Name = "toolRealData";
            this.toolRealData.Size = new System.Drawing.Size(36, 37);
            this.toolRealData.Text = "实时";
            this.toolRealData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolRealData.ToolTipText = "实时采集";
            this.toolRealData.Click += new System.EventHandler(this.toolRealData_Click);
            // 
            // toolStripTime
            // 
            this.toolStripTime.Image = ((System.Drawing.Image)(resources.GetObject("toolStripTime.Image")));
            this.toolStripTime.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripTime.Name = "toolStripTime";
            this.toolStripTime.Size = new System.Drawing.Size(36, 37);
            this.toolStripTime.Text = "同步";
            this.toolStripTime.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripTime.ToolTipText = "同步时钟";
            this.toolStripTime.Click += new System.EventHandler(this.toolStripTime_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 23);
            // 
            // toolAbout
            // 
            this.toolAbout.Image = ((System.Drawing.Image)(resources.GetObject("toolAbout.Image")));
            this.toolAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAbout.Name = "toolAbout";
            this.toolAbout.Size = new System.Drawing.Size(36, 37);
            this.toolAbout.Text = "关于";
            this.toolAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolAbout.Click += new System.EventHandler(this.toolAbout_Click);
            // 
            // OFDlgInput
            // 
            this.OFDlgInput.FileName = "OFDlgInput";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolCompany,
            this.toolstripMode,
            this.toolPro,
            this.toolStripStatusLabel3});
            this.statusStrip1.Location = new System.Drawing.Point(0, 670);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(992, 22);
            this.statusStrip1.TabIndex = 20;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolCompany
            // 
            this.toolCompany.Name = "toolCompany";
            this.toolCompany.Size = new System.Drawing.Size(164, 17);
            this.toolCompany.Text = "示例仪器公司";
            // 
            // toolstripMode
            // 
            this.toolstripMode.Name = "toolstripMode";
            this.toolstripMode.Size = new System.Drawing.Size(128, 17);
            this.toolstripMode.Text = "当前模式：单文件模式";
            // 
            // toolPro
            // 
            this.toolPro.Name = "toolPro";
            this.toolPro.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(0, 17);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DockPanelMain
            // 
            this.DockPanelMain.ActiveAutoHideContent = null;
            this.DockPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DockPanelMain.Location = new System.Drawing.Point(0, 71);
            this.DockPanelMain.Name = "DockPanelMain";
            this.DockPanelMain.Size = new System.Drawing.Size(992, 599);
            this.DockPanelMain.TabIndex = 11;
            this.DockPanelMain.ActiveDocumentChanged += new System.EventHandler(this.DockPanelMain_ActiveDocumentChanged);
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 692);
            this.Controls.Add(this.DockPanelMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(1000, 673);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ObdaVik 7.2";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public static string XcfFilePath = string.Empty;
        public static bool boolLeftAndRight = false;//为True时，两个曲线面板左右布局，否则上下布局
        public static bool boolViewMulCurve = false;//true为上下布局，false为左右布局。false为缺省情况
        public static bool boolFileEnd = false;
        public static bool IsDoubleClikFile = false;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UserHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutHISToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        public System.Windows.Forms.ToolStripButton toolNew;
        public System.Windows.Forms.ToolStripButton toolImport;
        public System.Windows.Forms.ToolStripButton toolSerch;
        public System.Windows.Forms.ToolStripButton toolRealData;
        public System.Windows.Forms.ToolStripButton toolAbout;
        private System.Windows.Forms.ToolStripMenuItem ViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NavigationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FirstPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.OpenFileDialog OFDlgInput;
        private System.Windows.Forms.ToolStripMenuItem SetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CompareModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SingleModeToolStripMenuItem;
        public WeifenLuo.WinFormsUI.Docking.DockPanel DockPanelMain;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolCompany;
        private System.Windows.Forms.ToolStripStatusLabel toolstripMode;
        public System.Windows.Forms.ToolStripStatusLabel toolPro; 
        private System.Windows.Forms.ToolStripButton toolOpen;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenManageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 仪表MToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewMeterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FindToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem HisDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RealDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenFileToolStripMenuItem;
        public System.Windows.Forms.ToolStripButton toolStripTime;
        public System.Windows.Forms.ToolStripButton toolStripGetHisData;
        public System.Windows.Forms.ToolStripMenuItem BakToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem ReToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3; 
        private System.Windows.Forms.ToolStripMenuItem 语言ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 中文简体ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 英语ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ConfigSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ZKFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportsFileToolStripMenuItem;
        public System.Windows.Forms.ToolStripButton toolImports;
        private System.Windows.Forms.ToolStripMenuItem FindCommParaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetModbusAddrToolStripMenuItem;
    }
}
