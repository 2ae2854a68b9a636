/*
 * Lists the display groups stored in a project's configuration database and lets the user open or
 * delete one. The constructor loads the localized strings, shows the project name and path, builds
 * the list columns and fills the list through GetGroupList. Each row's Tag holds the group Id,
 * which the open and delete paths parse back to query or delete that group. Opening reads the
 * group's data rows and channel details into the shared SingleRectManage and passes it to
 * FrmCompareInfo in a modal dialog. Every database call builds its connection string from the
 * read-only path box, so that box must be set before any query runs.
 */
using System;
using System.Text;
using System.Data;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using Model.DB.MeterCfg;
using Bll.Base.MeterCfg;
using Bll.Base.Meter;

namespace ObdaVik.WinForm
{
    public partial class Group : Form
    {
        public MainForm m_mmain = null;
        public DataTable m_RecList = null;
        public DataTable m_dtCache = null;
        /// <summary>
        /// Reads this form's localized strings. It is created in the constructor before
        /// LoadResource and GroupListViewHead, because both read every caption from it.
        /// </summary>
        ResourceManager m_R = null;
        /// <summary>
        /// Reassigned with a new object for each data row in OpenGroupInfo; after the loop it holds
        /// the last row read.
        /// </summary>
        private Model.DB.MeterCfg.ViewMeDataMain m_viewMeDataMain = null;
        /// <summary>
        /// A single instance is used for the life of the form and is not recreated between
        /// openings. OpenGroupInfo writes timing values onto its MulInfo and adds rectangle entries
        /// to it before handing it to the compare form.
        /// </summary>
        public UIManage.SingleRectManage manger = new UIManage.SingleRectManage();
        public ModQueryCondition m_ModQueryCondition = new ModQueryCondition();

