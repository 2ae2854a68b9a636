/*
 * Runs the dialog that creates a new meter group: the name typed is mirrored into the folder
 * field, and OK runs InitProMainModel's checks before anything is written. Once the checks pass,
 * CreateDirectory makes the folder and descriptor file, CopyToFile copies the template config
 * database into it, and the new record is written both to the shared configuration database and to
 * the copied file. CheckJumpNextPage then refreshes whichever caller opened the dialog: the main
 * form's first page, a drop page or a list form. m_Rm is only set in the Load handler, so every
 * message lookup here needs the form to have been loaded first.
 */
using System; 
using System.Data; 
using System.Text; 
using System.Windows.Forms; 
using System.IO; 
using System.Resources; 
using WeifenLuo.WinFormsUI.Docking; 
using Assistant; 
using Bll.ProjectCfg; 
using Model.DB; 
using Model.DB.ProjectCfg; 
using Bll; 

namespace ObdaVik.WinForm 
{ 
    public partial class FrmNewProject : Form 
    { 
        /// <summary>
        /// Every constructor sets this, and its g_AppPara supplies the default path and database
        /// connection.
        /// </summary>
        private  MainForm m_Main=null; 
        /// <summary>
        /// Set only by the drop-page constructor; when present, it is refreshed after creation and
        /// shown again when this dialog closes.
        /// </summary>
        private ObdaVik.WinForm.SolutionForms.FrmDropProBasic m_DropPro=null;
        /// <summary>
        /// Set only by the list-form constructor; CheckJumpNextPage refreshes its project tree when
        /// present.
        /// </summary>
        FrmList m_List = null; 

        public FrmNewProject(MainForm mainFrom) 
        { 
            InitializeComponent(); 

            m_Main = mainFrom; 
            m_AppPara = m_Main.g_AppPara; 
        } 

        public FrmNewProject(FrmList listForm, MainForm mainFrom) 
        { 
            InitializeComponent(); 
            m_List = listForm; 
            m_Main = mainFrom ;
            m_AppPara = m_Main.g_AppPara;
        } 

        public FrmNewProject(ObdaVik.WinForm.SolutionForms.FrmDropProBasic frmDrop, MainForm main) 
        { 
            InitializeComponent(); 
            m_DropPro = frmDrop; 
            m_Main = main; 
            m_AppPara = m_Main.g_AppPara; 
        } 

        #region //字段及属性

        private ResourceManager m_Rm = null;                                //资源名
        private AppPara m_AppPara = null;                                   //应用程序参数对象

        #endregion


        #region //语言资源加载

        //语言资源加载 
        public void LoadResource() 
        { 
            // Replaces the designer's fixed captions with resource strings, then resets the
            // read-only location box to the application's default project path.
            this.Text = m_Rm.GetString("MainTitle"); 
            lbNewName.Text = m_Rm.GetString("lbNewName"); 
            lbLocation.Text = m_Rm.GetString("lbLocation"); 
            lbsolutionName.Text = m_Rm.GetString("lbSolutionName"); 
            btnOK001.Text = m_Rm.GetString("btnOK001"); 
            btnCancel.Text = m_Rm.GetString("btnCancel"); 
            btnBrowse.Text = m_Rm.GetString("btnBrowse"); 
            gbxNewProject.Text = m_Rm.GetString("gbxNewProject"); 
            tbProjectLocation.Text = m_AppPara.DefProjectPath;
        } 

        #endregion 

        #region //拷贝接口方法

