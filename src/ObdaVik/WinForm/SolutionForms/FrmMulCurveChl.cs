/*
 * Shows a dockable side panel that lists the channels of a multi-file playback, one row per
 * channel with a colour block, channel number, live percentage, record name, file name and a
 * mode-dependent description. The constructor loads the channel list from the manager and builds
 * the columns. It then fills the rows, giving each channel a rotating colour that is stored back
 * on the channel object, and passes the list to the curve window so the curves reuse those
 * colours. InitFlatListView later rewrites only the percentage column from an array of values
 * aligned with row positions. ListViewUser is the double-buffered list control the panel uses.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ObdaVik.WinForm.SolutionForms
{
    using static ObdaVik.WinForm.Class.CurveFuc;
    using ObdaVik.WinForm.Properties;
    using Model.DB;
    using Model.DB.HisCfg;
    using Model.DB.MeterCfg;
    using UIManage;
    using WeifenLuo.WinFormsUI.Docking;

    public class FrmMulCurveChl : DockContent
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Supplies the channel list and the display mode (MulInfo.ShowModel) that InitFlat reads
        /// for the last column.
        /// </summary>
        private SingleRectManage Manage;
        private FrmMulCurve m_FrmCurve;//多文件曲线展示窗口
        /// <summary>
        /// Each entry is cast to ModMeDataCfgDtl in InitFlat, so an entry of any other type makes
        /// the cast throw.
        /// </summary>
        private List<ModMeGroupDtl> mList = null;  //多文件回放信息
        private System.Resources.ResourceManager m_R;
        private ListViewUser FlatList;
        public Label lbTime;
        public SplitContainer splitContainer1;

        public FrmMulCurveChl(SingleRectManage _Manage, FrmMulCurve _frm)
        {
            InitializeComponent();
            Manage = _Manage;
            // The resource manager is keyed by this form's type, and both LoadResource and
            // InitFlatListHead read their strings through it.
            m_R = new System.Resources.ResourceManager(typeof(FrmMulCurveChl));
            // The list must be loaded before InitFlat and InitData use it.
            mList = Manage.GetMulFilecfgFileInfo();
            m_FrmCurve = _frm;
            InitFlatListHead();
            InitFlat(mList);
            LoadResource();
            // The panel is hidden instead of disposed when closed, and it cannot be closed or
            // re-docked by the user. It can only dock on the right.
            HideOnClose = true;
            DockHandler.AllowEndUserDocking = false;
            DockHandler.HideOnClose = true;
            DockHandler.CloseButton = false;
            DockAreas = DockAreas.DockRight;
            this.lbTime.Focus();
        }

        public void LoadResource()
        {
            this.Text = m_R.GetString("FrmMulCurveChl");
            this.TabText = m_R.GetString("FrmMulCurveChl");
        }

        public void InitFlatListHead()
        {
            // The column order fixes the sub-item positions used elsewhere: position 0 is the
            // colour block and position 2 is the percentage that InitFlatListView rewrites.
            FlatList.Columns.Clear();
            FlatList.Columns.Add("", 16, HorizontalAlignment.Left);//色块不需要名称
            FlatList.Columns.Add(m_R.GetString("stringChlNO"), 50, HorizontalAlignment.Left);
            FlatList.Columns.Add(m_R.GetString("stringPercent"), 60, HorizontalAlignment.Left);
            FlatList.Columns.Add(m_R.GetString("stringMeter"), 80, HorizontalAlignment.Left);
            FlatList.Columns.Add(m_R.GetString("stringFileName"), 120, HorizontalAlignment.Left);
            FlatList.Columns.Add(m_R.GetString("stringChlName"), 80, HorizontalAlignment.Left);
        }

        public void InitFlat(List<ModMeGroupDtl> mList)
        {
            // An empty list leaves the old rows in place and skips InitData, so the curve window
            // is not reset.
            if (!(mList.Count > 0))
                return;
            FlatList.Items.Clear();
            // A fresh rotator is made on each call, so a rebuilt list hands out the same colour
            // sequence again, starting from its first row.
            ZedGraph.ColorSymbolRotator rotator = new ZedGraph.ColorSymbolRotator();
            // Rows are first built into an array and then added with one AddRange call, instead of
            // one Add per channel.
            ListViewItem[] LviArray = new ListViewItem[mList.Count];
            for (int i = 0; i < mList.Count; i++)
            {
                // The last column shows a different channel field for each display mode. Any other
                // mode value leaves the item null, and the next line then throws.
                switch (Manage.MulInfo.ShowModel)
                {
                    case 3:
                        LviArray[i] = new ListViewItem(new string[]{ "",m_R.GetString("StringChl")+((ModMeDataCfgDtl)mList[i]).HisChlNum.ToString(),
                        "--",mList[i].RecName,mList[i].FileName,((ModMeDataCfgDtl)mList[i]).ChlUserInfo});
                      break;
                   
                   case 2:
                        LviArray[i] = new ListViewItem(new string[]{ "",m_R.GetString("StringChl")+((ModMeDataCfgDtl)mList[i]).HisChlNum.ToString(),
                        "--",mList[i].RecName,mList[i].FileName,((ModMeDataCfgDtl)mList[i]).ChlDesc});
                        break;

                    case 0:
                        LviArray[i] = new ListViewItem(new string[] { "",m_R.GetString("StringChl")+((ModMeDataCfgDtl)mList[i]).HisChlNum.ToString(), 
                        "--",mList[i].RecName,mList[i].FileName,((ModMeDataCfgDtl)mList[i]).Tag});
                        break;

                    case 1:
                        LviArray[i] = new ListViewItem(new string[] { "",m_R.GetString("StringChl")+((ModMeDataCfgDtl)mList[i]).HisChlNum.ToString(), 
                        "--",mList[i].RecName,mList[i].FileName,((ModMeDataCfgDtl)mList[i]).Unit });
                        break;
                }
                // Without this, the sub-item back colour set below is ignored and the colour block
                // does not show.
                LviArray[i].UseItemStyleForSubItems = false;
                ((ModMeDataCfgDtl)mList[i]).ChlColor = rotator.NextColor.ToArgb().ToString();
                // ChlColor holds the ARGB value as decimal text, so it is parsed back to an int to
                // colour the first cell.
                LviArray[i].SubItems[0].BackColor = Color.FromArgb(int.Parse(((ModMeDataCfgDtl)mList[i]).ChlColor));
            }

            FlatList.Items.AddRange(LviArray);
            // Called only after all colours are assigned, so curves and list rows get matching
            // colours.
            m_FrmCurve.InitData(mList);
        }

        /// <summary>
        /// 刷新各通道的百分比值
        /// </summary>
        /// <param name="Y">Y轴参数</param>
        public void InitFlatListView(double[] Y)
        {
            // Y is read by row position, so it needs at least as many entries as the list has
            // rows. For example, with 5 rows and a 4-element Y, reading Y[4] throws.
            for (int i = 0; i < FlatList.Items.Count; i++)
            {
                if (double.IsNaN(Y[i]))
                {
                    // A missing value is shown as two dashes.
                    FlatList.Items[i].SubItems[2].Text = "--";
                }
                else
                {
                    // The over-range markers are checked before formatting, so they show as +....
                    // or -.... instead of a number.
                    if (Y[i] == OverRange.OverRangeH || Y[i] == OverRange.OverRangeL)
                    {
                        // Only an exact match with one of the two marker values is caught here.
                        // Any other value, even a very large one, is formatted as a percentage.
                        if (Y[i] == OverRange.OverRangeH)
                            FlatList.Items[i].SubItems[2].Text = "+....";
                        else 
                            FlatList.Items[i].SubItems[2].Text = "-....";
                    }
                    else
                    {
                        // F2 gives two decimals, for example 12.3 becomes "12.30%".
                        FlatList.Items[i].SubItems[2].Text = Y[i].ToString("F2") + "%";
                    }
                }
            }
        }

        #region 释放资源
        /// <summary>
        /// 清除所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the component container only on an explicit dispose, and always hands over
            // to the base class afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lbTime = new System.Windows.Forms.Label();
            this.FlatList = new ObdaVik.WinForm.SolutionForms.ListViewUser();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lbTime);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.FlatList);
            this.splitContainer1.Size = new System.Drawing.Size(272, 477);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 0;
            // 
            // lbTime
            // 
            this.lbTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(65, 19);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(131, 12);
            this.lbTime.TabIndex = 22;
            this.lbTime.Text = "2013-12-24 23：22：22";
            // 
            // FlatList
            // 
            this.FlatList.BackColor = System.Drawing.SystemColors.Window;
            this.FlatList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlatList.FullRowSelect = true;
            this.FlatList.Location = new System.Drawing.Point(0, 0);
            this.FlatList.Name = "FlatList";
            this.FlatList.Size = new System.Drawing.Size(272, 433);
            this.FlatList.TabIndex = 24;
            this.FlatList.UseCompatibleStateImageBehavior = false;
            this.FlatList.View = System.Windows.Forms.View.Details;
            // 
            // FrmMulCurveChl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(272, 477);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMulCurveChl";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TabText = "通道信息";
            this.Text = "通道信息";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// 为解决多选列表多选造成的闪烁问题而写的类
    /// 经试验初步确定可以解决问题
    /// </summary>
    public class ListViewUser:ListView 
    {
        /// <summary>
        /// The control styles are set in the constructor, before the list is painted for the first
        /// time.
        /// </summary>
        public ListViewUser()
        {
            //开启双缓存
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            //开启事件通知
            SetStyle(ControlStyles.EnableNotifyMessage, true);
        }

        //处理消息，这些消息有些是自己定义的，有些是Windows消息
        protected override void OnNotifyMessage(Message m)
        {
            // Message 0x14 is the Windows erase-background message. It is kept from the base
            // handler here, while every other message is passed on.
            if (m.Msg != 0x14) base.OnNotifyMessage(m);
        }
    }
}
