namespace ObdaVik.WinForm.SolutionForms
{
    partial class FrmDropFilesPro
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDropFilesPro));
            this.GroupPro = new System.Windows.Forms.GroupBox();
            this.TreeViewSolution = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnNewPro = new System.Windows.Forms.Button();
            this.GroupMeter = new System.Windows.Forms.GroupBox();
            this.TreeViewRect = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.btnNewRec = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupCurrent = new System.Windows.Forms.GroupBox();
            this.txtIns = new System.Windows.Forms.TextBox();
            this.lblMeter = new System.Windows.Forms.Label();
            this.txtpath = new System.Windows.Forms.TextBox();
            this.lblProPath = new System.Windows.Forms.Label();
            this.txtProName = new System.Windows.Forms.TextBox();
            this.lblSelectPro = new System.Windows.Forms.Label();
            this.groupAddTO = new System.Windows.Forms.GroupBox();
            this.btnLast = new System.Windows.Forms.Button();
            this.GroupPro.SuspendLayout();
            this.GroupMeter.SuspendLayout();
            this.groupCurrent.SuspendLayout();
            this.groupAddTO.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupPro
            // 
            this.GroupPro.Controls.Add(this.TreeViewSolution);
            this.GroupPro.Controls.Add(this.btnNewPro);
            this.GroupPro.Location = new System.Drawing.Point(17, 20);
            this.GroupPro.Name = "GroupPro";
            this.GroupPro.Size = new System.Drawing.Size(171, 245);
            this.GroupPro.TabIndex = 2;
            this.GroupPro.TabStop = false;
            this.GroupPro.Text = "仪表管理方案：";
            // 
            // TreeViewSolution
            // 
            this.TreeViewSolution.HideSelection = false;
            this.TreeViewSolution.ImageIndex = 0;
            this.TreeViewSolution.ImageList = this.imageList1;
            this.TreeViewSolution.Location = new System.Drawing.Point(8, 20);
            this.TreeViewSolution.Name = "TreeViewSolution";
            this.TreeViewSolution.SelectedImageIndex = 0;
            this.TreeViewSolution.ShowNodeToolTips = true;
            this.TreeViewSolution.Size = new System.Drawing.Size(152, 173);
            this.TreeViewSolution.TabIndex = 3;
            this.TreeViewSolution.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewSolution_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "application.png");
            // 
            // btnNewPro
            // 
            this.btnNewPro.ForeColor = System.Drawing.Color.Black;
            this.btnNewPro.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewPro.Location = new System.Drawing.Point(62, 212);
            this.btnNewPro.Name = "btnNewPro";
            this.btnNewPro.Size = new System.Drawing.Size(98, 23);
            this.btnNewPro.TabIndex = 4;
            this.btnNewPro.Text = "新建仪表组";
            this.btnNewPro.UseVisualStyleBackColor = true;
            this.btnNewPro.Click += new System.EventHandler(this.btnNewPro_Click);
            // 
            // GroupMeter
            // 
            this.GroupMeter.Controls.Add(this.TreeViewRect);
            this.GroupMeter.Controls.Add(this.btnNewRec);
            this.GroupMeter.Location = new System.Drawing.Point(205, 20);
            this.GroupMeter.Name = "GroupMeter";
            this.GroupMeter.Size = new System.Drawing.Size(170, 245);
            this.GroupMeter.TabIndex = 5;
            this.GroupMeter.TabStop = false;
            this.GroupMeter.Text = "仪表列表：";
            // 
            // TreeViewRect
            // 
            this.TreeViewRect.HideSelection = false;
            this.TreeViewRect.ImageIndex = 0;
            this.TreeViewRect.ImageList = this.imageList2;
            this.TreeViewRect.Location = new System.Drawing.Point(6, 20);
            this.TreeViewRect.Name = "TreeViewRect";
            this.TreeViewRect.SelectedImageIndex = 0;
            this.TreeViewRect.ShowNodeToolTips = true;
            this.TreeViewRect.Size = new System.Drawing.Size(152, 173);
            this.TreeViewRect.TabIndex = 6;
            this.TreeViewRect.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewRect_AfterSelect);
            this.TreeViewRect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeViewRect_MouseClick);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "MR3600彩色宽屏无纸记录仪 右边小图 蓝色.png");
            this.imageList2.Images.SetKeyName(1, "application.png");
            // 
            // btnNewRec
            // 
            this.btnNewRec.ForeColor = System.Drawing.Color.Black;
            this.btnNewRec.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewRec.Location = new System.Drawing.Point(43, 212);
            this.btnNewRec.Name = "btnNewRec";
            this.btnNewRec.Size = new System.Drawing.Size(115, 23);
            this.btnNewRec.TabIndex = 7;
            this.btnNewRec.Text = "新建仪表";
            this.btnNewRec.UseVisualStyleBackColor = true;
            this.btnNewRec.Click += new System.EventHandler(this.btnNewRec_Click);
            // 
            // btnOK
            // 
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(223, 412);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(329, 412);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupCurrent
            // 
            this.groupCurrent.Controls.Add(this.txtIns);
            this.groupCurrent.Controls.Add(this.lblMeter);
            this.groupCurrent.Controls.Add(this.txtpath);
            this.groupCurrent.Controls.Add(this.lblProPath);
            this.groupCurrent.Controls.Add(this.txtProName);
            this.groupCurrent.Controls.Add(this.lblSelectPro);
            this.groupCurrent.Location = new System.Drawing.Point(12, 289);
            this.groupCurrent.Name = "groupCurrent";
            this.groupCurrent.Size = new System.Drawing.Size(392, 103);
            this.groupCurrent.TabIndex = 8;
            this.groupCurrent.TabStop = false;
            this.groupCurrent.Text = "当前选择信息：";
            // 
            // txtIns
            // 
            this.txtIns.Location = new System.Drawing.Point(112, 45);
            this.txtIns.Name = "txtIns";
            this.txtIns.ReadOnly = true;
            this.txtIns.Size = new System.Drawing.Size(151, 21);
            this.txtIns.TabIndex = 10;
            // 
            // lblMeter
            // 
            this.lblMeter.AutoSize = true;
            this.lblMeter.Location = new System.Drawing.Point(31, 49);
            this.lblMeter.Name = "lblMeter";
            this.lblMeter.Size = new System.Drawing.Size(65, 12);
            this.lblMeter.TabIndex = 8;
            this.lblMeter.Text = "选择的仪表";
            // 
            // txtpath
            // 
            this.txtpath.Location = new System.Drawing.Point(112, 73);
            this.txtpath.Name = "txtpath";
            this.txtpath.ReadOnly = true;
            this.txtpath.Size = new System.Drawing.Size(250, 21);
            this.txtpath.TabIndex = 11;
            // 
            // lblProPath
            // 
            this.lblProPath.AutoSize = true;
            this.lblProPath.Location = new System.Drawing.Point(31, 77);
            this.lblProPath.Name = "lblProPath";
            this.lblProPath.Size = new System.Drawing.Size(65, 12);
            this.lblProPath.TabIndex = 6;
            this.lblProPath.Text = "仪表组路径";
            // 
            // txtProName
            // 
            this.txtProName.Location = new System.Drawing.Point(112, 17);
            this.txtProName.Name = "txtProName";
            this.txtProName.ReadOnly = true;
            this.txtProName.Size = new System.Drawing.Size(151, 21);
            this.txtProName.TabIndex = 9;
            // 
            // lblSelectPro
            // 
            this.lblSelectPro.AutoSize = true;
            this.lblSelectPro.Location = new System.Drawing.Point(31, 21);
            this.lblSelectPro.Name = "lblSelectPro";
            this.lblSelectPro.Size = new System.Drawing.Size(65, 12);
            this.lblSelectPro.TabIndex = 4;
            this.lblSelectPro.Text = "选中仪表组";
            // 
            // groupAddTO
            // 
            this.groupAddTO.Controls.Add(this.GroupPro);
            this.groupAddTO.Controls.Add(this.GroupMeter);
            this.groupAddTO.Location = new System.Drawing.Point(12, 4);
            this.groupAddTO.Name = "groupAddTO";
            this.groupAddTO.Size = new System.Drawing.Size(393, 279);
            this.groupAddTO.TabIndex = 1;
            this.groupAddTO.TabStop = false;
            this.groupAddTO.Text = "将文件加入到：";
            // 
            // btnLast
            // 
            this.btnLast.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLast.Location = new System.Drawing.Point(125, 412);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(75, 23);
            this.btnLast.TabIndex = 12;
            this.btnLast.Text = "上一步";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Visible = false;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // FrmDropFilesPro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 448);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.groupAddTO);
            this.Controls.Add(this.groupCurrent);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDropFilesPro";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "配置仪表组";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDropFilesPro_FormClosed);
            this.Load += new System.EventHandler(this.DropForms2_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FrmDropFilesPro_MouseMove);
            this.GroupPro.ResumeLayout(false);
            this.GroupMeter.ResumeLayout(false);
            this.groupCurrent.ResumeLayout(false);
            this.groupCurrent.PerformLayout();
            this.groupAddTO.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GroupPro;
        private System.Windows.Forms.GroupBox GroupMeter;
        private System.Windows.Forms.Button btnNewPro;
        private System.Windows.Forms.Button btnNewRec;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TreeView TreeViewSolution;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TreeView TreeViewRect;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.GroupBox groupCurrent;
        private System.Windows.Forms.Label lblSelectPro;
        private System.Windows.Forms.TextBox txtpath;
        private System.Windows.Forms.Label lblProPath;
        private System.Windows.Forms.TextBox txtProName;
        private System.Windows.Forms.GroupBox groupAddTO;
        private System.Windows.Forms.Label lblMeter;
        private System.Windows.Forms.TextBox txtIns;
        private System.Windows.Forms.Button btnLast;
    }
}
