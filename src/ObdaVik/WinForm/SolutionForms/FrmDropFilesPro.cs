/*
 * Lets the user choose a meter-management solution and one of its meters as the target for dropped
 * files, then hands that choice back to the FrmDropFiles form that opened it. On load, solutions
 * are read from the history database and shown in the left tree. Selecting a solution reads its
 * meters from that solution's own Access config database into the right tree. Both selections are
 * mirrored into the read-only text boxes, which OK checks. OK copies the solution into the
 * inherited m_Pro, writes ProPath and MeterPath into m_drop, sets isBtnOK and closes with
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Model.DB;
using Assistant;
using Model.DB.ProjectCfg;

namespace ObdaVik.WinForm.SolutionForms 
{
    public partial class FrmDropFilesPro : FrmDropProBasic
    {
        /// <summary>
        /// The form that opened this one: OK and RefreshFrmIns write ProPath, MeterPath and button
        /// states into it, and the close handlers show it again.
        /// </summary>
        public FrmDropFiles m_drop = null;
        /// <summary>
        /// Bound to this form's type, so it supplies both the control captions and the message-box
        /// texts.
        /// </summary>
        private System.Resources.ResourceManager m_R = null;
        public FrmDropFilesPro(MainForm mf,FrmDropFiles drop)
        {
            // Controls must exist before LoadResource sets their captions, and m_main and m_drop
            // must be set before any handler uses them.
            InitializeComponent();
            m_R = new System.Resources.ResourceManager(typeof(FrmDropFilesPro));
            m_main = mf;
            m_drop = drop;
            //多语言
            LoadResource();
        }
        /// <summary>
        /// Replaces the designer's fixed captions with strings looked up by key, so every caption
        /// the user sees comes from the resources.
        /// </summary>
        public void LoadResource()
        {
            this.Text =  m_R.GetString("FrmDropFilesPro");
            this.groupAddTO.Text =  m_R.GetString("groupAddTO");
            this.GroupPro.Text =  m_R.GetString("GroupPro");
            this.GroupMeter.Text = m_R.GetString("GroupMeter");
            this.btnNewPro.Text =m_R.GetString("btnNewPro");
            this.btnNewRec.Text = m_R.GetString("btnNewRec");
            this.lblMeter.Text =  m_R.GetString("lblMeter");   
            this.groupCurrent.Text =  m_R.GetString("groupCurrent");
            this.lblSelectPro.Text = m_R.GetString("lblSelectPro");
            this.btnOK.Text =  m_R.GetString("btnOK");
            this.btnCancel.Text =  m_R.GetString("btnCancel");
            this.lblProPath.Text = m_R.GetString("lblProPath");
            this.btnLast.Text = m_R.GetString("btnLast");
        }


        private bool isBreakPro(int proId,String shmpath)
        {
            if(!System.IO.File.Exists(shmpath+HIS_DB.PROJECT_CONFIG_PATH))
            { 
                return false;
            }
            DataTable dt = Bll.ProjectCfg.BllProjectDB.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN + shmpath + HIS_DB.PROJECT_CONFIG_PATH, 0, "", "ProjectMainId=" + proId.ToString(), "");
            if (dt == null)
            {
                return false;
            }
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (!System.IO.File.Exists(shmpath + "\\" + dr["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH))
                    {
                        return true;
                    }
                }
                return false;
            }         
        }

        #region 加载项目
        /// <summary>
        /// Each node carries the solution's Shmkey in Name, ProName in Text, Id in Tag and its
        /// folder in ToolTipText; later handlers parse Tag as the id and use ToolTipText as the
        /// folder.
        /// </summary>
        public override void GetTreeProjectList()
        {
            try
            {
                TreeViewSolution.Nodes.Clear();
                // The filter leaves out rows whose state is TEMP_PR0 or BRAK_PRO.
                DataTable dt = Bll.ProjectCfg.BllProjectMain.Instance().GetSelectList(HIS_DB.GetHisSqlConn(), 0, "", "state<>" + STATE.TEMP_PR0.ToString() + " and state<>" + STATE.BRAK_PRO.ToString(), "");
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        System.Windows.Forms.TreeNode tn = new TreeNode();
                        
                        tn.Name = dr["Shmkey"].ToString();
                        tn.Text = dr["ProName"].ToString();
                        tn.Tag = dr["Id"];
                        tn.ToolTipText = dr["ShmPath"].ToString();
                        // A solution whose folder has no PROJECT_CONFIG_PATH file is not added, so
                        // it can never be selected.
                        if(!System.IO.File.Exists(dr["ShmPath"].ToString() + HIS_DB.PROJECT_CONFIG_PATH))
                        { 
                        
                        }
                        else
                        TreeViewSolution.Nodes.Add(tn);
                    }
                    SelectDefaultPro();
                }
            }
            catch
            {
                // After an exception the default is still picked from the nodes added before the
                // failure.
                SelectDefaultPro();
            }
        }
        /// <summary>
        /// Setting SelectedNode raises AfterSelect, so choosing the default solution here also
        /// fills the meter list.
        /// </summary>
        private void SelectDefaultPro()
        {
            foreach (TreeNode tn in this.TreeViewSolution.Nodes)
            {
                //加载默认仪表方案夹选中
                if (Int32.Parse(tn.Tag.ToString()) == m_main._FirstForm.proManger.SelectProID)
                {
                    this.TreeViewSolution.SelectedNode = tn;
                    txtProName.Text = tn.Text;
                    txtpath.Text = tn.ToolTipText;
                }
            }
        }

        /// <summary>
        /// Constr is the Access connection string for one solution's config database, built by the
        /// caller.
        /// </summary>
        public override void GetRectList(String ProId, String Constr, String ProName)
        {
            //显示当前选择的仪表列表
            this.TreeViewRect.Nodes.Clear();
            
            // ProId is parsed first, so a non-numeric id throws before any query runs.
            DataTable dt = Bll.ProjectCfg.BllProjectDB.Instance().GetSelectList(Constr, 0, "", "ProjectMainId=" + Int32.Parse(ProId).ToString(), "");
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    System.Windows.Forms.TreeNode tn = new TreeNode();
                    tn.Text = dr["DBName"].ToString();
                    this.TreeViewRect.Nodes.Add(tn);
                }
                TreeViewRect.SelectedNode = TreeViewRect.Nodes[0];
                this.txtIns.Text = TreeViewRect.Nodes[0].Text;
            }
            //设置默认选中 
                if (TreeViewRect.Nodes != null && TreeViewRect.Nodes.Count > 0)
                { 
                     // Selection ends on the last meter, so with meters A, B and C the box shows
                     // C.
                     TreeViewRect.SelectedNode = TreeViewRect.Nodes[TreeViewRect.Nodes.Count-1];
                     txtIns.Text = TreeViewRect.SelectedNode.Text;
                }

                else 
                {
                    // An empty list clears txtIns, which makes OK refuse to continue.
                    txtIns.Text = String.Empty;
                    TreeViewRect.SelectedNode = null; 
                }
        }
        #endregion
        #region 新建工程
        /// <summary>
        /// Runs the new-solution dialog; only an OK result reloads the tree and reopens the
        /// solution in the main form.
        /// </summary>
        private void btnNewPro_Click(object sender, EventArgs e)
        {
            FrmNewProject Newpro = new FrmNewProject(this, m_main);
            Newpro.TopMost = true;
            //弹出新建仪表方案框
            if (Newpro.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                GetTreeProjectList();
                m_main._FirstForm.OpenPro2();
                if (TreeViewRect.Nodes.Count > 0)
                {
                    // A meter is preselected only if the reload left meters in the list.
                    TreeViewRect.SelectedNode = TreeViewRect.Nodes[0];
                    txtIns.Text = TreeViewRect.Nodes[0].Text;
                }
            }

        }  
        #endregion

        #region Load
        private void DropForms2_Load(object sender, EventArgs e)
        {
            GetTreeProjectList();       
        }
       
        #endregion
        #region 方案列表单击
        private void TreeViewSolution_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // Without the config file only the meter tree is cleared; the name and path boxes
                // keep the previous solution.
                if (!System.IO.File.Exists(e.Node.ToolTipText + HIS_DB.PROJECT_CONFIG_PATH))
                {
                    TreeViewRect.Nodes.Clear();
                }
                else
                { 
                    txtProName.Text = e.Node.Text;
                    txtpath.Text = e.Node.ToolTipText;
                    GetRectList(e.Node.Tag.ToString(), HIS_DB.ACCESS_DB_DEFCONN + e.Node.ToolTipText + HIS_DB.PROJECT_CONFIG_PATH, e.Node.Text);
                    // When the dialog was not opened by double-clicking a file, the meter whose
                    // name matches txtRectName on the main form's file-info panel replaces the
                    // default selection.
                    if (!MainForm.IsDoubleClikFile)
                    {
                        foreach (TreeNode tn in this.TreeViewRect.Nodes)
                        {
                            if (m_main._FirstForm.m_instru._SingelFileInfo != null)
                            {
                                if (m_main._FirstForm.m_instru._SingelFileInfo.txtRectName.Text == tn.Text)
                                {
                                    this.TreeViewRect.SelectedNode = tn;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region 新仪表
        /// <summary>
        /// Needs a selected solution, because its id, Shmkey and folder are passed to the add-meter
        /// dialog.
        /// </summary>
        private void btnNewRec_Click(object sender, EventArgs e)
        {
            //方案列表中有项目
            if (TreeViewSolution.SelectedNode != null)
            {
                FrmAddInstrument addMeter = new FrmAddInstrument(TreeViewSolution.SelectedNode.Tag.ToString(), TreeViewSolution.SelectedNode.Name.ToString(), TreeViewSolution.SelectedNode.ToolTipText,this);
                addMeter.TopMost = true;
                addMeter.ShowDialog();  
                // The refresh runs whatever result the add-meter dialog returned.
                RefreshFrmIns();//刷新树
            }
            else MessageBox.Show(m_R.GetString("MsgSelect"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information); 
        }
        #endregion
        #region 仪表列表单击
        /// <summary>
        /// Besides mirroring the node into txtIns, the loop colours the chosen meter blue and every
        /// other meter black.
        /// </summary>
        private void TreeViewRect_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeViewRect.SelectedNode = e.Node;
            this.txtIns.Text = TreeViewRect.SelectedNode.Text;
            foreach (TreeNode tn in TreeViewRect.Nodes)
            {
                if (e.Node == tn)
                    TreeViewRect.SelectedNode.ForeColor = Color.Blue;
                else tn.ForeColor = Color.Black;
            }
        }
        #endregion
        #region 确定
        /// <summary>
        /// Both text boxes must be filled: txtProName shows the chosen solution and txtIns the
        /// chosen meter.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtProName.Text == "")
            {
                MessageBox.Show(m_R.GetString("MsgSelectPro"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (txtIns.Text == "")
            {
                MessageBox.Show(m_R.GetString("MsgSelectRec"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // A filled txtProName means a solution node was selected, so SelectedNode is read
                // directly here.
                m_Pro.ProName = TreeViewSolution.SelectedNode.Text;
                m_Pro.ShmPath = txtpath.Text;
                m_Pro.Id = Int32.Parse(TreeViewSolution.SelectedNode.Tag.ToString());
                if (!MainForm.IsDoubleClikFile)
                {
                    if (m_main._FirstForm.m_instru._SingelFileInfo != null)
                    {
                        m_main._FirstForm.m_instru._SingelFileInfo.txtProName.Text = m_Pro.ProName;
                    } 
                }
               
                m_drop.Visible = true;
                //分发要添加到哪个方案的参数
                m_drop.ProPath = m_Pro.ShmPath;
                // The meter path is the solution folder plus the meter name; folder proj and meter
                // M1 give proj\M1.
                m_drop.MeterPath = m_Pro.ShmPath  + "\\" +txtIns.Text;
                m_drop.btnBrowse.Enabled = false;
                m_drop.btnNext.Enabled = true;
                // Records in the base-class flag that the user confirmed a target.
                isBtnOK = true;
                

                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Dispose();
            }
        }    
        #endregion
        #region 关闭窗口
        private void btnClose_Click(object sender, EventArgs e)
        {
            m_drop.Show();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Dispose();
            this.Close();
        }
        #endregion
        #region   刷新树形节点
        /// <summary>
        /// Copies the current solution into m_Pro, reopens it in the main form and sends its paths
        /// to m_drop; any exception is caught by the empty catch, so the refresh stops without a
        /// message.
        /// </summary>
        public void RefreshFrmIns()
        {
            try
            {
                m_Pro.ProName = TreeViewSolution.SelectedNode.Text;
                m_Pro.ShmPath = txtpath.Text;
                m_Pro.Id = Int32.Parse(TreeViewSolution.SelectedNode.Tag.ToString());
                m_main._FirstForm.OpenPro2();
                
                m_drop.ProPath = m_Pro.ShmPath;
                m_drop.MeterPath = m_Pro.ShmPath + "\\" + txtIns.Text;
                m_drop.btnBrowse.Enabled = false;
                m_drop.btnNext.Enabled = true;


                //刷新
                if (m_main._FirstForm.m_instru.treeViewGuid.Nodes != null && m_main._FirstForm.m_instru.treeViewGuid.Nodes.Count > 0)
                {
                    // Opens the first node three levels down in the main form's instrument tree,
                    // then FileClick acts on it.
                    m_main._FirstForm.m_instru.treeViewGuid.SelectedNode =
                        m_main._FirstForm.m_instru.treeViewGuid.Nodes[0].Nodes[0].Nodes[0];
                    m_main._FirstForm.m_instru.FileClick();
                }
                else
                {
                    // With an empty instrument tree, m_drop gets both Browse and Next enabled
                    // instead.
                    m_drop.btnBrowse.Enabled = true;
                    m_drop.btnNext.Enabled = true;
                }
            }
            catch
            { }
        }
        #endregion

        /// <summary>
        /// AfterSelect does not fire when the clicked node is already selected, so a click copies
        /// the selection into txtIns again.
        /// </summary>
        private void TreeViewRect_MouseClick(object sender, MouseEventArgs e)
        {
            if (TreeViewRect.SelectedNode != null)
                this.txtIns.Text = TreeViewRect.SelectedNode.Text;
        }

        #region 上一步
        private void btnLast_Click(object sender, EventArgs e)
        {
            // Clears the drop form's join option before showing it again; the designer keeps this
            // button hidden.
            m_drop.rdbJoin.Checked = false;
            m_drop.Show();
            this.Close();
           
        }
        private void FrmDropFilesPro_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The drop form is shown again whenever this dialog closes.
            m_drop.Show();
            this.Dispose();
            this.Close();
           
        }

        #endregion 

        private void FrmDropFilesPro_MouseMove(object sender, MouseEventArgs e)
        {
        }

    }
}
