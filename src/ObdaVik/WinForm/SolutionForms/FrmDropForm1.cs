/*
 * Converts one recorded history file into rows of the meter configuration database and a per-file
 * data table, then lets the main window open the result. btnNext_Click can first build a temporary
 * project and meter folder. DealwithFile then picks the HIS or HDA route by extension, or the HDGF
 * route when an HDA-named file starts with an HDGF header. The HIS and HDA routes insert meter,
 * database, channel configuration and record rows on the UI thread, create the table, set m_TheHIS
 * or m_TheHDA and m_MeDataDtl, open the shared static ADODB connection and start
 * backgroundWorker1; the HDGF route does all of this per header group inside the worker. The
 * connection, recordset and m_DataSave are static and rebuilt for each copy, so InitDbConnAndPara
 * must run after m_MeDataDtl is set and before CreateADOField or any insert, and CloseADODB ends
 * each copy. The close, cancel and error paths reset the buttons and counters, refresh the main
 * window's lists and dispose the form.
 */
using System;
using System.IO;
using ADODB;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Drawing2D;
using BasicFile;
using Assistant;
using Model.DB;
using Model.DB.MeterCfg;
using Model.DB.ProjectCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmDropForm1 : DockContent
    {
        #region 类成员定义

        protected delegate void dThreadInsertHDAData();
        protected delegate void dThreadInsertHDGFData();
        protected delegate void dThreadInsertHISData();

        /// <summary>
        /// 父窗体
        /// </summary>
        public MainForm m_Main = null;

        /// <summary>
        /// 资源
        /// </summary>
        private System.Resources.ResourceManager m_Rm = null;
        
        /// <summary>
        /// 配置信息
        /// </summary>
        private AppPara m_AppPara = null;

        /// <summary>
        /// 临时文件路径
        /// </summary>
        public string m_FileLocation = string.Empty;

        /// <summary>
        /// 文件类型
        /// </summary>
        public string m_FileType = string.Empty;

        /// <summary>
        /// 窗体二
        /// </summary>
        public FrmDropForms2 m_Drop2 = null;

        /// <summary>
        /// 保存方案标志 0:不保存 1:可以保存 
        /// </summary>
        public float m_SavePlan = (float)0;  

        /// <summary>
        /// 数据
        /// </summary>
        private BasicFile.HDAFile.HDA m_TheHDA = null;
        /// <summary>
        /// Parsed HIS file that invokeThreadInsertHISData reads. DealwithHISFile assigns it just
        /// before it starts the worker, so the worker never sees an earlier file's data.
        /// </summary>
        private BasicFile.HISFile.HIS m_TheHIS = null;
        /// <summary>
        /// HDGF reader of the current copy. It is assigned before each page chunk is written, and
        /// cleared when the last progress block finishes or the user cancels.
        /// </summary>
        private BasicFile.HDGFFile.HDGF m_TheHDGF = null;

        /// <summary>
        /// Record-detail row of the copy in progress. OpenADODB reads its TableName to open the
        /// recordset, so it must be assigned before InitDbConnAndPara is called.
        /// </summary>
        private ModMeDataDtl m_MeDataDtl = null;
        /// <summary>
        /// Index of the next HIS record, or of the next HDA index block, to copy. Each copy routine
        /// resets it to 0 when it starts, and so do the mode radio buttons and the close and cancel
        /// paths.
        /// </summary>
        private UInt32 m_iData = 0;             //当前进度
        /// <summary>
        /// Running count of HDA samples over all index blocks, reported as the progress value. Only
        /// the radio buttons and the close and cancel paths reset it, not the start of a copy.
        /// </summary>
        private int m_CountData = 0;            //总条数
        /// <summary>
        /// Set when a conversion is started. CloseWindow checks it together with temporary mode to
        /// decide whether the new temporary project must be opened in the main window.
        /// </summary>
        private bool boolbtnNext = false;
        /// <summary>
        /// Makes sure that an HDGF copy adds the temporary meter row only once, at its first group.
        /// Once set, it stays set for the life of the form.
        /// </summary>
        private bool IsInsert = false;          //临时文件是否插入表
        /// <summary>
        /// Number of finished HDGF page chunks (progress blocks). CurrentProgress_changeEvent
        /// multiplies it by m_ProgressSubSection and adds the chunk's own percentage to get the bar
        /// position.
        /// </summary>
        private int m_HDGFCurrentValue;         //进度条值
        /// <summary>
        /// Example: a file with 3 blocks gets a bar maximum of 300. Halfway through the second
        /// block (m_HDGFCurrentValue 1, chunk value 50) the bar shows 1*100+50 = 150.
        /// </summary>
        private readonly int m_ProgressSubSection = 100;    //单组数据所分份数 (进度条最大值为进度块数乘以此值)
        /// <summary>
        /// AddDataCfgDtl fills this list with the rows it has just inserted, and CheckDataCfgHDGF
        /// compares the next group's channel count and ranges against it. This is how consecutive
        /// groups with the same ranges share one configuration.
        /// </summary>
        private List<ModMeDataCfgDtl> m_ListDataCfgDtl = new List<ModMeDataCfgDtl>();   //保存HIS/HDGF通道配置的实体，用于HDGF重新检查DataCfg。

        /// <summary>
        /// 媒介对象
        /// </summary>
        private static ADODB.Connection m_Cn = null;
        /// <summary>
        /// Recordset opened on the data table with a keyset cursor and optimistic locking. The Bll
        /// insert routines add their sample rows through it. Like m_Cn it is static, so only one
        /// copy can own it at a time.
        /// </summary>
        private static ADODB.Recordset m_Rs = null;
        /// <summary>
        /// Per-copy save settings: Id (0 after InitDbConnAndPara), the channel count ChanCount and
        /// the decimals of each channel in ArrayDecimals. The insert routines receive it with each
        /// row.
        /// </summary>
        private static DataSave m_DataSave = null;
        #endregion

        /// <summary>
        /// Project and meter folders used in join mode, where btnNext_Click passes them to
        /// DealwithFile. MeterPath is also read by the HDGF copy and by the cancel handler.
        /// </summary>
        public string ProPath = string.Empty;
        public string MeterPath = string.Empty;

        #region 构造函数

        /// <summary>
        /// The order matters: the controls exist only after InitializeComponent, and m_Main must be
        /// non-null because its g_AppPara is read at once. Initemp ticks rdbTemp, which raises
        /// rdbTemp_CheckedChanged, so the form always opens in temporary-view mode.
        /// </summary>
        public FrmDropForm1( string fileLocation , string fileType , MainForm mainFrom )
        {
            InitializeComponent();

            m_Main = mainFrom;
            m_Rm = new System.Resources.ResourceManager( typeof( FrmDropForm1 ) );
            m_AppPara = m_Main.g_AppPara;
            m_FileLocation = fileLocation;
            m_FileType = fileType;
            tbFile.Text = m_FileLocation;
            LoadResource();
            Initemp();
        }

        #endregion

        #region 国际化

        /// <summary>
        /// 根据资源加载窗体显示语言
        /// </summary>
        public void LoadResource()
        {
            // Each caption is looked up by key in this form's resources. ResourceManager.GetString
            // returns null for a missing key, which leaves that control without text.
            this.Text = m_Rm.GetString( "MainText" );
            gbxDataSwitchType.Text = m_Rm.GetString( "GbxDataSwitchTypeText" );
            rdbJoin.Text = m_Rm.GetString( "RdbJoinText" );
            rdbTemp.Text = m_Rm.GetString( "RdbTempText" );
            gbxFileLocation.Text = m_Rm.GetString( "GbxFileLocationText" );
            btnNext.Text = m_Rm.GetString( "BtnNextText" );
            btncancels.Text = m_Rm.GetString( "BtnCancelText" );
            btnClose.Text = m_Rm.GetString( "btnClose" );
            lbRevert.Text = m_Rm.GetString( "lbRevert" );
            btnSelect.Text = m_Rm.GetString( "btnSelect" );
        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// Locks every choice control while a copy runs, so that only the cancel button is enabled.
        /// In temporary mode a fresh project and meter folder are made first, and the meter path
        /// they produce receives all records. Join mode uses the ProPath and MeterPath fields
        /// instead.
        /// </summary>
        private void btnNext_Click( object sender , EventArgs e )
        {
            boolbtnNext = true;
            btnNext.Enabled = false;
            btnClose.Enabled = false;
            btncancels.Enabled = true;
            btnSelect.Enabled = false;
            rdbJoin.Enabled = false;
            rdbTemp.Enabled = false;
            if ( this.rdbTemp.Checked == true )
            {
                btnBrowse.Enabled = false;
                string tempProPath = string.Empty;
                string meterPath = string.Empty;
                // Both paths are filled by ref. If the temporary project cannot be built, nothing
                // is converted, and InitProjectTemp has already removed any folder this run
                // created.
                if ( !InitProjectTemp( ref tempProPath , ref meterPath ) )
                {
                    return;
                }
                //检测文件类型并调用相应的方法
                DealwithFile( tempProPath , meterPath );
            }
            else
            {
                DealwithFile( ProPath , MeterPath );
            }
        }

        /// <summary>
        /// Dispatches on the upper-cased extension. For example, "run.hda" gives m_FileType ".hda",
        /// which becomes ".HDA" and is compared with FILE_BACK.HDA. Any type other than HDA or HIS
        /// does nothing here.
        /// </summary>
        protected void DealwithFile( string ProPath , string MeterPath )
        {
            if ( this.m_FileType.ToUpper() == FILE_BACK.HDA )
            {
                string HDAType = string.Empty;
                if ( !CheckHDA( ref HDAType ) )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgSaveTblCreateErrorHDA" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return;
                }

                if ( HDAType == FILE_BACK.HDGF )
                {
                    // An HDA-named file with an HDGF header is relabelled, so that
                    // backgroundWorker1_DoWork sends it to invokeThreadInsertHDGFData.
                    m_FileType = HDAType;
                    // The HDGF copy reads the MeterPath field instead of a parameter, so the path
                    // is stored before the worker starts.
                    this.MeterPath = MeterPath;
                    // Unlike the HIS and HDA routes, no configuration or table is prepared here.
                    // The HDGF copy creates them group by group inside the worker.
                    backgroundWorker1.RunWorkerAsync( 0 );
                }
                else
                {
                    DealwithHDAFile( ProPath , MeterPath );
                }
            }
            else if ( this.m_FileType.ToUpper() == FILE_BACK.HIS )
            {
                DealwithHISFile( ProPath , MeterPath );
            }
        }

        /// <summary>
        /// 检测该HDA文件是HDA还是HDGF
        /// </summary>
        /// <param name="HDAType"></param>
        /// <returns></returns>
        protected bool CheckHDA( ref string HDAType )
        {
            // Reads only the first four bytes, and opens the file with FileShare.ReadWrite so that
            // a file held open elsewhere can still be checked. A missing file, a file shorter than
            // four bytes, or any IO exception returns false and leaves HDAType as it was. A header
            // whose bytes equal ASCII "HDGF" marks HDGF, and anything else counts as HDA.
            FileStream fStream = null;
            try
            {
                if ( !File.Exists( this.m_FileLocation ) )
                {
                    return false;
                }

                fStream = new FileStream( this.m_FileLocation , FileMode.Open , FileAccess.Read , FileShare.ReadWrite );
                byte[] FileHead = new byte[ 4 ];
                int Length = fStream.Read( FileHead , 0 , FileHead.Length );
                fStream.Close();
                if ( Length < 4 )
                {
                    return false;
                }

                if ( ASCIIEncoding.ASCII.GetString( FileHead ) == "HDGF" )
                {
                    HDAType = FILE_BACK.HDGF;
                }
                else
                {
                    HDAType = FILE_BACK.HDA;
                }
            }
            catch ( Exception ex )
            {
                return false;
            }

            return true;
        }

        //初始化临时查看模式
        private void Initemp()
        {
            // Ticking rdbTemp raises rdbTemp_CheckedChanged, which also sets the Browse and Next
            // buttons. Cancel is disabled here because no copy has started yet.
            rdbTemp.Checked = true;
            btnBrowse.Enabled = false;
            btnNext.Enabled = true;
            btncancels.Enabled = false;
        }

        /// <summary>
        /// Opens the file, reads it into a buffer and parses it. It then adds rows in a fixed
        /// order, because each step needs the Id or path produced by the one before: meter
        /// (temporary mode only), database info, channel configuration, record rows, and then the
        /// data table. Every helper shows its own message on failure, so this method just returns.
        /// </summary>
        protected void DealwithHISFile( string projectPath , string meterPath )
        {
            try
            {
                using ( BasicFile.HISFile.HIS theHIS = new BasicFile.HISFile.HIS() )
                {
                    theHIS.fnOpenFile(m_FileLocation);
                    theHIS.fnReadFileToBuf();
                    if (theHIS.fnParseFileContent())
                    {
                        //在Project.shm里面插入
                        string meterConfigDBPath = meterPath + HIS_DB.METER_CONFIG_PATH;

                        //添加临时仪表(查看临时查看仪表)
                        ModMeterInfo modMeterInfo = new ModMeterInfo();
                        // Only temporary mode adds the temporary meter row. In join mode the
                        // records are attached to an existing meter.
                        if ( this.rdbTemp.Checked == true )
                        {
                            if ( !AddMeterIntoTemp( meterConfigDBPath , modMeterInfo ) )
                            {
                                return;
                            }
                        }
                        
                        //添加指定仪表数据库信息
                        ModMeDBInfo modMeDBInfo = new ModMeDBInfo();
                        // Copies a fresh data-database file into the meter folder and registers
                        // it. modMeDBInfo receives the absolute path and the Id that the later
                        // steps use.
                        if ( !AddMeterDBInfo( meterPath , modMeDBInfo ) )
                        {
                            return;
                        }
                        //添加仪表配置信息
                        ModMeDataCfgMain modMeDataCfgMain = new ModMeDataCfgMain();
                        // Inserts the main configuration row and one detail row per channel.
                        // meDataCfgMain.Id is then used by AddMeData.
                        if ( !AddMeDataCfg( meterConfigDBPath , theHIS , modMeDataCfgMain) )
                        {
                            return;
                        }
                        //添加仪表数据记录信息
                        ModMeDataDtl meDataDtl = new ModMeDataDtl();
                        // Needs modMeDBInfo.DBAbsPath to derive the table name and
                        // meDataCfgMain.Id to link the record. It fills meDataDtl with TableName
                        // and HisChanNum for the table creation that follows.
                        if ( !AddMeData( meterConfigDBPath , theHIS , modMeDBInfo , modMeDataCfgMain , meDataDtl) )
                        {
                            return;
                        }

                        //创建数据表
                        if ( !Bll.MeterCfg.BllPubOperate.Instance().CreateMeterDBTbl( HIS_DB.GetSqlConn( modMeDBInfo.DBAbsPath ) , ( int )meDataDtl.HisChanNum , meDataDtl.TableName ) )
                        {
                            // The table gets one column per history channel (HisChanNum), named in
                            // the same order that CreateADOField later lists them.
                            MessageBox.Show( m_Rm.GetString( "MsgSaveTblCreateError" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                            return;
                        }
                        //初始化相关公共变量
                        m_TheHIS = theHIS;
                        // The bar maximum equals the record count, because the HIS copy reports 1,
                        // 2, … Count. The last report therefore fills the bar and triggers the
                        // success text.
                        progressBar1.Maximum = ( int )theHIS.FileHeader.ChlHisDataNum;
                        m_MeDataDtl = meDataDtl;
                        // Must follow the assignment of m_MeDataDtl, because OpenADODB opens the
                        // recordset on m_MeDataDtl.TableName.
                        if ( !InitDbConnAndPara( modMeDBInfo.DBAbsPath , theHIS.FileHeader.ChlNum ) )
                        {
                            return;
                        }
                        // Writes into m_DataSave, which InitDbConnAndPara has just created.
                        // Calling it earlier would leave the decimals on a DataSave object that is
                        // replaced.
                        SetHISDataSaveDecimals( theHIS.FileChlInfo , theHIS.FileHeader.ChlNum );

                        //开始转存数据
                        backgroundWorker1.RunWorkerAsync( 0 );
                    }
                    else//创建历史数据文件的表失败
                    {
                        // Parsing failed, so every selection control is enabled again and the user
                        // can pick another file or mode.
                        MessageBox.Show(m_Rm.GetString("MsgSaveTblCreateError1"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btncancels.Enabled = false;
                        btnClose.Enabled = true;
                        btnBrowse.Enabled = true;
                        btnSelect.Enabled = true;
                        btnNext.Enabled = true;
                        rdbJoin.Enabled = true;
                        rdbTemp.Enabled = true;
                        return;
                    }
                }
            }
            catch( Exception ex )
            {
                // Any exception in opening, reading, parsing or the insert chain ends here, with
                // the same message and the same control reset as a failed parse.
                MessageBox.Show( m_Rm.GetString( "MsgSaveTblCreateError1" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                btncancels.Enabled = false;
                btnClose.Enabled = true;
                btnBrowse.Enabled = true;
                btnSelect.Enabled = true;
                btnNext.Enabled = true;
                rdbJoin.Enabled = true;
                rdbTemp.Enabled = true;
                return;
            }
        }

        /// <summary>
        /// 计算指定组的进度块数
        /// </summary>
        /// <param name="theHDGF">单组的主描述块</param>
        /// <param name="listHeader">描述块数据集合</param>
        protected int GetProBarMaxNum( List<BasicFile.HDGFFile.DataHeader> listHeader ,BasicFile.HDGFFile.HDGF theHDGF)
        {
            // Counts the progress blocks over all groups. Each group needs (pages / maximum pages
            // per chunk) + 1 blocks, using integer division. Example: 250 pages with a maximum of
            // 100 gives 2+1 = 3, and exactly 100 pages gives 1+1 = 2. The count matches the
            // inclusive page loop in invokeThreadInsertHDGFData, which increments
            // m_HDGFCurrentValue once per chunk.
            int proBarCount = 0;
            for ( int i = 0 ; i < listHeader.Count ; i++ )
            {
                BasicFile.HDGFFile.DataHeader theHDGFHeader = listHeader[ i ];

                // Each header item is parsed before dataHdItem.singlegroup_pages is read, as the
                // copy loop does for the same group.
                theHDGF.ParseDataHeaderItem(ref theHDGFHeader);
                proBarCount += ( theHDGFHeader.dataHdItem.singlegroup_pages / theHDGF.GetMaxSingleGroupPages( (int)theHDGFHeader.LogGroupCount ) ) + 1;
            }
            return proBarCount;
        }

        /// <summary>
        /// Follows the same chain as DealwithHISFile. The differences: the channel count comes from
        /// ChNum, the bar maximum is the total sample count HISDataNum, and the decimals are taken
        /// from the per-channel HDA headers.
        /// </summary>
        public void DealwithHDAFile( string projectPath , string meterPath )
        {
            try
            {
                using (BasicFile.HDAFile.HDA theHDA = new BasicFile.HDAFile.HDA())
                {
                    theHDA.fnOpenFile(m_FileLocation);
                    theHDA.fnReadFileToBuf();
                    if (theHDA.fnParseFileContent())
                    {
                        //在Project.shm里面插入
                        string meterConfigDBPath = meterPath + HIS_DB.METER_CONFIG_PATH;

                        //添加临时仪表(查看临时查看仪表)
                        ModMeterInfo modMeterInfo = new ModMeterInfo();
                        if ( this.rdbTemp.Checked == true )
                        {
                            if ( !AddMeterIntoTemp( meterConfigDBPath , modMeterInfo ) )
                            {
                                return;
                            }
                        }

                        //添加指定仪表数据库信息
                        ModMeDBInfo modMeDBInfo = new ModMeDBInfo();
                        if ( !AddMeterDBInfo( meterPath , modMeDBInfo ) )
                        {
                            return;
                        }
                        //添加仪表配置信息
                        ModMeDataCfgMain modMeDataCfgMain = new ModMeDataCfgMain();
                        if ( !AddMeDataCfg( meterConfigDBPath , theHDA , modMeDataCfgMain ) )
                        {
                            return;
                        }
                        //添加仪表数据记录信息
                        ModMeDataDtl meDataDtl = new ModMeDataDtl();
                        if ( !AddMeData( meterConfigDBPath , theHDA , modMeDBInfo , modMeDataCfgMain , meDataDtl ) )
                        {
                            return;
                        }

                        //创建数据表
                        if ( !Bll.MeterCfg.BllPubOperate.Instance().CreateMeterDBTbl( HIS_DB.GetSqlConn( modMeDBInfo.DBAbsPath ) , ( int )meDataDtl.HisChanNum , meDataDtl.TableName ) )
                        {
                            MessageBox.Show( m_Rm.GetString( "MsgSaveTblCreateError" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                            return;
                        }
                        //初始化相关公共变量
                        m_TheHDA = theHDA;
                        // HISDataNum is the sample total that m_CountData is expected to reach,
                        // because the HDA copy reports one step per sample across all index
                        // blocks.
                        progressBar1.Maximum = ( int )theHDA.FileHeader.HISDataNum;
                        m_MeDataDtl = meDataDtl;
                        if ( !InitDbConnAndPara( modMeDBInfo.DBAbsPath , theHDA.FileHeader.ChNum ) )
                        {
                            return;
                        }
                        SetHDADataSaveDecimals( theHDA.FileChlInfoHeader , theHDA.FileHeader.ChNum );

                        //开始转存数据
                        backgroundWorker1.RunWorkerAsync( 0 );
                    }
                    else//解析uhda失败
                    {
                        // The HDA content could not be parsed, so the controls are reset just as
                        // in the HIS route.
                        MessageBox.Show(m_Rm.GetString("MsgSaveTblCreateErrorHDA"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btncancels.Enabled = false;
                        btnClose.Enabled = true;
                        btnBrowse.Enabled = true;
                        btnSelect.Enabled = true;
                        btnNext.Enabled = true;
                        rdbJoin.Enabled = true;
                        rdbTemp.Enabled = true;
                    }
                }
            }
            catch
            {
                // Any exception while opening, reading or configuring resets the controls and
                // shows the HDA error message.
                MessageBox.Show( m_Rm.GetString( "MsgSaveTblCreateErrorHDA" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                btncancels.Enabled = false;
                btnClose.Enabled = true;
                btnBrowse.Enabled = true;
                btnSelect.Enabled = true;
                btnNext.Enabled = true;
                rdbJoin.Enabled = true;
                rdbTemp.Enabled = true;
            }
        }

        /// <summary>
        /// 线程插入his数据信息
        /// </summary>
        private void invokeThreadInsertHISData(BackgroundWorker work, DoWorkEventArgs e)
        {
            // Runs inside backgroundWorker1. It copies records 0 to Count-1 of block 0 through
            // InsertHISDataADO, one row per record. The cancel flag is checked before each record,
            // so a cancel stops the loop before the next insert and marks the run as cancelled.
            try
            {
                UInt32 Count = m_TheHIS.FileHeader.ChlHisDataNum;
                progressBar1.Maximum = (int)Count;
                m_iData = 0;
                // Needs m_DataSave, because the field list is built from its ChanCount.
                object[] objchl = CreateADOField();
                //插入数据
                while (m_iData < Count)
                {
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true; break;
                    }
                    Bll.MeterCfg.BllPubOperate.Instance().InsertHISDataADO(m_Rs,objchl, m_TheHIS.BlockData[0], m_iData, m_DataSave);
                    m_iData++;
                    // The value is reported after the increment, so it runs from 1 to Count. With
                    // Count 500, the last report is 500, which equals progressBar1.Maximum and
                    // shows the success text.
                    work.ReportProgress((int)m_iData, work);
                    Application.DoEvents();
                }

                // The connection is closed after a normal end or a cancel. An exception closes it
                // too and is passed on to RunWorkerCompleted, which shows it.
                CloseADODB();
            }
            catch//插入历史数据失败
            {
                CloseADODB();
                throw;
            }
        }

        /// <summary>
        /// 进程
        /// </summary>
        private void invokeThreadInsertHDAData( BackgroundWorker work , DoWorkEventArgs e )
        {
            // Walks the index blocks (IndexNum of them) and, inside each block, its HISDataNum
            // samples. Each sample becomes one row through InsertHDADataADO. The cancel flag is
            // checked once per index block, before the block starts.
            try
            {
                UInt32 Count = m_TheHDA.FileHeader.IndexNum;
                m_iData = 0;
                object[] objchl = CreateADOField();
                //插入数据
                while ( m_iData < Count )
                {
                    if ( backgroundWorker1.CancellationPending )
                    {
                        e.Cancel = true; break;
                    }
                    // A break row goes through InsertHDABreakDataADO only when m_DataSave.Id is
                    // non-zero. InitDbConnAndPara sets Id to 0, so whether later blocks get one
                    // depends on what the insert routines store in Id.
                    if ( m_DataSave.Id != 0 )
                    {
                        Bll.MeterCfg.BllPubOperate.Instance().InsertHDABreakDataADO( m_Rs , objchl , m_DataSave );
                    }
                    UInt32 DataNum = m_TheHDA.FileIndexInfoHeader[( int )m_iData].HISDataNum;
                    for ( UInt32 i = 0 ; i < DataNum ; i++ )
                    {
                        // Counts samples across blocks. With blocks of 100 and 50 samples, the
                        // reports run 1…150, which fills the bar when HISDataNum in the header is
                        // 150.
                        m_CountData += 1;
                        Bll.MeterCfg.BllPubOperate.Instance().InsertHDADataADO( m_Rs , objchl , m_TheHDA.BlockData[( int )m_iData] , i , m_DataSave );
                        work.ReportProgress( ( int )m_CountData , work );
                        Application.DoEvents();
                    }
                    m_iData++;
                }
                CloseADODB();
            }
            catch
            {
                CloseADODB();
                throw;
            }

        }

        /// <summary>
        /// 插入HDGF数据
        /// </summary>
        private void invokeThreadInsertHDGFData(BackgroundWorker work, DoWorkEventArgs e)
        {
            string destPath = string.Empty;
            destPath = AppDomain.CurrentDomain.BaseDirectory + HIS_DB.HDGF_TEMP_PATH;
            // The folder is deleted recursively and created again, so pages left by an earlier run
            // cannot mix with this file's pages.
            if (Directory.Exists(destPath))
            {
                Directory.Delete(destPath, true);
            }
            Directory.CreateDirectory(destPath);
            using (BasicFile.HDGFFile.HDGF theHDGF = new BasicFile.HDGFFile.HDGF(m_FileLocation, destPath, false))
            {
                try
                {
                    // When BeginRead returns false, the method ends without a message. The using
                    // block still disposes the reader.
                    if (!theHDGF.BeginRead())
                    {
                        return;
                    }
                }
                catch
                {
                    // TopMost is cleared before the message so that the form does not cover it.
                    // The wizard then closes, and its FormClosed handler runs CloseWindow.
                    TopMost = false;
                    MessageBox.Show(m_Rm.GetString("MsgMemoryFall"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                    return;
                }

                List<BasicFile.HDGFFile.DataHeader> listHeader = theHDGF.DataHeaderList;
                int num = 0;
                
                //计算进度条最大值
                int proBarMaxValue = GetProBarMaxNum(listHeader, theHDGF);
                // Example: 4 blocks give a maximum of 400, which the chunk counter and the
                // reader's progress event fill in steps of 100.
                progressBar1.Maximum = proBarMaxValue * m_ProgressSubSection;
                progressBar1.Value = 0;
                this.m_HDGFCurrentValue = 0;
                //订阅事件
                theHDGF.progressEvent += new BasicFile.HDGFFile.HDGF.ProgressDelegate(CurrentProgress_changeEvent);

                // These three variables live across groups. A group whose channel ranges match the
                // previous group reuses that group's database, configuration and detail rows
                // instead of creating new ones.
                ModMeDBInfo modMeDBInfo = null;
                ModMeDataCfgMain meDataCfgMain = null;
                ModMeDataDtl meDataDtl = null;
                // After the list is cleared, the first group's check fails whenever the group has
                // channels, so the first group always creates its own configuration.
                m_ListDataCfgDtl.Clear();
                for (int headerCount = 0; headerCount < listHeader.Count; headerCount++ )
                {
                    BasicFile.HDGFFile.DataHeader theHDGFHeader = listHeader[headerCount];
                    theHDGF.ParseDataHeaderItem(ref theHDGFHeader);

                    // Starts at the group's StartTime. ParsePage advances it by ref as rows are
                    // written, and it later gives the record's start time and the end-time update.
                    DateTime departTime = new DateTime();
                    departTime = theHDGFHeader.StartTime;

                    //在Project.shm里面插入
                    string meterConfigDBPath = MeterPath + HIS_DB.METER_CONFIG_PATH;

                    //添加临时仪表(查看临时查看仪表)
                    ModMeterInfo modMeterInfo = new ModMeterInfo();
                    // In temporary mode the meter row is added once, at the first group. Later
                    // groups skip it because IsInsert is already set.
                    if ( this.rdbTemp.Checked == true && IsInsert == false)
                    {
                        IsInsert = true;
                        if ( !AddMeterIntoTemp( meterConfigDBPath , modMeterInfo ) )
                        {
                            break;
                        }
                    }

                    //检查此组的通道配置是否和前组相同，相同则此前一次的DATACfg配置，否则新建
                    bool checkRes = CheckDataCfgHDGF(theHDGFHeader);

                    //将该组的数据转存到数据库,若为临时查看文件，则每一组数据新建一个混合历史报表(与HDGF保存到临时文件中的操作保持一致)
                    int maxPageCount = theHDGFHeader.dataHdItem.singlegroup_pages / theHDGF.GetMaxSingleGroupPages((int)theHDGFHeader.LogGroupCount);
                    // A changed channel layout gets a new database file, configuration, record and
                    // table. A matching one falls through to the else branch and keeps writing
                    // into the previous group's table.
                    if (!checkRes)
                    {
                        //添加指定仪表数据库信息
                        modMeDBInfo = new ModMeDBInfo();
                        if (!AddMeterDBInfo(MeterPath, modMeDBInfo))
                        {
                            break;
                        }
                        //添加仪表配置信息
                        meDataCfgMain = new ModMeDataCfgMain();

                        //清空用于检查的内部变量
                        m_ListDataCfgDtl.Clear();
                        // The HDGF overload inserts the detail rows through AddDataCfgDtl, which
                        // also refills m_ListDataCfgDtl for the next group's check.
                        if (!AddMeDataCfg(meterConfigDBPath, theHDGF, theHDGFHeader, meDataCfgMain))
                        {
                            break;
                        }
                        //添加仪表数据记录信息
                        meDataDtl = new ModMeDataDtl();
                        //和标准模式一样，若打开的是HDG文件，生成的压缩文件记录名为mdm，这个名称进sfile是通过判断文件头来区分sfile还是hdg文件。

                        meDataDtl.FileName = m_FileLocation.Remove(0, m_FileLocation.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                        // The post-increment makes only the first new configuration use the plain
                        // name. Example: num 0 fails the test and becomes 1; the next
                        // configuration passes with num 2 and is named "run.hda(2)", then
                        // "run.hda(3)".
                        if (num++ > 0)
                        {
                            meDataDtl.FileName += "(" + num + ")";
                        }
                        // Because FileName is already set, the HDGF AddMeData uses it as the
                        // record name, and the record's start time is this group's departTime.
                        if (!AddMeData(meterConfigDBPath, theHDGFHeader, modMeDBInfo, meDataCfgMain, meDataDtl, departTime))
                        {
                            break;
                        }

                        //创建数据表
                        if (!Bll.MeterCfg.BllPubOperate.Instance().CreateMeterDBTbl(HIS_DB.GetSqlConn(modMeDBInfo.DBAbsPath), (int)meDataDtl.HisChanNum, meDataDtl.TableName))
                        {
                            // On success, the detail row, which the HDGF AddMeData inserted as
                            // NOT_ENABLE, is then switched to ENABLE with its EndTime.
                            MessageBox.Show(m_Rm.GetString("MsgSaveTblCreateError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                        //添加表之后更新为表结构启用
                        Bll.MeterCfg.BllMeDataDtl.Instance().updateEndTimeByMeDataMainId(HIS_DB.GetSqlConn(meterConfigDBPath), meDataDtl.MeDataMainId, meDataDtl.EndTime, Assistant.STATE.ENABLE);
                    }
                    else
                    {
                        //用于HDGF循环使用DataCfg的情况，如果存在就使用之前的配置，是HDGF重新给Dtl的EndTime进行赋值。
                        meDataDtl.EndTime = theHDGFHeader.EndTime;
                        // The group reuses the previous configuration, so its detail rows are
                        // deleted and inserted again from this group's tags, units and
                        // descriptions. The in-memory EndTime is moved to this group's end.
                        AddDataCfgDtl(meterConfigDBPath, theHDGF, theHDGFHeader, meDataCfgMain);
                    }
                    
                    // The loop is inclusive, so it runs maxPageCount+1 chunks. Example: 250 pages
                    // with a maximum of 100 per chunk give maxPageCount 2, so j takes 0, 1 and 2,
                    // just as GetProBarMaxNum counted.
                    for (int j = 0; j <= maxPageCount; j++)
                    {
                        //初始化相关公共变量
                        this.m_TheHDGF = theHDGF;
                        this.m_MeDataDtl = meDataDtl;
                        // Each chunk opens its own connection and recordset with a new DataSave,
                        // and CloseADODB closes them after ParsePage. If opening fails, the rest
                        // of the file is skipped.
                        if (!InitDbConnAndPara(modMeDBInfo.DBAbsPath, (UInt32)meDataDtl.HisChanNum))
                        {
                            return;
                        }
                        // The decimals of each channel come from DataMode, the same value that
                        // AddDataCfgDtl stores as Decimals.
                        SetHDGFDataSaveDecimals(theHDGFHeader.ChanArry, theHDGFHeader.REC_NUM);

                        //使用ADO向数据库插入历史数据
                        object[] objchl = CreateADOField();
                        if (m_DataSave.Id != 0)
                        {
                            Bll.MeterCfg.BllPubOperate.Instance().InsertHDGFBreakDataADO(m_Rs, objchl, m_DataSave);
                        }
                        // Writes chunk j of the group's pages through m_Rs and moves departTime
                        // forward past the last row written.
                        theHDGF.ParsePage(theHDGFHeader, j, m_Rs, objchl, m_DataSave, ref departTime);
                        CloseADODB();
                        //如果开启的是一个带有多组和单组超出1小时的文件或者前后两组的通道结构不一样，那么在转存完成后修改数据库历史数据截止时间和dtl表的结束时间。
                        if (maxPageCount > 0 | checkRes)
                        {
                            //使用结束的datetime进行修改，减去一个log的时间
                            UpdateMeDataHDGF( meterConfigDBPath , meDataDtl , departTime.AddMilliseconds(-theHDGFHeader.LogInterval * theHDGF.GetBaseTimeUnit));
                        }

                        // One progress block is done. When the count reaches the total from
                        // GetProBarMaxNum, the label shows 100% and only Close stays enabled.
                        m_HDGFCurrentValue++;
                        if (m_HDGFCurrentValue == proBarMaxValue)
                        {
                            TopMost = false;
                            lbPercent.Text = "100%";
                            //全部转换完成关闭窗体
                            m_TheHDGF = null;
                            btnClose.Enabled = true;
                            btncancels.Enabled = false;
                        }
                    }
                }
                //使用完毕后销毁资源，否则下次打开此文件时无法创建文件夹
            }
        }

        /// <summary>
        /// 创建权限字段
        /// </summary>
        protected object[] CreateADOField()
        {
            // Builds the field list for ADO inserts: the time field first, then FIELD_CODE.DB
            // followed by 1, 2, 3… for each channel. Example: ChanCount 3 gives [TIME_TEMP,
            // DB+"1", DB+"2", DB+"3"], four entries.
            int offset = 1;
            int index = 1;
            object[] objchl = new object[ m_DataSave.ChanCount + offset ];
            objchl[0] = FIELD_CODE.TIME_TEMP;
            for ( int j = 0 ; j < m_DataSave.ChanCount ; j++ )
            {
                objchl[j + offset] = FIELD_CODE.DB + ( j + index ).ToString();
            }
            return objchl;
        }

        /// <summary>
        /// 检查HDGF的通道配置
        /// </summary>
        /// <returns></returns>
        protected bool CheckDataCfgHDGF(BasicFile.HDGFFile.DataHeader theHDGFHeader)
        {
            //每一条记录的通道个数
            int numAI = (short)theHDGFHeader.REC_NUM;
            // A different channel count always counts as a different layout.
            if (numAI != m_ListDataCfgDtl.Count)
            {
                return false;
            }

            ModMeDataCfgDtl meDataCfgDtl = new ModMeDataCfgDtl();
            for (int chan = 0; chan < numAI; chan++ )
            {
                // A channel whose minimum and maximum are both zero is compared as 0..1, the same
                // range AddDataCfgDtl stored for it, so the two normalised values match. Only the
                // ranges are compared; tags and units may differ.
                if (theHDGFHeader.ChanArry[chan].Min == decimal.Zero && theHDGFHeader.ChanArry[chan].Max == decimal.Zero)
                {
                    meDataCfgDtl.ChlRangeL = 0;
                    meDataCfgDtl.ChlRangeH = 1;
                }
                else
                {
                    meDataCfgDtl.ChlRangeL = (double)theHDGFHeader.ChanArry[chan].Min;
                    meDataCfgDtl.ChlRangeH = (double)theHDGFHeader.ChanArry[chan].Max;
                }
                if ( meDataCfgDtl.ChlRangeL != m_ListDataCfgDtl[chan].ChlRangeL || meDataCfgDtl.ChlRangeH != m_ListDataCfgDtl[chan].ChlRangeH)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes the configuration's existing detail rows and inserts one row per channel of this
        /// group, using a numbered default for each empty text field. Every row that is inserted is
        /// also appended to m_ListDataCfgDtl, so the list matches the database for the next
        /// CheckDataCfgHDGF call. If an insert fails, the method stops with the list holding only
        /// the rows before it.
        /// </summary>
        protected bool AddDataCfgDtl(string meterConfigDBPath, BasicFile.HDGFFile.HDGF theHDGF, BasicFile.HDGFFile.DataHeader theHDGFHeader, ModMeDataCfgMain meDataCfgMain)
        {
            //删除之前的设置在重新插入
            bool delete = Bll.MeterCfg.BllMeDataCfgDtl.Instance().DeleteByMeDataCfgId(HIS_DB.GetSqlConn(meterConfigDBPath), (int)meDataCfgMain.Id);
            //每一条记录的通道个数
            int numAI = (short)theHDGFHeader.REC_NUM;
            //曲线的颜色这边插入每次都保存成一种,并不是每一通道都是一种颜色
            ZedGraph.ColorSymbolRotator col = new ZedGraph.ColorSymbolRotator();
            m_ListDataCfgDtl.Clear();
            for (int c = 0; c < numAI; c++)
            {
                ModMeDataCfgDtl meDataCfgDtl = new ModMeDataCfgDtl();
                int chan = c + 1;
                meDataCfgDtl.MeDataCfgId = (int)meDataCfgMain.Id;
                meDataCfgDtl.HisChlNum = chan;
                meDataCfgDtl.RlyChlName = HIS_CHAN_DEFCODE.HIS_CHL + chan;
                // Fixed-width text from the file is trimmed and stripped of NUL characters, so a
                // name padded with NULs becomes empty and gets the default below.
                meDataCfgDtl.Tag = theHDGFHeader.ChanArry[c].ChanTag.Trim().Replace("\0", "");
                meDataCfgDtl.Unit = theHDGFHeader.ChanArry[c].ChanUnit.Trim().Replace("\0", "");
                meDataCfgDtl.ChlDescNO = theHDGFHeader.ChanArry[c].ChanOpenDesc.Trim().Replace("\0", "");
                meDataCfgDtl.ChlDescOFF = theHDGFHeader.ChanArry[c].ChanCloseDesc.Trim().Replace("\0", "");
                meDataCfgDtl.Decimals = (int)theHDGFHeader.ChanArry[c].DataMode;
                meDataCfgDtl.AISample = 0;

                // Both zero gives the default range 0..1, so that a curve with no range in the
                // file still gets a non-empty scale.
                if (theHDGFHeader.ChanArry[c].Min == decimal.Zero && theHDGFHeader.ChanArry[c].Max == decimal.Zero)
                {
                    meDataCfgDtl.ChlRangeL = 0;
                    meDataCfgDtl.ChlRangeH = 1;
                }
                else
                {
                    meDataCfgDtl.ChlRangeL = (double)theHDGFHeader.ChanArry[c].Min;
                    meDataCfgDtl.ChlRangeH = (double)theHDGFHeader.ChanArry[c].Max;
                }
                if (!string.IsNullOrWhiteSpace(theHDGFHeader.ChanArry[c].ChanDesc))
                {
                    meDataCfgDtl.ChlDesc = theHDGFHeader.ChanArry[c].ChanDesc;
                }
                else
                {
                    meDataCfgDtl.ChlDesc = HIS_CHAN_DEFCODE.DESC_CHL + chan;
                }
                meDataCfgDtl.ChlUserInfo = HIS_CHAN_DEFCODE.USER_CHL + chan;

                // The defaults carry the 1-based channel number; for example, channel 3 with an
                // empty tag gets TAG_CHL + "3".
                if (meDataCfgDtl.Tag.Length == 0)
                {
                    meDataCfgDtl.Tag = HIS_CHAN_DEFCODE.TAG_CHL + chan;
                }
                if (meDataCfgDtl.Unit.Length == 0)
                {
                    meDataCfgDtl.Unit = HIS_CHAN_DEFCODE.UNIT_CHL + chan;
                }
                if (meDataCfgDtl.ChlDescNO.Length == 0)
                {
                    meDataCfgDtl.ChlDescNO = HIS_CHAN_DEFCODE.DESON_CHL + chan;
                }
                if (meDataCfgDtl.ChlDescOFF.Length == 0)
                {
                    meDataCfgDtl.ChlDescOFF = HIS_CHAN_DEFCODE.DESOFF_CHL + chan;
                }

                //若小数位为30，则通道类型为开关量。
                meDataCfgDtl.ChlType = (meDataCfgDtl.Decimals == 30) ? 1 : 0;
                meDataCfgDtl.Check = 1;
                // The rotator is created on each call, so every group's channel 1 gets the
                // rotator's first color and the following channels get the next colors in turn.
                meDataCfgDtl.ChlColor = col.NextColor.ToArgb().ToString();
                if (!Bll.MeterCfg.BllMeDataCfgDtl.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgDtl))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                //添加成功以后将dtl插入
                m_ListDataCfgDtl.Add(meDataCfgDtl);
            }
            return true;
        }
        /// <summary>
        /// 百分进度变更事件
        /// </summary>
        /// <param name="value"></param>
        private void CurrentProgress_changeEvent(string value)
        {
            // The reader's event passes the chunk percentage as text. Example: in the second chunk
            // (m_HDGFCurrentValue 1), "40" sets the bar to 1*100+40 = 140.
            progressBar1.Value = this.m_HDGFCurrentValue * this.m_ProgressSubSection + Convert.ToInt32(value);
        }

        /// <summary>
        /// 初始化媒介参数
        /// </summary>
        protected bool InitDbConnAndPara( string strDbPath , UInt32 iChlNum )
        {
            // Creates a new DataSave on each call, so Id starts again at 0 and any earlier
            // decimals array is dropped. Because of this, the Set…DataSaveDecimals call has to
            // come after this one. Any failure while opening returns false without a message.
            try
            {
                m_DataSave = new DataSave();
                m_DataSave.Id = 0;
                m_DataSave.ChanCount = iChlNum;
                OpenADODB( strDbPath );
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 设置每个通道数据小数点位数
        /// </summary>
        /// <param name="FileChlInfoHeader"></param>
        /// <param name="iChlNum"></param>
        /// <returns></returns>
        protected bool SetHDADataSaveDecimals( BasicFile.HDAFile.HDAChlInfoHeader[] FileChlInfoHeader , UInt32 iChlNum )
        {
            // Copies the decimal places of the first iChlNum channel headers into a new array. The
            // header array must have at least iChlNum entries. The method always returns true.
            m_DataSave.ArrayDecimals = new UInt32[iChlNum];
            for ( int i = 0 ; i < iChlNum ; i++ )
            {
                m_DataSave.ArrayDecimals[i] = FileChlInfoHeader[i].ChlPoint;
            }
            return true;
        }

        protected bool SetHISDataSaveDecimals( BasicFile.HISFile.HISFileChlInfo[] FileChlInfo , UInt32 iChlNum )
        {
            // Same as the HDA version, but the decimals come from ChlPoint of the HIS channel
            // info.
            m_DataSave.ArrayDecimals = new UInt32[iChlNum];
            for ( int i = 0 ; i < iChlNum ; i++ )
            {
                m_DataSave.ArrayDecimals[i] = FileChlInfo[i].ChlPoint;
            }
            return true;
        }

        /// <summary>
        /// 设置每个通道数据小数点位数
        /// </summary>
        /// <param name="ChanArry"></param>
        /// <param name="iChlNum"></param>
        /// <returns></returns>
        protected bool SetHDGFDataSaveDecimals(BasicFile.HDGFFile.ChanInfo[] ChanArry, UInt32 iChlNum)
        {
            // Same as the HDA version, but uses DataMode of each HDGF channel, taking the first
            // iChlNum entries.
            m_DataSave.ArrayDecimals = new UInt32[iChlNum];
            for (int i = 0; i < iChlNum; i++)
            {
                m_DataSave.ArrayDecimals[i] = ChanArry[i].DataMode;
            }
            return true;
        }

        /// <summary>
        /// 打开媒介
        /// </summary>
        /// <param name="strDbPath">数据库路径</param>
        protected void OpenADODB( string strDbPath )
        {
            // The connection string is GetSqlConn's string followed by PassWord.Constr. The
            // recordset selects the whole data table, with the name in brackets and each ']'
            // doubled, so the name a]b becomes [a]]b]. Both handles are stored in the static
            // fields and replace any handles stored before.
            string strConn = HIS_DB.GetSqlConn( strDbPath );
            m_Cn = new ADODB.Connection();
            m_Cn.ConnectionString = strConn + PassWord.Constr;
            m_Cn.Open( m_Cn.ConnectionString , "" , "" , ( int )ConnectOptionEnum.adConnectUnspecified );
            m_Rs = new ADODB.Recordset();
            m_Rs.Open( "select * from [" + m_MeDataDtl.TableName.Replace( "]" , "]]" ) + "]" , m_Cn , CursorTypeEnum.adOpenKeyset , LockTypeEnum.adLockOptimistic , (int)CommandTypeEnum.adCmdText );
        }

        /// <summary>
        /// 关闭媒介
        /// </summary>
        protected void CloseADODB()
        {
            // Closes the recordset before the connection it uses.
            m_Rs.Close();
            m_Cn.Close();
        }

        /// <summary>
        /// 添加临时仪表
        /// </summary>
        /// <param name="meterConfigDBPath">仪表配置数据库路径(已经过sqlconn转换)</param>
        /// <param name="meterInfo">临时仪表实体类</param>
        /// <returns>成功(true)或失败(false)</returns>
        protected bool AddMeterIntoTemp( string meterConfigDBPath , ModMeterInfo meterInfo )
        {
            // Id 1 is only a placeholder. After the insert, the real Id is read as the highest Id
            // in the table, which means the newest row is taken to be this one. A negative result
            // is treated as a failure.
            meterInfo.Id = 1;
            meterInfo.MeterName = m_Rm.GetString( "TempMeterName" );
            meterInfo.CommTypeId = -1;
            meterInfo.MeterState = (short)Assistant.STATE.ENABLE;

            try
            {
                if ( !Bll.MeterCfg.BllMeterInfo.Instance().AddNoReturn( HIS_DB.GetSqlConn( meterConfigDBPath ) , meterInfo ) )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgAddMeterInfoError" ) , m_Rm.GetString( "MsgAbout" ) ,
                        MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                }

                //获取刚插入的记录以便获得其ID值
                meterInfo.Id = (short)( Bll.MeterCfg.BllMeterInfo.Instance().GetMaxID( HIS_DB.GetSqlConn( meterConfigDBPath ) ) );
                // An Id below zero is taken as a failed insert and reported with the same message
                // as a failed insert.
                if ( meterInfo.Id < 0 )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgAddMeterInfoError" ) , m_Rm.GetString( "MsgAbout" ) ,
                        MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                }
            }
            catch ( Exception ex ) //插入失败
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeterInfoError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 添加仪表数据库信息并初始化数据库信息
        /// </summary>
        /// <param name="meterPath">仪表数据库路径</param>
        /// <param name="modMeDB">输出参数：添加的仪表数据库信息</param>
        /// <returns></returns>
        protected bool AddMeterDBInfo( string meterPath , ModMeDBInfo modMeDB )
        {
            // GetMeterDBPath derives the absolute path, the display path and the name of a new
            // data database from the meter folder. The template database is copied to that path,
            // registered in the meter config database, and its Id is read back as the highest Id.
            // A key row with the same random code is then written into the new database, linking
            // it to its config entry.
            string meterDBName = string.Empty;
            string outMeterAbs = string.Empty;
            string outMeterDis = string.Empty;

            try
            {
                //获取仪表数据库路径信息
                if ( !HISCurrFun.GetMeterDBPath( meterPath , ref outMeterAbs , ref outMeterDis , ref meterDBName ) )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgMeterDBPathError" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                }

                //复制并重命名仪表数据库模板文件
                HISCurrFun.CopyMeterDBToFile( outMeterAbs , true );

                //插入到config.shm文件
                modMeDB.DBName = meterDBName;
                // The random key is stored both here and in the new database's key table, so the
                // two files carry the same code.
                modMeDB.DBKey = CharDeal.GenerateCheckCode( KEY_HIS.RANDOM_METER_DB_LENGTH );
                modMeDB.DBAbsPath = outMeterAbs;
                modMeDB.DBDiscPath = outMeterDis;
                modMeDB.DBState = (short)Assistant.STATE.ENABLE;

                //添加数据库信息
                if ( !Bll.MeterCfg.BllMeDBInfo.Instance().AddNoReturn( HIS_DB.GetSqlConn( meterPath + HIS_DB.METER_CONFIG_PATH ) , modMeDB ) )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgAddMeConfigErrorReTry" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                }

                //获取刚插入的记录以便获得其ID值
                modMeDB.Id = Bll.MeterCfg.BllMeDBInfo.Instance().GetMaxID( HIS_DB.GetSqlConn( meterPath + HIS_DB.METER_CONFIG_PATH ) );

                //插入Key表来标识这个数据库从属于此工程
                ModDBKey modKeyDB = new ModDBKey();
                // Id 0 is only a placeholder; the key row is identified by KeyCode and CreateTime.
                modKeyDB.Id = 0;
                modKeyDB.KeyCode = modMeDB.DBKey;
                modKeyDB.CreateTime = DateTime.Now;
                if ( !Bll.MeterCfg.BllDBKey.Instance().AddNoReturn( HIS_DB.GetSqlConn( outMeterAbs ) , modKeyDB ) )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgAddMeConfigErrorReTry" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeDBInfoError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 添加仪表配置信息
        /// </summary>
        /// <param name="meterConfigDBPath">仪表配置数据库路径(已经过sqlconn转换)</param>
        /// <param name="theHIS">仪表历史数据文件</param>
        /// <param name="meDataCfgMain">输出参数：添加的仪表配置信息</param>
        /// <returns></returns>
        protected bool AddMeDataCfg( string meterConfigDBPath , BasicFile.HISFile.HIS theHIS , ModMeDataCfgMain meDataCfgMain)
        {
            // The main configuration row is inserted as NOT_ENABLE, all channel rows are added,
            // and only then is it updated to ENABLE. A failure part way therefore leaves a
            // disabled configuration behind. Each call uses its own color rotator, so the colors
            // of channels 1, 2, 3… follow the rotator's order.
            try
            {
                //要保证不同通道颜色有区别就不能放在多类外，如果不这样的话所有的通道都将是一样的颜色
                ZedGraph.ColorSymbolRotator col = new ZedGraph.ColorSymbolRotator();
                //插入仪表配置信息
                meDataCfgMain.Desc = HIS_DB.METER_DB_TEMP_CODE;
                // The HIS interval comes from RecTimeInv and is stored with interval type 1. The
                // HDA and HDGF versions store type 0.
                meDataCfgMain.IntervalTime = (int)theHIS.FileHeader.RecTimeInv;
                //此处控制历史间隔时间单位显示
                meDataCfgMain.IntervalTimeTypeId = 1;
                meDataCfgMain.DataFormId = (short)theHIS.FileHeader.HisDataType;
                meDataCfgMain.NumAI = (short)theHIS.FileHeader.ChlNum;
                meDataCfgMain.CollectCycle = (short)1000;
                meDataCfgMain.RefCycle = 1000;
                //不启用
                meDataCfgMain.MeterState = (short)Assistant.STATE.NOT_ENABLE;
                if ( !Bll.MeterCfg.BllMeDataCfgMain.Instance().AddNoReturn( HIS_DB.GetSqlConn( meterConfigDBPath ) , meDataCfgMain ) )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgAddMeConfigErrorReTry" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                }

                //获取刚插入的记录以便获得其ID值
                meDataCfgMain.Id = (short)( Bll.MeterCfg.BllMeDataCfgMain.Instance().GetMaxID( HIS_DB.GetSqlConn( meterConfigDBPath ) ) );

                //插入仪表参数配置信息
                int numAI = theHIS.FileHeader.ChlNum;
                // Both channel arrays are indexed by the same i, so each must hold at least ChlNum
                // entries.
                BasicFile.HISFile.HISFileChlInfo[] fileChlInfoLits = theHIS.FileChlInfo;
                BasicFile.HISFile.HISFileChlInfo_EX[] fileChlInfoLits_EX = theHIS.FileChlInfo_EX;

                // A new detail object per channel: Unit and ChlDesc are only taken from the file
                // when it supplies them, and otherwise fall back to this channel's numbered default.
                int chan = 0;
                for ( int i = 0 ; i < numAI ; i++ )
                {
                    ModMeDataCfgDtl meDataCfgDtl = new ModMeDataCfgDtl();
                    chan = i + 1;
                    meDataCfgDtl.MeDataCfgId = (int)meDataCfgMain.Id;
                    meDataCfgDtl.HisChlNum = chan;
                    meDataCfgDtl.RlyChlName = HIS_CHAN_DEFCODE.HIS_CHL + chan;

                    // The file's tag is trimmed and stripped of NULs; an empty result becomes
                    // TAG_CHL plus the channel number, e.g. "…2" for channel 2.
                    meDataCfgDtl.Tag = fileChlInfoLits[i].ChlTag.Trim().Replace( "\0" , "" );
                    if ( meDataCfgDtl.Tag.Length == 0 )
                    {
                        meDataCfgDtl.Tag = HIS_CHAN_DEFCODE.TAG_CHL + chan;
                    }

                    meDataCfgDtl.Decimals = ( int )fileChlInfoLits[i].ChlPoint;
                    meDataCfgDtl.AISample = 0;   //此项HIS没有

                    if ( fileChlInfoLits[i].ChlUnit != null )
                    {
                        meDataCfgDtl.Unit = fileChlInfoLits[i].ChlUnit.Trim().Replace("\0","");
                    }
                    if ( meDataCfgDtl.Unit.Length == 0 )
                    {
                        meDataCfgDtl.Unit = HIS_CHAN_DEFCODE.UNIT_CHL + chan;
                    }

                    // HIS ranges are copied as they stand, with no 0..1 default for a zero range
                    // as in the HDA and HDGF versions.
                    meDataCfgDtl.ChlRangeL = ( double )( fileChlInfoLits[i].ChlRangL );
                    meDataCfgDtl.ChlRangeH = ( double )( fileChlInfoLits[i].ChlRangH );

                    if ( fileChlInfoLits_EX[i].ChlDes != null )
                    {
                        meDataCfgDtl.ChlDesc = fileChlInfoLits_EX[i].ChlDes.Trim().Replace("\0","");
                    }
                    if ( meDataCfgDtl.ChlDesc.Length == 0 )
                    {
                        meDataCfgDtl.ChlDesc = HIS_CHAN_DEFCODE.DESC_CHL + chan;
                    }
                    // HIS files provide no user info or on/off texts here, so every channel gets
                    // the numbered defaults.
                    meDataCfgDtl.ChlUserInfo = HIS_CHAN_DEFCODE.USER_CHL + chan;
                    meDataCfgDtl.ChlDescNO = HIS_CHAN_DEFCODE.DESON_CHL + chan;
                    meDataCfgDtl.ChlDescOFF = HIS_CHAN_DEFCODE.DESOFF_CHL + chan;
                    //朝上面都是strings 这边是int
                    meDataCfgDtl.ChlType = 0;
                    //报警状态 此处默认为检测有效
                    meDataCfgDtl.Check = 1;

                    //设定各通道曲线颜色值,其中，颜色值使用color.tosting()转换成数字
                    meDataCfgDtl.ChlColor = col.NextColor.ToArgb().ToString();

                    if ( !Bll.MeterCfg.BllMeDataCfgDtl.Instance().AddNoReturn( HIS_DB.GetSqlConn( meterConfigDBPath ) , meDataCfgDtl ) )
                    {
                        MessageBox.Show( m_Rm.GetString( "MsgAddMeConfigErrorReTry" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                        return false;
                    }
                }

                //全部参数设置成功，启用
                meDataCfgMain.MeterState = (short)Assistant.STATE.ENABLE;
                // The update runs only after every channel row was added, so an ENABLE
                // configuration always has all of its channels.
                if ( !Bll.MeterCfg.BllMeDataCfgMain.Instance().Update( HIS_DB.GetSqlConn( meterConfigDBPath ) , meDataCfgMain ) )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgAddMeConfigErrorReTry" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeConfigInfoError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same disabled-insert, add-details and enable sequence as the HIS version. The interval
        /// comes from the group's LogInterval, the data form from the file header's ItemType, and
        /// the channel count from REC_NUM. The detail rows come from AddDataCfgDtl.
        /// </summary>
        protected bool AddMeDataCfg(string meterConfigDBPath, BasicFile.HDGFFile.HDGF theHDGF, BasicFile.HDGFFile.DataHeader theHDGFHeader, ModMeDataCfgMain meDataCfgMain)
        {
            try
            {
                ZedGraph.ColorSymbolRotator col = new ZedGraph.ColorSymbolRotator();
                //插入仪表配置信息
                meDataCfgMain.Desc = HIS_DB.METER_DB_TEMP_CODE;
                meDataCfgMain.IntervalTime = (int)theHDGFHeader.LogInterval;
                //此处控制历史间隔时间单位显示,HDGF的记录间隔按每ms编码出来的。
                meDataCfgMain.IntervalTimeTypeId = 0;
                // The data form comes from the file header, not from the group, so every group of
                // one file gets the same value.
                meDataCfgMain.DataFormId = (short)theHDGF.FHeader.ItemType;
                meDataCfgMain.NumAI = (short)theHDGFHeader.REC_NUM;
                meDataCfgMain.CollectCycle = (short)1000;
                meDataCfgMain.RefCycle = 1000;
                //不启用
                meDataCfgMain.MeterState = (short)Assistant.STATE.NOT_ENABLE;
                if (!Bll.MeterCfg.BllMeDataCfgMain.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //获取刚插入的记录以便获得其ID值
                meDataCfgMain.Id = (short)(Bll.MeterCfg.BllMeDataCfgMain.Instance().GetMaxID(HIS_DB.GetSqlConn(meterConfigDBPath)));

                //插入通道配置的公共方法
                AddDataCfgDtl(meterConfigDBPath, theHDGF, theHDGFHeader, meDataCfgMain);

                //全部参数设置成功，启用
                meDataCfgMain.MeterState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataCfgMain.Instance().Update(HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeConfigInfoError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }


        /// <summary>
        /// The HDA version has the same structure. Channel texts come from either the plain or the
        /// Unicode header array, depending on each channel's ExType, and a zero range becomes 0..1.
        /// </summary>
        protected bool AddMeDataCfg(string meterConfigDBPath, BasicFile.HDAFile.HDA theHDA, ModMeDataCfgMain meDataCfgMain)
        {
            try
            {
                ZedGraph.ColorSymbolRotator col = new ZedGraph.ColorSymbolRotator();
                //插入仪表配置信息
                meDataCfgMain.Desc = HIS_DB.METER_DB_TEMP_CODE;

                // The interval is taken from the last index block, BlockData[IndexNum-1]; with
                // IndexNum 3 that is BlockData[2]. This needs IndexNum to be at least 1.
                meDataCfgMain.IntervalTime = (int)theHDA.BlockData[(int)theHDA.FileHeader.IndexNum - 1].HISDataInterval;
                //此处控制历史间隔时间单位显示
                meDataCfgMain.IntervalTimeTypeId = 0;

                meDataCfgMain.DataFormId = (short)theHDA.FileHeader.HISDataType;
                meDataCfgMain.NumAI = (short)theHDA.FileHeader.ChNum;
                meDataCfgMain.CollectCycle = (short)1000;
                meDataCfgMain.RefCycle = 1000;

                //不启用
                meDataCfgMain.MeterState = (short)Assistant.STATE.NOT_ENABLE;
                if (!Bll.MeterCfg.BllMeDataCfgMain.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //获取刚插入的记录以便获得其ID值
                meDataCfgMain.Id = (short)(Bll.MeterCfg.BllMeDataCfgMain.Instance().GetMaxID(HIS_DB.GetSqlConn(meterConfigDBPath)));

                //插入仪表参数配置信息
                int numAI = (short)theHDA.FileHeader.ChNum;
                BasicFile.HDAFile.HDAChlInfoHeader[] hdaChlInfoLits = theHDA.FileChlInfoHeader;
                BasicFile.HDAFile.HDAChlInfoHeader_EX[] hdaChlInfoLits_EX = theHDA.FileChlInfoHeader_EX;

                // One detail object is filled and inserted for each channel. Every field is
                // assigned again in each pass before AddNoReturn, so each row carries only its own
                // channel's values.
                ModMeDataCfgDtl meStandardDataCfgDtl = new ModMeDataCfgDtl();
                int chan = 0;
                for (int i = 0; i < numAI; i++)
                {
                    chan = i + 1;
                    meStandardDataCfgDtl.MeDataCfgId = (int)meDataCfgMain.Id;
                    meStandardDataCfgDtl.HisChlNum = chan;
                    meStandardDataCfgDtl.RlyChlName = HIS_CHAN_DEFCODE.HIS_CHL + chan;

                    // Channels without the extension type take their texts from the plain header;
                    // the others take them from the Unicode fields of the _EX array at the same
                    // index.
                    if (hdaChlInfoLits[i].ExType == HDA_HEAD_EXT_TYPE.NOT_EXT)
                    {
                        meStandardDataCfgDtl.Tag = hdaChlInfoLits[i].ChlTag.Trim().Replace("\0","");
                        meStandardDataCfgDtl.Unit = hdaChlInfoLits[i].ChlUnit.Trim().Replace("\0","");
                        meStandardDataCfgDtl.ChlDescNO = hdaChlInfoLits[i].ChlDesOn.Trim().Replace("\0","");
                        meStandardDataCfgDtl.ChlDescOFF = hdaChlInfoLits[i].ChlDesOff.Trim().Replace("\0","");
                    }
                    else
                    {
                        meStandardDataCfgDtl.Tag = hdaChlInfoLits_EX[i].ChlTag_Unicode.Trim().Replace("\0", "");
                        meStandardDataCfgDtl.Unit = hdaChlInfoLits_EX[i].ChlUnit_Unicode.Trim().Replace("\0", "");
                        meStandardDataCfgDtl.ChlDescNO = hdaChlInfoLits_EX[i].ChlDesOn_Unicode.Trim().Replace("\0", "");
                        meStandardDataCfgDtl.ChlDescOFF = hdaChlInfoLits_EX[i].ChlDesOff_Unicode.Trim().Replace("\0", "");
                    }

                    meStandardDataCfgDtl.Decimals = (int)hdaChlInfoLits[i].ChlPoint;
                    meStandardDataCfgDtl.AISample = 0;   //此项HIS没有

                    // A header with both range limits at 0 gets the default range 0..1.
                    if ((hdaChlInfoLits[i].ChlRangeL == 0) && (hdaChlInfoLits[i].ChlRangeH == 0))
                    {
                        meStandardDataCfgDtl.ChlRangeL = 0;
                        meStandardDataCfgDtl.ChlRangeH = 1.0;
                    }
                    else
                    {
                        meStandardDataCfgDtl.ChlRangeL = (double)(hdaChlInfoLits[i].ChlRangeL);
                        meStandardDataCfgDtl.ChlRangeH = (double)(hdaChlInfoLits[i].ChlRangeH);
                    }

                    // HDA channels always get the numbered default description, because no
                    // description is read from the file.
                    meStandardDataCfgDtl.ChlDesc = HIS_CHAN_DEFCODE.DESC_CHL + chan;

                    meStandardDataCfgDtl.ChlUserInfo = HIS_CHAN_DEFCODE.USER_CHL + chan;

                    if (meStandardDataCfgDtl.Tag.Length == 0)
                    {
                        meStandardDataCfgDtl.Tag = HIS_CHAN_DEFCODE.TAG_CHL + chan;
                    }
                    if (meStandardDataCfgDtl.Unit.Length == 0)
                    {
                        meStandardDataCfgDtl.Unit = HIS_CHAN_DEFCODE.UNIT_CHL + chan;
                    }
                    if (meStandardDataCfgDtl.ChlDescNO.Length == 0)
                    {
                        meStandardDataCfgDtl.ChlDescNO = HIS_CHAN_DEFCODE.DESON_CHL + chan;
                    }
                    if (meStandardDataCfgDtl.ChlDescOFF.Length == 0)
                    {
                        meStandardDataCfgDtl.ChlDescOFF = HIS_CHAN_DEFCODE.DESOFF_CHL + chan;
                    }
                    //是否暂时不参与数据查看
                    meStandardDataCfgDtl.ChlType = hdaChlInfoLits[i].ChlType;

                    //报警状态（有效（1）还是忽略（0））
                    meStandardDataCfgDtl.Check = 1;

                    //设定各通道曲线颜色值,其中，颜色值使用color.tosting()转换成数字
                    meStandardDataCfgDtl.ChlColor = col.NextColor.ToArgb().ToString();

                    if (!Bll.MeterCfg.BllMeDataCfgDtl.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterConfigDBPath), meStandardDataCfgDtl))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                //全部参数设置成功，启用
                meDataCfgMain.MeterState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataCfgMain.Instance().Update(HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeConfigInfoError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 添加仪表数据信息并整理相关路径信息,此处添加的均为历史通道相关的表
        /// </summary>
        /// <param name="meterConfigDBPath">仪表配置数据库路径(已经过sqlconn转换)</param>
        /// <param name="theHIS">仪表历史数据文件</param>
        /// <param name="modMeDBInfo">仪表数据库信息</param>
        /// <param name="meDataCfgMain">仪表配置信息</param>
        /// <param name="meDataDtl">输出参数：添加到小数据表的记录</param>
        /// <returns></returns>
        protected bool AddMeData( string meterConfigDBPath , BasicFile.HISFile.HIS theHIS , ModMeDBInfo modMeDBInfo , ModMeDataCfgMain meDataCfgMain, ModMeDataDtl meDataDtl)
        {
            // Inserts the record's main row as NOT_ENABLE, reads its Id as the highest Id, inserts
            // the detail row that points to it, and then switches the main row to ENABLE. The
            // start and end times come from block 0 only. A failure at any step returns false
            // after a message.
            try
            {
                //插入到主表中
                ModMeDataMain standardMeDataMain = new ModMeDataMain();
                // A temporary view gets the fixed record name from resources. Join mode uses the
                // file name after the last slash or backslash.
                if ( this.rdbTemp.Checked == true )
                    standardMeDataMain.RecordName = m_Rm.GetString( "RecordNameTempText" );
                else
                    standardMeDataMain.RecordName = m_FileLocation.Substring( m_FileLocation.LastIndexOfAny(new char[] { '\\', '/' })+1);
                standardMeDataMain.MeDataCfgMainId = meDataCfgMain.Id;
                standardMeDataMain.AllBeginTime = theHIS.BlockData[0].StTime;
                standardMeDataMain.AllEndTime = theHIS.BlockData[0].EndTime;
                standardMeDataMain.GridColor = DEF_MULCURVE_PARA_SETTING.GRID_COLOR;
                standardMeDataMain.BackColor = DEF_MULCURVE_PARA_SETTING.BACK_COLOR;
                standardMeDataMain.XGrid = DEF_MULCURVE_PARA_SETTING.XGRID;
                standardMeDataMain.YGrid = DEF_MULCURVE_PARA_SETTING.YGRID;
                standardMeDataMain.ShowGrid = 1;
                standardMeDataMain.AMState = (short)Assistant.STATE.NOT_ENABLE;
                standardMeDataMain.DelTime = string.Empty;
                standardMeDataMain.ReadChlNum = (int)meDataCfgMain.NumAI;
                if ( !Bll.MeterCfg.BllMeDataMain.Instance().AddNoReturn( HIS_DB.GetSqlConn( meterConfigDBPath ) , standardMeDataMain ) )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgAddMeConfigErrorReTry" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                }

                //获取刚插入的记录以便获得其ID值
                standardMeDataMain.Id = ( Bll.MeterCfg.BllMeDataMain.Instance().GetMaxID( HIS_DB.GetSqlConn( meterConfigDBPath ) ) );


                //插入到小数据表
                meDataDtl.MeDataMainId = (int)standardMeDataMain.Id;
                meDataDtl.FileGetTypeId = 0;  //只有数据源为仪表的方式才用到
                meDataDtl.FileName = m_FileLocation.Remove(0, m_FileLocation.LastIndexOfAny(new char[] { '\\', '/' }) + 1);  //文件名
                // The channel count here is also the column count that CreateMeterDBTbl later
                // gives the data table.
                meDataDtl.HisChanNum = (short)theHIS.FileHeader.ChlNum;

                meDataDtl.BeginTime = theHIS.BlockData[0].StTime;
                meDataDtl.EndTime = theHIS.BlockData[0].EndTime;

                // The detail row records which database file holds its table, and the table name
                // is derived from that file's absolute path.
                meDataDtl.SaveDBInfoId = modMeDBInfo.Id;
                // 从绝对路径/meterdbabs/get'dd'ss-99. 中截取表名 temp
                meDataDtl.TableName = HISCurrFun.GetDBTblName( modMeDBInfo.DBAbsPath );
                //没有添加表之前是disable状态，添加表结束之后更新为idle
                meDataDtl.ADState = (short)Assistant.STATE.ENABLE;
                if ( !Bll.MeterCfg.BllMeDataDtl.Instance().AddNoReturn( HIS_DB.GetSqlConn( meterConfigDBPath ) , meDataDtl ) )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgAddMeConfigErrorReTry" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                }

                //若小数据表插入成功，则修改主表的状态（添加表已经完成）
                standardMeDataMain.AMState = (short)Assistant.STATE.ENABLE;
                if ( !Bll.MeterCfg.BllMeDataMain.Instance().Update( HIS_DB.GetSqlConn( meterConfigDBPath ) , standardMeDataMain ) )
                {
                    MessageBox.Show( m_Rm.GetString( "MsgAddMeConfigErrorReTry" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                    return false;
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeDataError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates the record's end time in the main row first, and then in the detail rows found
        /// by the main Id. The first failure stops with false. The caller passes departTime minus
        /// one log interval (LogInterval × GetBaseTimeUnit milliseconds), so the stored end is the
        /// time of the last row written rather than of the next slot.
        /// </summary>
        protected bool UpdateMeDataHDGF(string meterConfigDBPath, ModMeDataDtl meDataDtl, DateTime dataRecTime)
        {
            if (!Bll.MeterCfg.BllMeDataMain.Instance().updateEndTime(HIS_DB.GetSqlConn(meterConfigDBPath), meDataDtl.MeDataMainId, dataRecTime, Assistant.STATE.ENABLE))
            {
                return false;
            }
            else if (!Bll.MeterCfg.BllMeDataDtl.Instance().updateEndTimeByMeDataMainId(HIS_DB.GetSqlConn(meterConfigDBPath), meDataDtl.MeDataMainId, dataRecTime, Assistant.STATE.ENABLE))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// HDGF version, called once per new configuration. The record name comes from
        /// meDataDtl.FileName when it is set. The begin time is the group's departTime and the end
        /// time the group's EndTime. The detail row stays NOT_ENABLE until the caller has created
        /// its table.
        /// </summary>
        protected bool AddMeData(string meterConfigDBPath, BasicFile.HDGFFile.DataHeader theHDGFHeader, ModMeDBInfo modMeDBInfo,
    ModMeDataCfgMain meDataCfgMain, ModMeDataDtl meDataDtl, DateTime dataRecTime)
        {
            try
            {
                //插入到主表中
                ModMeDataMain meDataMain = new ModMeDataMain();
                // With an empty FileName, the name follows the same rule as the HIS and HDA
                // versions: the fixed text in temporary mode, otherwise the file name.
                if (meDataDtl.FileName.Length == 0)
                {
                    if (this.rdbTemp.Checked == true)
                    {
                        meDataMain.RecordName = m_Rm.GetString("RecordNameTempText");
                    }
                    else
                    {
                        meDataMain.RecordName = m_FileLocation.Substring(m_FileLocation.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    }
                }
                else
                {
                    meDataMain.RecordName = meDataDtl.FileName;
                }
                
                meDataMain.MeDataCfgMainId = meDataCfgMain.Id;
                //要保持切换的页面数据一致性（HistricalTrendFocus函数中使用了_DataProcess.HisReportPara.TimeSpan = DatabaseProcess.DbProcess.m_MeData.AllEndTime - DatabaseProcess.DbProcess.m_MeData.AllBeginTime;）
                meDataMain.AllBeginTime = dataRecTime;
                //截止时间是通道最后一个log点的时间，目前精度到0.000001s，即1us
                meDataMain.AllEndTime = theHDGFHeader.EndTime;
                meDataMain.GridColor = DEF_MULCURVE_PARA_SETTING.GRID_COLOR;
                meDataMain.BackColor = DEF_MULCURVE_PARA_SETTING.BACK_COLOR;
                meDataMain.XGrid = DEF_MULCURVE_PARA_SETTING.XGRID;
                meDataMain.YGrid = DEF_MULCURVE_PARA_SETTING.YGRID;
                meDataMain.ShowGrid = 1;
                meDataMain.AMState = (short)Assistant.STATE.NOT_ENABLE;
                meDataMain.DelTime = string.Empty;
                meDataMain.ReadChlNum = (int)meDataCfgMain.NumAI;
                if (!Bll.MeterCfg.BllMeDataMain.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterConfigDBPath), meDataMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //获取刚插入的记录以便获得其ID值
                meDataMain.Id = (Bll.MeterCfg.BllMeDataMain.Instance().GetMaxID(HIS_DB.GetSqlConn(meterConfigDBPath)));


                //插入到小数据表
                meDataDtl.MeDataMainId = (int)meDataMain.Id;
                //只有数据源为仪表的方式才用到
                meDataDtl.FileGetTypeId = 0;
                
                //文件名
                if (meDataDtl.FileName.Length == 0)
                {
                    meDataDtl.FileName = m_FileLocation.Remove(0, m_FileLocation.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                }
                // HisChanNum comes from the configuration's NumAI, which is the group's REC_NUM,
                // so the table gets one column per channel of the group.
                meDataDtl.HisChanNum = meDataCfgMain.NumAI;

                meDataDtl.BeginTime = dataRecTime;
                meDataDtl.EndTime = theHDGFHeader.EndTime;

                meDataDtl.SaveDBInfoId = modMeDBInfo.Id;
                // 从绝对路径/meterdbabs/get'dd'ss-99. 中截取表名 temp
                meDataDtl.TableName = HISCurrFun.GetDBTblName(modMeDBInfo.DBAbsPath);
                //没有添加表之前是表结构未启用状态，添加表结束之后更新为表结构启用
                meDataDtl.ADState = (short)Assistant.STATE.NOT_ENABLE;
                if (!Bll.MeterCfg.BllMeDataDtl.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterConfigDBPath), meDataDtl))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //若小数据表插入成功，则修改主表的状态（启用表结构）
                meDataMain.AMState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataMain.Instance().Update(HIS_DB.GetSqlConn(meterConfigDBPath), meDataMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeDataError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// HDA version of the same main-row, detail-row and enable sequence. The times come from
        /// the file header, so they span all index blocks.
        /// </summary>
        protected bool AddMeData( string meterConfigDBPath , BasicFile.HDAFile.HDA theHDA , ModMeDBInfo modMeDBInfo , ModMeDataCfgMain meDataCfgMain , ModMeDataDtl meDataDtl )
        {
            try
            {
                //插入到主表中
                ModMeDataMain standardMeDataMain = new ModMeDataMain();
                if (this.rdbTemp.Checked == true)
                    standardMeDataMain.RecordName = m_Rm.GetString("RecordNameTempText");
                else
                    standardMeDataMain.RecordName = m_FileLocation.Substring(m_FileLocation.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                standardMeDataMain.MeDataCfgMainId = meDataCfgMain.Id;
                standardMeDataMain.AllBeginTime = theHDA.FileHeader.StartTime;
                standardMeDataMain.AllEndTime = theHDA.FileHeader.EndTime;
                standardMeDataMain.GridColor = DEF_MULCURVE_PARA_SETTING.GRID_COLOR;
                standardMeDataMain.BackColor = DEF_MULCURVE_PARA_SETTING.BACK_COLOR;
                standardMeDataMain.XGrid = DEF_MULCURVE_PARA_SETTING.XGRID;
                standardMeDataMain.YGrid = DEF_MULCURVE_PARA_SETTING.YGRID;
                standardMeDataMain.ShowGrid = 1;
                standardMeDataMain.AMState = (short)Assistant.STATE.NOT_ENABLE;
                standardMeDataMain.DelTime = string.Empty;
                standardMeDataMain.ReadChlNum = (int)meDataCfgMain.NumAI;
                if (!Bll.MeterCfg.BllMeDataMain.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterConfigDBPath), standardMeDataMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //获取刚插入的记录以便获得其ID值
                standardMeDataMain.Id = (Bll.MeterCfg.BllMeDataMain.Instance().GetMaxID(HIS_DB.GetSqlConn(meterConfigDBPath)));


                //插入到小数据表
                meDataDtl.MeDataMainId = (int)standardMeDataMain.Id;
                meDataDtl.FileGetTypeId = 0;  //只有数据源为仪表的方式才用到
                meDataDtl.FileName = m_FileLocation.Remove(0, m_FileLocation.LastIndexOfAny(new char[] { '\\', '/' }) + 1);  //文件名
                meDataDtl.HisChanNum = (short)theHDA.FileHeader.ChNum;

                meDataDtl.BeginTime = theHDA.FileHeader.StartTime;
                meDataDtl.EndTime = theHDA.FileHeader.EndTime;

                meDataDtl.SaveDBInfoId = modMeDBInfo.Id;
                // 从绝对路径/meterdbabs/get'dd'ss-99. 中截取表名 temp
                meDataDtl.TableName = HISCurrFun.GetDBTblName(modMeDBInfo.DBAbsPath);
                //没有添加表之前是disable状态，添加表结束之后更新为idle
                meDataDtl.ADState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataDtl.Instance().AddNoReturn(HIS_DB.GetSqlConn(meterConfigDBPath), meDataDtl))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //若小数据表插入成功，则修改主表的状态（添加表已经完成）
                standardMeDataMain.AMState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataMain.Instance().Update(HIS_DB.GetSqlConn(meterConfigDBPath), standardMeDataMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch 
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeDataError"), m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 初始化临时查看工程和临时查看仪表
        /// </summary>
        protected bool InitProjectTemp( ref string tempProPath , ref string meterPath )
        {
            //若不存在临时查看工程存放目录，则创建之（永久保存）
            if ( !Directory.Exists( m_AppPara.DefProjectTempPath ) )
            {
                // The parent folder of temporary projects is created once and kept. Only the
                // project folder inside it belongs to a single run.
                Directory.CreateDirectory( m_AppPara.DefProjectTempPath );
            }
            // AddProjectMain fills this entity with the name, key and paths it inserts.
            ModProjectMain modProMain = new ModProjectMain();
            //添加临时工程
            if ( !AddProjectTemp( modProMain , ref tempProPath , ref meterPath ) )
            {
                // On failure the project folder that this run created is removed with what was
                // written into it, and the file is not converted.
                if ( Directory.Exists( tempProPath ) )
                {
                    Directory.Delete( tempProPath , true );
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 添加仪表临时工程
        /// </summary>
        /// <param name="modProMain">工程的实体信息</param>
        /// <param name="tempProPath">操作完毕后临时查看工程的路径</param>
        /// <param name="meterPath">操作完毕后临时查看仪表的路径</param>
        /// <returns></returns>
        protected bool AddProjectTemp( ModProjectMain modProMain , ref string tempProPath , ref string meterPath )
        {
            // Order: the project rows and files come first, then the meter folder derived from the
            // project path, then the meter database entry, and finally the project's state is set
            // to TEMP_PR0. The meter folder must not exist yet; if it does, the method fails
            // instead of reusing it.
            int iProMainId_HIS = 0;
            int iProMainId_Pro = 0;
            //插入工程记录
            if ( !AddProjectMain( modProMain , ref iProMainId_HIS , ref iProMainId_Pro , ref tempProPath ) )
            {
                return false;
            }

            //根据工程路径，获取仪表数据库绝对路径
            string meterDiscPath = string.Empty;
            // GetProjectDBPath returns both an absolute and a relative meter path. The absolute
            // one goes back to the caller by ref.
            if ( !HISCurrFun.GetProjectDBPath( tempProPath , ref meterPath , ref meterDiscPath ) )
            {
                MessageBox.Show( m_Rm.GetString( "MsgCreateProjectDBPath" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                return false;
            }
            //若不存在则创建
            if ( !Directory.Exists( meterPath ) )
            {
                Directory.CreateDirectory( meterPath );
            }
            else
            {
                MessageBox.Show( m_Rm.GetString( "MsgCreateProjectDBPath" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                return false;
            }

            //添加仪表数据库信息（插入的仪表是临时查看仪表）
            if ( !AddProjectDB( iProMainId_Pro , tempProPath + HIS_DB.PROJECT_CONFIG_PATH , meterPath , meterDiscPath ) )
            {
                MessageBox.Show( m_Rm.GetString( "MsgCreateProjectDBPath" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                return false;
            }
            
            // The project row inserted earlier is marked as a temporary project in the project's
            // own config database.
            Bll.ProjectCfg.BllProjectMain.Instance().UpdateStateById( HIS_DB.GetSqlConn( tempProPath + HIS_DB.PROJECT_CONFIG_PATH) , iProMainId_Pro , Assistant.STATE.TEMP_PR0 );

            return true;
        }

        /// <summary>
        /// 添加工程信息
        /// </summary>
        /// <param name="modProMain">工程的实体,作为输出参数，将相关的值传到外部使用</param>
        /// <param name="iProMainId_HIS">存储工程的id,保存到主配置表中的Id</param>
        /// <param name="iProMainId_Pro">存储工程的id,保存到project表中的Id</param>
        /// <returns></returns>
        protected bool AddProjectMain( ModProjectMain modProMain , ref int iProMainId_HIS , ref int iProMainId_Pro , ref string tempProPath)
        {
            //从相对路径中获取临时工程的绝对路径和临时仪表的绝对路径 （/pro/tempxx）
            if ( !HISCurrFun.GetTempProjectPath( m_AppPara.DefProjectTempPath , ref tempProPath ) )
            {
                MessageBox.Show( m_Rm.GetString( "MsgProPathError" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                // The path names a folder that was there before, which is not this run's to remove.
                tempProPath = string.Empty;
                return false;
            }

            //若工程目录不存在则创建之，若存在则表示已经存在了临时查看工程
            if ( !Directory.Exists( tempProPath ) )
            {
                Directory.CreateDirectory( tempProPath );
            }
            else
            {
                MessageBox.Show( m_Rm.GetString( "MsgProPathError" ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                tempProPath = string.Empty;
                return false;
            }

            //临时查看工程的工程文件 draft.prshm
            string shmAbsPath = tempProPath + HIS_DB.SHM_PROJECT_TEMP_PATH;
            //临时查看工程的配置库 prshm
            string configAbsPath = tempProPath + HIS_DB.PROJECT_CONFIG_PATH;

            if ( File.Exists( shmAbsPath ) )
            {
                MessageBox.Show( m_Rm.GetString( "MsgFileExist" ).Replace(KEY_HIS.ADAPTER_REPLACE, shmAbsPath ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                return false;
            }
            else if ( File.Exists( configAbsPath ) )
            {
                MessageBox.Show( m_Rm.GetString( "MsgFileExist" ).Replace(KEY_HIS.ADAPTER_REPLACE, configAbsPath ) , m_Rm.GetString( "MsgAbout" ) , MessageBoxButtons.OK , MessageBoxIcon.Error );
                return false;
            }
            else
            {
                //往工程表的信息（draftproject shm方便操作）添加临时工程记录
                modProMain.ProName = tempProPath.Substring( tempProPath.LastIndexOf( "\\" ) + 1 );
                // The name is the last segment after a backslash, e.g. "…\pro\temp3" gives
                // "temp3". Both times are the same formatted clock reading.
                modProMain.CreateTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" );
                modProMain.ModifyTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" );
                modProMain.ShmKey = CharDeal.GenerateCheckCode( KEY_HIS.RANDOM_PROJECT_LENGTH );
                modProMain.State = Assistant.STATE.TEMP_PR0;
                modProMain.ShmPath = tempProPath;

                //生成工程配置库文件
                HISCurrFun.CreatXmlFile( modProMain.ProName , modProMain.ShmKey , shmAbsPath , modProMain.CreateTime , modProMain.ModifyTime );

                //复制工程配置数据库模板并重命名的方法
                HISCurrFun.CopyProConfigDBToFile( configAbsPath , true );

                //在config.shm(模板主配置库)插入工程数据（无意义），获取插入后的主键值（会记录）
                Bll.ProjectCfg.BllProjectMain.Instance().AddNoReturn( HIS_DB.GetSqlConn( configAbsPath ) , modProMain );

                // Only temporary mode registers the project in the global history database and
                // reads its Id back as the highest Id. In join mode iProMainId_Pro stays 0.
                if ( this.rdbTemp.Checked == true )
                {
                    //在Project（仪表组配置包含的库）中插入临时工程的数据，获取插入的主键
                    if (Bll.ProjectCfg.BllProjectMain.Instance().AddNoReturn(HIS_DB.GetHisSqlConn(), modProMain))
                    {
                        iProMainId_Pro = Bll.ProjectCfg.BllProjectMain.Instance().GetMaxId(HIS_DB.GetHisSqlConn());
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 添加仪表数据库信息
        /// </summary>
        /// <param name="iProMainId_Pro">临时工程的Id</param>
        /// <param name="proConfigDBPath">临时工程配置库的路径</param>
        /// <param name="meterPath">临时仪表数据库文件的绝对路径，内部需要处理</param>
        /// <param name="meterDiscPath">临时仪表数据库文件的相对路径</param>
        /// <returns></returns>
        protected bool AddProjectDB( int iProMainId_Pro , string proConfigDBPath , string meterPath , string meterDiscPath )
        {
            // Registers the meter database in the project's config database, writes the meter's
            // descriptor file with a new random key, and copies the meter config template into the
            // meter folder. Any exception returns false without a message; AddProjectTemp shows
            // one.
            try
            {
                //在临时查看工程的配置库中插入一个仪表数据库信息
                ModProjectDB modProjectDB = new ModProjectDB();
                modProjectDB.ProjectMainId = iProMainId_Pro;
                // DBName is the part after the first backslash. With no backslash, IndexOf gives
                // -1, and the whole relative path is kept.
                modProjectDB.DBName = meterDiscPath.Substring( meterDiscPath.IndexOf( "\\" ) + 1 );
                modProjectDB.DBDiscPath = meterDiscPath + HIS_DB.METER_CONFIG_PATH;
                modProjectDB.DBAbsPath = meterPath + HIS_DB.METER_CONFIG_PATH;            
                modProjectDB.DBKey = CharDeal.GenerateCheckCode( KEY_HIS.RANDOM_METER_LENGTH );
                modProjectDB.DBType = 1;
                modProjectDB.CreateTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" );
                modProjectDB.DBCreateTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" );
                modProjectDB.ModifyTime = DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss" );
                modProjectDB.DBState = (short)Assistant.STATE.ENABLE;
                Bll.ProjectCfg.BllProjectDB.Instance().Add( HIS_DB.GetSqlConn( proConfigDBPath ) , modProjectDB );

                HISCurrFun.CreatXmlFile( modProjectDB.DBKey , meterPath + HIS_DB.DEF_SHJ_METER_PATH , modProjectDB.CreateTime , modProjectDB.ModifyTime );
                HISCurrFun.CopyMeterConfigToFile( meterPath + HIS_DB.METER_CONFIG_PATH , true );
                            
            }
            catch ( Exception ex )
            {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// 关闭窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click( object sender , EventArgs e )
        {
            // CloseWindow removes the FormClosed handler before Close runs, so the cleanup runs
            // only once.
            CloseWindow();
            this.Close();
        }

        /// <summary>
        /// Restores the main window after a conversion. It asks the worker to stop, opens the new
        /// temporary project when one was made, resets this form's controls and counters, refreshes
        /// the file views, and disposes the form unless it is shown modally.
        /// </summary>
        public void CloseWindow()
        {
            try
            {
                // The main window's curve and data views are disposed before a project is opened
                // again. They are shown again after OpenPro2 when a curve view exists.
                if ( m_Main._Curve != null )
                {
                    m_Main._Curve.Dispose();
                    m_Main._Data.Dispose();
                }
                //停止线程
                if ( backgroundWorker1.IsBusy == true )
                {
                    // CancelAsync only sets the flag. The copy loops stop at their next check.
                    backgroundWorker1.CancelAsync();
                }
                // After a temporary conversion the project list is reloaded, and the newest entry,
                // which is the last item, is selected and opened. At a start with a file the start
                // page is not shown yet: MainForm.OpenFile opens it then, while boolTempPro stays set.
                if ( rdbTemp.Checked == true && boolbtnNext == true && MainForm.IsDoubleClikFile )
                    m_Main.boolTempPro = true;
                else if ( rdbTemp.Checked == true && boolbtnNext == true )
                {
                    m_Main.boolTempPro = true;
                    m_Main._FirstForm.GetListViewData();
                    // The project list is reloaded, so the last item is the newest project; it is
                    // selected and given image 0 before OpenPro2 opens it.
                    if ( m_Main._FirstForm.listViewMain.Items.Count > 0 )
                    {
                        m_Main._FirstForm.listViewMain.Items[m_Main._FirstForm.listViewMain.Items.Count - 1].Selected = true;
                        m_Main._FirstForm.listViewMain.Items[m_Main._FirstForm.listViewMain.Items.Count - 1].ImageIndex = 0;
                    }
                    m_Main._FirstForm.OpenPro2();
                    if ( m_Main._Curve != null )
                    {
                        m_Main._Curve.Show();
                        m_Main._Data.DockHandler.Activate();
                    }
                    boolbtnNext = false;
                    m_Main.boolTempPro = false;
                }
                
                //关闭时进行按钮和标志量初始化
                btnNext.Enabled = false;
                btnBrowse.Enabled = false;
                rdbJoin.Checked = false;
                rdbTemp.Checked = false;
                btnSelect.Enabled = true;
                rdbJoin.Enabled = true;
                rdbTemp.Enabled = true;
                //全局变量初始化
                m_iData = 0;
                m_TheHDA = null;
                m_CountData = 0;
                //listviewdata更新
                if ( m_Main._FirstForm.m_instru._SingelFileInfo != null )
                {
                    m_Main._FirstForm.m_instru._SingelFileInfo.ChCfgListView.Items.Clear();
                    m_Main._FirstForm.m_instru._SingelFileInfo.GetFileListView();
                }
                if ( m_Main._FirstForm.m_instru._FileInfo != null )
                {
                    m_Main._FirstForm.m_instru._FileInfo.GetFileListView( Assistant.STATE.ENABLE , false , DateTime.Now , DateTime.Now,string.Empty );
                    m_Main._FirstForm.m_instru._FileInfo.ChCfgListView.Items.Clear();
                }
                // The main window was disabled in Load and is made usable again.
                m_Main.WindowState = FormWindowState.Maximized;
                m_Main.Enabled = true;
                m_Main.ControlBox = true;
                m_Main.Show();
                m_Main._FirstForm.m_form1 = null;
                
                // The form disposes itself at the end of closing, and the main form's reference to
                // it is cleared just before. A modal one (a drop on the start page) is only closed,
                // without running this again: under Mono its FormClosed enables again the windows
                // that ShowDialog disabled.
                FormClosed -= FrmDropForm1_FormClosed;
                if ( !Modal )
                    Dispose( true );
            }
            catch
            {
                // Whatever step failed, the main window is enabled again and the form is disposed,
                // so the application is not left locked.
                m_Main.Show();
                m_Main.Enabled = true;
                m_Main._FirstForm.m_form1 = null;
                Dispose( true );
            }
        }

        /// <summary>
        /// 开启线程处理对应的后台工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork( object sender , DoWorkEventArgs e )
        {
            // Chooses the copy routine by the upper-cased m_FileType. An HDA-named HDGF file has
            // already been relabelled by DealwithFile. An unmatched type does nothing, and the run
            // completes normally.
            if ( backgroundWorker1.CancellationPending == true )
            {
                e.Cancel = true;
            }
            else if ( m_FileType.ToUpper() == FILE_BACK.HDA )
            {
                invokeThreadInsertHDAData( backgroundWorker1 , e );
            }
            else if ( m_FileType.ToUpper() == FILE_BACK.HDGF)
            {
                invokeThreadInsertHDGFData( backgroundWorker1 , e );

            }
            else if ( m_FileType.ToUpper() == FILE_BACK.HIS )
            {
                invokeThreadInsertHISData( backgroundWorker1 , e );
            }
        }

        private void backgroundWorker1_ProgressChanged( object sender , ProgressChangedEventArgs e )
        {
            // The HIS and HDA copies report a row count; the label turns it into a whole
            // percentage, e.g. 250 of 1000 gives 25%. When the bar reaches its maximum, the label
            // shows the success text and only Close stays enabled.
            progressBar1.Value = e.ProgressPercentage;
            this.lbPercent.Text = (e.ProgressPercentage * 100/ this.progressBar1.Maximum).ToString() + "%";
            if ( progressBar1.Value == progressBar1.Maximum )
            {
                this.lbPercent.Text = m_Rm.GetString( "MsgSuc" );
                btnClose.Enabled = true;
                btncancels.Enabled = false;
            }
        }

        private void backgroundWorker1_RunWorkerCompleted( object sender , RunWorkerCompletedEventArgs e )
        {
            if ( e.Error != null )
            {
                MessageBox.Show(e.Error.Message, m_Rm.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Disposing on error or cancel also runs the FormClosed path only if Close is
                // raised. Here the form is disposed directly, and the main window that Load
                // disabled is enabled again, as 取消 does.
                this.Dispose();
                m_Main.Enabled = true;
            }
            else if ( e.Cancelled == true )
            {
                // A cancelled run only disposes the form. A run that completed normally leaves the
                // form open for the user to close.
                this.Dispose();
            }
        }

        private void rdbTemp_CheckedChanged( object sender , EventArgs e )
        {
            // The handler runs on both tick and untick, so it acts only when rdbTemp becomes
            // checked. It resets the copy counters for a new run.
            if ( rdbTemp.Checked == true )
            {
                btnBrowse.Enabled = false;
                btnNext.Enabled = true;
                m_iData = 0;
                m_TheHDA = null;
                m_CountData = 0;
            }
        }

        private void rdbJoin_CheckedChanged( object sender , EventArgs e )
        {
            if ( rdbJoin.Checked == true )
            {
                // Join mode hides this form and shows the second wizard form modally. ShowDialog
                // blocks until that form closes. An existing second form is reused unless it has
                // been disposed.
                btnBrowse.Enabled = true;
                btnNext.Enabled = false;
                m_iData = 0;
                m_TheHDA = null;
                m_CountData = 0;
                if ( m_Drop2 == null || m_Drop2.IsDisposed == true )
                {
                    m_Drop2 = new FrmDropForms2(m_Main, this);
                }

                this.Visible = false;
                m_Drop2.TopMost = true;
                m_Drop2.ShowDialog();
            }
        }

        private void btnBrowse_Click( object sender , EventArgs e )
        {
        }

        private void btncancels_Click( object sender , EventArgs e )
        {
            // The main window is enabled even when the user answers No. A Yes answer stops the
            // copy, deletes the newest record or project, and disposes the form.
            DialogResult boolBrePro = MessageBox.Show(m_Rm.GetString("MsgCancel1"), m_Rm.GetString("MsgTip"), 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if ( boolBrePro == DialogResult.No )
            {
                m_Main.Enabled = true;
                return;
            }
            else
            {
                // The worker is stopped and waited for before its records are deleted and the form
                // is disposed: a HIS or HDA copy stops at its next record, an HDGF copy runs to its end.
                if ( backgroundWorker1.IsBusy == true )
                {
                    backgroundWorker1.CancelAsync();
                }
                // The form is disposed below, not by RunWorkerCompleted inside the wait, where
                // Mono would not end a modal wizard's ShowDialog.
                backgroundWorker1.RunWorkerCompleted -= backgroundWorker1_RunWorkerCompleted;
                while ( backgroundWorker1.IsBusy )
                {
                    Application.DoEvents();
                }
                //临时数据处理
                if ( rdbJoin.Checked == true )
                {
                    // The newest main record is taken to be the one this run added, and it is
                    // deleted by that highest Id.
                    int maxId = Bll.MeterCfg.BllMeDataMain.Instance().GetMaxID( string.Format( "{0}{1}{2}", HIS_DB.ACCESS_DB_DEFCONN, MeterPath, HIS_DB.METER_CONFIG_PATH ) );
                    Bll.MeterCfg.BllMeDataMain.Instance().Delete( string.Format( "{0}{1}{2}", HIS_DB.ACCESS_DB_DEFCONN , MeterPath , HIS_DB.METER_CONFIG_PATH ) , maxId);
                }
                else
                {
                    if ( rdbTemp.Checked == true )
                    {
                        // In temporary mode the newest entry in the global project table is
                        // deleted, found by the highest Id.
                        int maxId = Bll.ProjectCfg.BllProjectMain.Instance().GetMaxId( HIS_DB.GetHisSqlConn() );
                        Bll.ProjectCfg.BllProjectMain.Instance().Delete( HIS_DB.GetHisSqlConn() , maxId );
                    }
                }

                btnNext.Enabled = false;
                btnBrowse.Enabled = false;
                rdbJoin.Checked = false;
                rdbTemp.Checked = false;
                //线程处理清空
                m_iData = 0;
                m_TheHDA = null;
                m_TheHDGF = null;
                m_CountData = 0;

                // The form is disposed here, after the worker has stopped, and a full collection
                // follows.
                Dispose( true );
                GC.Collect();

                m_Main.Enabled = true;
                m_Main.ControlBox = true;
                m_Main.Show();
            }

        }

        /// <summary>
        /// 关闭页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDropForm1_FormClosed( object sender , FormClosedEventArgs e )
        {
            // Runs the same cleanup as the Close button when the form is closed some other way.
            CloseWindow();
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click( object sender , EventArgs e )
        {
            //选择指定的文件进行转换 
            OFDlgInput.Filter = m_Rm.GetString( "TxtOFDlgInput" );
            OFDlgInput.Title = m_Rm.GetString( "TxtOFDlgInput2" );
            //清空文件
            OFDlgInput.FileName = "";

            if ( OFDlgInput.ShowDialog() == DialogResult.OK )
            {
                //选择指定的文件进行转换 
                string strFileName = OFDlgInput.FileName;
                // The type is everything from the last dot on, including the dot. Example:
                // "D:\a\run.his" gives ".his", which DealwithFile compares in upper case.
                string strFileType = strFileName.Substring( strFileName.LastIndexOf( "." ) );
                this.m_FileLocation = strFileName;
                this.m_FileType = strFileType;
                this.tbFile.Text = m_FileLocation;
            }
        }

        private void FrmDropForm1_Load( object sender , EventArgs e )
        {
            // The main window stays disabled while the wizard is open. Every close, cancel or
            // error path enables it again.
            m_Main.Enabled = false;
        }

        protected override void Dispose( bool disposing )
        {
            // The designer's components are disposed before the base form's own resources.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void FrmDropForm1_MouseMove( object sender , MouseEventArgs e )
        {
        }
    }
}
