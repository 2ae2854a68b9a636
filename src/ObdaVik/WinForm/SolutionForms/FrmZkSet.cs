/*
 * Lets the user choose, for each channel of the first entry in Mange.ListRect, whether a vacuum
 * (VAC) file applies and which one. BindDataGrid builds one grid row per channel, with a check box
 * column inserted at index 0 and a combo column listing the files found in the ExcelTable folder.
 * On load, InitVAClList copies each channel's VACChecked and ZkPath into its row, and the
 * CellValueChanged handler keeps the file cell's read-only state and the row Tag in step with the
 * check box. OK runs VACOEM, which saves each row through UpdateVacId and, on success, writes the
 * path and flag back into the channel and loads its VacMod. Row i always stands for channel i of
 * ListRect[0].
 */
using System;
using System.Text;
using System.Windows.Forms;
using Model.DB;
using Bll.HisCfg;
using Bll.MeterCfg;
using UIManage;
using Model.DB.MeterCfg;
using System.IO;
using System.Security.Principal;
using ObdaVik.WinForm.Class;
using Model.DB.HisCfg;
using Bll;
using System.Data;
using System.Resources;
using VACDLL2._0;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmZkSet : Form
    {
        /// <summary>
        /// Source of every caption, message and the placeholder text.
        /// </summary>
        ResourceManager m_R;
        /// <summary>
        /// 本构造器中请勿加载数据
        /// </summary>
        public FrmZkSet(SingleRectManage _manage)
        {
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmZkSet));
            Mange = _manage;
            BindDataGrid();
            // This replaces the initializer's dash text; BindDataGrid above has already run while
            // the initializer's value was in place.
            DefaultVACpath = m_R.GetString("StrVACSelect");
            this.btnCancel.Text = m_R.GetString("btnCancel");
            this.btnOK.Text = m_R.GetString("btnOk");
            this.Text = m_R.GetString("FrmZkSet");
        }

        /// <summary>
        /// Holds the channels that the grid shows and that VAC1 and VACOEM write back into; set
        /// once by the constructor.
        /// </summary>
        public SingleRectManage Mange = null;

        /// <summary>
        /// Placeholder shown in a file cell when no VAC file is chosen; rows holding it are treated
        /// as having no file.
        /// </summary>
        private readonly String DefaultVACpath = "------------------------";
        private WaitForm _Wait = new WaitForm();
        /// <summary>
        /// Folder of the Excel VAC files; it feeds the combo list and prefixes every path that
        /// VACOEM builds.
        /// </summary>
        private String VacPath = Application.StartupPath + "\\ExcelTable\\";
        private VACDLL2._0.VacParser _vac = new VACDLL2._0.VacParser();
        /// <summary>
        /// Only ListRect[0] is used, so the grid has as many rows as that entry has channels.
        /// </summary>
        public void BindDataGrid()
        {
            //添加自定义头
            DataTable sDt = new DataTable();
            sDt.Columns.Add(m_R.GetString("StringCHL"));

            //添加行， 添加行时要求下面的 DataGridView.Row.Cells 的数量与它相等
            for (int i = 0; i < Mange.ListRect[0].mRectInfoList.Count; i++)
            {
                // Each row's label is the resource prefix followed by the channel's HisChlNum, so
                // channel 3 shows the prefix then 3.
                sDt.Rows.Add(new Object[] { 
                    m_R.GetString("StringCHL")
                    + ((ModMeDataCfgDtl)Mange.ListRect[0].mRectInfoList[i]).HisChlNum.ToString()});
            }
            this.dataGridView1.DataSource = sDt;

            DataGridViewComboBoxColumn cob = new DataGridViewComboBoxColumn();
            DataGridViewCheckBoxColumn ckCol = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxCell ckCell = new DataGridViewCheckBoxCell();

            // The combo offers the ZKFilePath column of the table read from VacPath, using it as
            // both the shown text and the value.
            cob.DataSource = GetVACList();
            cob.DisplayMember = "ZKFilePath";
            cob.ValueMember = "ZKFilePath";
            cob.DataPropertyName = m_R.GetString("listFile");
            cob.Name = "VAC";
            cob.HeaderText = m_R.GetString("listFile");
            cob.DefaultCellStyle.NullValue = DefaultVACpath;
            this.dataGridView1.Columns.Add(cob);

            // Inserting at 0 puts the check box first, which is why the rest of the form reads
            // Cells[0] as the check state.
            this.dataGridView1.Columns.Insert(0, ckCol);
            // Column 1 starts read-only; InitVAClList and the CellValueChanged handler unlock its
            // cell only in rows whose box is checked.
            this.dataGridView1.Columns[1].ReadOnly = true;
        }

        /// <summary>
        /// 往Vac文件下插入数据库
        /// </summary>
        /// <param name="dt"></param>
        public void InsertVacFile(System.Data.DataTable dt)
        {
            if (dt == null)
            {
                return;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ModZKFile model = new ModZKFile();
                // Column 1 of each row is taken as the full path.
                String path = dt.Rows[i][1].ToString();
                // The name is the eight characters that follow the last backslash, so the file
                // name needs at least eight characters there.
                model.ZKFileName = path.Substring(path.LastIndexOf(@"\") + 1, 8);
                model.ZKFilePath = path;
                BllZKFile.Instance().AddNoReturn(HIS_DB.GetHisSqlConn(), model);
            }
        }

        private System.Data.DataTable GetVACList()
        {
           System.Data.DataTable dt= VACDLL2._0.GetVACFile.GetVacFiles(VacPath);
            return dt; 
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        public void InitVAClList()
        {
            try
            {
                for (int loop_dgv_record_counter = 0; loop_dgv_record_counter < this.dataGridView1.Rows.Count; loop_dgv_record_counter++)
                {
                    // Row i takes its check state from channel i, which relies on the grid rows
                    // and the channel list having the same order.
                    this.dataGridView1.Rows[loop_dgv_record_counter].Cells[0].Value = Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].VACChecked;

                    // A file is shown only when the channel has a path, it is not the placeholder,
                    // and the channel is checked; otherwise the row gets the read-only
                    // placeholder.
                    if (Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath != null
                        && Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath != this.DefaultVACpath
                        && Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].VACChecked)
                    {
                        String temp = Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath;
                        // Keeps the eight characters after the last backslash, so
                        // "C:\d\ABCDEFGH.xls" shows as "ABCDEFGH".
                        temp = temp.Substring(temp.LastIndexOf(@"\") + 1, 8);
                        this.dataGridView1.Rows[loop_dgv_record_counter].Cells[1].Value =
                        temp;

                        //设置 Tag 为 VacId
                        this.dataGridView1.Rows[loop_dgv_record_counter].Tag =
                    ((ModMeDataCfgDtl)Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter]).VacID;
                        //设置成可读写状态
                        this.dataGridView1.Rows[loop_dgv_record_counter].Cells[1].ReadOnly = false;
                    }
                    else
                    {
                        //设置成只读状态
                        this.dataGridView1.Rows[loop_dgv_record_counter].Cells[1].ReadOnly = true;
                        // Any exception inside the loop is caught below, ending the fill at that
                        // row without a message.
                        this.dataGridView1.Rows[loop_dgv_record_counter].Cells[1].Value = DefaultVACpath;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 老设备 读取文件重新计算VAC
        /// </summary>
        public void VAC1()
        {
            // For each row the database is updated first, and only on success are the grid values
            // copied into the channel and the file read.
            for (int loop_dgv_record_counter = 0; loop_dgv_record_counter < this.dataGridView1.Rows.Count; loop_dgv_record_counter++)
            {
                int meDataCfgDtlId = ((ModMeDataCfgDtl)Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter]).Id;
                int meDataCfgId = ((ModMeDataCfgDtl)Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter]).MeDataCfgId;
                int vacId;
                // A VAC id is taken from the row Tag only when the box is checked and the Tag is
                // neither missing nor the placeholder; every other case sends -1.
                if (Boolean.Parse(this.dataGridView1.Rows[loop_dgv_record_counter].Cells[0].Value.ToString()) && this.dataGridView1.Rows[loop_dgv_record_counter].Tag != null &&
                    this.dataGridView1.Rows[loop_dgv_record_counter].Tag.ToString() != DefaultVACpath)
                {
                    vacId = int.Parse(this.dataGridView1.Rows[loop_dgv_record_counter].Tag.ToString());
                }
                else
                {
                    vacId = -1;
                }

                // The connection string is built from the project path of ListRect[0]'s main
                // record.
                String conn = HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)Mange.ListRect[0].meDataMain).ProPath + HIS_DB.METER_CONFIG_PATH;

                if (BllMeDataCfgDtl.Instance().UpdateVacId(conn, meDataCfgDtlId, meDataCfgId, vacId,
                    Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath,
                    Boolean.Parse(this.dataGridView1.Rows[loop_dgv_record_counter].Cells[0].Value.ToString())))
                {
                    Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath =
                        this.dataGridView1.Rows[loop_dgv_record_counter].Cells[1].FormattedValue.ToString();
                    Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].VACChecked =
                        Boolean.Parse(this.dataGridView1.Rows[loop_dgv_record_counter].Cells[0].Value.ToString());
                    if (Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath != DefaultVACpath
                        && !File.Exists(Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath))
                    {
                        MessageBox.Show(Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath + m_R.GetString("MsgFileNotExist")
                      , m_R.GetString("MsgTip")
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);

                        Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].VACChecked = false;
                    }
                    else
                    {
                        // The file's first column is read into ZKvalue by row index; blank rows
                        // and an "END" row are skipped and leave their slots as they were.
                        System.Data.DataTable dt = CurveFuc.ReadTXT(Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath);
                        if (dt!=null)
                        {
                            for (int i  =0 ;i< dt.Rows.Count;i++)
                            {
                                if (dt.Rows[i][0].ToString()==""||dt.Rows[i][0].ToString()=="END")
                                {
                                    continue;
                                }
                                Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZKvalue[i]=double.Parse(dt.Rows[i][0].ToString());
                            }
                        }
                        else
                        {
                           // An unreadable file turns the channel's VAC off.
                           Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].VACChecked = false;
                        }
                        // Each row overwrites DialogResult, so after the loop it holds the last
                        // row's outcome.
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    this.DialogResult = DialogResult.Abort;
                }
            }
            _Wait.Hide();
        }

        /// <summary>
        /// 新设备 根据文件读取ModVacInfo
        /// </summary>
        public void VACOEM()
        {
            for (int loop_dgv_record_counter = 0; loop_dgv_record_counter < this.dataGridView1.Rows.Count; loop_dgv_record_counter++)
            {
                int meDataCfgDtlId = ((ModMeDataCfgDtl)Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter]).Id;
                int meDataCfgId = ((ModMeDataCfgDtl)Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter]).MeDataCfgId;
                // The id is always -1 here; the row is identified by its path text instead.
                int vacId = -1;
                
                String conn = HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)Mange.ListRect[0].meDataMain).ProPath + HIS_DB.METER_CONFIG_PATH;

                String strPath = this.dataGridView1.Rows[loop_dgv_record_counter].Cells[1].Value.ToString();
                // The placeholder or an empty cell is saved as an empty path.
                if (strPath == "" || strPath==DefaultVACpath)
                {
                    strPath = "";
                }
                    
                if (BllMeDataCfgDtl.Instance().UpdateVacId(conn, meDataCfgDtlId, meDataCfgId, vacId,
                    strPath,
                    Boolean.Parse(this.dataGridView1.Rows[loop_dgv_record_counter].Cells[0].Value.ToString())))
                {
                    Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath =
                        VacPath + this.dataGridView1.Rows[loop_dgv_record_counter].Cells[1].FormattedValue.ToString()+".xls";
                    Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].VACChecked =
                        Boolean.Parse(this.dataGridView1.Rows[loop_dgv_record_counter].Cells[0].Value.ToString());
                    if (Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath == VacPath + DefaultVACpath)
                    {
                        MessageBox.Show(Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath + m_R.GetString("MsgFileNotExist")
                      , m_R.GetString("MsgTip")
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);

                        Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].VACChecked = false;
                    }
                    else
                    {
                        // The Excel file is parsed into the channel's VacMod; a null result turns
                        // the channel's VAC off.
                        Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].VacMod = _vac.ImportExcel(Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].ZkPath);
                        if (Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].VacMod==null)
                        {
                            Mange.ListRect[0].mRectInfoList[loop_dgv_record_counter].VACChecked = false;
                        }
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    // As in VAC1, the last row decides whether the form ends with OK or Abort.
                    this.DialogResult = DialogResult.Abort;
                }
            }
            _Wait.Hide();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from VACOEM hides the wait window and shows one break message;
                // rows saved before it keep their changes.
                _Wait.Show(m_R.GetString("MsgUpdate"));
                VACOEM();
            }
            catch
            {
                _Wait.Hide();
                MessageBox.Show( m_R.GetString("MsgBreak")
                          , m_R.GetString("MsgTip")
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Information);

                return;
            }
            _Wait.Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting Cancel before closing lets the caller tell this apart from a save.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnApplication_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void FrmZkSet_Load(object sender, EventArgs e)
        {
            // Under Mono the first check box, in edit at once (EditOnEnter), would keep its value
            // from before InitVAClList and write it back when left, clearing the first channel.
            this.dataGridView1.CurrentCell = null;
            this.InitVAClList();
        }

        /// <summary>
        /// Cancels and hides grid data errors, such as a combo value that is not in the file list,
        /// so no default error dialog appears.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            e.ThrowException = false;
        }

        /// <summary>
        /// 自动修改单元格的只读状态
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header changes carry a row index of -1 and are ignored.
            if (e.RowIndex == -1) return;
            this.dataGridView1.Rows[e.RowIndex].Cells[0].Value = this.dataGridView1.Rows[e.RowIndex].Cells[0].Value;
            // Unchecking marks the row with Tag -1, resets the file cell to the placeholder and
            // locks it; checking copies the file cell's value into the Tag and unlocks it.
            if (!Boolean.Parse(this.dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString()))
            {
                this.dataGridView1.Rows[e.RowIndex].Tag = -1;
                this.dataGridView1.Rows[e.RowIndex].Cells[1].Value = DefaultVACpath;
                this.dataGridView1.Rows[e.RowIndex].Cells[1].ReadOnly = true;
            }
            else
            {
                this.dataGridView1.Rows[e.RowIndex].Tag = this.dataGridView1.Rows[e.RowIndex].Cells[1].Value;
                this.dataGridView1.Rows[e.RowIndex].Cells[1].ReadOnly = false;
            }
        }


        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
        }

    }
}
