/*
 * Lets the user pick which AI channels of a set of meters are plotted, with at most 16 picked
 * across all meters. The constructor fills a tree with one node per meter that has AIData, each
 * node named by its index in meterList. Selecting a node rebuilds the channel list for that meter
 * from its ChlState flags. Ticking or unticking a row writes the result back to that entry's
 * ChlState and recounts every flag in every meter. If the count passes 16 the tick is undone;
 * otherwise recording on mreal is stopped and its curves are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Device;
using General;

namespace AlroRex
{
    /// <summary>
    /// Dialog that lists meters and their AI channels and lets the user tick channels for plotting,
    /// capped at 16 ticked channels across all meters.
    /// </summary>
    public class ParaSet : Form
    {
        /// <summary>
        /// meterList holds the reference passed to the constructor, so the ChlState values set here
        /// are written into that list's meters.
        /// </summary>
        public List<Meter> meterList = null;
        /// <summary>
        /// Each accepted tick or untick sets RecData to false on mreal and then calls its
        /// InitCurve.
        /// </summary>
        private RealDataCurve mreal = null;

        string chlName = "NO.";
        string MsgCurve = "最大支持16条曲线显示，请重新配置";
        string MsgTip = "提示";

        #region 构造函数 + public ParaSet(string ProName, List<Meter> mList, RealDataCurve mreal)
        public ParaSet(string ProName, List<Meter> mList,RealDataCurve mreal)
        {
            InitializeComponent();
            this.mreal = mreal;
            meterList = mList;
            tbProName.Text = ProName;
            // The column header is built before LoadResource sets chlName, so it keeps the initial
            // text rather than the localized one.
            InistChListHead();
            LoadResource();
            FillTree();
        }
        #endregion

        #region 加载语言资源 + private void LoadResource()
        /// <summary>
        /// LangId "1" selects one set of texts, and any other value, null included, selects the
        /// English set. MsgCurve and MsgTip are the text and caption of the message shown when the
        /// 16-curve limit is passed.
        /// </summary>
        private void LoadResource()
        {
            if (ObdaVik.Program.LangId == "1")
            {
                this.Text = "显示设置";
                this.label1.Text = "当前仪表组路径";
                this.groupBox1.Text = "仪表列表：";
                this.groupBox2.Text = "通道列表：";
                this.btnApplication.Text = "关闭";
                chlName = "通道名称";

                MsgCurve = "最大支持16条曲线显示，请重新配置";
                MsgTip = "提示";
            }
            else
            {
                this.Text = "Display Settings";
                this.label1.Text = "The current Meter set path";
                this.groupBox1.Text = "Instrument list：";
                this.groupBox2.Text = "Channel list：";
                this.btnApplication.Text = "Close";
                chlName = "Channel";

                MsgCurve = "Biggest support 16 curve shows that please reconfigure";
                MsgTip = "prompt";
            }
        }
        #endregion

        #region 关闭 + private void btnClose_Click(object sender, EventArgs e)
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 通道列表表头 + public void InistChListHead()
        /// <summary>
        /// Clearing first stops repeated calls from adding columns. The single column is as wide as
        /// the list.
        /// </summary>
        public void InistChListHead()
        {
            ChList.Columns.Clear();
            ChList.Columns.Add(chlName, ChList.Width, HorizontalAlignment.Left);
        }
        #endregion

        #region 通道列表数据 + public void InistChValueList(int MeterIndex)
        /// <summary>
        /// Shows at most ChNumber channels of the meter, skipping entries whose Chl is 0, and
        /// mirrors each channel's ChlState into its checkbox.
        /// </summary>
        public void InistChValueList(int MeterIndex)
        {
            ChList.Items.Clear();

            // Any exception is caught and ignored, such as an index outside meterList, a null
            // AIData or a meter that is not a CommDevice. The rows added before it stay in the
            // list.
            try
            {
                string[] cols;
                int SelectCount = 0;

                // Example: Chl values 3, 0, 5, 7 with ChNumber 2 give rows AI3 (Tag 0) and AI5
                // (Tag 2). The zero is skipped, and AI7 is left out because two rows are already
                // shown.
                for (int i = 0; i < meterList[MeterIndex].AIData.Length; i++)
                {
                    cols = new string[1];
                    
                    // SelectCount counts shown rows, so ChNumber limits how many nonzero channels
                    // appear.
                    if (meterList[MeterIndex].AIData[i].Chl != 0 && SelectCount < ((CommDevice)meterList[MeterIndex]).viewModMeterInfo.ChNumber)
                    {
                        // The row text shows the Chl number, not the array position; the position
                        // is kept only in Tag.
                        cols[0] = ("AI" + meterList[MeterIndex].AIData[i].Chl.ToString());
                        ListViewItem _item = new ListViewItem(cols, 0);
                        _item.Tag = i;
                        SelectCount++;
                        ChList.Items.Add(_item);
                        if (meterList[MeterIndex].AIData[i].ChlState == true)
                        {
                            // The row is addressed through its own item, whose Tag holds AIData
                            // index i.
                            _item.Checked = true;
                            meterList[MeterIndex].AIData[i].ChlState = true;
                        }
                        else 
                        {
                            _item.Checked = false;
                            meterList[MeterIndex].AIData[i].ChlState = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 读取工程目录下的可用仪表组 +private void FillTree()
        private void FillTree()
        {
            TreeNode n;
            for (int i = 0; i < meterList.Count; i++)
            {
                n = new TreeNode();

                // CommTypeId 0 labels the node with the port name. Any other value uses the text
                // after the last dot of IPAddress, so an address ending in .25 gives 25. An
                // address with no dot is used whole, since LastIndexOf returns -1 and Substring
                // starts at 0.
                if(meterList[i].controlerInfo.viewModMeterInfo.CommTypeId == 0)
                    n.Text = meterList[i].controlerInfo.viewModMeterInfo.MeterName + "_" + meterList[i].controlerInfo.viewModMeterInfo.CommPortNoName + "_" + meterList[i].controlerInfo.viewModMeterInfo.RecAddress.ToString();
                else
                    n.Text = meterList[i].controlerInfo.viewModMeterInfo.MeterName + "_" + meterList[i].controlerInfo.viewModMeterInfo.IPAddress.Substring(meterList[i].controlerInfo.viewModMeterInfo.IPAddress.LastIndexOf(".") + 1) + "_" + meterList[i].controlerInfo.viewModMeterInfo.RecAddress.ToString();

                // The node name carries the index into meterList, which the selection and check
                // handlers parse back; meters without AIData get no node but keep their index.
                n.Name = i.ToString();
                if (meterList[i].AIData != null)
                {
                    this.treeView1.Nodes.Add(n);
                }
            }
        }
        #endregion

        #region 仪表组查询  + private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            int Node_Key = Convert.ToInt32(treeView1.SelectedNode.Name);
            // Handlers are detached while the list is refilled so setting Checked programmatically
            // does not count toward the limit or reset the curves.
            ChList.ItemCheck -= new ItemCheckEventHandler(ChList_ItemCheck);
            ChList.ItemChecked -= new ItemCheckedEventHandler(ChList_ItemChecked);
            InistChValueList(Node_Key);
            // Each call removes a handler before adding it, so each handler stays subscribed once
            // however often a meter is selected. The check handlers are not wired in
            // InitializeComponent, so they take effect only after the first selection.
            ChList.ItemCheck += new ItemCheckEventHandler(ChList_ItemCheck);
            ChList.ItemChecked += new ItemCheckedEventHandler(ChList_ItemChecked);
        }
       
        #endregion

        #region 关闭 + public void btnApplication_Click(object sender, EventArgs e)
        public void btnApplication_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 通道选择状态触发 + private void ChList_ItemChecked(object sender, ItemCheckedEventArgs e)
        private void ChList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // The list is rebuilt on each selection, so its rows belong to the selected node's
            // meter, and the node's Name gives that meter's index.
            int Node_Key = Convert.ToInt32(treeView1.SelectedNode.Name);
            // e.Item.Tag holds the AIData index of the row.
            meterList[Node_Key].AIData[(int)e.Item.Tag].ChlState = e.Item.Checked;

            // The count spans every meter, so the 16-curve limit applies to the whole meter set,
            // not per meter.
            int SelectCount = 0;
            // Entries not shown in the list, such as those with Chl 0 or past ChNumber, are
            // counted too when their ChlState is set. Meters with a null AIData are skipped.
            for (int i = 0; i < meterList.Count; i++)
            {
                if (meterList[i].AIData != null)
                {
                    for (int j = 0; j < meterList[i].AIData.Length; j++)
                    {
                        if (meterList[i].AIData[j].ChlState == true)
                        {
                            SelectCount++;
                        }
                    }
                }
            }

            // Exactly 16 is allowed. With 15 set, a new tick makes 16 and is kept; with 16 set,
            // the next tick makes 17 and is undone.
            if (SelectCount > 16)
            {
                MessageBox.Show(MsgCurve,MsgTip,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                // Unchecking here raises ItemChecked again, which stores false and then rebuilds
                // the curves with the reduced selection.
                e.Item.Checked = false;
                return;
            }

            // Recording is stopped before the curves are rebuilt for the new selection.
            mreal.RecData = false;
            mreal.InitCurve();
            
        }
        #endregion

        #region 切换通道勾选状态 + private void ChList_ItemCheck(object sender, ItemCheckEventArgs e)
        private void ChList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Forces a plain toggle between checked and unchecked, so an indeterminate state is
            // never kept.
            if (e.CurrentValue == CheckState.Unchecked)
            {
                e.NewValue = CheckState.Checked;
                return;
            }
            else
            {
                e.NewValue = CheckState.Unchecked;
                return;
            }

        }
        #endregion

        private void ParaSet_Load(object sender, EventArgs e)
        {

        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components holds the two image lists created with it in InitializeComponent. The child
        /// controls are disposed by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnClose is created hidden, so btnApplication is the visible way to close the form.
        /// HideSelection is false, so the chosen meter stays highlighted while the user works in
        /// the channel list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParaSet));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ChList = new System.Windows.Forms.ListView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnApplication = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbProName = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(6, 20);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(211, 274);
            this.treeView1.TabIndex = 2;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "仪表小.png");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.treeView1);
            this.groupBox1.Location = new System.Drawing.Point(12, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(223, 304);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "仪表列表：";
            // 
            // ChList
            // 
            this.ChList.AllowDrop = true;
            this.ChList.CheckBoxes = true;
            this.ChList.FullRowSelect = true;
            this.ChList.GridLines = true;
            this.ChList.Location = new System.Drawing.Point(6, 20);
            this.ChList.Name = "ChList";
            this.ChList.Size = new System.Drawing.Size(297, 240);
            this.ChList.SmallImageList = this.imageList2;
            this.ChList.TabIndex = 4;
            this.ChList.UseCompatibleStateImageBehavior = false;
            this.ChList.View = System.Windows.Forms.View.Details;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "database.png");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ChList);
            this.groupBox2.Controls.Add(this.btnApplication);
            this.groupBox2.Location = new System.Drawing.Point(241, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(309, 304);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "通道列表：";
            // 
            // btnApplication
            // 
            this.btnApplication.Location = new System.Drawing.Point(226, 271);
            this.btnApplication.Name = "btnApplication";
            this.btnApplication.Size = new System.Drawing.Size(75, 23);
            this.btnApplication.TabIndex = 5;
            this.btnApplication.Text = "关闭";
            this.btnApplication.UseVisualStyleBackColor = true;
            this.btnApplication.Click += new System.EventHandler(this.btnApplication_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(475, 392);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "当前仪表组路径";
            // 
            // tbProName
            // 
            this.tbProName.Location = new System.Drawing.Point(179, 17);
            this.tbProName.Name = "tbProName";
            this.tbProName.ReadOnly = true;
            this.tbProName.Size = new System.Drawing.Size(371, 21);
            this.tbProName.TabIndex = 0;
            // 
            // ParaSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 368);
            this.Controls.Add(this.tbProName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParaSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "显示设置";
            this.Load += new System.EventHandler(this.ParaSet_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView ChList;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnApplication;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbProName;

        #endregion
    }
}