        //拷贝到文本接口方法
        public bool CopyToFile(string TargetFile,bool isOverWrite)
        {
            try
            {
                // The template is resolved from the application's base directory, so it is the
                // same file whatever the current working directory is.
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                string SourceFile = baseDir + HIS_DB.DB_TP_PATH + HIS_DB.PROJECT_CONFIG_PATH;   //项目数据源
                // isOverWrite is passed straight to File.Copy; InitProMainModel passes true, so an
                // existing Project.cfg in the target folder is replaced.
                File.Copy(SourceFile, TargetFile, isOverWrite);
            }
            catch
            {
                // Any failure (missing template, bad target path, locked file) is reported here
                // and returned as false rather than thrown.
                MessageBox.Show(m_Rm.GetString("MsgCreateProjectDBError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion

        #region  //事件

        //浏览新建仪表组路径
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The location box is read-only, so this dialog and LoadResource are the only ways it
            // gets a value.
            FolderDialog LCD = new FolderDialog();
            if (LCD.DisplayDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tbProjectLocation.Text = LCD.Path.ToString();
            }
            else
            {
                // Cancelling the folder dialog does not keep an earlier choice; the location falls
                // back to the default project path.
                tbProjectLocation.Text = m_AppPara.DefProjectPath;
            }
        }

        //实时更改仪表组名称
        private void tbProjectName_TextChanged(object sender, EventArgs e)
        {
            // The storage folder box is read-only, so the folder name is always the typed name,
            // copied untrimmed.
            tbSolutionName.Text = tbProjectName.Text;
        }

        //按取消关闭新建仪表组
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // When a drop page opened this dialog, the FormClosed handler shows it as well.
            this.Close();
            if (m_DropPro != null)
            {
                m_DropPro.Show();
            }
        }

        //按确定新建仪表组
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A false result covers both failed checks and the existing-folder case, which has
            // already run CheckJumpNextPage(false) itself.
            if (!InitProMainModel())
            {
                return;
            }
            this.Close();
            // true makes CheckJumpNextPage select the last list item, the one just created.
            CheckJumpNextPage(true);
        }

        private void NewProject_Load(object sender, EventArgs e)
        {
            // Must run before any other method here touches m_Rm.
            m_Rm = new ResourceManager(typeof(FrmNewProject));
            LoadResource();
        }

        #endregion

        #region  //保护方法and初始化

        //新建仪表组前进行合法性校验
        protected bool InitProMainModel()
        {
            string SHMpath = string.Empty;
            // Runs first, so a 31-character name is rejected here before any other check.
            if (tbProjectName.Text.Trim().Length > 30)
            {
                MessageBox.Show(m_Rm.GetString("MsgProjectNameMax"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbProjectName.Focus();
                return false;
            }
            //仪表组名称不能同名
            if (tbProjectName.Text.Trim() == m_Rm.GetString("DEF_METER_GROUP"))//新建仪表组
            {
                // A name equal to the localized default group name is refused.
                MessageBox.Show(m_Rm.GetString("MsgProjectNameExit"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbProjectName.Focus();
                return false;
            }

            #region 定义新建项目数据实体类，并给各个属性赋值
 // The model is filled before the remaining checks run; the timestamps use "yyyy-MM-dd HH:mm:ss",
 // e.g. "2000-01-31 08:05:09".
 ModProjectMain modProMain = new ModProjectMain(); 

            modProMain.CreateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            modProMain.ModifyTime= System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // A random key of RANDOM_PROJECT_LENGTH characters; CreateDirectory writes it into the
            // descriptor file and later lookups use it to match a folder to a record.
            modProMain.ShmKey = CharDeal.GenerateCheckCode(KEY_HIS.RANDOM_PROJECT_LENGTH);
            modProMain.State = STATE.ENABLE; 
            #endregion


            //确保仪表组名称不能为空，且不能包含有空格
            if (HISCurrFun.CheckProName(tbProjectName.Text.Trim()))
            {
                // A true result from CheckProName rejects the name.
                MessageBox.Show(m_Rm.GetString("MsgProjectNameSpace"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbProjectName.Focus();
                return false;
            }

            //项目名称不能为空
            if (tbProjectName.Text.Trim().Length == 0)
            {
                MessageBox.Show(m_Rm.GetString("MsgProjectNameNull"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbProjectName.Focus();
                return false;
            }
            //存储路径不能为空
            if (tbProjectLocation.Text.Trim().Length == 0)
            {
                MessageBox.Show(m_Rm.GetString("MsgProjectLocationNull"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbProjectLocation.Clear();
                tbProjectLocation.Focus();
                return false;
            }

            //合法性验证
            if (!Assistant.CharDeal.IsFileNameInvalid(tbProjectLocation.Text))
            {
                MessageBox.Show(m_Rm.GetString("MsgPathNotSizeUp"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            //存储文件夹名称不能为空
            if (tbSolutionName.Text.Length == 0)
            {
                MessageBox.Show(m_Rm.GetString("MsgSolutionNameNull"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbSolutionName.Clear();
                tbSolutionName.Focus();
                return false;
            }

            modProMain.ProName = tbProjectName.Text.Trim();
            #region //判断新建仪表组的路径是否正确，如果合法，则创建相关文件目录和文件
            // A three-character location is taken as a drive root that already ends in a
            // backslash: "D:\" plus "Meters" gives "D:\Meters", while "D:\Work" gets a separator
            // and gives "D:\Work\Meters".
            if (tbProjectLocation.Text.Length == 3)
            {
                SHMpath = tbProjectLocation.Text.Trim() + tbSolutionName.Text.Trim();
            }
            else
            {
                SHMpath = tbProjectLocation.Text.Trim() + "\\" + tbSolutionName.Text.Trim();
            }
            modProMain.ShmPath = SHMpath;

            //这里判断数据库存储路径是否合法
            if (!CreateDirectory(SHMpath, tbProjectName.Text.Trim(), modProMain))
            {
                //判断跳到下一个页面
                CheckJumpNextPage(false);
                return false;
            }
            //Project.cfg 配置文件存储路径 HIS_DB.PROJECT_CONFIG_PATH
            string fileName = SHMpath + HIS_DB.PROJECT_CONFIG_PATH;
            #region //拷贝数据库
            // The copy must come before AddProMainInfo, which writes into this copied file.
            if (!CopyToFile(fileName,true))
            {
                return false;
            }
            #endregion
            #region //添加项目相应数据
            // Inserts the record into the shared configuration database; a false result stops here
            // with the template already copied.
            if (!((Bll.Base.ProjectCfg.BllProjectMain) BllProjectMain.Instance()).AddNoReturn(m_AppPara.HisConfigSqlConn,modProMain))
            {
                return false;
            }
            //添加到项目的Project.cfg
            modProMain.Id = Bll.ProjectCfg.BllProjectMain.Instance().GetMaxId(m_AppPara.HisConfigSqlConn);
            // The copied file is opened through the ACCESS_DB_DEFCONN prefix joined to its path.
            Bll.ProjectCfg.BllProjectMain.Instance().AddProMainInfo(HIS_DB.ACCESS_DB_DEFCONN + fileName, modProMain);
            
            #endregion
            return true;
            #endregion
        }

        //控制打开仪表组时，跳到哪个页面仪表组管理还是拖拽页面
        protected void CheckJumpNextPage(bool isFlag)
        {
            #region //判断主窗体
            // Recreates the first page if it was closed, docks it as a document and reloads its
            // header and rows.
            if (m_Main != null)
            {
                if (m_Main._FirstForm.IsDisposed)
                {
                    m_Main._FirstForm = new FirstForm(m_Main);
                }
                this.m_Main._FirstForm.Show(m_Main.DockPanelMain, DockState.Document);
                m_Main._FirstForm.GetListViewHeader();
                //modeform的刷新
                this.m_Main._FirstForm.GetListViewData();
                m_Main._FirstForm.FocusItem();
            }
            #endregion
            #region //拖拽界面
            // The caller-specific refreshes below run only for the reference its constructor set;
            // the main-form block runs for all three.
            if (m_DropPro != null)
            {
                m_DropPro.GetTreeProjectList();
                m_DropPro.Visible = true;
               this.Close();
            }
            #endregion
            #region //仪表组管理界面
            if (m_List != null)
            {
                m_List.GetTreeProjectList();
                this.Close();
            }
            #endregion
            #region//列头显示选中

            if (m_Main._FirstForm != null)
            {
                m_Main._FirstForm.GetListViewData();
                // Both operands are evaluated with the non-short-circuit &; the last row is
                // selected only when isFlag is true and the list has rows.
                if ((m_Main._FirstForm.listViewMain.Items.Count) > 0 & isFlag)
                {
                    //这个应该是点击新建仪表组中OK键才进行选中占位颜色区分
                    m_Main._FirstForm.listViewMain.Items[(m_Main._FirstForm.listViewMain.Items.Count) - 1].Selected = true;
                    m_Main._FirstForm.listViewMain.Items[(m_Main._FirstForm.listViewMain.Items.Count) - 1].ImageIndex = 0; 
                }
                // Runs for both success and the existing-folder path, so the first page opens
                // whatever project is selected afterward.
                m_Main._FirstForm.SelectPro();
                m_Main._FirstForm.OpenPro2();
            }

            #endregion
        }


        protected bool CreateDirectory(string FilePath, string ProjectName, ModProjectMain modProMain)
        {
            // The descriptor path is folder, backslash, project name, then the FILE_BACK.SHM
            // suffix; e.g. "D:\Meters" and "Meters" give "D:\Meters\Meters" plus that suffix.
            string SHM = FilePath + "\\" + ProjectName + FILE_BACK.SHM;
            try
            {
                //如果新建文件，先判断路径或者是文件是否存在，所有判读存在性始终选择主工程名作为参数,如果不存在则创建该路径下的相应文件目录及文件
                if (!System.IO.Directory.Exists(FilePath))
                {
                    // Only a folder that did not exist yet leads on to creating the descriptor
                    // file and a true result.
                    System.IO.Directory.CreateDirectory(FilePath);
                    if (File.Exists(SHM))
                    {
                        System.Windows.Forms.MessageBox.Show(SHM + m_Rm.GetString("MsgIsExist"), m_Rm.GetString("MsgAbout"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return false;//该路径下已经存在的以工程名为文件标志的文件，请你选择另外一个路径！
                    }
                    HISCurrFun.CreatXmlFile(modProMain.ProName, modProMain.ShmKey, SHM, modProMain.CreateTime, modProMain.ModifyTime);
                }

                //如果路径存在则去判断其主程名，既仪表组名称是否一样，如果一样则提示，不能创建同名的仪表组，请你聚到文件路径，查看
                else
                {
                    // Duplicates are looked up in the database by the path and the key of the
                    // descriptor file already in the folder.
                    if (BllProjectMain.Instance().getCountByShmKeyAndShmPath(HIS_DB.GetHisSqlConn(),Convert.ToString(FirstForm.GetXmlNodeValue(SHM, SHM_XML_NODE.SHM_KEY)),FilePath)>0)
                    {
                        System.Windows.Forms.MessageBox.Show(SHM + m_Rm.GetString("MsgIsExist"), m_Rm.GetString("MsgAbout"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return false;//该路径下已经存在的以工程名为文件标志的文件，请你选择另外一个路径！
                    }
                    else
                    {
                    // When the folder exists but no record matches its descriptor key, the user
                    // can import the existing descriptor; either answer returns false, so an
                    // existing folder never yields a new group.
                    DialogResult diaLog = MessageBox.Show(SHM + m_Rm.GetString("MsgImport"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (diaLog == DialogResult.Yes)
                    {
                        //执行拷贝文件到仪表组相应路径下
                        this.m_Main._FirstForm.FileDropShm(SHM, false);
                        // After an import the dialog closes, and InitProMainModel still goes on to
                        // run CheckJumpNextPage(false).
                        this.Close();
                        return false;
                    }
                    else
                        {
                            MessageBox.Show(m_Rm.GetString("MsgPath"), m_Rm.GetString("MsgAbout"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                            return false;
                    }
                    }
                }
            }
            catch
            {
                // Any exception, such as a missing or unreadable descriptor in an existing folder,
                // is treated as failure without a message.
                return false;
            }

            return true;
        }
        #endregion

        //文件名称支持的字符
        private void tbProjectName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows a typed backslash so the name cannot add a directory level to the storage
            // path.
            if (e.KeyChar == '\\')
            {
                e.Handled = true;
            }
        }

        private void FrmNewProject_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Puts the drop page back on screen whichever way the dialog closes.
            if (m_DropPro != null)
            {
                m_DropPro.Show();
            }
        }
    }
}
