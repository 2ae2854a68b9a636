/*
 * Imports a list of dropped history data files, one at a time, into meter configuration and
 * history databases. A two-second timer calls ParseFileNext when neither backgroundWorker1 nor an
 * earlier file is running. ParseFileNext steps m_FileIndex and picks a handler by extension and,
 * for HDA files, by the first four bytes. Each handler writes configuration rows through the Bll
 * singletons, creates a data table and opens the static ADODB connection and recordset. The
 * background worker then inserts HIS and HDA records, while HDGF pages are inserted inline.
 * b_Running is set before a file starts and cleared by the completion and failure paths that reset
 * it.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using ADODB;

using WeifenLuo.WinFormsUI.Docking;

using BasicFile.HDGFFile;
using Model.DB.MeterCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmDropFiles : DockContent
    {
        #region 成员变量

        // 主窗口
        public MainForm m_Main = null;

        /// <summary>
        /// Every window text and message box string is looked up here by key, using the resources
        /// of the FrmDropFiles type; GetString gives null for a key that is not present.
        /// </summary>
        private System.Resources.ResourceManager m_Rm = null;

        /// <summary>
        /// Taken from the main form's g_AppPara in the constructor; only DefProjectTempPath is read
        /// from it, by the temporary-project helpers.
        /// </summary>
        private Model.DB.AppPara m_AppPara = null;

        // 当前文件路径
        public string m_FileLocation = string.Empty;

        // 文件类型
        public string m_FileType = string.Empty;

        /// <summary>
        /// The constructor replaces this with the caller's list reference, so the form works on
        /// that same list object; files are visited in list order through the 1-based m_FileIndex.
        /// </summary>
        public List<string> m_ListFilePath = new List<string>();

        // 子窗口
        public FrmDropFilesPro m_DropPro = null;

        // 临时工程的参数信息
        public float m_SavePlan = 0;

        /// <summary>
        /// Parsed HDA file handed from DealwithHDAFile to invokeThreadInsertHDAData, which reads
        /// its header, index table and blocks on the worker thread.
        /// </summary>
        private BasicFile.HDAFile.HDA m_TheHDA = null;

        /// <summary>
        /// Parsed HIS file handed from DealwithHISFile to invokeThreadInsertHISData; only
        /// BlockData[0] is read by the insert loop.
        /// </summary>
        private BasicFile.HISFile.HIS m_TheHIS = null;

        /// <summary>
        /// Set for each HDGF page before its inserts run and cleared once the last page of the
        /// batch of pages is counted.
        /// </summary>
        private BasicFile.HDGFFile.HDGF m_TheHDGF = null;

        /// <summary>
        /// Detail record of the table currently being filled; OpenADODB reads its TableName, so
        /// every handler assigns it before calling InitDbConnAndPara.
        /// </summary>
        private Model.DB.MeterCfg.ModMeDataDtl m_MeDataDtl = null;

        /// <summary>
        /// Position of the worker inside the current file: the record index for HIS, the block
        /// index for HDA.
        /// </summary>
        private uint m_iData = 0;//为仪表数据使用

        /// <summary>
        /// Running count of HDA records inserted across all blocks; it is what the worker reports
        /// as progress, so the bar tracks records rather than blocks.
        /// </summary>
        private int m_CountData = 0;//为流程图数据使用

        //批量导入流程图文件
        private bool boolbtnNext = false;
        /// <summary>
        /// 1-based number of the file being processed, 0 before the first tick; ParseFileNext
        /// increments it before use, so file k is read from m_ListFilePath[k - 1].
        /// </summary>
        private int m_FileIndex = 0;
        /// <summary>
        /// Becomes true only once ParseFileNext has stepped one past the end: with 3 files the
        /// index goes 1, 2, 3 and then 4 &gt; 3. With an empty list the first tick already makes it
        /// true. Until then, closing asks for confirmation.
        /// </summary>
        private bool b_AllComplete { get { return m_FileIndex > m_ListFilePath.Count; } }//所有文件已导入完成 无需提示

        /// <summary>
        /// Set by TimeNext_Tick just before ParseFileNext runs; while it stays true every tick does
        /// nothing, so only one file is handled at a time.
        /// </summary>
        private bool b_Running = false;//正在执行转存
        /// <summary>
        /// Filled from outside this class; ParseFileNext passes both to the handlers, and MeterPath
        /// is the meter root that is combined with METER_CONFIG_PATH to reach the meter
        /// configuration database.
        /// </summary>
        public string ProPath = string.Empty;
        public string MeterPath = string.Empty;
        /// <summary>
        /// Lets the HDGF handler add the temporary meter only once for the lifetime of this form,
        /// even across several pages and files.
        /// </summary>
        private bool IsInsert = false;

        // ADODB
        private static ADODB.Connection m_Cn = null;
        /// <summary>
        /// Static, like m_Cn, so one recordset is shared per process; OpenADODB replaces both for
        /// each table, and CloseADODB closes them after that table's inserts.
        /// </summary>
        private static ADODB.Recordset m_Rs = null;
        /// <summary>
        /// Insert parameters for the current table: Id 0 marks that nothing has been inserted yet,
        /// ChanCount sizes the column-name array and ArrayDecimals holds per-channel decimal
        /// places. InitDbConnAndPara replaces it for every table.
        /// </summary>
        private static Model.DB.DataSave m_DataSave = null;
        #endregion


        #region 构造函数

        /// <summary>
        /// mainFrom must not be null, because the constructor reads its g_AppPara straight away.
        /// </summary>
        public FrmDropFiles(List<string> listFilePath, MainForm mainFrom)
        {
            // Must run before LoadResource, which writes the texts of the controls created here.
            InitializeComponent();

            this.m_Main = mainFrom;

            m_Rm = new System.Resources.ResourceManager(typeof(FrmDropFiles));

            m_AppPara = m_Main.g_AppPara;

            // The list is not read here; the first read happens on the first timer tick after
            // btnNext is clicked.
            this.m_ListFilePath = listFilePath;

            LoadResource();
        }

        #endregion

       
        //多语言
        public void LoadResource()
        {
            // Replaces the designer texts with localized ones; lblImportState and lbPercent are
            // not set here and get their texts later from code.
            this.Text = m_Rm.GetString("MainText");
            this.gbxDataSwitchType.Text = m_Rm.GetString("GbxDataSwitchTypeText");
            this.rdbJoin.Text = m_Rm.GetString("RdbJoinText");
            this.rdbTemp.Text = m_Rm.GetString("RdbTempText");
            this.gbxFileLocation.Text = m_Rm.GetString("GbxFileLocationText");
            this.btnNext.Text = m_Rm.GetString("BtnNextText");
            this.btncancels.Text = m_Rm.GetString("BtnCancelText");
            this.btnClose.Text = m_Rm.GetString("btnClose");
            this.lbRevert.Text = m_Rm.GetString("lbRevert");
            this.groupBox1.Text = m_Rm.GetString("groupBox1");
        }

        #region 事件响应函数

        /// <summary>
        /// Starts the batch. boolbtnNext records that an import was started, which CloseWindow
        /// checks before it reopens the temporary project. The close button is enabled so the user
        /// can stop between files.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                this.boolbtnNext = true;
                this.btnNext.Enabled = false;
                this.lbPercent.Text = "";
                this.lbPercent.Visible = true;
                btnClose.Enabled = true ;
                this.btncancels.Enabled = false;
                TimeNext.Enabled = true;
                TimeNext.Start();
                // Runs the first tick at once, so the first file starts without waiting the 2000
                // ms timer interval.
                TimeNext_Tick(sender, e);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        private void TimeNext_Tick(object sender, EventArgs e)
        {
            // A running worker means a HIS or HDA file is still being inserted, so this tick is
            // skipped.
            if (backgroundWorker1.IsBusy)
            {
            }
            else
            {
                if (!this.b_Running)
                {
                    // Set before ParseFileNext because message boxes and DoEvents inside the
                    // handlers keep pumping messages; a tick that arrives meanwhile sees the flag
                    // and does not start a second file.
                    b_Running = true;
                    this.ParseFileNext();
                }
            }
        }

        private void ParseFileNext()
        {
            // After the last file this step goes past the end. It shows the completion label and
            // stops the timer, and returns with b_Running still set, so any late tick does
            // nothing.
            m_FileIndex++;
            if(m_FileIndex>m_ListFilePath.Count)
            {
                this.lblImportState.Text = m_Rm.GetString("lblImportState");
                this.lblImportState.Visible = true;
                TimeNext.Stop();
                return;
            }
            m_FileLocation = m_ListFilePath[m_FileIndex - 1];
            // The extension includes the dot: "D:\data\a.hda" gives ".hda", which is upper-cased
            // before it is compared with the FILE_BACK constants.
            m_FileType = m_FileLocation.Substring(m_FileLocation.LastIndexOf(".")); 

            //打开文件
            if (m_FileType.ToUpper() == Model.DB.FILE_BACK.HDA)
            {
                string HDAType = String.Empty;
                // A missing, unreadable or too-short file fails here. The flag is cleared so the
                // next tick moves on to the next file.
                if (!CheckHDA(ref HDAType))
                {
                    MessageBox.Show(m_Rm.GetString("MsgSaveTblCreateErrorHDA"),
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    b_Running = false;
                    return;
                }
                // A file with the HDA extension whose content starts with the HDGF marker is
                // handled by the HDGF path. m_FileType still holds the HDA extension, but that
                // path never starts the worker.
                if (HDAType == Model.DB.FILE_BACK.HDGF)
                {
                    DealwithHDGFFile(ProPath, MeterPath);
                }
                else
                {
                    //处理历史数据文件
                    DealwithHDAFile(ProPath, MeterPath);
                }
            }
            else if (m_FileType.ToUpper() == Model.DB.FILE_BACK.HIS)
            {
                //处理历史数据文件
                DealwithHISFile(ProPath, MeterPath);
            }
            else
            {
                // Files with any other extension are skipped by clearing the flag, so the next
                // tick takes the next file; they are not added to the failed list.
                b_Running = false;
            }
            // Set after the handler returns. For HIS and HDA that is once the worker has started;
            // for HDGF it is after all pages have been written.
            tbFile.Text = m_FileLocation;

        }
        
        /// <summary>
        /// Sniffs the first four bytes of m_FileLocation and sets HDAType to HDGF or HDA. It
        /// returns false for a missing file, a file shorter than four bytes or any I/O exception,
        /// and on those paths HDAType is left unchanged.
        /// </summary>
        protected bool CheckHDA(ref string HDAType)
        {
            FileStream fileStream = null;
            try
            {
                if (!File.Exists(m_FileLocation))
                {
                    return false;
                }

                // FileShare.ReadWrite lets the file be read even while another process has it open
                // for writing.
                fileStream = new FileStream(m_FileLocation, FileMode.Open,
                    FileAccess.Read, FileShare.ReadWrite);
                byte[] textBuffer = new byte[4];
                int length = fileStream.Read(textBuffer, 0, textBuffer.Length);
                fileStream.Close();
                if (length < 4)
                {
                    return false;
                }
                // The four bytes are read as ASCII and compared with the marker; any other
                // content, including a genuine HDA header, gives HDA.
                if (Encoding.ASCII.GetString(textBuffer) == "HDGF")
                {
                    HDAType = Model.DB.FILE_BACK.HDGF;
                }
                else
                {
                    HDAType = Model.DB.FILE_BACK.HDA;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Called from Shown. Setting rdbJoin.Checked raises rdbJoin_CheckedChanged, which hides
        /// this form and shows the project dialog modally. The lines after it then override that
        /// handler's button states, so btnNext ends enabled and btnBrowse disabled.
        /// </summary>
        private void Initemp()
        {
            rdbJoin.Checked = true;
            btnBrowse.Enabled = false;
            btnNext.Enabled = true;
            btncancels.Enabled = false;
            lbPercent.Visible = false;
        }
        #region 处理历史数据文件

        /// <summary>
        /// Imports one HIS file. It parses the file, then adds the temporary meter (temp mode
        /// only), a new history database, the channel configuration, and the main and detail record
        /// rows. It then creates the data table, opens ADODB on it and starts the worker. Each step
        /// depends on ids produced by the one before it, so the order cannot change.
        /// </summary>
        protected void DealwithHISFile(string projectPath, string meterPath)
        {
            try
            {
                using (BasicFile.HISFile.HIS theHIS = new BasicFile.HISFile.HIS())
                {
                    //读取数据
                    theHIS.fnOpenFile(m_FileLocation);
                    theHIS.fnReadFileToBuf();
                    // A parse failure is reported in lbPercent, the file is listed as failed and
                    // the flag is cleared, so the batch goes on with the next file.
                    if (true != theHIS.fnParseFileContent())
                    {
                        lbPercent.Text = m_Rm.GetString("MsgSaveTblCreateError1");
                        lbFailedFiles.Items.Add(m_FileLocation);
                        b_Running = false;
                        return;
                    }

                    // 仪表配置数据库路径
                    string meterConfigDBPath = meterPath + Model.DB.HIS_DB.METER_CONFIG_PATH;

                    //添加仪表信息，临时查看时则关联到临时查看工程
                    Model.DB.MeterCfg.ModMeterInfo meterInfo = new Model.DB.MeterCfg.ModMeterInfo();
                    // Only temporary viewing adds a meter row; in join mode the records are
                    // attached to the existing meter database at meterPath.
                    if (rdbTemp.Checked)
                    {
                        if (!AddMeterIntoTemp(meterConfigDBPath, meterInfo))
                        {
                            // Config-step failures clear b_Running and return. Those
                            // helpers have already shown a message box.
                            b_Running = false;
                            return;
                        }
                    }

                    // 添加历史数据库信息
                    Model.DB.MeterCfg.ModMeDBInfo modMeDBInfo = new Model.DB.MeterCfg.ModMeDBInfo();
                    // Creates a fresh history database file under meterPath and registers it. Its
                    // Id and DBAbsPath feed the detail row, the table creation and the ADODB
                    // connection below.
                    if (!AddMeterDBInfo(meterPath, modMeDBInfo))
                    {
                        b_Running = false;
                        return;
                    }

                    //添加记录配置信息
                    Model.DB.MeterCfg.ModMeDataCfgMain meDataCfgMain = new Model.DB.MeterCfg.ModMeDataCfgMain();
                    if (!AddMeDataCfg(meterConfigDBPath, theHIS, meDataCfgMain))
                    {
                        b_Running = false;
                        return;
                    }

                    //添加界面显示记录数据主表
                    Model.DB.MeterCfg.ModMeDataDtl meDataDtl = new Model.DB.MeterCfg.ModMeDataDtl();
                    // Writes the main and detail record rows; meDataDtl comes back with the table
                    // name and channel count that the next call uses.
                    if (!AddMeData(meterConfigDBPath, theHIS, modMeDBInfo, meDataCfgMain, meDataDtl))
                    {
                        b_Running = false;
                        return;
                    }

                    //创建数据记录子表
                    if (!Bll.MeterCfg.BllPubOperate.Instance().CreateMeterDBTbl(
                            Model.DB.HIS_DB.GetSqlConn(modMeDBInfo.DBAbsPath),
                            (int)meDataDtl.HisChanNum, meDataDtl.TableName))
                    {
                        // The configuration rows written above stay in place when the table cannot
                        // be created; the handler only shows the message and gives up on the file.
                        MessageBox.Show(m_Rm.GetString("MsgSaveTblCreateError"),
                            m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        b_Running = false;
                        return;
                    }

                    // Hands the parsed file to the worker. The progress maximum is the header
                    // record count, which is the same total the worker loop runs to, so
                    // ProgressChanged can see completion.
                    m_TheHIS = theHIS;
                    m_CountData = 0;
                    progressBar1.Value = 0;
                    progressBar1.Maximum = (int)theHIS.FileHeader.ChlHisDataNum;
                    // Must be set before InitDbConnAndPara, whose OpenADODB builds its select from
                    // this record's TableName.
                    this.m_MeDataDtl = meDataDtl;

                    //初始化数据库连接和参数配置
                    if (!InitDbConnAndPara(modMeDBInfo.DBAbsPath, theHIS.FileHeader.ChlNum))
                    {
                        b_Running = false;
                        return;
                    }
                    //设置小数位数
                    SetHISDataSaveDecimals(theHIS.FileChlInfo, theHIS.FileHeader.ChlNum);
                    // DoWork chooses the HIS loop from m_FileType, so that field must still hold
                    // this file's extension while the worker runs.
                    backgroundWorker1.RunWorkerAsync(0);
                }
            }
            catch
            {
                // Any exception from parsing or the database helpers lists the file as failed and
                // clears the flag, so the next tick proceeds.
                lbPercent.Text = m_Rm.GetString("MsgSaveTblCreateError1");
                b_Running = false;
                lbFailedFiles.Items.Add(m_FileLocation);
            }
        }

        /// <summary>
        /// Imports one HDA file with the same sequence as the HIS handler. The differences are that
        /// the progress maximum is the header's total record count and that the worker walks the
        /// file block by block.
        /// </summary>
        public void DealwithHDAFile(string projectPath, string meterPath)
        {
            try
            {
                using (BasicFile.HDAFile.HDA theHDA = new BasicFile.HDAFile.HDA())
                {
                    //读取数据
                    theHDA.fnOpenFile(m_FileLocation);
                    theHDA.fnReadFileToBuf();
                    if (true != theHDA.fnParseFileContent())
                    {
                        lbPercent.Text = m_Rm.GetString("MsgSaveTblCreateErrorHDA");
                        lbFailedFiles.Items.Add(m_FileLocation);
                        b_Running = false;
                        return;
                    }

                    // 仪表配置数据库路径
                    string meterConfigDBPath = meterPath + Model.DB.HIS_DB.METER_CONFIG_PATH;

                    //添加仪表信息，临时查看时则关联到临时查看工程
                    Model.DB.MeterCfg.ModMeterInfo meterInfo = new Model.DB.MeterCfg.ModMeterInfo();
                    if (rdbTemp.Checked)
                    {
                        if (!AddMeterIntoTemp(meterConfigDBPath, meterInfo))
                        {
                            return;
                        }
                    }

                    // 添加历史数据库信息
                    Model.DB.MeterCfg.ModMeDBInfo modMeDBInfo = new Model.DB.MeterCfg.ModMeDBInfo();
                    if (!AddMeterDBInfo(meterPath, modMeDBInfo))
                    {
                        return;
                    }

                    //添加记录配置信息
                    Model.DB.MeterCfg.ModMeDataCfgMain meDataCfgMain = new Model.DB.MeterCfg.ModMeDataCfgMain();
                    if (!AddMeDataCfg(meterConfigDBPath, theHDA, meDataCfgMain))
                    {
                        return;
                    }

                    //添加界面显示记录数据主表
                    Model.DB.MeterCfg.ModMeDataDtl meDataDtl = new Model.DB.MeterCfg.ModMeDataDtl();
                    if (!AddMeData(meterConfigDBPath, theHDA, modMeDBInfo, meDataCfgMain, meDataDtl))
                    {
                        return;
                    }

                    //创建数据记录子表
                    if (!Bll.MeterCfg.BllPubOperate.Instance().CreateMeterDBTbl(
                            Model.DB.HIS_DB.GetSqlConn(modMeDBInfo.DBAbsPath),
                            (int)meDataDtl.HisChanNum, meDataDtl.TableName))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgSaveTblCreateError"),
                            m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    m_TheHDA = theHDA;
                    m_CountData = 0;
                    progressBar1.Value = 0;
                    // The worker reports m_CountData, which counts records over all blocks. The
                    // bar reaches this maximum, and ProgressChanged completes the file, when the
                    // per-block counts add up to this header total.
                    progressBar1.Maximum = (int)theHDA.FileHeader.HISDataNum;
                    this.m_MeDataDtl = meDataDtl;

                    //初始化数据库连接和参数配置
                    if (!InitDbConnAndPara(modMeDBInfo.DBAbsPath, theHDA.FileHeader.ChNum))
                    {
                        return;
                    }
                    //设置小数位数
                    SetHDADataSaveDecimals(theHDA.FileChlInfoHeader, theHDA.FileHeader.ChNum);
                    // DoWork chooses the HDA loop because m_FileType is the HDA extension here.
                    backgroundWorker1.RunWorkerAsync(0);
                }
            }
            catch (Exception )
            {
                // Exceptions from parsing or setup list the file as failed and clear the flag.
                lbPercent.Text = m_Rm.GetString("MsgSaveTblCreateErrorHDA");
                b_Running = false;
                lbFailedFiles.Items.Add(m_FileLocation);
            }
        }

        /// <summary>
        /// Imports one HDGF file synchronously on the UI thread, without the worker. For every data
        /// header it computes a page count, and each page gets its own history database,
        /// configuration, main and detail rows and data table. After the pages are written, the
        /// matching end times are updated. b_Running is cleared only when the last page of the file
        /// has been counted.
        /// </summary>
        public void DealwithHDGFFile(string projectPath, string meterPath)
        {
            try
            {
                //清除上次打开的临时文件
                string tempPath = string.Empty;
                // The temporary folder sits under the application base directory. Deleting and
                // recreating it gives each HDGF file an empty working folder.
                tempPath = AppDomain.CurrentDomain.BaseDirectory + Model.DB.HIS_DB.HDGF_TEMP_PATH;
                if (System.IO.Directory.Exists(tempPath))
                {
                    System.IO.Directory.Delete(tempPath, true);
                }
                System.IO.Directory.CreateDirectory(tempPath);

                //读取数据
                using (HDGF theHDGF = new HDGF(m_FileLocation, tempPath, false))
                {
                    try
                    {
                        if (!theHDGF.BeginRead())
                        {
                            return;
                        }
                    }
                    catch
                    {
                        //System.Runtime.InteropServices.COMException不能使用HDGF.BeginRead()并捕获的原因：错误没有抛异常，而是直接弹提示框，由操作系统提示。
                        TopMost = false;
                        MessageBox.Show(m_Rm.GetString("MsgMemoryFall"), m_Rm.GetString("MsgAbout"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                        return;
                    }

                    List<DataHeader> listHeader = theHDGF.DataHeaderList;
                    // The bar counts pages, not records, using the same per-header formula as the
                    // loop below, so the last page brings Value to Maximum.
                    progressBar1.Maximum = GetProBarMaxNum(listHeader, theHDGF);
                    progressBar1.Value = 0;
                    int progressBarStep = 0;

                    for (int i = 0; i < listHeader.Count; i++)
                    {
                        DataHeader theHDGFHeader = listHeader[i];
                        theHDGF.ParseDataHeaderItem(ref theHDGFHeader);

                        System.DateTime beginTimePage = new System.DateTime();
                        // Integer division, and the loop runs pageNum + 1 times: 250 group pages
                        // with a maximum of 100 give pageNum 2 and pages 0, 1 and 2. A zero from
                        // GetMaxSingleGroupPages throws DivideByZeroException, which the outer
                        // catch turns into a failed file.
                        int pageNum = theHDGFHeader.dataHdItem.singlegroup_pages /  theHDGF.GetMaxSingleGroupPages((int)theHDGFHeader.LogGroupCount);
                        for (int nPage = 0; nPage <= pageNum; nPage++)
                        {
                            if (nPage == 0)
                            {
                                // Only the first page starts from the header's StartTime;
                                // ParsePage advances beginTimePage by reference, so each later
                                // page starts where the previous one ended.
                                beginTimePage = theHDGFHeader.StartTime;
                            }
                            // 仪表配置数据库路径
                            string meterConfigDBPath = MeterPath + Model.DB.HIS_DB.METER_CONFIG_PATH;

                            // 添加或修改仪表信息，临时查看时则关联到临时查看仪表
                            Model.DB.MeterCfg.ModMeterInfo meterInfo = new Model.DB.MeterCfg.ModMeterInfo();
                            if (rdbTemp.Checked && !IsInsert)
                            {
                                IsInsert = true;
                                if (!AddMeterIntoTemp(meterConfigDBPath, meterInfo))//多条文件时添加temp仪表的问题
                                {
                                    return;
                                }
                            }
                            // 添加历史数据库信息
                            Model.DB.MeterCfg.ModMeDBInfo modMeDBInfo = new Model.DB.MeterCfg.ModMeDBInfo();
                            // Called once per page, so a file with three pages in one header
                            // produces three separate history databases and three record entries.
                            if (!AddMeterDBInfo(MeterPath, modMeDBInfo))
                            {
                                return;
                            }

                            //添加记录配置信息
                            Model.DB.MeterCfg.ModMeDataCfgMain meDataCfgMain = new Model.DB.MeterCfg.ModMeDataCfgMain();
                            if (!AddMeDataCfg(meterConfigDBPath, theHDGF, theHDGFHeader, meDataCfgMain))
                            {
                                return;
                            }

                            //添加界面显示记录数据主表
                            Model.DB.MeterCfg.ModMeDataDtl meDataDtl = new Model.DB.MeterCfg.ModMeDataDtl();
                            // Keeps the text after the last backslash: "D:\logs\a.hda" gives
                            // "a.hda".
                            meDataDtl.FileName = m_FileLocation.Remove(0, m_FileLocation.LastIndexOf("\\") + 1);
                            if (progressBar1.Maximum > 0)
                            {
                                // The number counts pages across all headers of the file, so the
                                // third page overall becomes "a.hda(3)"; it keeps the record names
                                // of one file distinct.
                                meDataDtl.FileName += "(" + (progressBarStep + 1).ToString() + ")";
                            }
                            // beginTimePage becomes the begin time of both the main and the detail
                            // row, and the header's EndTime is used as their end time.
                            if (!AddMeData(meterConfigDBPath, theHDGFHeader, modMeDBInfo, meDataCfgMain, meDataDtl, beginTimePage))
                            {
                                return;
                            }

                            //创建数据记录子表
                            if (!Bll.MeterCfg.BllPubOperate.Instance().CreateMeterDBTbl(
                                    Model.DB.HIS_DB.GetSqlConn(modMeDBInfo.DBAbsPath),
                                    (int)meDataDtl.HisChanNum, meDataDtl.TableName))
                            {
                                MessageBox.Show(m_Rm.GetString("MsgSaveTblCreateError"),
                                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // Both are set before InitDbConnAndPara, because OpenADODB opens the
                            // recordset on m_MeDataDtl.TableName.
                            this.m_TheHDGF = theHDGF;
                            this.m_MeDataDtl = meDataDtl;

                            //初始化数据库连接和参数配置
                            if (!InitDbConnAndPara(modMeDBInfo.DBAbsPath, (uint)meDataDtl.HisChanNum)) 
                            {
                                return;
                            }
                            //设置小数位数
                            SetHDGFDataSaveDecimals(theHDGFHeader.ChanArry, theHDGFHeader.REC_NUM);

                            //插入断点记录
                            object[] allColumn = CreateADOField();
                            if (m_DataSave.Id != 0) 
                            {
                                Bll.MeterCfg.BllPubOperate.Instance().InsertHDGFBreakDataADO(
                                    m_Rs, allColumn, m_DataSave);
                            }
                            //插入数据记录
                            theHDGF.ParsePage(theHDGFHeader, nPage, m_Rs, allColumn, m_DataSave, ref beginTimePage);
                            // Each page has its own database, so the connection is closed before
                            // the next page opens another.
                            CloseADODB();

                            // With a single page the header EndTime written by AddMeData is kept.
                            // Otherwise the end time is moved back one interval from where
                            // ParsePage stopped: with LogInterval 10 and a base unit of 100 ms,
                            // 1000 ms is subtracted.
                            if (pageNum > 0)
                            {
                                //更改主表记录结束时间
                                UpdateMeDataHDGF(meterConfigDBPath, meDataDtl,
                                    beginTimePage.AddMilliseconds(-theHDGFHeader.LogInterval * theHDGF.GetBaseTimeUnit));
                            }

                            progressBarStep++;
                            progressBar1.Value = progressBarStep;
                            
                            
                            // Reached on the last page of the whole file. Clearing b_Running here
                            // is what lets the next tick take the next file.
                            if (progressBarStep == progressBar1.Maximum)
                            {
                                TopMost = false;
                                lbPercent.Text = "100%"; //数据转存进度
                                this.m_TheHDGF = null;
                                btnClose.Enabled = true;            // 关闭按钮可用
                                b_Running = false;
                            }
                        }
                    }
                }
            }
            catch 
            {
                // Any exception, including one from the database helpers, lists the file as
                // failed. The pages already written and the temporary folder are left as they are.
                lbPercent.Text = m_Rm.GetString("MsgSaveTblCreateErrorHDA");
                b_Running = false;
                lbFailedFiles.Items.Add(m_FileLocation);
            }
        }

        //采用线程插入历史数据表
        private void invokeThreadInsertHISData(BackgroundWorker work, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread from DoWork and inserts every record of the first data
                // block; the count comes from the header's ChlHisDataNum.
                uint totalCount = m_TheHIS.FileHeader.ChlHisDataNum;
                progressBar1.Maximum = (int)totalCount;

                m_iData = 0;
                object[] allColumn = CreateADOField();
                while (m_iData < totalCount)
                {
                    // Checked before every record, so CancelAsync from CloseWindow or btncancels
                    // stops the loop after the current insert and marks the run as cancelled.
                    if ((work.CancellationPending == true))
                    {
                        e.Cancel = true;
                        break;
                    }
                    Bll.MeterCfg.BllPubOperate.Instance().InsertHISDataADO(
                        m_Rs, allColumn, m_TheHIS.BlockData[0], m_iData, m_DataSave);
                    m_iData++;
                    // Reported after the increment, so 500 records report 1 to 500. The last
                    // report equals the progress maximum set by DealwithHISFile, and
                    // ProgressChanged treats that as completion.
                    work.ReportProgress((int)m_iData, work);
                    Application.DoEvents();
                }
                // Also reached after a cancellation break, so the recordset and connection are
                // closed in both cases.
                CloseADODB();
            }
            catch
            {
                // A false Result makes RunWorkerCompleted list the file as failed and clear
                // b_Running, so the timer moves on.
                e.Result = false;
            }
        }

        /// <summary>
        /// Runs on the worker thread and walks the HDA index blocks in order. For each block it may
        /// first add a break record, then inserts that block's records. Progress is reported per
        /// record through m_CountData.
        /// </summary>
        private void invokeThreadInsertHDAData(BackgroundWorker work, DoWorkEventArgs e)
        {
            try
            {
                uint n = m_TheHDA.FileHeader.IndexNum;
                m_iData = 0;
                object[] allColumn = CreateADOField();
                while (m_iData < n)
                {
                    if ((work.CancellationPending == true))
                    {
                        e.Cancel = true;
                        break;
                    }
                    //首先插入断点时间
                    if (m_DataSave.Id != 0)
                    {
                        Bll.MeterCfg.BllPubOperate.Instance().InsertHDABreakDataADO(
                            m_Rs, allColumn, m_DataSave);
                    }
                    //再插入数据记录
                    uint cnt = m_TheHDA.FileIndexInfoHeader[m_iData].HISDataNum;
                    for (uint iCount = 0; iCount < cnt; iCount++)
                    {
                        // Incremented before reporting, so the reports run from 1 up to the total
                        // record count of the file.
                        m_CountData++;
                        Bll.MeterCfg.BllPubOperate.Instance().InsertHDADataADO(
                            m_Rs, allColumn, m_TheHDA.BlockData[m_iData], iCount, m_DataSave);
                        work.ReportProgress(m_CountData, work);
                        Application.DoEvents();
                    }
                    m_iData++;
                }
                CloseADODB();
            }
            catch
            {
                e.Result = false;
            }
        }

        #endregion
        #region 处理历史数据文件子方法

        /// <summary>
        /// Builds the recordset column names: the time field first, then one per channel. With
        /// ChanCount 3 this gives TIME_TEMP followed by DB + "1", DB + "2" and DB + "3". It needs
        /// m_DataSave from InitDbConnAndPara.
        /// </summary>
        protected object[] CreateADOField()
        {
            int ifirst = 1;
            int ibase = 1;
            object[] allColumn = new object[m_DataSave.ChanCount + ifirst];
            allColumn[0] = Model.DB.FIELD_CODE.TIME_TEMP;
            for (int i = 0; i < m_DataSave.ChanCount; i++)
            {
                allColumn[i + ifirst] = Model.DB.FIELD_CODE.DB + Convert.ToString(i + ibase);
            }
            return allColumn;
        }

        #region 临时查看导入文件

        private void invokeThreadInsertHDGFData(BackgroundWorker work, DoWorkEventArgs e)
        {
        }

        #endregion

        #region 工程管理导入文件

        /// <summary>
        /// 获取进度条最大值
        /// </summary>
        protected int GetProBarMaxNum(List<DataHeader> listHeader, HDGF theHDGF)
        {
            // Counts the pages of every header with the same formula as DealwithHDGFFile. Headers
            // with 250 and 40 group pages at a maximum of 100 give 3 + 1 = 4.
            int maxNum = 0;
            for (int i = 0; i < listHeader.Count; i++)
            {
                DataHeader theHDGFHeader = listHeader[i];
                theHDGF.ParseDataHeaderItem(ref theHDGFHeader);
                maxNum += theHDGFHeader.dataHdItem.singlegroup_pages /  theHDGF.GetMaxSingleGroupPages((int)theHDGFHeader.LogGroupCount) + 1;
            }

            return maxNum;
        }

        /// <summary>
        /// Writes the end time first to the main row and then to every detail row under that main
        /// id. It returns false at the first update that fails, without undoing the first.
        /// </summary>
        protected bool UpdateMeDataHDGF(string meterConfigDBPath,
            Model.DB.MeterCfg.ModMeDataDtl meDataDtl, System.DateTime dataRecTime)
        {
            //更改主表的结束时间
            if (!Bll.MeterCfg.BllMeDataMain.Instance().updateEndTime(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataDtl.MeDataMainId, dataRecTime, Assistant.STATE.ENABLE))
            {
                return false;
            }

            //更改子表的结束时间
            if (!Bll.MeterCfg.BllMeDataDtl.Instance().updateEndTimeByMeDataMainId(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataDtl.MeDataMainId, dataRecTime, Assistant.STATE.ENABLE))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the channel configuration for one HDGF data header. The main row is written as
        /// NOT_ENABLE, its id is read back as the table's highest id, one detail row is added per
        /// channel, and the main row is then switched to ENABLE. A main row left NOT_ENABLE
        /// therefore marks a configuration that did not finish.
        /// </summary>
        protected bool AddMeDataCfg(string meterConfigDBPath, HDGF theHDGF,
            DataHeader theHDGFHeader, Model.DB.MeterCfg.ModMeDataCfgMain meDataCfgMain)
        {
            try
            {
                // Created per call, so the channel colors of every configuration start again from
                // the first color of the rotator.
                ZedGraph.ColorSymbolRotator csr = new ZedGraph.ColorSymbolRotator();

                meDataCfgMain.Desc = Model.DB.HIS_DB.METER_DB_TEMP_CODE;
                meDataCfgMain.IntervalTime = (int)theHDGFHeader.LogInterval;
                meDataCfgMain.IntervalTimeTypeId = 0;
                meDataCfgMain.DataFormId = (short)theHDGF.FHeader.ItemType;
                meDataCfgMain.NumAI = (short)theHDGFHeader.REC_NUM;
                meDataCfgMain.CollectCycle = 1000;
                meDataCfgMain.RefCycle = 1000;
                meDataCfgMain.MeterState = (short)Assistant.STATE.NOT_ENABLE;

                if (!Bll.MeterCfg.BllMeDataCfgMain.Instance().AddNoReturn(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The new row's id is taken as the highest id in the table, so this relies on
                // nothing else inserting into the same database between the two calls.
                meDataCfgMain.Id = (short)Bll.MeterCfg.BllMeDataCfgMain.Instance().GetMaxID(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath));

                int iFileChlCount = (short)theHDGFHeader.REC_NUM;

                // One detail object is reused for all channels; every field is assigned on each
                // pass, so nothing carries over from the previous channel.
                Model.DB.MeterCfg.ModMeDataCfgDtl meDataCfgDtl = new Model.DB.MeterCfg.ModMeDataCfgDtl();
                int iChl = 0;
                for (int i = 0; i < iFileChlCount; i++)
                {
                    iChl = i + 1;
                    meDataCfgDtl.MeDataCfgId = (int)meDataCfgMain.Id;
                    meDataCfgDtl.HisChlNum = iChl;
                    meDataCfgDtl.RlyChlName = Model.DB.HIS_CHAN_DEFCODE.HIS_CHL + iChl.ToString();
                    // NUL padding is removed after the trim, so a fixed-width field such as
                    // "PT1\0\0" becomes "PT1".
                    meDataCfgDtl.Tag = theHDGFHeader.ChanArry[i].ChanTag.Trim().Replace("\0", "");
                    meDataCfgDtl.Unit = theHDGFHeader.ChanArry[i].ChanUnit.Trim().Replace("\0", "");
                    meDataCfgDtl.ChlDescNO = theHDGFHeader.ChanArry[i].ChanOpenDesc.Trim().Replace("\0", "");
                    meDataCfgDtl.ChlDescOFF = theHDGFHeader.ChanArry[i].ChanCloseDesc.Trim().Replace("\0", "");
                    meDataCfgDtl.Decimals = (int)theHDGFHeader.ChanArry[i].DataMode;
                    meDataCfgDtl.AISample = 0;
                    // A channel with both limits 0 is given the range 0 to 1 instead.
                    if (theHDGFHeader.ChanArry[i].Min == 0 && theHDGFHeader.ChanArry[i].Max == 0)
                    {
                        meDataCfgDtl.ChlRangeL = 0;
                        meDataCfgDtl.ChlRangeH = 1;
                    }
                    else
                    {
                        meDataCfgDtl.ChlRangeL = (Double)theHDGFHeader.ChanArry[i].Min;
                        meDataCfgDtl.ChlRangeH = (Double)theHDGFHeader.ChanArry[i].Max;
                    }
                    // A non-blank channel description is stored as read, without trimming or NUL
                    // removal; otherwise a numbered default such as DESC_CHL + "4" is used.
                    if (!string.IsNullOrWhiteSpace(theHDGFHeader.ChanArry[i].ChanDesc))
                    {
                        meDataCfgDtl.ChlDesc = theHDGFHeader.ChanArry[i].ChanDesc;
                    }
                    else
                    {
                        meDataCfgDtl.ChlDesc = Model.DB.HIS_CHAN_DEFCODE.DESC_CHL + iChl.ToString();
                    }
                    meDataCfgDtl.ChlUserInfo = Model.DB.HIS_CHAN_DEFCODE.USER_CHL + iChl.ToString();
                    // Empty fields fall back to numbered defaults: the third channel with an empty
                    // tag gets TAG_CHL + "3".
                    if (meDataCfgDtl.Tag.Length == 0)
                    {
                        meDataCfgDtl.Tag = Model.DB.HIS_CHAN_DEFCODE.TAG_CHL + iChl.ToString();
                    }
                    if (meDataCfgDtl.Unit.Length == 0)
                    {
                        meDataCfgDtl.Unit = Model.DB.HIS_CHAN_DEFCODE.UNIT_CHL + iChl.ToString();
                    }
                    if (meDataCfgDtl.ChlDescNO.Length == 0)
                    {
                        meDataCfgDtl.ChlDescNO = Model.DB.HIS_CHAN_DEFCODE.DESON_CHL + iChl.ToString();
                    }
                    if (meDataCfgDtl.ChlDescOFF.Length == 0)
                    {
                        meDataCfgDtl.ChlDescOFF = Model.DB.HIS_CHAN_DEFCODE.DESOFF_CHL + iChl.ToString();
                    }
                    // A decimals value of 30 gives channel type 1; every other value gives 0.
                    meDataCfgDtl.ChlType = (meDataCfgDtl.Decimals == 30 ? 1 : 0);
                    meDataCfgDtl.Check = 1;
                    meDataCfgDtl.ChlColor = csr.NextColor.ToArgb().ToString();


                    if (!Bll.MeterCfg.BllMeDataCfgDtl.Instance().AddNoReturn(
                        Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgDtl))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                            m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // Switched to ENABLE only after every channel row has been added.
                meDataCfgMain.MeterState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataCfgMain.Instance().Update(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(m_Rm.GetString("MsgAddMeConfigInfoError"),
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the main and detail record rows for one HDGF page. The main row is written as
        /// NOT_ENABLE, its id is read back as the highest id, the detail row is added, and the main
        /// row is then set to ENABLE. dataRecTime is the page start and EndTime comes from the
        /// header.
        /// </summary>
        protected bool AddMeData(string meterConfigDBPath,
            DataHeader theHDGFHeader, Model.DB.MeterCfg.ModMeDBInfo modMeDBInfo,
           Model.DB.MeterCfg.ModMeDataCfgMain meDataCfgMain,
           Model.DB.MeterCfg.ModMeDataDtl meDataDtl, DateTime dataRecTime)
        {
            try
            {
                Model.DB.MeterCfg.ModMeDataMain meDataMain = new Model.DB.MeterCfg.ModMeDataMain();
                // The HDGF handler always fills FileName before this call, so the page name with
                // its "(n)" suffix becomes the record name. The temp-mode and path branches apply
                // only when FileName is empty.
                if (meDataDtl.FileName.Length == 0)
                {
                    if (rdbTemp.Checked)
                    {
                        meDataMain.RecordName = m_Rm.GetString("RecordNameTempText");
                    }
                    else
                    {
                        meDataMain.RecordName = m_FileLocation.Substring(
                            m_FileLocation.LastIndexOf("\\") + 1);
                    }
                }
                else
                {
                    meDataMain.RecordName = meDataDtl.FileName;
                }
                meDataMain.MeDataCfgMainId = meDataCfgMain.Id;

                // 从文件中取得的信息
                meDataMain.AllBeginTime = dataRecTime;
                meDataMain.AllEndTime = theHDGFHeader.EndTime;

                // 用户配置的信息
                meDataMain.GridColor = Assistant.DEF_MULCURVE_PARA_SETTING.GRID_COLOR;
                meDataMain.BackColor = Assistant.DEF_MULCURVE_PARA_SETTING.BACK_COLOR;
                meDataMain.XGrid = Assistant.DEF_MULCURVE_PARA_SETTING.XGRID;
                meDataMain.YGrid = Assistant.DEF_MULCURVE_PARA_SETTING.YGRID;
                meDataMain.ShowGrid = 1;

                meDataMain.AMState = (short)Assistant.STATE.NOT_ENABLE;
                meDataMain.DelTime = string.Empty;
                meDataMain.ReadChlNum = (int)meDataCfgMain.NumAI;

                if (!Bll.MeterCfg.BllMeDataMain.Instance().AddNoReturn(
                     Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                meDataMain.Id = Bll.MeterCfg.BllMeDataMain.Instance().GetMaxID(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath));

                meDataDtl.MeDataMainId = meDataMain.Id;
                meDataDtl.FileGetTypeId = 0;
                if (meDataDtl.FileName.Length == 0)
                {
                    meDataDtl.FileName = m_FileLocation.Remove(0, m_FileLocation.LastIndexOf("\\") + 1);
                }
                // The channel count comes from NumAI, which is the header's REC_NUM. It sizes the
                // data table and the ADODB column array for this page.
                meDataDtl.HisChanNum = meDataCfgMain.NumAI;

                // 从文件中取得的信息
                meDataDtl.BeginTime = dataRecTime;
                meDataDtl.EndTime = theHDGFHeader.EndTime;
                meDataDtl.SaveDBInfoId = modMeDBInfo.Id;
                // The table name is derived from the new history database path, so each page gets
                // its own table name.
                meDataDtl.TableName = HISCurrFun.GetDBTblName(modMeDBInfo.DBAbsPath);
                // The HDGF detail row is written as NOT_ENABLE, while the HIS and HDA overloads
                // write ENABLE.
                meDataDtl.ADState = (short)Assistant.STATE.NOT_ENABLE;
                if (!Bll.MeterCfg.BllMeDataDtl.Instance().AddNoReturn(
                     Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataDtl))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                meDataMain.AMState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataMain.Instance().Update(
                     Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeDataError"), m_Rm.GetString("MsgAbout"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion

        protected bool SetHDGFDataSaveDecimals(ChanInfo[] ChanArry, uint iChlNum)
        {
            // m_DataSave must already exist from InitDbConnAndPara. ChanArry must hold at least
            // iChlNum entries, or the loop throws.
            m_DataSave.ArrayDecimals = new uint[iChlNum];
            for (int i = 0; i < iChlNum; i++)
            {
                //临时查看可以不用
                m_DataSave.ArrayDecimals[i] = ChanArry[i].DataMode;
            }
            return true;
        }

        /// <summary>
        /// Creates a new DataSave, so decimals set before this call are lost; callers therefore set
        /// decimals afterwards. Any exception from OpenADODB makes it return false.
        /// </summary>
        protected bool InitDbConnAndPara(string strDbPath, uint iChlNum)
        {
            try
            {
                //初始化数据库连接参数配置
                m_DataSave = new Model.DB.DataSave();
                // Id 0 marks that no record has been inserted into this table yet.
                m_DataSave.Id = 0;                 //首次插入
                m_DataSave.ChanCount = iChlNum;
                OpenADODB(strDbPath);
            }
            catch
            {
                return false;
            }
            return true;
        }

        protected bool SetHDADataSaveDecimals(BasicFile.HDAFile.HDAChlInfoHeader[] FileChlInfoHeader, uint iChlNum)
        {
            // Same contract as the HDGF version: call after InitDbConnAndPara, with at least
            // iChlNum channel headers.
            m_DataSave.ArrayDecimals = new uint[iChlNum];
            for (int i = 0; i < iChlNum; i++)
            {
                //临时查看可以不用
                m_DataSave.ArrayDecimals[i] = FileChlInfoHeader[i].ChlPoint;
            }
            return true;
        }

        protected bool SetHISDataSaveDecimals(BasicFile.HISFile.HISFileChlInfo[] FileChlInfo, uint iChlNum)
        {
            // Same contract again: m_DataSave must exist and FileChlInfo must cover iChlNum
            // channels.
            m_DataSave.ArrayDecimals = new uint[iChlNum];
            for (int i = 0; i < iChlNum; i++)
            {
                //临时查看可以不用
                m_DataSave.ArrayDecimals[i] = FileChlInfo[i].ChlPoint;
            }
            return true;
        }
        /// <summary>
        /// 打开ADODB
        /// </summary>
        protected void OpenADODB(string strDbPath)
        {
            string constr = Model.DB.HIS_DB.GetSqlConn(strDbPath);
       
            m_Cn = new ADODB.Connection();
            // The connection string is the path-based string with Assistant.PassWord.Constr
            // appended, and Open is called with that same string.
            m_Cn.ConnectionString = constr + Assistant.PassWord.Constr;
            // The empty user and password leave the credentials to the connection string; -1 is
            // adConnectUnspecified, a synchronous open.
            m_Cn.Open(m_Cn.ConnectionString, "", "", -1);
            m_Rs = new ADODB.Recordset();
            // A keyset cursor with optimistic locking lets the insert helpers add rows through the
            // recordset; the final 1 is adCmdText, so the string runs as SQL text.
            m_Rs.Open("select * from " + m_MeDataDtl.TableName, m_Cn,
                ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, 1);
        }

        protected void CloseADODB()
        {
            // The recordset is closed before the connection it uses; both must have been opened by
            // OpenADODB first.
            m_Rs.Close();
            m_Cn.Close();
        }

        #endregion

        #region 导入仪表组

        /// <summary>
        /// Adds the temporary meter row. The provisional Id 1 is replaced by the table's highest id
        /// after the insert, and a negative id counts as failure. Every failure path shows its own
        /// message, so callers only need to stop.
        /// </summary>
        protected bool AddMeterIntoTemp(string meterConfigDBPath, Model.DB.MeterCfg.ModMeterInfo meterInfo)
        {
            meterInfo.Id = 1;
            meterInfo.MeterName = m_Rm.GetString("TempMeterName");
            meterInfo.CommTypeId = -1;
            meterInfo.MeterState = (short)Assistant.STATE.ENABLE;
            try
            {
                if (!Bll.MeterCfg.BllMeterInfo.Instance().AddNoReturn(
                     Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meterInfo))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeterInfoError"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                meterInfo.Id = (int)Bll.MeterCfg.BllMeterInfo.Instance().GetMaxID(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath));
                if (meterInfo.Id < 0)
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeterInfoError"), 
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeterInfoError"),
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates and registers a new history database for meterPath. GetMeterDBPath fills the
        /// name, absolute path and disc path, and CopyMeterDBToFile creates the file. The database
        /// is then recorded in the meter configuration with a random key, and the same key is
        /// written into the new database, so both hold matching keys.
        /// </summary>
        protected bool AddMeterDBInfo(string meterPath, Model.DB.MeterCfg.ModMeDBInfo modMeDB)
        {
            string strDBName = string.Empty;
            string strDBAbsPath = string.Empty;
            string strDBDiscPath = string.Empty;
            try
            {
                if (!HISCurrFun.GetMeterDBPath(meterPath, ref strDBAbsPath, ref strDBDiscPath, ref strDBName))
                {
                    MessageBox.Show(m_Rm.GetString("MsgMeterDBPathError"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                //创建metercfgtemp.sh并更新
                HISCurrFun.CopyMeterDBToFile(strDBAbsPath, true);
                
                modMeDB.DBName = strDBName;
                // The key length is RANDOM_METER_DB_LENGTH; the key text itself comes from
                // GenerateCheckCode.
                modMeDB.DBKey = Assistant.CharDeal.GenerateCheckCode(Model.DB.KEY_HIS.RANDOM_METER_DB_LENGTH);
                modMeDB.DBAbsPath = strDBAbsPath;
                modMeDB.DBDiscPath = strDBDiscPath;
                modMeDB.DBState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDBInfo.Instance().AddNoReturn(Model.DB.HIS_DB.GetSqlConn(meterPath + Model.DB.HIS_DB.METER_CONFIG_PATH), modMeDB))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // Read back as the table's highest id. AddMeData stores this id in the detail row
                // as SaveDBInfoId.
                modMeDB.Id = Bll.MeterCfg.BllMeDBInfo.Instance().GetMaxID(Model.DB.HIS_DB.GetSqlConn(meterPath + Model.DB.HIS_DB.METER_CONFIG_PATH));

                Model.DB.MeterCfg.ModDBKey modDBKey = new Model.DB.MeterCfg.ModDBKey();
                modDBKey.Id = 0;
                modDBKey.KeyCode = modMeDB.DBKey;
                modDBKey.CreateTime = System.DateTime.Now;
                // The key row goes into the new history database itself, not into the meter
                // configuration database.
                if (!Bll.MeterCfg.BllDBKey.Instance().AddNoReturn(Model.DB.HIS_DB.GetSqlConn(strDBAbsPath), modDBKey))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), 
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeDBInfoError"),
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the channel configuration for a HIS file, using the same NOT_ENABLE, detail rows,
        /// then ENABLE sequence as the HDGF overload.
        /// </summary>
        protected bool AddMeDataCfg(string meterConfigDBPath, 
            BasicFile.HISFile.HIS theHIS, Model.DB.MeterCfg.ModMeDataCfgMain meDataCfgMain)
        {
            try
            {
                ZedGraph.ColorSymbolRotator csr = new ZedGraph.ColorSymbolRotator();

                meDataCfgMain.Desc = Model.DB.HIS_DB.METER_DB_TEMP_CODE;
                // HIS stores its record interval with interval type 1, while the HDA and HDGF
                // overloads use 0.
                meDataCfgMain.IntervalTime = (int)theHIS.FileHeader.RecTimeInv;
                meDataCfgMain.IntervalTimeTypeId = 1;
                meDataCfgMain.DataFormId = (short)theHIS.FileHeader.HisDataType;
                meDataCfgMain.NumAI = (short)theHIS.FileHeader.ChlNum;
                meDataCfgMain.CollectCycle = 1000;
                meDataCfgMain.RefCycle = 1000;
                meDataCfgMain.MeterState = (short)Assistant.STATE.NOT_ENABLE;

                if (!Bll.MeterCfg.BllMeDataCfgMain.Instance().AddNoReturn(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                meDataCfgMain.Id = (short)Bll.MeterCfg.BllMeDataCfgMain.Instance().GetMaxID(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath));

                int iFileChlCount = theHIS.FileHeader.ChlNum;
                BasicFile.HISFile.HISFileChlInfo[] FileChlInfo = theHIS.FileChlInfo;
                BasicFile.HISFile.HISFileChlInfo_EX[] FileChlInfo_EX = theHIS.FileChlInfo_EX;

                int iChl = 0;
                for (int i = 0; i < iFileChlCount; i++)
                {
                    // A fresh detail object per channel matters here, because Unit and ChlDesc are
                    // only assigned when the file value is not null; a reused object would carry
                    // the previous channel's text.
                    Model.DB.MeterCfg.ModMeDataCfgDtl meDataCfgDtl = new Model.DB.MeterCfg.ModMeDataCfgDtl();
                    iChl = i + 1;
                    meDataCfgDtl.MeDataCfgId = (int)meDataCfgMain.Id;
                    meDataCfgDtl.HisChlNum = iChl;
                    meDataCfgDtl.RlyChlName = Model.DB.HIS_CHAN_DEFCODE.HIS_CHL + iChl.ToString();
                    meDataCfgDtl.Tag = FileChlInfo[i].ChlTag.Trim().Replace("\0", "");
                    if (meDataCfgDtl.Tag.Length == 0) 
                    {
                        meDataCfgDtl.Tag = Model.DB.HIS_CHAN_DEFCODE.TAG_CHL + iChl.ToString();
                    }
                    meDataCfgDtl.Decimals = (int)FileChlInfo[i].ChlPoint;
                    meDataCfgDtl.AISample = 0;
                    // If ChlUnit is null, Unit keeps the object's initial (empty) value and takes
                    // the numbered default below.
                    if (null != FileChlInfo[i].ChlUnit) 
                    {
                        meDataCfgDtl.Unit = FileChlInfo[i].ChlUnit.Trim().Replace("\0", "");
                    }
                    if (meDataCfgDtl.Unit.Length == 0) 
                    {
                        meDataCfgDtl.Unit = Model.DB.HIS_CHAN_DEFCODE.UNIT_CHL + iChl.ToString();
                    }
                    meDataCfgDtl.ChlRangeL = (Double)FileChlInfo[i].ChlRangL;
                    meDataCfgDtl.ChlRangeH = (Double)FileChlInfo[i].ChlRangH;
                    // ChlDesc likewise stays at its initial value when ChlDes is null, and then
                    // takes the numbered default below.
                    if(null != FileChlInfo_EX[i].ChlDes)
                    {
                        meDataCfgDtl.ChlDesc = FileChlInfo_EX[i].ChlDes.Trim().Replace("\0", "");
                    }
                    if (meDataCfgDtl.ChlDesc.Length == 0)
                    {
                        meDataCfgDtl.ChlDesc = Model.DB.HIS_CHAN_DEFCODE.DESC_CHL + iChl.ToString();
                    }
                    meDataCfgDtl.ChlUserInfo = Model.DB.HIS_CHAN_DEFCODE.USER_CHL + iChl.ToString();
                    // HIS channels always get numbered on and off descriptions, and their type is
                    // set to 0 below.
                    meDataCfgDtl.ChlDescNO = Model.DB.HIS_CHAN_DEFCODE.DESON_CHL + iChl.ToString();
                    meDataCfgDtl.ChlDescOFF = Model.DB.HIS_CHAN_DEFCODE.DESOFF_CHL + iChl.ToString();
                    meDataCfgDtl.ChlType = 0;
                    meDataCfgDtl.Check = 1;
                    meDataCfgDtl.ChlColor = csr.NextColor.ToArgb().ToString();

                    if (!Bll.MeterCfg.BllMeDataCfgDtl.Instance().AddNoReturn(
                        Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgDtl))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), 
                            m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                }

                meDataCfgMain.MeterState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataCfgMain.Instance().Update(                    
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"), 
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(m_Rm.GetString("MsgAddMeConfigInfoError"),
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the channel configuration for an HDA file. The tag, unit and state texts are taken
        /// from the plain or the Unicode channel header, depending on the channel's ExType.
        /// </summary>
        protected bool AddMeDataCfg(string meterConfigDBPath, 
            BasicFile.HDAFile.HDA theHDA, Model.DB.MeterCfg.ModMeDataCfgMain meDataCfgMain)
        {
            try
            {
                ZedGraph.ColorSymbolRotator csr = new ZedGraph.ColorSymbolRotator();
                meDataCfgMain.Desc = Model.DB.HIS_DB.METER_DB_TEMP_CODE;
                // The interval comes from the last block, at index IndexNum - 1. With IndexNum 0
                // the index is out of range, and the catch turns that into a message and false.
                meDataCfgMain.IntervalTime = (int)theHDA.BlockData[theHDA.FileHeader.IndexNum - 1].HISDataInterval;
                meDataCfgMain.IntervalTimeTypeId = 0;
                meDataCfgMain.DataFormId = (short)theHDA.FileHeader.HISDataType;
                meDataCfgMain.NumAI = (short)theHDA.FileHeader.ChNum;
                meDataCfgMain.CollectCycle = 1000;
                meDataCfgMain.RefCycle = 1000;
                meDataCfgMain.MeterState = (short)Assistant.STATE.NOT_ENABLE;

                if (!Bll.MeterCfg.BllMeDataCfgMain.Instance().AddNoReturn(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                meDataCfgMain.Id = (short)Bll.MeterCfg.BllMeDataCfgMain.Instance().GetMaxID(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath));

                int iFileChlCount = (short)theHDA.FileHeader.ChNum;
                BasicFile.HDAFile.HDAChlInfoHeader[] FileChlInfoHeader = theHDA.FileChlInfoHeader;
                BasicFile.HDAFile.HDAChlInfoHeader_EX[] FileChlInfoHeader_EX = theHDA.FileChlInfoHeader_EX;

                Model.DB.MeterCfg.ModMeDataCfgDtl meDataCfgDtl = new Model.DB.MeterCfg.ModMeDataCfgDtl();
                int iChl = 0;
                for (int i = 0; i < iFileChlCount; i++)
                {
                    iChl = i + 1;
                    meDataCfgDtl.MeDataCfgId = (int)meDataCfgMain.Id;
                    meDataCfgDtl.HisChlNum = iChl;
                    meDataCfgDtl.RlyChlName = Model.DB.HIS_CHAN_DEFCODE.HIS_CHL + iChl.ToString();
                    // NOT_EXT channels use the plain header fields. Any other ExType reads the
                    // Unicode fields from the _EX array at the same index.
                    if (FileChlInfoHeader[i].ExType == Assistant.HDA_HEAD_EXT_TYPE.NOT_EXT)
                    {
                        meDataCfgDtl.Tag = FileChlInfoHeader[i].ChlTag.Trim().Replace("\0", "");
                        meDataCfgDtl.Unit = FileChlInfoHeader[i].ChlUnit.Trim().Replace("\0", "");
                        meDataCfgDtl.ChlDescNO = FileChlInfoHeader[i].ChlDesOn.Trim().Replace("\0", "");
                        meDataCfgDtl.ChlDescOFF = FileChlInfoHeader[i].ChlDesOff.Trim().Replace("\0", "");
                    }
                    else
                    {
                        meDataCfgDtl.Tag = FileChlInfoHeader_EX[i].ChlTag_Unicode.Trim().Replace("\0", "");
                        meDataCfgDtl.Unit = FileChlInfoHeader_EX[i].ChlUnit_Unicode.Trim().Replace("\0", "");
                        meDataCfgDtl.ChlDescNO = FileChlInfoHeader_EX[i].ChlDesOn_Unicode.Trim().Replace("\0", "");
                        meDataCfgDtl.ChlDescOFF = FileChlInfoHeader_EX[i].ChlDesOff_Unicode.Trim().Replace("\0", "");
                    }
                    meDataCfgDtl.Decimals = (int)FileChlInfoHeader[i].ChlPoint;
                    meDataCfgDtl.AISample = 0;
                    // Both limits 0 are replaced by the range 0 to 1, as in the HDGF overload.
                    if (FileChlInfoHeader[i].ChlRangeL == 0 && FileChlInfoHeader[i].ChlRangeH == 0)
                    {
                        meDataCfgDtl.ChlRangeL = 0;
                        meDataCfgDtl.ChlRangeH = 1;
                    }
                    else
                    {
                        meDataCfgDtl.ChlRangeL = (Double)FileChlInfoHeader[i].ChlRangeL;
                        meDataCfgDtl.ChlRangeH = (Double)FileChlInfoHeader[i].ChlRangeH;
                    }
                    // HDA channels always get a numbered description; the file is not read for it.
                    meDataCfgDtl.ChlDesc = Model.DB.HIS_CHAN_DEFCODE.DESC_CHL + iChl.ToString();
                    meDataCfgDtl.ChlUserInfo = Model.DB.HIS_CHAN_DEFCODE.USER_CHL + iChl.ToString();
                    if (meDataCfgDtl.Tag.Length == 0)
                    {
                        meDataCfgDtl.Tag = Model.DB.HIS_CHAN_DEFCODE.TAG_CHL + iChl.ToString();
                    }
                    if (meDataCfgDtl.Unit.Length == 0)
                    {
                        meDataCfgDtl.Unit = Model.DB.HIS_CHAN_DEFCODE.UNIT_CHL + iChl.ToString();
                    }
                    if (meDataCfgDtl.ChlDescNO.Length == 0)
                    {
                        meDataCfgDtl.ChlDescNO = Model.DB.HIS_CHAN_DEFCODE.DESON_CHL + iChl.ToString();
                    }
                    if (meDataCfgDtl.ChlDescOFF.Length == 0)
                    {
                        meDataCfgDtl.ChlDescOFF = Model.DB.HIS_CHAN_DEFCODE.DESOFF_CHL + iChl.ToString();
                    }
                    // Unlike HIS and HDGF, the channel type comes straight from the file header.
                    meDataCfgDtl.ChlType = FileChlInfoHeader[i].ChlType;
                    meDataCfgDtl.Check = 1;
                    meDataCfgDtl.ChlColor = csr.NextColor.ToArgb().ToString();

                    if (!Bll.MeterCfg.BllMeDataCfgDtl.Instance().AddNoReturn(
                        Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgDtl))
                    {
                        MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                            m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                }

                meDataCfgMain.MeterState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataCfgMain.Instance().Update(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataCfgMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(m_Rm.GetString("MsgAddMeConfigInfoError"),
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the main and detail record rows for a HIS file. The time span is taken from
        /// BlockData[0], the block the worker later inserts.
        /// </summary>
        protected bool AddMeData(string meterConfigDBPath, BasicFile.HISFile.HIS theHIS, 
            Model.DB.MeterCfg.ModMeDBInfo modMeDBInfo, 
            Model.DB.MeterCfg.ModMeDataCfgMain meDataCfgMain,
            Model.DB.MeterCfg.ModMeDataDtl meDataDtl)
        {
            try
            {
                Model.DB.MeterCfg.ModMeDataMain meDataMain = new Model.DB.MeterCfg.ModMeDataMain();
                if (rdbTemp.Checked)
                    meDataMain.RecordName = m_Rm.GetString("RecordNameTempText");
                else
                    meDataMain.RecordName = m_FileLocation.Substring(m_FileLocation.LastIndexOf("\\") + 1);
                meDataMain.MeDataCfgMainId = meDataCfgMain.Id;

                // 从文件中取得的信息
                meDataMain.AllBeginTime = theHIS.BlockData[0].StTime;
                meDataMain.AllEndTime = theHIS.BlockData[0].EndTime;

                // 用户配置的信息
                meDataMain.GridColor = Assistant.DEF_MULCURVE_PARA_SETTING.GRID_COLOR;
                meDataMain.BackColor = Assistant.DEF_MULCURVE_PARA_SETTING.BACK_COLOR;
                meDataMain.XGrid = Assistant.DEF_MULCURVE_PARA_SETTING.XGRID;
                meDataMain.YGrid = Assistant.DEF_MULCURVE_PARA_SETTING.YGRID;
                meDataMain.ShowGrid = 1;

                meDataMain.AMState = (short)Assistant.STATE.NOT_ENABLE;
                meDataMain.DelTime = String.Empty;
                meDataMain.ReadChlNum = meDataCfgMain.NumAI;

                if (!Bll.MeterCfg.BllMeDataMain.Instance().AddNoReturn(
                     Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                meDataMain.Id = Bll.MeterCfg.BllMeDataMain.Instance().GetMaxID(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath));

                meDataDtl.MeDataMainId = meDataMain.Id;
                meDataDtl.FileGetTypeId = 0;
                meDataDtl.FileName = m_FileLocation.Remove(0, m_FileLocation.LastIndexOf("\\") + 1);
                // ChlNum becomes the detail channel count, which CreateMeterDBTbl uses for the
                // data table's columns.
                meDataDtl.HisChanNum = (short)theHIS.FileHeader.ChlNum;

                // 从文件中取得的信息
                meDataDtl.BeginTime = theHIS.BlockData[0].StTime;
                meDataDtl.EndTime = theHIS.BlockData[0].EndTime;
                meDataDtl.SaveDBInfoId = modMeDBInfo.Id;
                meDataDtl.TableName = HISCurrFun.GetDBTblName(modMeDBInfo.DBAbsPath);
                meDataDtl.ADState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataDtl.Instance().AddNoReturn(
                     Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataDtl))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                meDataMain.AMState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataMain.Instance().Update(
                     Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeDataError"), m_Rm.GetString("MsgAbout"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the main and detail record rows for an HDA file. The time span comes from the file
        /// header, not from the blocks.
        /// </summary>
        protected bool AddMeData(string meterConfigDBPath, 
            BasicFile.HDAFile.HDA theHDA, Model.DB.MeterCfg.ModMeDBInfo modMeDBInfo, 
            Model.DB.MeterCfg.ModMeDataCfgMain meDataCfgMain,
            Model.DB.MeterCfg.ModMeDataDtl meDataDtl)
        {
            try
            {
                Model.DB.MeterCfg.ModMeDataMain meDataMain = new Model.DB.MeterCfg.ModMeDataMain();
                if (rdbTemp.Checked)
                    meDataMain.RecordName = m_Rm.GetString("RecordNameTempText");
                else
                    meDataMain.RecordName = m_FileLocation.Substring(m_FileLocation.LastIndexOf("\\") + 1);
                meDataMain.MeDataCfgMainId = meDataCfgMain.Id;

                // 从文件中取得的信息
                meDataMain.AllBeginTime = theHDA.FileHeader.StartTime;
                meDataMain.AllEndTime = theHDA.FileHeader.EndTime;

                // 用户配置的信息
                meDataMain.GridColor = Assistant.DEF_MULCURVE_PARA_SETTING.GRID_COLOR;
                meDataMain.BackColor = Assistant.DEF_MULCURVE_PARA_SETTING.BACK_COLOR;
                meDataMain.XGrid = Assistant.DEF_MULCURVE_PARA_SETTING.XGRID;
                meDataMain.YGrid = Assistant.DEF_MULCURVE_PARA_SETTING.YGRID;
                meDataMain.ShowGrid = 1;

                meDataMain.AMState = (short)Assistant.STATE.NOT_ENABLE;
                meDataMain.DelTime = String.Empty;
                meDataMain.ReadChlNum = meDataCfgMain.NumAI;

                if (!Bll.MeterCfg.BllMeDataMain.Instance().AddNoReturn(
                     Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                meDataMain.Id = Bll.MeterCfg.BllMeDataMain.Instance().GetMaxID(
                    Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath));

                meDataDtl.MeDataMainId = meDataMain.Id;
                meDataDtl.FileGetTypeId = 0;
                meDataDtl.FileName = m_FileLocation.Remove(0, m_FileLocation.LastIndexOf("\\") + 1);
                meDataDtl.HisChanNum = (short)theHDA.FileHeader.ChNum;

                // 从文件中取得的信息
                meDataDtl.BeginTime = theHDA.FileHeader.StartTime;
                meDataDtl.EndTime = theHDA.FileHeader.EndTime;
                meDataDtl.SaveDBInfoId = modMeDBInfo.Id;
                meDataDtl.TableName = HISCurrFun.GetDBTblName(modMeDBInfo.DBAbsPath);
                meDataDtl.ADState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataDtl.Instance().AddNoReturn(
                     Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataDtl))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                meDataMain.AMState = (short)Assistant.STATE.ENABLE;
                if (!Bll.MeterCfg.BllMeDataMain.Instance().Update(
                     Model.DB.HIS_DB.GetSqlConn(meterConfigDBPath), meDataMain))
                {
                    MessageBox.Show(m_Rm.GetString("MsgAddMeConfigErrorReTry"),
                        m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(m_Rm.GetString("MsgAddMeDataError"), m_Rm.GetString("MsgAbout"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion

        #region 导入文件夹

        /// <summary>
        /// Creates the temporary project root if it is missing, then builds a temporary project. If
        /// that fails, the project folder named in tempProPath is removed again.
        /// </summary>
        protected void InitProjectTemp(ref string tempProPath, ref string meterPath)
        {
            //创建临时工程根目录，如果存在，不做操作
            if (!System.IO.Directory.Exists(m_AppPara.DefProjectTempPath))
            {
                System.IO.Directory.CreateDirectory(m_AppPara.DefProjectTempPath);
            }

            //添加default_project_temp_db
            Model.DB.ProjectCfg.ModProjectMain proMain = new Model.DB.ProjectCfg.ModProjectMain();
            if (!AddProjectTemp(proMain, ref tempProPath, ref meterPath))
            {
                // 添加临时工程失败，删除前面创建的临时工程目录
                if (System.IO.Directory.Exists(tempProPath))
                {
                    System.IO.Directory.Delete(tempProPath);
                }
            }
        }

        /// <summary>
        /// Builds a temporary project in order: main project row and folder, database path lookup,
        /// a new meter root folder, the project database entry, and finally the TEMP_PR0 state.
        /// </summary>
        protected bool AddProjectTemp(Model.DB.ProjectCfg.ModProjectMain modProMain, ref string tempProPath, ref string meterPath)
        {
            int iProMainId_HIS = 0;
            int iProMainId_Pro = 0;
            if (!AddProjectMain(modProMain, ref iProMainId_HIS, ref iProMainId_Pro, ref tempProPath))
            {
                return false;
            }

            // 获取临时工程信息
            string strDBName = string.Empty;
            if (!HISCurrFun.GetProjectDBPath(tempProPath, ref meterPath, ref strDBName))
            {
                MessageBox.Show(m_Rm.GetString("MsgCreateProjectDBPath"),
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // 创建仪表根目录
            if (!System.IO.Directory.Exists(meterPath))
            {
                System.IO.Directory.CreateDirectory(meterPath);
            }
            else
            {
                MessageBox.Show(m_Rm.GetString("MsgCreateProjectDBPath"),
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // 添加临时工程的配置库信息
            if (!AddProjectDB(iProMainId_Pro, tempProPath + Model.DB.HIS_DB.PROJECT_CONFIG_PATH, meterPath, strDBName))
            {
                MessageBox.Show(m_Rm.GetString("MsgCreateProjectDBPath"),
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // iProMainId_Pro is set only in temp mode and only when the insert into the shared HIS
            // database succeeded; otherwise it is still 0.
            Bll.ProjectCfg.BllProjectMain.Instance().UpdateStateById(Model.DB.HIS_DB.GetSqlConn(tempProPath + Model.DB.HIS_DB.PROJECT_CONFIG_PATH), iProMainId_Pro, Assistant.STATE.TEMP_PR0);
            
            return true;
        }

        /// <summary>
        /// Picks a new temporary project folder that must not exist yet. The tag file and config
        /// database under it must not exist either. It then writes the XML tag, copies the config
        /// database and adds the project row; in temp mode the row is also added to the shared HIS
        /// database, and its highest id is returned.
        /// </summary>
        protected bool AddProjectMain(Model.DB.ProjectCfg.ModProjectMain modProMain, 
            ref int iProMainId_HIS, ref int iProMainId_Pro, ref string tempProPath)
        {
            if (!HISCurrFun.GetTempProjectPath(m_AppPara.DefProjectTempPath, ref tempProPath))
            {
                MessageBox.Show(m_Rm.GetString("MsgProPathError"), m_Rm.GetString("MsgAbout"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // 创建工程根目录
            if (!System.IO.Directory.Exists(tempProPath))
            {
                System.IO.Directory.CreateDirectory(tempProPath);
            }
            else
            {
                MessageBox.Show(m_Rm.GetString("MsgProPathError"), m_Rm.GetString("MsgAbout"),
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            string strSHMPath = tempProPath + Model.DB.HIS_DB.SHM_PROJECT_TEMP_PATH;
            string strConfigPath = tempProPath + Model.DB.HIS_DB.PROJECT_CONFIG_PATH;
            if (System.IO.File.Exists(strSHMPath))
            {
                MessageBox.Show(m_Rm.GetString("MsgFileExist").Replace(Model.DB.KEY_HIS.ADAPTER_REPLACE, strSHMPath), 
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (System.IO.File.Exists(strConfigPath))
            {
                System.Windows.Forms.MessageBox.Show(m_Rm.GetString("MsgFileExist").Replace(Model.DB.KEY_HIS.ADAPTER_REPLACE, strConfigPath), 
                    m_Rm.GetString("MsgAbout"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The project name is the last path segment: "D:\temp\pro3" gives "pro3".
            modProMain.ProName = tempProPath.Substring(tempProPath.LastIndexOf("\\") + 1);
            // DateTime.Now is read separately for each timestamp, so CreateTime and ModifyTime can
            // differ when a second boundary falls between them.
            modProMain.CreateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            modProMain.ModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            modProMain.ShmKey = Assistant.CharDeal.GenerateCheckCode(Model.DB.KEY_HIS.RANDOM_PROJECT_LENGTH);
            modProMain.State = Assistant.STATE.TEMP_PR0;
            modProMain.ShmPath = tempProPath;

            // 创建临时工程共享内存标签
            HISCurrFun.CreatXmlFile(modProMain.ProName, modProMain.ShmKey, strSHMPath,
                modProMain.CreateTime, modProMain.ModifyTime);

            HISCurrFun.CopyProConfigDBToFile(strConfigPath, true);
            
            Bll.ProjectCfg.BllProjectMain.Instance().AddNoReturn(Model.DB.HIS_DB.GetSqlConn(strConfigPath), modProMain);
            if (rdbTemp.Checked)
            {
                if (Bll.ProjectCfg.BllProjectMain.Instance().AddNoReturn(Model.DB.HIS_DB.GetHisSqlConn(), modProMain))
                {
                    iProMainId_Pro = Bll.ProjectCfg.BllProjectMain.Instance().GetMaxId(Model.DB.HIS_DB.GetHisSqlConn());
                }
            }

            return true;
        }

        protected bool AddProjectDB(int iProMainId_Pro, string proConfigDBPath, string meterPath, string meterDiscPath)
        {
            try
            {
                Model.DB.ProjectCfg.ModProjectDB modProDB = new Model.DB.ProjectCfg.ModProjectDB();
                modProDB.ProjectMainId = iProMainId_Pro;
                // Keeps the text after the first backslash: "meters\m1" gives "m1" and "a\b\c"
                // gives "b\c". Without a backslash, IndexOf returns -1 and the whole string is
                // kept.
                modProDB.DBName = meterDiscPath.Substring(meterDiscPath.IndexOf("\\") + 1);
                modProDB.DBDiscPath = meterDiscPath + Model.DB.HIS_DB.METER_CONFIG_PATH;
                modProDB.DBAbsPath = meterPath + Model.DB.HIS_DB.METER_CONFIG_PATH;
                modProDB.DBKey = Assistant.CharDeal.GenerateCheckCode(Model.DB.KEY_HIS.RANDOM_METER_LENGTH);
                modProDB.DBType = 1;
                modProDB.CreateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                modProDB.DBCreateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                modProDB.ModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                modProDB.DBState = (short)Assistant.STATE.ENABLE;
                Bll.ProjectCfg.BllProjectDB.Instance().Add(Model.DB.HIS_DB.GetSqlConn(proConfigDBPath), modProDB);

                //仪表标签创建
                HISCurrFun.CreatXmlFile(modProDB.DBKey, meterPath + Model.DB.HIS_DB.DEF_SHJ_METER_PATH,
                    modProDB.CreateTime, modProDB.ModifyTime);
                HISCurrFun.CopyMeterConfigToFile(meterPath + Model.DB.HIS_DB.METER_CONFIG_PATH, true);
            }
            catch
            {
                return false;
            }
            return true;
        }



        #endregion

        /// <summary>
        /// Bound to btnClose. It asks for confirmation only while files remain. CloseWindow
        /// restores the main window before Close is called.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (false == b_AllComplete)
            {
                if (MessageBox.Show(m_Rm.GetString("MsgCancel1"),
                   m_Rm.GetString("MsgTip"), MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            CloseWindow();
            this.Close();
        }

        /// <summary>
        /// Tears the wizard down. It disposes the main form's curve and data windows and cancels
        /// the worker. In temp mode, after a batch was started, it reopens the temporary project
        /// and selects the last project in the list. It then clears the file views, restores and
        /// shows the main window and disposes this form. The catch path only restores the main
        /// window and disposes.
        /// </summary>
        public void CloseWindow()
        {
            try
            {
                if (null != m_Main._Curve)
                {
                    m_Main._Curve.Dispose();
                    // _Data is disposed together with _Curve; only _Curve is checked for null.
                    m_Main._Data.Dispose();
                }

                if (backgroundWorker1.IsBusy)
                {
                    backgroundWorker1.CancelAsync();
                }
                // Runs only when temp mode was used and btnNext started an import. boolbtnNext is
                // cleared afterwards, so a second call from FormClosed does not reopen the
                // project.
                if (this.rdbTemp.Checked && this.boolbtnNext)
                {
                    m_Main.boolTempPro = true;
                    m_Main._FirstForm.GetListViewData();
                    if (m_Main._FirstForm.listViewMain.Items.Count > 0)
                    {
                        // The last list item is selected and given image 0 before OpenPro2 opens
                        // the temporary project.
                        m_Main._FirstForm.listViewMain.Items[m_Main._FirstForm.listViewMain.Items.Count - 1].Selected = true;
                        m_Main._FirstForm.listViewMain.Items[m_Main._FirstForm.listViewMain.Items.Count - 1].ImageIndex = 0;
                    }
                    m_Main._FirstForm.OpenPro2();// 打开临时查看工程
                    if (m_Main._Curve!=null)
                    {
                        m_Main._Curve.Show();
                        m_Main._Data.DockHandler.Activate();
                    }
                    this.boolbtnNext = false;
                    m_Main.boolTempPro = false;
                }
                btnNext.Enabled = false;
                btnBrowse.Enabled = false;
                m_iData = 0;
                m_TheHDA = null;
                m_CountData = 0;

                // Each file view is cleared and reloaded only if it exists, so views the user
                // never opened are skipped.
                if (null != m_Main._FirstForm.m_instru._SingelFileInfo)
                {
                    m_Main._FirstForm.m_instru._SingelFileInfo.ChCfgListView.Items.Clear();
                    m_Main._FirstForm.m_instru._SingelFileInfo.GetFileListView();
                }
                if (null != m_Main._FirstForm.m_instru._FileInfo)
                {
                    m_Main._FirstForm.m_instru._FileInfo.GetFileListView(Assistant.STATE.ENABLE, false, System.DateTime.Now, System.DateTime.Now, string.Empty);
                    m_Main._FirstForm.m_instru._FileInfo.ChCfgListView.Items.Clear();
                }

                // Reverses FrmDropFiles_Load, which disabled the main form, and maximizes and
                // shows it.
                m_Main.WindowState = FormWindowState.Maximized;
                m_Main.Enabled = true;
                m_Main.ControlBox = true;
                m_Main.Show();
                m_Main._FirstForm.m_form1 = null;
                Dispose();
            }
            catch
            {
                m_Main.Show();
                m_Main.Enabled = true;
                m_Main._FirstForm.m_form1 = null;
                Dispose();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Only HIS and HDA files start the worker, and the insert loop
        /// is chosen from m_FileType, so that field must not change while the worker runs.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (backgroundWorker1.CancellationPending == true)
            {
                e.Cancel = true;
            }
            else
            {
                if (m_FileType.ToUpper() == Model.DB.FILE_BACK.HDA)
                {
                    invokeThreadInsertHDAData(backgroundWorker1, e);
                }
                else if (m_FileType.ToUpper() == Model.DB.FILE_BACK.HIS)
                {
                    invokeThreadInsertHISData(backgroundWorker1, e);
                }
            }
        }

        protected delegate void dThreadInsertHISData();
        protected delegate void dThreadInsertHDAData();
        protected delegate void dThreadInsertHDGFData();

        /// <summary>
        /// Runs on the UI thread. The percentage uses integer division: 37 of 200 gives 18%. When
        /// Value reaches Maximum, the file is complete and clearing b_Running lets the next tick
        /// start the next file.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            lbPercent.Text = Convert.ToString(e.ProgressPercentage * 100 / progressBar1.Maximum) + "%";
            if (progressBar1.Value == progressBar1.Maximum)
            {
                lbPercent.Text = m_Rm.GetString("MsgSuc");
                btnClose.Enabled = true;
                btncancels.Enabled = false;
                lbPercent.Visible = true;
                b_Running = false;
            }
        }

        /// <summary>
        /// Normal completion needs nothing here, because ProgressChanged already finished the file.
        /// An error or a cancellation disposes the form. A false Result lists the file as failed
        /// and clears the flag.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, m_Rm.GetString("MsgTip"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                base.Dispose();
            }
            else if (e.Cancelled == true)
            {
                base.Dispose();
            }
            else if (false.Equals(e.Result))
            {
                lbFailedFiles.Items.Add(m_FileLocation);
                b_Running = false;
            }
        }

        /// <summary>
        /// rdbTemp is hidden by its designer settings, so this runs only when code checks it. It
        /// enables btnNext and resets the worker counters.
        /// </summary>
        private void rdbTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbTemp.Checked == true)
            {
                btnBrowse.Enabled = false;
                btnNext.Enabled = true;
                m_iData = 0;
                m_TheHDA = null;
                m_CountData = 0;
            }
            
        }

        /// <summary>
        /// Hides this form and shows the project dialog modally, creating a new one if none exists
        /// or the old one was disposed. Cancel closes the wizard through CloseWindow and Close. Any
        /// other result makes this form topmost again.
        /// </summary>
        private void rdbJoin_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbJoin.Checked == true)
            {
                btnBrowse.Enabled = true;
                btnNext.Enabled = false;
                m_iData = 0;
                m_TheHDA = null;
                m_CountData = 0;
                if (m_DropPro == null || m_DropPro.IsDisposed)
                {
                    m_DropPro = new FrmDropFilesPro(m_Main, this);
                }
                m_DropPro.TopMost = true;

                this.Visible = false;
                if (DialogResult.Cancel == m_DropPro.ShowDialog())
                {
                    // Unchecking raises this handler again, but with Checked false it does
                    // nothing.
                    rdbJoin.Checked = false;
                    this.DialogResult = DialogResult.Cancel;
                    CloseWindow();
                    this.Close();
                }
                else
                {
                    TopMost = true;
                }
            }
            
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Bound to the hidden btncancels. After confirmation it deletes the newest main data row
        /// (join mode) or the newest project row (temp mode), taking the highest id to be the
        /// latest insert. It then cancels the worker, disposes the form and restores the main
        /// window.
        /// </summary>
        private void btncancels_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(m_Rm.GetString("MsgCancel1"),
                        m_Rm.GetString("MsgTip"), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                {
                    m_Main.Enabled = true;
                    return;
                }
                if (rdbJoin.Checked)
                {
                    // The connection string here is ACCESS_DB_DEFCONN joined to the path, not the
                    // GetSqlConn form used elsewhere.
                    int iMaxID = Bll.MeterCfg.BllMeDataMain.Instance().GetMaxID(Model.DB.HIS_DB.ACCESS_DB_DEFCONN + MeterPath + Model.DB.HIS_DB.METER_CONFIG_PATH);
                    Bll.MeterCfg.BllMeDataMain.Instance().Delete(Model.DB.HIS_DB.ACCESS_DB_DEFCONN + MeterPath + Model.DB.HIS_DB.METER_CONFIG_PATH, iMaxID);
                }
                if (rdbTemp.Checked)
                {
                    int iMaxProMain = Bll.ProjectCfg.BllProjectMain.Instance().GetMaxId(Model.DB.HIS_DB.GetHisSqlConn());
                    Bll.ProjectCfg.BllProjectMain.Instance().Delete(Model.DB.HIS_DB.GetHisSqlConn(), iMaxProMain);
                }

                btnNext.Enabled = false;
                btnBrowse.Enabled = false;
                m_iData = 0;
                m_TheHDA = null;
                m_TheHIS = null;
                m_CountData = 0;
                if (backgroundWorker1.IsBusy)
                {
                    backgroundWorker1.CancelAsync();
                }
                Dispose();
                GC.Collect();
                m_Main.Enabled = true;
                m_Main.ControlBox = true;
                m_Main.Show();
            }
            catch 
            {
                Dispose();
                m_Main.Enabled = true;
                m_Main.ControlBox = true;
                m_Main.Show();
            }
        }

        /// <summary>
        /// Also runs when the window is closed from the title bar, so the main form is restored
        /// whichever way the wizard closes.
        /// </summary>
        private void FrmDropFiles_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseWindow();
        }

        private void FrmDropFiles_Load(object sender, EventArgs e)
        {
            // The main form stays disabled until CloseWindow or btncancels enables it again.
            m_Main.Enabled = false;
        }

        private void FrmDropFiles_Shown(object sender, EventArgs e)
        {
            // Run on Shown instead of Load, so the project dialog opened through Initemp and
            // rdbJoin appears after this form is already on screen.
            this.Initemp();
        }

        private void FrmDropFiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While files remain, a No answer cancels the close. A Yes lets it continue, and
            // FrmDropFiles_FormClosed then runs CloseWindow.
            if (false == b_AllComplete)
            {
                if (MessageBox.Show(m_Rm.GetString("MsgCancel1"),
                   m_Rm.GetString("MsgTip"), MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }
        #endregion
    }
}
