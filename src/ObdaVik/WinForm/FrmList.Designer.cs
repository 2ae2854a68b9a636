namespace ObdaVik.WinForm
{
    partial class FrmList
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmList));
            this.GroupSerchList = new System.Windows.Forms.GroupBox();
            this.TreeViewSerch = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.btnImport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.GroupPro = new System.Windows.Forms.GroupBox();
            this.btnNewPro = new System.Windows.Forms.Button();
            this.TreeViewSolution = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnLast = new System.Windows.Forms.Button();
            this.GroupSerchList.SuspendLayout();
            this.GroupPro.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupSerchList
            // 
            this.GroupSerchList.Controls.Add(this.TreeViewSerch);
            this.GroupSerchList.Controls.Add(this.btnImport);
            this.GroupSerchList.Location = new System.Drawing.Point(246, 11);
            this.GroupSerchList.Name = "GroupSerchList";
            this.GroupSerchList.Size = new System.Drawing.Size(220, 356);
            this.GroupSerchList.TabIndex = 4;
            this.GroupSerchList.TabStop = false;
            this.GroupSerchList.Text = "搜索结果：";
            // 
            // TreeViewSerch
            // 
            this.TreeViewSerch.CheckBoxes = true;
            this.TreeViewSerch.HideSelection = false;
            this.TreeViewSerch.ImageIndex = 0;
            this.TreeViewSerch.ImageList = this.imageList2;
            this.TreeViewSerch.Location = new System.Drawing.Point(6, 22);
            this.TreeViewSerch.Name = "TreeViewSerch";
            this.TreeViewSerch.SelectedImageIndex = 0;
            this.TreeViewSerch.Size = new System.Drawing.Size(208, 286);
            this.TreeViewSerch.TabIndex = 5;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "仪表小.png");
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(116, 317);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(98, 25);
            this.btnImport.TabIndex = 6;
            this.btnImport.Text = "加入仪表组";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(362, 378);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GroupPro
            // 
            this.GroupPro.Controls.Add(this.btnNewPro);
            this.GroupPro.Controls.Add(this.TreeViewSolution);
            this.GroupPro.Location = new System.Drawing.Point(7, 11);
            this.GroupPro.Name = "GroupPro";
            this.GroupPro.Size = new System.Drawing.Size(223, 356);
            this.GroupPro.TabIndex = 1;
            this.GroupPro.TabStop = false;
            this.GroupPro.Text = "仪表组：";
            // 
            // btnNewPro
            // 
            this.btnNewPro.ForeColor = System.Drawing.Color.Black;
            this.btnNewPro.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewPro.Location = new System.Drawing.Point(117, 317);
            this.btnNewPro.Name = "btnNewPro";
            this.btnNewPro.Size = new System.Drawing.Size(98, 25);
            this.btnNewPro.TabIndex = 3;
            this.btnNewPro.Text = "新建";
            this.btnNewPro.UseVisualStyleBackColor = true;
            this.btnNewPro.Click += new System.EventHandler(this.btnNewPro_Click);
            // 
            // TreeViewSolution
            // 
            this.TreeViewSolution.HideSelection = false;
            this.TreeViewSolution.ImageIndex = 0;
            this.TreeViewSolution.ImageList = this.imageList1;
            this.TreeViewSolution.Location = new System.Drawing.Point(6, 22);
            this.TreeViewSolution.Name = "TreeViewSolution";
            this.TreeViewSolution.SelectedImageIndex = 0;
            this.TreeViewSolution.ShowNodeToolTips = true;
            this.TreeViewSolution.Size = new System.Drawing.Size(209, 286);
            this.TreeViewSolution.TabIndex = 2;
            this.TreeViewSolution.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeViewSolution_DrawNode);
            this.TreeViewSolution.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewSolution_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "application.png");
            this.imageList1.Images.SetKeyName(1, "仪表小.png");
            // 
            // btnLast
            // 
            this.btnLast.Location = new System.Drawing.Point(230, 378);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(98, 25);
            this.btnLast.TabIndex = 7;
            this.btnLast.Text = "上一步";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.button1_Click);
            // 
            // FrmList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(476, 416);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.GroupPro);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.GroupSerchList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "加入仪表组";
            this.GroupSerchList.ResumeLayout(false);
            this.GroupPro.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GroupSerchList;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TreeView TreeViewSerch;
        private System.Windows.Forms.GroupBox GroupPro;
        private System.Windows.Forms.TreeView TreeViewSolution;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnNewPro;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Button btnLast;
    }
}
