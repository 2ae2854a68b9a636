namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmCurve
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolViewSet;
        private System.Windows.Forms.ToolStripButton toolFileInfo;
        private System.Windows.Forms.ToolStripComboBox toolChartType;
        private System.Windows.Forms.ToolStripButton toolMulYColor;
        private System.Windows.Forms.ToolStripButton toolLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolFirstPage;
        private System.Windows.Forms.ToolStripButton toolLeft;
        private System.Windows.Forms.ToolStripLabel toolPageLabel;
        private System.Windows.Forms.ToolStripButton toolRight;
        private System.Windows.Forms.ToolStripButton toolEnd;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStaTip;
        public ZedGraph.ZedGraphControl zedGraphCurve;

        /// <summary>
        /// 清理所有正在使用的资源；通道信息面板随曲线窗口一起释放。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (frmChinfo != null && !frmChinfo.IsDisposed)
                {
                    frmChinfo.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolViewSet = new System.Windows.Forms.ToolStripButton();
            this.toolFileInfo = new System.Windows.Forms.ToolStripButton();
            this.toolChartType = new System.Windows.Forms.ToolStripComboBox();
            this.toolMulYColor = new System.Windows.Forms.ToolStripButton();
            this.toolLabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolFirstPage = new System.Windows.Forms.ToolStripButton();
            this.toolLeft = new System.Windows.Forms.ToolStripButton();
            this.toolPageLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolRight = new System.Windows.Forms.ToolStripButton();
            this.toolEnd = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStaTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.zedGraphCurve = new ZedGraph.ZedGraphControl();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolViewSet,
            this.toolFileInfo,
            this.toolChartType,
            this.toolMulYColor,
            this.toolLabel,
            this.toolStripSeparator1,
            this.toolFirstPage,
            this.toolLeft,
            this.toolPageLabel,
            this.toolRight,
            this.toolEnd});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolViewSet
            // 
            this.toolViewSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolViewSet.Name = "toolViewSet";
            this.toolViewSet.Size = new System.Drawing.Size(60, 22);
            this.toolViewSet.Text = "浏览设置";
            this.toolViewSet.Click += new System.EventHandler(this.toolViewSet_Click);
            // 
            // toolFileInfo
            // 
            this.toolFileInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolFileInfo.Name = "toolFileInfo";
            this.toolFileInfo.Size = new System.Drawing.Size(60, 22);
            this.toolFileInfo.Text = "信息设置";
            this.toolFileInfo.Click += new System.EventHandler(this.toolFileInfo_Click);
            // 
            // toolChartType
            // 
            this.toolChartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolChartType.Name = "toolChartType";
            this.toolChartType.Size = new System.Drawing.Size(110, 25);
            this.toolChartType.ToolTipText = "显示方式";
            this.toolChartType.SelectedIndexChanged += new System.EventHandler(this.toolChartType_SelectedIndexChanged);
            // 
            // toolMulYColor
            // 
            this.toolMulYColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolMulYColor.Name = "toolMulYColor";
            this.toolMulYColor.Size = new System.Drawing.Size(72, 22);
            this.toolMulYColor.Text = "多Y轴颜色";
            this.toolMulYColor.Click += new System.EventHandler(this.toolMulYColor_Click);
            // 
            // toolLabel
            // 
            this.toolLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolLabel.Name = "toolLabel";
            this.toolLabel.Size = new System.Drawing.Size(60, 22);
            this.toolLabel.Text = "添加标签";
            this.toolLabel.Click += new System.EventHandler(this.toolLabel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolFirstPage
            // 
            this.toolFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolFirstPage.Name = "toolFirstPage";
            this.toolFirstPage.Size = new System.Drawing.Size(36, 22);
            this.toolFirstPage.Text = "首页";
            this.toolFirstPage.Click += new System.EventHandler(this.toolFirstPage_Click);
            // 
            // toolLeft
            // 
            this.toolLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolLeft.Name = "toolLeft";
            this.toolLeft.Size = new System.Drawing.Size(48, 22);
            this.toolLeft.Text = "上一页";
            this.toolLeft.Click += new System.EventHandler(this.toolLeft_Click);
            // 
            // toolPageLabel
            // 
            this.toolPageLabel.Name = "toolPageLabel";
            this.toolPageLabel.Size = new System.Drawing.Size(28, 22);
            this.toolPageLabel.Text = "1/1";
            // 
            // toolRight
            // 
            this.toolRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolRight.Name = "toolRight";
            this.toolRight.Size = new System.Drawing.Size(48, 22);
            this.toolRight.Text = "下一页";
            this.toolRight.Click += new System.EventHandler(this.toolRight_Click);
            // 
            // toolEnd
            // 
            this.toolEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolEnd.Name = "toolEnd";
            this.toolEnd.Size = new System.Drawing.Size(36, 22);
            this.toolEnd.Text = "尾页";
            this.toolEnd.Click += new System.EventHandler(this.toolEnd_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStaTip});
            this.statusStrip1.Location = new System.Drawing.Point(0, 483);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(900, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStaTip
            // 
            this.toolStaTip.Name = "toolStaTip";
            this.toolStaTip.Size = new System.Drawing.Size(320, 17);
            this.toolStaTip.Text = "按下鼠标左键拖动，可以放大曲线，右击可以弹出快捷菜单";
            // 
            // zedGraphCurve
            // 
            this.zedGraphCurve.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphCurve.Location = new System.Drawing.Point(0, 25);
            this.zedGraphCurve.Name = "zedGraphCurve";
            this.zedGraphCurve.ScrollGrace = 0D;
            this.zedGraphCurve.ScrollMaxX = 0D;
            this.zedGraphCurve.ScrollMaxY = 0D;
            this.zedGraphCurve.ScrollMaxY2 = 0D;
            this.zedGraphCurve.ScrollMinX = 0D;
            this.zedGraphCurve.ScrollMinY = 0D;
            this.zedGraphCurve.ScrollMinY2 = 0D;
            this.zedGraphCurve.Size = new System.Drawing.Size(900, 458);
            this.zedGraphCurve.TabIndex = 1;
            this.zedGraphCurve.MouseDownEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zedGraphCurve_MouseDownEvent);
            this.zedGraphCurve.MouseMoveEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zedGraphCurve_MouseMoveEvent);
            this.zedGraphCurve.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.zedGraphCurve_MouseDoubleClick);
            // 
            // FrmCurve
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 505);
            this.Controls.Add(this.zedGraphCurve);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FrmCurve";
            this.ShowInTaskbar = false;
            this.TabText = "历史曲线";
            this.Text = "历史曲线";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
