namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmMulCurve
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStaTip;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolFirstPage;
        private System.Windows.Forms.ToolStripButton toolLeft;
        private System.Windows.Forms.ToolStripButton toolRight;
        private System.Windows.Forms.ToolStripButton toolEnd;
        private System.Windows.Forms.ToolStripButton toolPrint;
        public ZedGraph.ZedGraphControl zedGraphSingelY;
        private System.Windows.Forms.ToolStripButton toolCurveSetting;
        private System.Windows.Forms.ToolStripButton toolShowSet;
        private System.Windows.Forms.ToolStripButton toolLeftCursor;
        private System.Windows.Forms.ToolStripButton toolRightCorsor;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMulCurve));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolShowSet = new System.Windows.Forms.ToolStripButton();
            this.toolCurveSetting = new System.Windows.Forms.ToolStripButton();
            this.toolFirstPage = new System.Windows.Forms.ToolStripButton();
            this.toolLeft = new System.Windows.Forms.ToolStripButton();
            this.toolRight = new System.Windows.Forms.ToolStripButton();
            this.toolEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolPrint = new System.Windows.Forms.ToolStripButton();
            this.toolLeftCursor = new System.Windows.Forms.ToolStripButton();
            this.toolRightCorsor = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStaTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.zedGraphSingelY = new ZedGraph.ZedGraphControl();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.zedGraphSingelY);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.statusStrip1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1162, 505);
            this.panel2.TabIndex = 7;
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolShowSet,
            this.toolCurveSetting,
            this.toolFirstPage,
            this.toolLeft,
            this.toolRight,
            this.toolEnd,
            this.toolStripLabel1,
            this.toolPrint,
            this.toolLeftCursor,
            this.toolRightCorsor});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1158, 25);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolShowSet
            // 
            this.toolShowSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolShowSet.Image = ((System.Drawing.Image)(resources.GetObject("toolShowSet.Image")));
            this.toolShowSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolShowSet.Name = "toolShowSet";
            this.toolShowSet.Size = new System.Drawing.Size(23, 22);
            this.toolShowSet.Text = "显示设置";
            this.toolShowSet.Visible = false;
            this.toolShowSet.Click += new System.EventHandler(this.toolShowSet_Click);
            // 
            // toolCurveSetting
            // 
            this.toolCurveSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolCurveSetting.Image = ((System.Drawing.Image)(resources.GetObject("toolCurveSetting.Image")));
            this.toolCurveSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCurveSetting.Name = "toolCurveSetting";
            this.toolCurveSetting.Size = new System.Drawing.Size(23, 22);
            this.toolCurveSetting.Text = "曲线设置";
            this.toolCurveSetting.Click += new System.EventHandler(this.toolCurveSetting_Click);
            // 
            // toolFirstPage
            // 
            this.toolFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("toolFirstPage.Image")));
            this.toolFirstPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFirstPage.Name = "toolFirstPage";
            this.toolFirstPage.Size = new System.Drawing.Size(23, 22);
            this.toolFirstPage.Text = "首页";
            this.toolFirstPage.Click += new System.EventHandler(this.toolFirstPage_Click);
            // 
            // toolLeft
            // 
            this.toolLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLeft.Image = ((System.Drawing.Image)(resources.GetObject("toolLeft.Image")));
            this.toolLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLeft.Name = "toolLeft";
            this.toolLeft.Size = new System.Drawing.Size(23, 22);
            this.toolLeft.Text = "上一页";
            this.toolLeft.Click += new System.EventHandler(this.toolLeft_Click);
            // 
            // toolRight
            // 
            this.toolRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRight.Image = ((System.Drawing.Image)(resources.GetObject("toolRight.Image")));
            this.toolRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRight.Name = "toolRight";
            this.toolRight.Size = new System.Drawing.Size(23, 22);
            this.toolRight.Text = "下一页";
            this.toolRight.Click += new System.EventHandler(this.toolRight_Click);
            // 
            // toolEnd
            // 
            this.toolEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolEnd.Image = ((System.Drawing.Image)(resources.GetObject("toolEnd.Image")));
            this.toolEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEnd.Name = "toolEnd";
            this.toolEnd.Size = new System.Drawing.Size(23, 22);
            this.toolEnd.Text = "尾页";
            this.toolEnd.Click += new System.EventHandler(this.toolEnd_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(74, 22);
            this.toolStripLabel1.Text = "第1页 共1页";
            // 
            // toolPrint
            // 
            this.toolPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolPrint.Image")));
            this.toolPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Size = new System.Drawing.Size(23, 22);
            this.toolPrint.Text = "打印";
            this.toolPrint.Click += new System.EventHandler(this.toolPrint_Click);
            // 
            // toolLeftCursor
            // 
            this.toolLeftCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolLeftCursor.Image = ((System.Drawing.Image)(resources.GetObject("toolLeftCursor.Image")));
            this.toolLeftCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLeftCursor.Name = "toolLeftCursor";
            this.toolLeftCursor.Size = new System.Drawing.Size(23, 22);
            this.toolLeftCursor.Text = "光标左移";
            this.toolLeftCursor.Visible = false;
            this.toolLeftCursor.Click += new System.EventHandler(this.toolLeftCursor_Click);
            // 
            // toolRightCorsor
            // 
            this.toolRightCorsor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolRightCorsor.Image = ((System.Drawing.Image)(resources.GetObject("toolRightCorsor.Image")));
            this.toolRightCorsor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRightCorsor.Name = "toolRightCorsor";
            this.toolRightCorsor.Size = new System.Drawing.Size(23, 22);
            this.toolRightCorsor.Text = "光标线右移动";
            this.toolRightCorsor.Visible = false;
            this.toolRightCorsor.Click += new System.EventHandler(this.toolRightCorsor_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStaTip});
            this.statusStrip1.Location = new System.Drawing.Point(0, 479);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1158, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStaTip
            // 
            this.toolStaTip.BackColor = System.Drawing.SystemColors.Control;
            this.toolStaTip.Name = "toolStaTip";
            this.toolStaTip.Size = new System.Drawing.Size(320, 17);
            this.toolStaTip.Text = "按下鼠标左键拖动，可以放大曲线，右击可以弹出快捷菜单";
            // 
            // zedGraphSingelY
            // 
            this.zedGraphSingelY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphSingelY.Location = new System.Drawing.Point(0, 25);
            this.zedGraphSingelY.Name = "zedGraphSingelY";
            this.zedGraphSingelY.ScrollGrace = 0D;
            this.zedGraphSingelY.ScrollMaxX = 0D;
            this.zedGraphSingelY.ScrollMaxY = 0D;
            this.zedGraphSingelY.ScrollMaxY2 = 0D;
            this.zedGraphSingelY.ScrollMinX = 0D;
            this.zedGraphSingelY.ScrollMinY = 0D;
            this.zedGraphSingelY.ScrollMinY2 = 0D;
            this.zedGraphSingelY.Size = new System.Drawing.Size(1158, 454);
            this.zedGraphSingelY.TabIndex = 11;
            this.zedGraphSingelY.MouseDownEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zedGraphSingelY_MouseDownEvent);
            this.zedGraphSingelY.MouseUpEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zedGraphSingelY_MouseUpEvent);
            this.zedGraphSingelY.MouseMoveEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zedGraphSingelY_MouseMoveEvent);
            this.zedGraphSingelY.Leave += new System.EventHandler(this.zedGraphSingelY_Leave);
            this.zedGraphSingelY.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.zedGraphSingelY_MouseDoubleClick);
            this.zedGraphSingelY.MouseLeave += new System.EventHandler(this.zedGraphSingelY_MouseLeave);
            // 
            // FrmMulCurve
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(1156, 505);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMulCurve";
            this.ShowInTaskbar = false;
            this.TabText = "历史曲线";
            this.Text = "历史曲线";
            this.Resize += new System.EventHandler(this.Curve_Resize);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