        public Group(MainForm ff,string ProNamePath)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(Group));
            LoadResource();
            m_mmain = ff;
            // Takes the text after the last backslash. For "C:\\Data\\Line1" this gives "Line1"; a
            // path with no backslash gives LastIndexOf of -1, so the whole string is shown.
            this.tbProName.Text = ProNamePath.Substring(ProNamePath.LastIndexOf("\\")+1);///文件名称
            this.tbProLocation.Text = ProNamePath;///文件路径
            GroupListViewHead();
            // Runs last because the query needs the path box set and the columns built.
            GetGroupList();///获取显示组信息
        }
       
        #region 显示组的列表信息
        public void GetGroupList()
        { 
            // The connection string is the default prefix, then the project path, then the config
            // suffix. Only groups whose ShowYModel matches Globle._ShowModel are returned.
            DataTable dtable = BllMeGroupMain.Instance().GetSelectList(Model.DB.HIS_DB.ACCESS_DB_DEFCONN  + tbProLocation.Text + Model.DB.HIS_DB.PROJECT_CONFIG_PATH, 0, "",
                                    "ShowYModel=" + Globle._ShowModel,"");
            // The list is cleared only when rows come back, so an empty result leaves any earlier
            // items in place.
            if (dtable.Rows.Count > 0)
            {
                GroupListView.Items.Clear();
                string[] sz = new string[3];
                if (dtable.Rows.Count > 0)
                {
                    foreach (DataRow drow in dtable.Rows)
                    {
                        sz[0] = drow["GroupName"].ToString();
                        // The second column holds the span value. The open paths later read it
                        // back and parse it as an integer.
                        sz[1] = drow["SpanTime"].ToString();
                        // Every row gets the same localized unit text in the third column.
                        sz[2] = this.m_R.GetString("lblHour");
                        ListViewItem lvi = new ListViewItem(sz, 0);
                        // The Id is kept as a string and parsed with Int32.Parse wherever a group
                        // is opened or deleted.
                        lvi.Tag = drow["Id"].ToString();
                        GroupListView.Items.Add(lvi);
                    }
                }
            }

        }
        #endregion

        #region 加载资源语言包
        public void LoadResource()
        {
            this.Text = m_R.GetString("Group");

            this.lbProName.Text = this.m_R.GetString("lbProName"); 
            this.lbProPath.Text = this.m_R.GetString("lbProPath");//当前文件 
            this.删除ToolStripMenuItem.Text = this.m_R.GetString("删除ToolStripMenuItem");
            this.btnClose.Text = this.m_R.GetString("btnClose");
            this.btnDel.Text = this.m_R.GetString("btnDel");
            this.btnOpen.Text = this.m_R.GetString("btnOpen");
            this.GrouPro.Text = this.m_R.GetString("GrouPro");

        }
        #endregion

        #region 显示组的列表表头
        public void GroupListViewHead()
        {
            GroupListView.Columns.Clear();
            // Three columns with widths of 150, 120 and 120 match the three strings that each row
            // in GetGroupList adds.
            GroupListView.Columns.Add(m_R.GetString("ListGroupName"), 150, HorizontalAlignment.Left);
            GroupListView.Columns.Add(m_R.GetString("ListTimespan"), 120, HorizontalAlignment.Left);
            GroupListView.Columns.Add(m_R.GetString("ListInterVal"), 120, HorizontalAlignment.Left);
        }
        #endregion

        #region 右菜单选删除
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DelInfo();
        }

        /// <summary>
        /// 删除显示组
        /// </summary>
        private void DelInfo()
        {//删除操作
            try
            {
                // With no selection the user gets a prompt and nothing is deleted.
                if (GroupListView.SelectedItems.Count > 0)
                {
                    if (MessageBox.Show(m_R.GetString("MsgDelInfo"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        int nid = Int32.Parse(GroupListView.SelectedItems[0].Tag.ToString());
                        // The group row is deleted first. The detail and data rows are deleted
                        // only if it succeeds, and they use the Globle.ConstrTemp prefix instead
                        // of the default prefix.
                        if (BllMeGroupMain.Instance().Delete(Model.DB.HIS_DB.ACCESS_DB_DEFCONN + tbProLocation.Text + Model.DB.HIS_DB.PROJECT_CONFIG_PATH, nid))
                        {
                            // The list item is removed once the main and detail deletes both
                            // report success. The result of the data delete does not affect the
                            // removal.
                            if (BllMeGroupDtl.Instance().Delete(Globle.ConstrTemp + tbProLocation.Text + Model.DB.HIS_DB.PROJECT_CONFIG_PATH, nid))
                            {
                                BllMeGroupDataMain.Instance().Delete(Globle.ConstrTemp + tbProLocation.Text + Model.DB.HIS_DB.PROJECT_CONFIG_PATH, nid);
                                ///重新加载显示组单曲列表
                                GroupListView.SelectedItems[0].Remove();
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(m_R.GetString("MsgSelectGroup2"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                    return;
                }
            }
            catch
            {
                // Any exception raised in the delete steps, including a failed parse of the Tag,
                // ends here and shows the generic break message.
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                                 MessageBoxIcon.Information);
            }
        }
        #endregion

        #region 打开显示组
        /// <summary>
        /// 鼠标双击
        /// </summary>
        private void GroupListView_DoubleClick(object sender, EventArgs e)
        {
            if (GroupListView.SelectedItems.Count > 0)
            {
                // Passes the span text from the second column, which OpenGroupInfo forwards to the
                // compare form.
                OpenGroupInfo(GroupListView.SelectedItems[0].SubItems[1].Text);
            }
        }
        #endregion

        #region --恢复分组信息
        #region 打开分组信息
        /// <summary>
        /// 打开分组信息
        /// </summary>
        /// <param name="timespan">时间长度</param>
        public void OpenGroupInfo(string timespan)
        {
            try
            {
                if (GroupListView.SelectedItems.Count > 0)
                {
                    // Fetches every data row of the selected group, filtered by GroupMainId parsed
                    // from the item's Tag.
                    DataTable dtable = BllMeGroupDataMain.Instance().GetSelectList(Model.DB.HIS_DB.ACCESS_DB_DEFCONN + tbProLocation.Text + Model.DB.HIS_DB.PROJECT_CONFIG_PATH,
                                 0, "", "GroupMainId=" + Int32.Parse(GroupListView.SelectedItems[0].Tag.ToString()), "");
                    List<ModMeGroupDtl> modLstMeGroupDtl = null;
                    ModMeGroupDtl modMeGroupDtl = null;
                    // The span column must hold an integer. Otherwise Int32.Parse throws and the
                    // catch below shows the break message.
                    manger.MulInfo.TimeSpan = Int32.Parse(GroupListView.SelectedItems[0].SubItems[1].Text);
                    for (int i = 0; i < dtable.Rows.Count; i++)
                    {
                        // A fresh view object and detail list are made for each data row, so
                        // earlier entries handed to the manager are not overwritten.
                        m_viewMeDataMain = new Model.DB.MeterCfg.ViewMeDataMain(); 
                        modLstMeGroupDtl = new List<ModMeGroupDtl>();
                        m_viewMeDataMain.Id = Int32.Parse(dtable.Rows[i]["MeDataMainId"].ToString());
                        m_viewMeDataMain.SchBeginTime = Convert.ToDateTime(dtable.Rows[i]["SchBeginTime"].ToString());
                        m_viewMeDataMain.SchEndTime = Convert.ToDateTime(dtable.Rows[i]["SchEndTime"].ToString());
                        m_viewMeDataMain.ProPath = tbProLocation.Text;
                        m_viewMeDataMain.RecordName = dtable.Rows[i]["RecordName"].ToString();
                        m_viewMeDataMain.RecName = dtable.Rows[i]["RecName"].ToString();
                        // Parsed as Int16, so a value outside the short range throws here.
                        m_viewMeDataMain.MeDataCfgMainId = Int16.Parse(dtable.Rows[i]["MeDataCfgMainId"].ToString());
                        m_viewMeDataMain.DBAbsPath = dtable.Rows[i]["DBAbsPath"].ToString();
                        m_viewMeDataMain.TableName = dtable.Rows[i]["TableName"].ToString();
                        // The record path is the project path joined to RecName with a backslash.
                        m_viewMeDataMain.RectPath = m_viewMeDataMain.ProPath + "\\" + m_viewMeDataMain.RecName;
                        // These interval values are written to the shared MulInfo before
                        // CreateMulRectTag, so the tag is built from the current row's values.
                        // After the loop the last row's values remain.
                        manger.MulInfo.IntervalTime = Int32.Parse(dtable.Rows[i]["IntervalTime"].ToString());
                        manger.MulInfo.IntervalTimeTypeId = Int32.Parse(dtable.Rows[i]["IntervalTimeTypeId"].ToString());
                        m_viewMeDataMain.Tag = manger.CreateMulRectTag();
                        // Details are filtered by both the group Id and this data row's Id, so
                        // each data row gets only its own channels.
                        DataTable dtdetail = BllMeGroupDtl.Instance().GetSelectList(Model.DB.HIS_DB.ACCESS_DB_DEFCONN + tbProLocation.Text + Model.DB.HIS_DB.PROJECT_CONFIG_PATH,
                            0, "", "GroupMainId=" + Int32.Parse(GroupListView.SelectedItems[0].Tag.ToString())
                           + " and MeGroupDataId=" + Int32.Parse(dtable.Rows[i]["Id"].ToString()), "");

                        for (int j = 0; j < dtdetail.Rows.Count; j++)
                        {
                            modMeGroupDtl = new ModMeGroupDtl();
                            modMeGroupDtl.Id = Int32.Parse(dtdetail.Rows[j]["Id"].ToString());
                            modMeGroupDtl.MeDataCfgId = Int32.Parse(dtdetail.Rows[j]["MeDataCfgId"].ToString());
                            modMeGroupDtl.GroupMainId = Int32.Parse(dtdetail.Rows[j]["GroupMainId"].ToString());
                            modMeGroupDtl.HisChlNum = Int32.Parse(dtdetail.Rows[j]["HisChlNum"].ToString());
                            modMeGroupDtl.RlyChlName = dtdetail.Rows[j]["RlyChlName"].ToString();
                            modMeGroupDtl.Tag = dtdetail.Rows[j]["Tag"].ToString();
                            modMeGroupDtl.Decimals = Int32.Parse(dtdetail.Rows[j]["Decimals"].ToString());
                            modMeGroupDtl.AISample = Int32.Parse(dtdetail.Rows[j]["AISample"].ToString());
                            modMeGroupDtl.Unit = dtdetail.Rows[j]["Unit"].ToString();
                            modMeGroupDtl.ChlRangeL = Int32.Parse(dtdetail.Rows[j]["ChlRangeL"].ToString());
                            modMeGroupDtl.ChlRangeH = Int32.Parse(dtdetail.Rows[j]["ChlRangeH"].ToString());
                            modMeGroupDtl.ChlDesc = dtdetail.Rows[j]["ChlDesc"].ToString();
                            modMeGroupDtl.ChlUserInfo = dtdetail.Rows[j]["ChlUserInfo"].ToString();
                            modMeGroupDtl.ChlColor = dtdetail.Rows[j]["ChlColor"].ToString();
                            modMeGroupDtl.Check = Int32.Parse(dtdetail.Rows[j]["Check"].ToString());
                            // The model's RectPath is filled from the column named RecPath.
                            modMeGroupDtl.RectPath = dtdetail.Rows[j]["RecPath"].ToString();
                            modMeGroupDtl.TimeSpan = Int32.Parse(dtdetail.Rows[j]["TimeSpan"].ToString());
                            // The start time comes from the column named StrDate.
                            modMeGroupDtl.StartTime = Convert.ToDateTime(dtdetail.Rows[j]["StrDate"].ToString());
                            modMeGroupDtl.FileName = dtdetail.Rows[j]["FileName"].ToString();
                            modMeGroupDtl.RecName = dtdetail.Rows[j]["RecName"].ToString();
                            modMeGroupDtl.FileID = Int32.Parse(dtdetail.Rows[j]["FileID"].ToString());
                            modMeGroupDtl.ProPath = tbProLocation.Text;
                            modLstMeGroupDtl.Add(modMeGroupDtl);
                        } 
                        // Pairs this data row with its channel list in the manager.
                        manger.AddMulRectInfo(m_viewMeDataMain, modLstMeGroupDtl);
                    }
                    // Built only after every row is loaded. ShowDialog blocks until the compare
                    // form closes, and TopMost keeps it above other windows.
                    ObdaVik.WinForm.SolutionForms.FrmCompareInfo frm = new ObdaVik.WinForm.SolutionForms.FrmCompareInfo(this.m_mmain, this, manger,timespan);
                    frm.TopMost = true;
                    frm.ShowDialog();
                }
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                                 MessageBoxIcon.Information);
            }

        }
        #endregion


        #endregion


        #region 鼠标跳出
        private void GroupListView_MouseUp(object sender, MouseEventArgs e)
        {
            // The context menu is attached only while an item is selected, so right-clicking the
            // empty list shows no delete menu.
            if (((ListView)(sender)).SelectedItems.Count > 0)
            {
                ((ListView)(sender)).ContextMenuStrip = contextMenuStrip1;
            }
            else
            {
                ((ListView)(sender)).ContextMenuStrip = null;
            }
        }

        #endregion

        #region 打开组信息确定按钮
        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                if (GroupListView.SelectedItems.Count > 0)
                {
                    // Same path as a double-click. OpenGroupInfo catches its own errors, so this
                    // catch sees only failures raised before it starts.
                    OpenGroupInfo(GroupListView.SelectedItems[0].SubItems[1].Text);
                }
                else
                {
                    MessageBox.Show(m_R.GetString("MsgSelectGroup"), m_R.GetString("MsgTip"), MessageBoxButtons.OK,
                                         MessageBoxIcon.Information);
                    return;
                }
            }
            catch
            {
                // Shown with Yes and No buttons, but the reply is not read.
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo,
                                 MessageBoxIcon.Information);
            }
        }
        #endregion

        #region 删除按钮
        private void btnDel_Click(object sender, EventArgs e)
        {
            DelInfo();
        }
        #endregion

        #region 关闭按钮
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 当前组信息文件名变化
        /// <summary>
        /// Bound to the path label's Click event by the designer. Its body is empty, so clicking
        /// the label does nothing.
        /// </summary>
        private void lbProPath_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
