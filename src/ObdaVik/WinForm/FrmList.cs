/*
 * Shows the meters found by a search (passed in as a list) as checked nodes in one tree, and the
 * projects read from the history database in another tree, each project with its meter groups as
 * child nodes. Importing turns each checked meter into a new meter group under the selected
 * project: it creates a folder, adds a record to the project's config database, copies the
 * template meter database, writes an .shj XML file and adds a meter record. The import code uses a
 * search node's position as the index into the meter list, so the search tree must be built in
 * list order. The back button closes this form and shows the search form again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using Assistant;
using Model.DB;
using Model.DB.ProjectCfg;
using Model.DB.MeterCfg;
using Model.DB.HisCfg;
using ProManager;
using Bll.ProjectCfg;
using Bll.MeterCfg;
using Bll.HisCfg;
using Model.DB.Structure;
using System.Resources;
using System.IO;

namespace ObdaVik.WinForm
{
    public partial class FrmList : Form
    {
        #region 定义
        public MainForm m_Main = null;                              //管理软件主窗体
        private ResourceManager m_R = null;                         //多语言处理资源

        /// <summary>
        /// Kept in the same order as the TreeViewSerch nodes; node i describes element i, and
        /// btnImport_Click relies on this.
        /// </summary>
        private List<SearchMeter> m_searchMeterList = null;         //搜索到的仪表列表
        /// <summary>
        /// One instance is refilled and written for each imported meter, so fields that a later
        /// meter does not set keep the values written for the previous one.
        /// </summary>
        private ModProjectDB m_ProjectDb = new ModProjectDB();
        /// <summary>
        /// Shared across imported meters like m_ProjectDb; RealDataDelay, DelayTime and the
        /// serial-only IDs are set only for some meters and otherwise carry over.
        /// </summary>
        private ModMeterInfo m_ModMeterInfo = new ModMeterInfo();
        /// <summary>
        /// Replaced for every project row in GetTreeProjectList, so after loading it holds the last
        /// row read.
        /// </summary>
        private ProManager.ProManager _proManager = null;
        /// <summary>
        /// Rebuilt for each meter group row; only its DBKey and DBName reach the tree node.
        /// </summary>
        private MeterListInfo meter = null;
        /// <summary>
        /// The search form that the back button shows again.
        /// </summary>
        private SchMeterFrm ms = null;
        private ModProjectMain m_Pro = new ModProjectMain();
        #endregion
        #region 构造函数
        /// <summary>
        /// The order matters: LoadResource must run after InitializeComponent because it writes the
        /// control texts, and mlist must not be null because GetSerchList reads its Count;
        /// GetTreeProjectList also needs ff, since SelectDefaultPro reads ff._FirstForm.
        /// </summary>
        public FrmList(MainForm ff, List<SearchMeter> mlist,SchMeterFrm _ms)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmList));
            LoadResource();
            m_Main = ff;
            ms = _ms;
            m_searchMeterList = mlist;
            GetSerchList();
            GetTreeProjectList();
        }
        #endregion
        #region 事件处理函数
        /// <summary>
        /// 加载语言包
        /// </summary>
        public void LoadResource()
        {
            // These resource strings replace the texts set in the designer.
            this.Text = m_R.GetString("List");
            GroupSerchList.Text = m_R.GetString("GroupSerchList");
            GroupPro.Text = m_R.GetString("GroupPro");
            btnCancel.Text = m_R.GetString("btnCancel");
            btnNewPro.Text = m_R.GetString("btnNewPro");
            btnImport.Text = m_R.GetString("btnImport");
            btnLast.Text = m_R.GetString("btnLast");
        }
        //获取搜索到表列表
        public void GetSerchList()
        {
            // The tree is cleared and rebuilt, so calling this again does not duplicate nodes.
            TreeViewSerch.Nodes.Clear();
            if (m_searchMeterList.Count > 0)
            {
                for (int i = 0; i < m_searchMeterList.Count; i++)
                {
                    TreeNode Node = new TreeNode();
                    // The Tag holds the meter's index in m_searchMeterList.
                    Node.Tag = i;
                    // For serial meters the text is type_port-address; for example, MeterType
                    // "R4000", CommPortNo 3 and RecAddress 1 give "R4000_3-1".
                    if (m_searchMeterList[i].CommTypeId == 0)//串口
                    {
                        Node.Text = m_searchMeterList[i].MeterType.ToString() + "_" + m_searchMeterList[i].CommPortNo.ToString() + "-" + m_searchMeterList[i].RecAddress.ToString();
                    }

                    if (m_searchMeterList[i].CommTypeId == 1)//网口
                    {
                        Node.Text = m_searchMeterList[i].MeterType.ToString() + "_" + m_searchMeterList[i].IPAddress.ToString().Substring(m_searchMeterList[i].IPAddress.ToString().LastIndexOf(".") + 1);
                    }
                    // Every found meter starts checked, so the default import takes all of them.
                    Node.Checked = true;
                    TreeViewSerch.Nodes.Add(Node);
                }
            }
        }
        /// <summary>
        /// 读取所有工程，根据工程建立工程树列表
        /// </summary>
        public void GetTreeProjectList()
        {
            TreeViewSolution.Nodes.Clear();
            BllProjectMain bllp = BllProjectMain.Instance();
            string connsql = HIS_DB.GetHisSqlConn();
            //获取所有正常的工程信息
            DataTable projectTable = bllp.GetSelectList(connsql, 0, "", "State<>" + STATE.TEMP_PR0, "");
            // Counts the project nodes actually added, so that groups attach to Nodes[i]; a
            // project skipped by isBreakPro adds no node and does not advance i.
            int i = 0;
            if (projectTable.Rows.Count > 0)
            {
                foreach (DataRow row in projectTable.Rows)
                {
                    _proManager = new ProManager.ProManager();
                    _proManager.ModProjectMain.ShmKey = row["Shmkey"].ToString();                    //key
                    _proManager.ModProjectMain.Id = int.Parse(row["Id"].ToString());                //数据库中遍历Id
                    _proManager.ModProjectMain.ShmPath = row["ShmPath"].ToString();                //文件夹路径
                    _proManager.ModProjectMain.ProName = row["ProName"].ToString();

                    TreeNode Treenode = new TreeNode();
                    // The import reads these node properties: Name (ShmKey) becomes the XML
                    // ShmKey, Tag (Id) becomes ProjectMainId, and ToolTipText (ShmPath) is the
                    // base folder for new groups.
                    Treenode.Name = _proManager.ModProjectMain.ShmKey;              //设置内部名称
                    Treenode.Tag = _proManager.ModProjectMain.Id;                       //设置ID
                    Treenode.Text = _proManager.ModProjectMain.ProName;            //设置文本
                    Treenode.ToolTipText = _proManager.ModProjectMain.ShmPath;
                    //检查是否断开工程文件夹
                    if (!isBreakPro(int.Parse(row["Id"].ToString()), row["ShmPath"].ToString()))
                        continue;

                    TreeViewSolution.Nodes.Add(Treenode);
                    //工程文件名下载入文件夹下的仪表组
                    DataTable dtProject = BllProjectDB.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN
                        + _proManager.ModProjectMain.ShmPath + HIS_DB.PROJECT_CONFIG_PATH, 0, "", "ProjectMainId=" + _proManager.ModProjectMain.Id.ToString(), "");
                    if (dtProject == null) continue;
                    foreach (DataRow row1 in dtProject.Rows)
                    {
                        meter = new MeterListInfo();
                        // Keeps the path up to its last backslash; a value with no backslash makes
                        // Substring(0, -1) throw.
                        meter.ModProjectDB.DBDiscPath = row1["DBDiscPath"].ToString().Substring(0, row1["DBDiscPath"].ToString().LastIndexOf("\\"));            //分组路径
                        meter.ModProjectDB.DBName = row1["DBName"].ToString();           //分组名
                        meter.ModProjectDB.Id = int.Parse(row1["Id"].ToString());        //分组ID
                        meter.MeterName = meter.ModProjectDB.DBName;
                        meter.ModProjectDB.DBKey = row1["DBKey"].ToString();

                        // Adds the group under the current project with DBKey as the node key and
                        // image index 1, the second image in imageList1.
                        TreeViewSolution.Nodes[i].Nodes.Add(meter.ModProjectDB.DBKey, meter.ModProjectDB.DBName, 1);
                    }
                    i++;
                    TreeViewSolution.ExpandAll();
                }
            }
            // Runs after the tree is filled, so the project matching the main form's current
            // selection can be found.
            SelectDefaultPro();
        }
        /// <summary>
        /// 选择默认工程
        /// </summary>
        private void SelectDefaultPro()
        {
            foreach (TreeNode nod in TreeViewSolution.Nodes)
            {
                // Each Tag is parsed back to the project Id; if several match, the last one stays
                // selected, and with no match the selection is unchanged.
                if (int.Parse(nod.Tag.ToString()) == m_Main._FirstForm.proManger.SelectProID)
                {
                    TreeViewSolution.SelectedNode = nod;
                }
            }
        }
        /// <summary>
        /// 新建工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewPro_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the code below runs only after it closes; it receives this
            // form as well as the main form.
            FrmNewProject nfrm = new FrmNewProject(this, m_Main);
            nfrm.TopMost = true;
            nfrm.ShowDialog();

            if (TreeViewSolution.Nodes.Count > 0)
            {
                // Selects the last root node after the dialog closes; with no nodes the selection
                // is left alone.
                TreeViewSolution.SelectedNode = TreeViewSolution.Nodes[TreeViewSolution.Nodes.Count - 1];
            }
        }
        /// <summary>
        /// 导入仪表组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Only top-level search nodes are counted, which are the only nodes GetSerchList
                // creates.
                int checkedNum = nextCheck(TreeViewSerch.Nodes);
                if (checkedNum == 0)
                {
                    MessageBox.Show(m_R.GetString("MsgInfo3"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (TreeViewSolution.SelectedNode == null)
                {
                    MessageBox.Show(m_R.GetString("MsgInfo7"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // A selected child node is a meter group, not a project, and groups cannot be
                // added under it.
                if (TreeViewSolution.SelectedNode.Parent != null)
                {
                    MessageBox.Show(m_R.GetString("MsgInfo6"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                for (int i = 0; i < TreeViewSerch.Nodes.Count; i++)
                {
                    if (TreeViewSerch.Nodes[i].Checked)
                    {
                        //创建文件夹
                        if (!Directory.Exists(TreeViewSolution.SelectedNode.ToolTipText + "\\" + TreeViewSerch.Nodes[i].Text)
                            && TreeViewSolution.SelectedNode.Parent == null)
                        {
                            // If the folder already exists, that meter is skipped with MsgInfo4
                            // and the loop continues with the next checked meter.
                            Directory.CreateDirectory(TreeViewSolution.SelectedNode.ToolTipText + "\\" + TreeViewSerch.Nodes[i].Text);
                            m_ProjectDb.DBName = TreeViewSerch.Nodes[i].Text;
                            m_ProjectDb.ProjectMainId = int.Parse(TreeViewSolution.SelectedNode.Tag.ToString());
                            // A random key of KEY_HIS.RANDOM_METER_DB_LENGTH characters identifies
                            // the new group; the same key is written to the XML file.
                            m_ProjectDb.DBKey = CharDeal.GenerateCheckCode(KEY_HIS.RANDOM_METER_DB_LENGTH);                  //工程key
                            m_ProjectDb.DBType = 0;
                            m_ProjectDb.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            m_ProjectDb.DBCreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            m_ProjectDb.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;
                            m_ProjectDb.DBState = 0;
                            // The stored path is relative to the project folder; DBAbsPath
                            // prefixes it with the project path taken from ToolTipText.
                            m_ProjectDb.DBDiscPath = "\\" + TreeViewSerch.Nodes[i].Text + HIS_DB.METER_CONFIG_PATH;
                            m_ProjectDb.DBAbsPath = TreeViewSolution.SelectedNode.ToolTipText + m_ProjectDb.DBDiscPath;

                            // The address ID is read from the project's config database before the
                            // new record is added to it.
                            int ModbusSTAddressID = BllProjectDB.Instance().GetAnPerfectAddressID(HIS_DB.ACCESS_DB_DEFCONN +
                                TreeViewSolution.SelectedNode.ToolTipText + HIS_DB.PROJECT_CONFIG_PATH);

                            m_ProjectDb.ModbusSTAddressID = ModbusSTAddressID;
                            //往工程表添加一条记录
                            BllProjectDB.Instance().Add(HIS_DB.ACCESS_DB_DEFCONN + TreeViewSolution.SelectedNode.ToolTipText + HIS_DB.PROJECT_CONFIG_PATH, m_ProjectDb);
                            //复制模板中仪表配置数据库到路径下，名字按照默认名称
                            CopyToFile(TreeViewSolution.SelectedNode.ToolTipText + "\\" + TreeViewSerch.Nodes[i].Text + HIS_DB.METER_CONFIG_PATH, true);
                            //根据工程名称创建一个XML文件                                                                                                                                                              
                            CreatXmlFile(TreeViewSolution.SelectedNode.Name, TreeViewSerch.Nodes[i].Text, m_ProjectDb.DBKey, TreeViewSolution.SelectedNode.ToolTipText
                                            + "\\" + TreeViewSerch.Nodes[i].Text + "\\" + TreeViewSerch.Nodes[i].Text + ".shj");

                            //从类型表中得到类型ID
                            int RecTypeID = BllRecType.Instance().GetRecTypeTypeId(HIS_DB.GetHisSqlConn(), m_searchMeterList[i].Series);
                            // Series and Type come from m_searchMeterList[i], so the list and
                            // search tree order must match.
                            int RecVersionID = BllRecVersion.Instance().GetRecVersionTypeId(HIS_DB.GetHisSqlConn(), m_searchMeterList[i].Type);

                            m_ModMeterInfo.MeterName = TreeViewSerch.Nodes[i].Text;       //仪表名

                            // The name part before the last underscore is used as the type name;
                            // "R4000_3-1" gives "R4000". A name without an underscore throws, and
                            // the outer catch handles it.
                            m_ModMeterInfo.RecInfoId = (short)BllRecInfo.Instance().GetRecInfoTypeId(HIS_DB.GetHisSqlConn(), RecTypeID, RecVersionID, 
                                m_ModMeterInfo.MeterName.Substring(0, m_ModMeterInfo.MeterName.LastIndexOf("_")));             //一级仪表类型ID--》仪表名，长度在IMS中确定

                            m_ModMeterInfo.CommRednyId = 0;                                  //二级仪表类型ID
                            m_ModMeterInfo.RecAddress = m_searchMeterList[i].RecAddress;             //仪表地址
                            m_ModMeterInfo.IPAddress = m_searchMeterList[i].IPAddress;               //IP地址
                            m_ModMeterInfo.RBusPort = m_searchMeterList[i].CommPort.ToString();      //RBus端口
                            if (m_searchMeterList[i].CommTypeId == 0)    //串口方式
                            {
                                // Only serial meters get port, baud rate and parity IDs looked up
                                // by name, and a default sample interval derived from the baud
                                // rate with 600 as the second argument.
                                m_ModMeterInfo.CommPortNoId = BllCommPortNoType.Instance().GetCommPortNoTypeId(HIS_DB.GetHisSqlConn(), m_searchMeterList[i].CommPortNo);    //端口号
                                m_ModMeterInfo.CommTypeId = 0;                              //通信方式串口
                                m_ModMeterInfo.BaudRateId = (short)BllBaudRateType.Instance().GetBaudRateTypeTypeId(HIS_DB.GetHisSqlConn(), m_searchMeterList[i].BaudRate);  //波特率
                                m_ModMeterInfo.ParityId = (short)BllParityType.Instance().GetParityTypeTypeId(HIS_DB.GetHisSqlConn(), m_searchMeterList[i].ParityName);      //校验位
                                m_ModMeterInfo.DefSample = Convert.ToInt32(HISCurrFun.GetSendInterval(m_searchMeterList[i].BaudRate, 600));   //默认采样间隔，在波特率确定的情况下，最小采样间隔一定时发送字节间隔定义参考R8000协议图注；
                            }
                            if (m_searchMeterList[i].CommTypeId == 1)     //网口方式
                            {
                                m_ModMeterInfo.CommTypeId = 1;                              //通信方式网口 
                            }

                            // Only these four meter types get 5 as their real-time and history
                            // query delays.
                            if (m_searchMeterList[i].MeterType == "R4000" || m_searchMeterList[i].MeterType == "C3000"
                                || m_searchMeterList[i].MeterType == "R3000" || m_searchMeterList[i].MeterType == "R5000")
                            {
                                m_ModMeterInfo.RealDataDelay = 5;        //实时数据查询的延时
                                m_ModMeterInfo.DelayTime = 5;           //查询历史数据的延时
                            }

                            m_ModMeterInfo.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");       //创建时间
                            m_ModMeterInfo.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");       //修改时间
                            m_ModMeterInfo.MeterState = 1;          //新建时该值为0，成功连接后改为1（正常考仪表）

                            //往仪表配置表加一条记录
                            if (BllMeterInfo.Instance().AddNoReturn(HIS_DB.ACCESS_DB_DEFCONN + TreeViewSolution.SelectedNode.ToolTipText + "\\" +
                                TreeViewSerch.Nodes[i].Text + HIS_DB.METER_CONFIG_PATH, m_ModMeterInfo))
                            {
                                // MsgInfo5 is shown once for each meter whose record add returns
                                // true.
                                MessageBox.Show(m_R.GetString("MsgInfo5"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);                               
                            }
                            // The main form's instrument tree is refreshed after each imported
                            // meter, not once at the end.
                            m_Main._FirstForm.m_instru.InitTreeViewList(m_Main._FirstForm.m_instru.p_Manager.ModProjectMain);
                        }
                        else
                        {
                            MessageBox.Show(m_R.GetString("MsgInfo4"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                // Reloading the project tree shows the new groups and reselects the default
                // project.
                GetTreeProjectList();
            }
            catch
            {
                // Any exception ends the whole import here; folders, files and records made for
                // earlier meters stay in place, and the Yes/No answer is not read.
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 对于新添加的文件夹创建一个XML文件，页面读取信息从XML文件中读取
        /// </summary>
        /// <param name="shmKey">工程key</param>
        /// <param name="ShjName">项目文件名称</param>
        /// <param name="ShjKey">仪表组key</param>
        /// <param name="FilePath">项目文件路径</param>
        public void CreatXmlFile(string shmKey,string ShjName, string ShjKey, string FilePath)
        {
            //xml文档对象
            XmlDocument xDoc = new XmlDocument();
            //添加根结点
            XmlElement Ele = xDoc.CreateElement("Config");
            // The file has a Config root with four children, in this order: ShmKey, FilePath,
            // ShjName and ShjKey.
            xDoc.AppendChild(Ele);

            XmlElement ele1 = xDoc.CreateElement("ShmKey");
            ele1.InnerText = shmKey;
            Ele.AppendChild(ele1);

            XmlElement ele2 = xDoc.CreateElement("FilePath");
            ele2.InnerText = FilePath;
            Ele.AppendChild(ele2);

            XmlElement ele3 = xDoc.CreateElement("ShjName");
            ele3.InnerText = ShjName;
            Ele.AppendChild(ele3);

            XmlElement ele4 = xDoc.CreateElement("ShjKey");
            ele4.InnerText = ShjKey;
            Ele.AppendChild(ele4);

            // Save writes over any existing file at this path; the folder must already exist,
            // which the import ensures by creating it first.
            xDoc.Save(FilePath );
        }
        /// <summary>
        /// copy模板中数据库文件
        /// </summary>
        /// <param name="TargetFile"></param>
        /// <param name="isOverWrite"></param>
        /// <returns></returns>
        public bool CopyToFile(string TargetFile, bool isOverWrite)
        {
            try
            {
                // The source is the template folder from the main form's application parameters
                // joined with the meter config file path.
                File.Copy(m_Main.g_AppPara.DefDBTemplatePath + HIS_DB.METER_CONFIG_PATH, TargetFile, isOverWrite);
            }
            catch
            {
                // Any copy failure is reported as false instead of being thrown.
                return false;
            }
            return true;
        }
        /// <summary>
        /// 判断列表中是否有已经被选择的对象控件
        /// </summary>
        /// <param name="tnc"></param>
        /// <param name="SelectIndex">被选中控件索引，如果多选该值为-1</param>
        /// <returns>选中的数量</returns>
        private int nextCheck(TreeNodeCollection tnc, ref int SelectIndex)
        {
            // Returns the checked count and sets SelectIndex to the last checked index, but only
            // when exactly one node is checked. For example, a single check at index 2 gives 1 and
            // 2; checks at 0 and 3 give 2 and -1; no checks give 0 and -1.
            int checkedNum = 0;
            for (int i = 0; i < tnc.Count; i++)
            {
                if (tnc[i].Checked)
                {
                    checkedNum++;
                    SelectIndex = i;
                }
            }
            if (checkedNum != 1)
            {
                SelectIndex = -1;
            }
            return checkedNum;
        }

        private int nextCheck(TreeNodeCollection tnc)
        {
            // Counts only the nodes in the given collection, not their children.
            int checkedNum = 0;
            for (int i = 0; i < tnc.Count; i++)
            {
                if (tnc[i].Checked)
                {
                    checkedNum++;
                }
            }
            return checkedNum;
        }

        /// <summary>
        /// 检查工程文件是否完整
        /// 1：工程配置数据库是否存在
        /// 2：各仪表组配置数据库是否存在
        /// </summary>
        /// <param name="proId">工程ID</param>
        /// <param name="shmpath">工程文件路径</param>
        /// <returns>true:完整 false:不完整</returns>
        private bool isBreakPro(int proId, string shmpath)
        {

            // Returns false (incomplete) as soon as the project config database is missing.
            if (!File.Exists(shmpath + HIS_DB.PROJECT_CONFIG_PATH))
            {
                return false;
            }

            DataTable dtable = BllProjectDB.Instance().GetSelectList(HIS_DB.ACCESS_DB_DEFCONN
                        + shmpath + HIS_DB.PROJECT_CONFIG_PATH, 0, "", "ProjectMainId=" + proId.ToString(), "");
            if (dtable == null) return false;

            foreach (DataRow dr in dtable.Rows)
            {
                // Each group's database is looked for in a folder named after its DBName, which
                // matches the folder the import creates for a group.
                if (!File.Exists(shmpath + "\\" + dr["DBName"].ToString() + HIS_DB.METER_CONFIG_PATH))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 允许该控件编辑，鼠标选择状态
        /// </summary>
        /// <param name="sender"></param>
        private void TreeViewSolution_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Setting the selected image to the node's own image keeps the icon from changing on
            // selection: 0 for projects and 1 for groups.
            e.Node.SelectedImageIndex = e.Node.ImageIndex;
        }

        /// <summary>
        /// WinForms raises DrawNode only in an owner-draw DrawMode, and the designer leaves
        /// DrawMode at its default, so this handler is not reached.
        /// </summary>
        private void TreeViewSolution_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Closing this form does not stop the method, so the search form is still updated and
            // shown after the close.
            this.Close();
            ms.btnNextRet = false;
            ms.Show();
        }
        #endregion
    }
}
