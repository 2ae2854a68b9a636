/*
 * Lists the tags (TagInfo, TagTime) stored for the current main record in a checkbox list and lets
 * the user delete the checked ones. The constructor builds the controls, takes the configuration
 * from the passed SingleRectManage, and then loads the localized texts, the column headers and the
 * rows. Both loading and deleting build the database path from HIS_DB.ACCESS_DB_DEFCONN,
 * MainMod.RectPath and HIS_DB.METER_CONFIG_PATH, and both use the first value from GetMainID.
 * Deleting and closing both call InitTag on the main form's curve.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Model.DB.MeterCfg;

using UIManage;

using Model.DB;

using Bll;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 标签管理
    /// </summary>
    public class FrmLableManage : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView listLabel;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox groupLabel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnSelectAll;
        private MainForm m_Main = null;
        #region 资源变量
        private System.Resources.ResourceManager m_Rm = null;
        #endregion

        SingleRectManage manage = null;
        ModMeDataMain MainMod = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmLableManage(MainForm main,SingleRectManage rectManage)
        {
            InitializeComponent();
            
            m_Main = main;

            manage = rectManage;
            // MainMod must be set before GetListView runs, because it supplies RectPath for the
            // database path.
            MainMod = manage.GetfileConfig(); 

            // The resource manager must exist before LoadResource and GetListViewHeader, since
            // both read their texts through it.
            m_Rm = new System.Resources.ResourceManager(typeof(FrmLableManage));
            LoadResource();
            GetListViewHeader();
            GetListView();

        }

        #region 标签列表数据

        /// <summary>
        /// 获取数据
        /// </summary>
        public void GetListView()
        {
            listLabel.Items.Clear();

            // The tag table is fetched again on every call and stored back into manage.Label, so
            // the shared manager always holds what the list shows. The third argument is an empty
            // string.
            manage.Label = manage.GetDataTag(HIS_DB.ACCESS_DB_DEFCONN + MainMod.RectPath + HIS_DB.METER_CONFIG_PATH, manage.GetMainID()[0],"");
       
            DataTable tab = manage.Label;
            if (tab != null)
            {
                string[] item = new string[2];

                if (tab.Rows.Count != 0)
                {
                    foreach (DataRow row in tab.Rows)
                    {
                        item[0] = row["TagInfo"].ToString();
                        item[1] = row["TagTime"].ToString();

                        ListViewItem li = new ListViewItem(item,0);
                        // The row Id is kept as a string in Tag, and btnDel_Click turns it back
                        // into an int with int.Parse to delete that row.
                        li.Tag = row["Id"].ToString();

                        listLabel.Items.Add(li);

                    }
                }
            }

        }
        #endregion

         #region 控件加载资源
       
        public void LoadResource()
        {
            this.Text = m_Rm.GetString("LableManage");
            this.btnClose.Text = m_Rm.GetString("btnClose");
            this.btnDel.Text = m_Rm.GetString("btnDel");
            this.groupLabel.Text = m_Rm.GetString("groupLabel");
            this.btnSelectAll.Text = m_Rm.GetString("btnSelectAll");

        }
        #endregion

        #region 标签列表表头
       
        public void GetListViewHeader()
        {
            this.listLabel.Columns.Clear();

            this.listLabel.Columns.Add(m_Rm.GetString("LbName"), 120, HorizontalAlignment.Left);
            // The second column fills whatever width remains after the 120-pixel first column;
            // with the designer width of 548 it gets 428.
            this.listLabel.Columns.Add(m_Rm.GetString("LbTime"), this.listLabel.Width - 120, HorizontalAlignment.Left);

        }

        #endregion

 

        private void btnDel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // If nothing is checked, the user gets a hint and no confirmation is asked.
                if (listLabel.CheckedItems.Count == 0)
                {
                    MessageBox.Show(m_Rm.GetString("msgSelect"), m_Rm.GetString("msgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (MessageBox.Show(m_Rm.GetString("msgDel1"), m_Rm.GetString("msgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }

                // Each checked item is deleted by its Id under the same path and main id used for
                // loading. The list is reloaded only after the loop, so CheckedItems does not
                // change while it is being walked.
                for (int i = 0; i < listLabel.CheckedItems.Count; i++)
                {
                     ((Bll.Base.MeterCfg.BllMeDataTag)Bll.MeterCfg.BllMeDataTag.Instance()).Delete(HIS_DB.ACCESS_DB_DEFCONN + MainMod.RectPath + HIS_DB.METER_CONFIG_PATH, int.Parse(this.listLabel.CheckedItems[i].Tag.ToString()),manage.GetMainID()[0]);
                }
         
                GetListView();
                
                // The curve's tags are rebuilt so the main form no longer shows the deleted ones.
                m_Main._Curve.InitTag();
            }
            catch
            {
                // Any exception, such as an Id that will not parse or a failed delete, ends up
                // here. Tags deleted before the failure stay deleted, and the list is not
                // reloaded.
                MessageBox.Show(m_Rm.GetString("MsgBreak"), m_Rm.GetString("msgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // The curve is refreshed on close as well, so it matches the stored tags even when
            // nothing was deleted.
            m_Main._Curve.InitTag();
            this.Close();
            this.Dispose();
        }

        private void listLabel_ItemActivate(object sender, EventArgs e)
        {

        }

        private void listLabel_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Selecting a row also checks it. Deselecting does not uncheck it, so checks build up
            // until they are cleared by hand.
            if (e.Item.Selected)
            {
                e.Item.Checked = true;

            }

        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Checks every row; no control in this form unchecks them all.
            for (int i = 0; i < listLabel.Items.Count; i++)
            {
                listLabel.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLableManage));
            this.listLabel = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnDel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupLabel = new System.Windows.Forms.GroupBox();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.groupLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // listLabel
            // 
            this.listLabel.CheckBoxes = true;
            this.listLabel.FullRowSelect = true;
            this.listLabel.GridLines = true;
            this.listLabel.HideSelection = false;
            this.listLabel.Location = new System.Drawing.Point(6, 20);
            this.listLabel.Name = "listLabel";
            this.listLabel.Size = new System.Drawing.Size(548, 281);
            this.listLabel.SmallImageList = this.imageList1;
            this.listLabel.TabIndex = 1;
            this.listLabel.UseCompatibleStateImageBehavior = false;
            this.listLabel.View = System.Windows.Forms.View.Details;
            this.listLabel.ItemActivate += new System.EventHandler(this.listLabel_ItemActivate);
            this.listLabel.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listLabel_ItemSelectionChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "标签.png");
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(243, 330);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(348, 330);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "取消";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupLabel
            // 
            this.groupLabel.Controls.Add(this.listLabel);
            this.groupLabel.Location = new System.Drawing.Point(7, 12);
            this.groupLabel.Name = "groupLabel";
            this.groupLabel.Size = new System.Drawing.Size(560, 307);
            this.groupLabel.TabIndex = 0;
            this.groupLabel.TabStop = false;
            this.groupLabel.Text = "标签列表：";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(127, 330);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 2;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // FrmLableManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(575, 358);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.groupLabel);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLableManage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标签管理";
            this.groupLabel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
