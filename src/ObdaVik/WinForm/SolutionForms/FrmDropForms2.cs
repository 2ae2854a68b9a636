/*
 * Second wizard step: the user picks an existing instrument group and an instrument in it as the
 * target for a file, and the chosen paths are handed back to the first-step form m_drop1. On load
 * the group tree is filled from the history database, skipping groups whose project config file is
 * missing, and the group matching proManger.SelectProID is preselected. Selecting a group reads
 * its instrument rows from that group's own config database into the second tree. The read-only
 * text boxes mirror the current selection, and btnOK checks them before it writes ProPath and
 * MeterPath to m_drop1. Every exit shows m_drop1 again; only OK sets isBtnOK, which FormClosed
 * reads to decide whether to reset m_drop1's radio buttons to the temp option.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Model.DB;
using System.IO;
using Bll.ProjectCfg;
using Assistant;
using System.Resources;
namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmDropForms2 : FrmDropProBasic
    {
        /// <summary>
        /// 打开方式1的窗体，用于返回
        /// </summary>
        public FrmDropForm1 m_drop1 = null;
        /// <summary>
        /// Built over this form's own resources; LoadResource and every message box read their
        /// texts through it.
        /// </summary>
        private ResourceManager m_R = null;
        /// <summary>
        /// InitializeComponent must run before LoadResource, which overwrites the captions of the
        /// controls it creates; mf is kept in m_main, which later code dereferences through
        /// m_main._FirstForm.
        /// </summary>
        public FrmDropForms2(MainForm mf, FrmDropForm1 drop)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmDropForms2));
            m_main = mf;
            m_drop1 = drop;
            LoadResource();
        }
        /// <summary>
        /// Replaces the designer captions with culture-specific strings, keyed by control name plus
        /// the class name for the title.
        /// </summary>
        public void LoadResource()
        {
            this.Text = m_R.GetString("FrmDropForms2");
            this.groupAddTO.Text = m_R.GetString("groupAddTO");
            this.GroupPro.Text = m_R.GetString("GroupPro");
            this.GroupMeter.Text = m_R.GetString("GroupMeter");
            this.btnNewPro.Text = m_R.GetString("btnNewPro");
            this.btnNewRec.Text = m_R.GetString("btnNewRec");
            this.lblMeter.Text = m_R.GetString("lblMeter");
            this.groupCurrent.Text = m_R.GetString("groupCurrent");
            this.lblSelectPro.Text = m_R.GetString("lblSelectPro");
            this.btnOK.Text = m_R.GetString("btnOK");
            this.btnCancel.Text = m_R.GetString("btnCancel");
            this.lblProPath.Text = m_R.GetString("lblProPath");
            this.btnLast.Text = m_R.GetString("btnLast");
        }
        /// <summary>
        /// Returns true only when the group's config database lists an instrument whose meter
        /// config file is absent under shmpath\DBName. A missing config file, a null table or zero
        /// rows all give false. Example: with rows A and B where only A's file exists, it returns
        /// true at B.
        /// </summary>
        private bool isBreakPro(int proId, string shmpath)
        {
            if (!File.Exists(shmpath + HIS_DB.PROJECT_CONFIG_PATH))
            {//监测当前仪表组下是否有仪表
                return false;
            }
            // The connection string is the default Access prefix plus the group's config file
            // path; the filter keeps only rows of this group.
            DataTable db = BllProjectDB.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + shmpath + HIS_DB.PROJECT_CONFIG_PATH, 0, "", "ProjectMainId=" + proId.ToString(), "");
            if (db == null)
            {
                return false;
            }
            else//仪表组下是否有仪表
                if (db.Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    foreach (DataRow row in db.Rows)
                    {
                        // Returns at the first missing file, so rows after it are not checked.
                        if (!File.Exists(shmpath + "\\" + row["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH))
                        {
                            return true;
                        }
                    }
                    return false;
                }
        }
        /// <summary>获取方案列表
        /// 
        /// </summary>
        public override void GetTreeProjectList()
        {
            // An exception anywhere in loading ends the loop; the catch still calls
            // SelectDefaultPro, so nodes added before the failure can be selected.
            try
            {
                TreeViewSolution.Nodes.Clear();
                BllProjectMain m = BllProjectMain.Instance();
                // Rows in the temporary or broken state are left out.
                DataTable db = m.GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "state<>" + STATE.TEMP_PR0.ToString() + " and state<>" + STATE.BRAK_PRO.ToString(), "");
                TreeNode childnode;
                if (db.Rows.Count > 0)
                {
                    foreach (DataRow dr in db.Rows)
                    {
                        childnode = new TreeNode();
                        // Other handlers read these back: Name is passed on as the group key, Tag
                        // as the Id, ToolTipText as the group's folder path.
                        childnode.Name = dr["Shmkey"].ToString();
                        childnode.Text = dr["ProName"].ToString();
                        childnode.Tag = dr["Id"];
                        childnode.ToolTipText = dr["ShmPath"].ToString();
                        //如果仪表组下没有仪表组配置文件，那么不加载该仪表组
                        if (!File.Exists(dr["ShmPath"].ToString() + HIS_DB.PROJECT_CONFIG_PATH))
                        {
                            // The node is built before this check, so a group without its config
                            // file is simply dropped; TreeViewSolution_AfterSelect repeats the
                            // check for later selections.
                            continue;
                        }
                        TreeViewSolution.Nodes.Add(childnode);
                    }

                    //指向合适的上次打开仪表组
                    SelectDefaultPro();

                }
            }
            catch
            {
                //指向合适的上次打开仪表组
                SelectDefaultPro();
            }
        }
        /// <summary>
        /// Selects the node whose Tag equals proManger.SelectProID and copies its name and path
        /// into the text boxes. Setting SelectedNode raises TreeViewSolution_AfterSelect, which
        /// loads that group's instruments. With no match nothing is selected; there is no break, so
        /// with duplicate Ids the last one wins.
        /// </summary>
        private void SelectDefaultPro()
        {
            foreach (TreeNode n in TreeViewSolution.Nodes)
            {
                if (int.Parse(n.Tag.ToString()) == m_main._FirstForm.proManger.SelectProID)
                {
                    TreeViewSolution.SelectedNode = n;
                    this.txtProName.Text = n.Text;
                    this.txtpath.Text = n.ToolTipText;
                }
            }
        }
        /// <summary>获取仪表列表
        /// 
        /// </summary>
        /// <param name="ProId"></param>
        public override void GetRectList(string ProId, string Constr, string ProName)
        {
            // Every row of the group becomes a node labelled by DBName, and the first node is
            // selected.
            TreeViewRect.Nodes.Clear();
            DataTable mt = BllProjectDB.Instance().GetSelectList(Constr, 0, "", "ProjectMainId=" + int.Parse(ProId), "");
            TreeNode childnode;
            if (mt.Rows.Count > 0)
            {
                foreach (DataRow dr in mt.Rows)
                {
                    childnode = new TreeNode();
                    childnode.Text = dr["DBName"].ToString();
                    TreeViewRect.Nodes.Add(childnode);
                }
                TreeViewRect.SelectedNode = TreeViewRect.Nodes[0];
                txtIns.Text = TreeViewRect.Nodes[0].Text;
            }
            // With no instruments this clears txtIns, so btnOK then shows the select-instrument
            // message.
            if (TreeViewRect.Nodes != null && TreeViewRect.Nodes.Count > 0)
            {
                TreeViewRect.SelectedNode = TreeViewRect.Nodes[0];
                txtIns.Text = TreeViewRect.SelectedNode.Text;
            }
            else
            {
                txtIns.Text = string.Empty;
                TreeViewRect.SelectedNode = null;
            }
        }



        /// <summary>新建方案
        /// 
        /// </summary>
        private void btnNewPro_Click(object sender, EventArgs e)
        {
            // This form is hidden while FrmNewProject runs. On OK the group list is reloaded and
            // OpenPro2 runs on the first form before the first instrument is selected.
            FrmNewProject frm = new FrmNewProject(this, m_main);
            this.Visible = false;
            frm.TopMost = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.GetTreeProjectList();//重新获取方案列表
                m_main._FirstForm.OpenPro2();
                if (this.TreeViewRect.Nodes.Count > 0)
                {
                    this.TreeViewRect.SelectedNode = this.TreeViewRect.Nodes[0];
                    this.txtIns.Text = this.TreeViewRect.Nodes[0].Text;
                }
            }
        }

        /// <summary>
        /// Because GetTreeProjectList ends in SelectDefaultPro, the instrument tree is also filled
        /// here when a default group matches.
        /// </summary>
        private void DropForms2_Load(object sender, EventArgs e)
        {
            this.GetTreeProjectList();//加载方案列表
        }

        /// <summary>方案列表选择后显示其信息
        /// 
        /// </summary>
        private void TreeViewSolution_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A group whose config file is gone empties the instrument list and returns before the
            // text boxes are updated.
            if (e.Node != null)
            {
                //如果仪表组下没有仪表组配置文件，那么仪表列表下的内容清空
                if (!File.Exists(e.Node.ToolTipText + HIS_DB.PROJECT_CONFIG_PATH))
                {
                    TreeViewRect.Nodes.Clear();
                    return;
                }
                txtProName.Text = e.Node.Text;
                txtpath.Text = e.Node.ToolTipText;
                this.GetRectList(e.Node.Tag.ToString()
                    , HIS_DB.ACCESS_DB_DEFCONN + e.Node.ToolTipText + HIS_DB.PROJECT_CONFIG_PATH,
                    e.Node.Text);
                // When the form was not opened by double-clicking a file and a single-file info
                // panel exists, the instrument named in that panel's txtRectName is selected
                // instead of the first. There is no break, so the last matching node wins.
                if (!MainForm.IsDoubleClikFile)
                {
                    if (m_main._FirstForm.m_instru._SingelFileInfo != null)
                    {
                        foreach (TreeNode node in TreeViewRect.Nodes)
                        {
                            if (m_main._FirstForm.m_instru._SingelFileInfo.txtRectName.Text == node.Text)
                            {
                                TreeViewRect.SelectedNode = node;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>新建仪表
        /// 
        /// </summary>
        private void btnNewRec_Click(object sender, EventArgs e)
        {
            // Needs a selected group, whose Id, key and path are passed to FrmAddInstrument.
            // Whatever that dialog returns, RefreshFrmIns then reloads.
            if (this.TreeViewSolution.SelectedNode != null)
            {
                FrmAddInstrument frm = new FrmAddInstrument(this.TreeViewSolution.SelectedNode.Tag.ToString()
                    , this.TreeViewSolution.SelectedNode.Name.ToString(),
                    this.TreeViewSolution.SelectedNode.ToolTipText, this);
                frm.TopMost = true;
                frm.ShowDialog();
                this.RefreshFrmIns();
            }
            else
            {
                MessageBox.Show(m_R.GetString("MsgSelect"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        /// <summary>
        /// Marks the chosen instrument blue and the others black, and mirrors its text into txtIns,
        /// the value btnOK uses for MeterPath.
        /// </summary>
        private void TreeViewRect_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.TreeViewRect.SelectedNode = e.Node;
            this.txtIns.Text = this.TreeViewRect.SelectedNode.Text;
            foreach (TreeNode n in TreeViewRect.Nodes)
            {
                if (e.Node == n)
                    this.TreeViewRect.SelectedNode.ForeColor = Color.Blue;
                else
                    n.ForeColor = Color.Black;
            }
        }

        /// <summary>确定按钮 产生方式2
        /// 
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both checks read the text boxes, not the trees: txtProName is filled by
            // SelectDefaultPro or AfterSelect, and txtIns by the instrument tree handlers.
            if (txtProName.Text == "")
            {
                MessageBox.Show(m_R.GetString("MsgSelectPro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (txtIns.Text == "")
            {
                MessageBox.Show(m_R.GetString("MsgSelectRec"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The group name and Id come from the tree's selected node and the path from txtpath;
            // both were set from the same node by SelectDefaultPro or AfterSelect.
            this.m_Pro.ProName = this.TreeViewSolution.SelectedNode.Text;
            this.m_Pro.ShmPath = txtpath.Text;
            this.m_Pro.Id = int.Parse(this.TreeViewSolution.SelectedNode.Tag.ToString());
            if (!MainForm.IsDoubleClikFile)
            {
                if (m_main._FirstForm.m_instru._SingelFileInfo != null)
                {
                    m_main._FirstForm.m_instru._SingelFileInfo.txtProName.Text = m_Pro.ProName;
                }
            }
            this.m_drop1.Visible = true;
            this.m_drop1.ProPath = m_Pro.ShmPath;
            // Example: ShmPath C:\Groups\G1 with instrument M1 gives C:\Groups\G1\M1.
            this.m_drop1.MeterPath = m_Pro.ShmPath + @"\" + this.txtIns.Text;
            this.m_drop1.btnBrowse.Enabled = false;
            this.m_drop1.btnNext.Enabled = true;
            isBtnOK = true;
            // isBtnOK must be set before this Close, because closing raises FormClosed and that
            // handler reads the flag to decide whether to undo the choice. The dialog is closed,
            // not only disposed: a modal dialog that is disposed leaves the forms it disabled
            // disabled under Mono (the docked windows stay grey).
            this.Close();
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Resets m_drop1 to the temporary option and shows it; Close then raises FormClosed,
            // which repeats the reset because isBtnOK is false.
            this.m_drop1.rdbJoin.Checked = false;
            this.m_drop1.rdbTemp.Checked = true;
            this.m_drop1.Show();
            this.Close();
        }

        /// <summary>重新加载仪表界面
        /// 
        /// </summary>
        public void RefreshFrmIns()
        {
            // Stores the selected group in m_Pro, reopens it on the first form via OpenPro2 and
            // points m_drop1 at the group and the txtIns instrument. It then selects the node
            // three levels under the first root of treeViewGuid and calls FileClick to display it.
            // If treeViewGuid has no nodes, m_drop1 goes back to the temp option with Browse
            // enabled. Any exception ends the method through the empty catch.
            try
            {
                this.m_Pro.ProName = this.TreeViewSolution.SelectedNode.Text;
                this.m_Pro.ShmPath = txtpath.Text;
                this.m_Pro.Id = int.Parse(this.TreeViewSolution.SelectedNode.Tag.ToString());
                this.m_main._FirstForm.OpenPro2();
                this.m_drop1.ProPath = m_Pro.ShmPath;
                this.m_drop1.MeterPath = m_Pro.ShmPath + @"\" + this.txtIns.Text;
                this.m_drop1.btnBrowse.Enabled = false;
                this.m_drop1.btnNext.Enabled = true;
                {
                    if (m_main._FirstForm.m_instru.treeViewGuid.Nodes != null)
                    {
                        if (m_main._FirstForm.m_instru.treeViewGuid.Nodes.Count > 0)
                        {
                            m_main._FirstForm.m_instru.treeViewGuid.SelectedNode = m_main._FirstForm.m_instru.treeViewGuid.Nodes[0].Nodes[0].Nodes[0];
                            m_main._FirstForm.m_instru.FileClick();//显示
                        }
                        else
                        {//方案下面没有仪表
                            m_drop1.rdbTemp.Checked = true;
                            m_drop1.btnBrowse.Enabled = true;
                            m_drop1.btnNext.Enabled = true;
                            return;
                        }
                    }
                    else
                    {
                        m_drop1.rdbTemp.Checked = true;
                        m_drop1.btnBrowse.Enabled = true;
                        m_drop1.btnNext.Enabled = true;
                        return;
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Also copies the selection on clicks that leave it unchanged, which raise no AfterSelect.
        /// </summary>
        private void TreeViewRect_MouseClick(object sender, MouseEventArgs e)
        {
            if (TreeViewRect.SelectedNode != null)
                txtIns.Text = TreeViewRect.SelectedNode.Text;
        }

        /// <summary>
        /// Same reset as Cancel, with the radio buttons set in the opposite order.
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            this.m_drop1.rdbTemp.Checked = true;
            this.m_drop1.rdbJoin.Checked = false;
            this.m_drop1.Show();
            this.Close();
        }

        /// <summary>
        /// Runs for every way of closing, including OK. Only when isBtnOK is false is m_drop1 reset
        /// to the temp option, and m_drop1 is shown in every case.
        /// </summary>
        private void FrmDropForms2_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!isBtnOK)
            {


                this.m_drop1.rdbJoin.Checked = false;
                this.m_drop1.rdbTemp.Checked = true;
            }
            this.m_drop1.Show();
            this.Dispose();
            this.Close();

        }

        private void FrmDropForms2_MouseMove(object sender, MouseEventArgs e)
        {

        }
    }
}
