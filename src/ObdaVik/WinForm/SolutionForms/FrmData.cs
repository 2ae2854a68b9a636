/*
 * Shows a table of recorded channel values in a docked document window and passes it to the print,
 * export, statistics, search, locate and label dialogs. The constructor binds a DataTable through
 * BindData, which keeps a copy in DSet, names the columns from the channel settings in the first
 * entry of m_rManage.ListRect and sets each channel's decimal format; OnLoad repeats the naming
 * and formatting. Column 0 is the serial number, column 1 the time, and each column i from 2 on
 * belongs to mRectInfoList[i - 2], an index rule every method here depends on. CellFormatting
 * turns missing or break values into "--" and, for channels with VACChecked, shows converted
 * values at paint time without changing the stored data.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using UIManage;
using System.Resources;
using System.Data;
using System.Linq;
using ObdaVik.WinForm.Class;
using Model.DB.MeterCfg;
using Model.DB;
using ObdaVik.WinForm.SolutionForms;
namespace ObdaVik.WinForm.SolutionForms
{
    public class FrmData : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public DataGridView dataGridView1;
        private PrintPreviewDialog printPreviewDialog1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolSerch;
        private ToolStripButton toolExcel;
        private ToolStripButton toolPrint;
        private ToolStripButton toolZkSet;
        private Panel panel1;
        private ToolStripButton toolTotal;
        private ToolStripButton toolLocation;
        private ToolStripButton toolLbManage;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolLabel;
        private ToolStripSeparator toolStripSeparator3;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private System.ComponentModel.IContainer components = null;
        //数据对象集
        public DataSet DSet = new DataSet();
        /// <summary>
        /// Source of the channel settings; only ListRect[0] is read, and its mRectInfoList needs at
        /// least as many entries as there are channel columns, or the naming and formatting loops
        /// index past its end and throw.
        /// </summary>
        public SingleRectManage m_rManage = null; //坐标系管理单元：统一修改
        /// <summary>
        /// Looks up every shown text by key from the resources of FrmData; it must exist before
        /// LoadResource and BindData run.
        /// </summary>
        private System.Resources.ResourceManager m_R = null; //添加资源文件管理，2012-3-8
        /// <summary>
        /// Passed on to the label dialogs; it is set after BindData in the constructor, which does
        /// not use it.
        /// </summary>
        private MainForm Main = null; //2013-05-02
        //定位查找
        private FrmLocationData frm = null;
        /// <summary>
        /// Grid column of the time; column 0 before it holds the serial number.
        /// </summary>
        private int intColumnsTime = 1;       //序号，需要2栏
        /// <summary>
        /// First channel column; column i reads its settings from mRectInfoList[i - intColumnsChl],
        /// so column 2 uses entry 0.
        /// </summary>
        private int intColumnsChl = 2;        //从第3栏开始；
        /// <summary>
        /// Row last clicked in the grid, given to the locate dialog as its start row; it stays 0
        /// until a row is clicked and is not reset when new data is bound.
        /// </summary>
        private int selectRowIndex = 0;//记录上次选中的行

        /// <summary>
        /// Order matters: m_R is needed by LoadResource and BindData, and m_rManage must be set
        /// before BindData, which names and formats the columns from it.
        /// </summary>
        public FrmData(MainForm _main, SingleRectManage _manager, System.Data.DataTable dt)
        {
            InitializeComponent();
            m_R = new System.Resources.ResourceManager(typeof(FrmData));
            LoadResource();
         
            m_rManage = _manager;
            BindData(dt);
            Main = _main;
            //禁止浮动
            this.DockHandler.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.HideOnClose = true;
            this.DockHandler.AllowEndUserDocking = false;
            this.DockHandler.HideOnClose = true;
            this.DockHandler.CloseButton = false;
        }
        
        #region "------公用方法------

        /// <summary>
        /// 画面数据显示
        /// </summary>
        public void Formating()
        {
            try
            {
                // Each channel column gets a fixed-point format with that channel's Decimals; for
                // example Decimals 2 gives "F2", and 3.14159 is shown as 3.14. Any exception, such
                // as a missing settings entry, ends in the MsgBreak message.
                for (int i = this.intColumnsChl; i < this.dataGridView1.Columns.Count; i++)
                {
                    dataGridView1.Columns[i].DefaultCellStyle.Format =
                        "F" + ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - this.intColumnsChl]).Decimals;
                }
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="ds"></param>
        public void BindData(DataTable ds)
        {
            // Clearing the source first makes the grid rebuild its columns even when the same
            // table object is bound again.
            this.dataGridView1.DataSource = null;
            this.dataGridView1.DataSource = ds;
            // Mono shows rows bound again from the top but leaves its scroll bar where it was.
            if (Type.GetType("Mono.Runtime") != null) this.dataGridView1.Controls.OfType<VScrollBar>().Single().Value = 0;
            // Column 0 gets its serial-number heading from the resources.
            this.dataGridView1.Columns[0].HeaderText = m_R.GetString("lblXh");
            // Shows the row count between two resource texts in the status strip; an empty table
            // shows 0.
            toolStripStatusLabel1.Text = m_R.GetString("lblG") + ds.Rows.Count.ToString() + m_R.GetString("lblGS");//据统计共"+ds.Rows.Count.ToString()+"条记录数"
            this.dataGridView1.Columns[0].Visible = true;
            // DSet holds only one table, a copy of the bound one; the print and statistics dialogs
            // get this copy, so the renaming below leaves the grid's own source table untouched.
            if (DSet.Tables.Count > 0) DSet.Tables.Clear();
            DSet.Tables.Add(ds.Copy());
            // Must follow the Add above, because DataGridColumnsText renames the columns of
            // DSet.Tables[0].
            DataGridColumnsText();
            Formating();
            // Under Mono each column is widened after binding; elsewhere FitDisplayedCells returns
            // at once.
            foreach (DataGridViewColumn column in this.dataGridView1.Columns)
            {
                FitDisplayedCells(column);
            }
        }

        /// <summary>
        /// Mono sizes DisplayedCells columns over the rows from the first shown one up to the number of
        /// shown rows, taken as a row index: scrolled down by a screen, no row is measured, and a layout
        /// (the window resized behind another tab) leaves a column as wide as its header, the times cut to
        /// 「20…」. Rows bound again (搜索), their header texts and values converted by 真空度设置 are not
        /// measured at all. Under Mono a column is widened here to its header and widest shown cell when
        /// its width changes, when data is bound and when values are converted.
        /// </summary>
        private void FitDisplayedCells(DataGridViewColumn column)
        {
            // Outside Mono the grid's own DisplayedCells sizing is left alone.
            if (Type.GetType("Mono.Runtime") == null) return;
            // The row under a point just below the header is the first shown row; HitTest gives -1
            // when no row is there, as in an empty grid, and that is taken as 0.
            int first = Math.Max(this.dataGridView1.HitTest(1, this.dataGridView1.ColumnHeadersHeight + 1).RowIndex, 0);
            // For example, first row 40 with 20 rows shown and 100 rows gives rows 40 to 59; with
            // only 50 rows it stops at 49.
            int last = Math.Min(first + this.dataGridView1.DisplayedRowCount(true), this.dataGridView1.Rows.Count);
            // Starts from the current width, so the header text is never cut shorter than it
            // already is.
            int width = Math.Max(column.Width, column.HeaderCell.ContentBounds.Width);
            for (int i = first; i < last; i++)
            {
                width = Math.Max(width, this.dataGridView1.Rows[i].Cells[column.Index].PreferredSize.Width);
            }
            // Only ever widens a column. Setting Width raises ColumnWidthChanged, which calls this
            // method again; that pass finds no wider cell and stops.
            if (width > column.Width) column.Width = width;
        }

        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            FitDisplayedCells(e.Column);
        }

        /// <summary>
        /// 列要显示名称
        /// </summary>
        public void DataGridColumnsText()
        {
            // ShowModel chooses the header text: 3 uses ChlUserInfo, 2 uses ChlDesc and 0 uses Tag
            // of each channel, each followed by its unit in brackets; any other value leaves the
            // channel headers as bound.
            ViewMeDataMain VM = m_rManage.ListRect[0].meDataMain;
            string strT = m_R.GetString("HeaderTime");
            this.dataGridView1.Columns[this.intColumnsTime].HeaderText = strT;
            // The time column is renamed in the DSet copy too, so dialogs given DSet see the same
            // heading.
            DSet.Tables[0].Columns[intColumnsTime].ColumnName = strT;
            if (VM.ShowModel == 3)
            {
                //采集设备号+仪表通道编号，如:(dvID)--(dwNo)Array
                for (int i = this.intColumnsChl; i < this.dataGridView1.Columns.Count; ++i)
                {
                    dataGridView1.Columns[i].HeaderText =
                        ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - this.intColumnsChl]).ChlUserInfo + "(" +
                        ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - this.intColumnsChl]).Unit + ")";

                    // The copy's column name adds the CoulunmsHeaderCh text and the channel's
                    // HisChlNum to the header, e.g. "P(kPa)" with HisChlNum 3 gives "P(kPa)", that
                    // text, then "3". DataTable column names must be unique, so two channels with
                    // the same header and number throw here.
                    DSet.Tables[0].Columns[i].ColumnName = dataGridView1.Columns[i].HeaderText + m_R.GetString("CoulunmsHeaderCh") +
                                                           ((ModMeDataCfgDtl)
                                                            m_rManage.ListRect[0].mRectInfoList[
                                                                i - this.intColumnsChl]).HisChlNum;
                }
            }
            if (VM.ShowModel == 2)
            {
                //仪表名称+Ch仪表通道编号，如:仪表名称Array
                for (int i = this.intColumnsChl; i < this.dataGridView1.Columns.Count; ++i)
                {
                    dataGridView1.Columns[i].HeaderText =
                        ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - this.intColumnsChl]).ChlDesc + "(" +
                        ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - this.intColumnsChl]).Unit + ")";

                    // Same naming as for ShowModel 3, with ChlDesc as the header text.
                    DSet.Tables[0].Columns[i].ColumnName = dataGridView1.Columns[i].HeaderText + m_R.GetString("CoulunmsHeaderCh") +
                                                           ((ModMeDataCfgDtl)
                                                            m_rManage.ListRect[0].mRectInfoList[
                                                                i - this.intColumnsChl]).HisChlNum;
                }
            }
            //标签+Ch仪表通道编号,(Tag)Array
            if (VM.ShowModel == 0)
            {
                for (int i = this.intColumnsChl; i < this.dataGridView1.Columns.Count; ++i)
                {
                    dataGridView1.Columns[i].HeaderText =
                        ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - this.intColumnsChl]).Tag + "(" +
                        ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[i - this.intColumnsChl]).Unit + ")";

                    // Same naming again, with Tag as the header text.
                    DSet.Tables[0].Columns[i].ColumnName = dataGridView1.Columns[i].HeaderText + m_R.GetString("CoulunmsHeaderCh") +
                                                           ((ModMeDataCfgDtl)
                                                            m_rManage.ListRect[0].mRectInfoList[i - intColumnsChl]).HisChlNum;
                }
            }

        }
        /// <summary>
        /// Mono builds the bound columns again when the window is first docked, which drops the
        /// header texts and formats set in the constructor; they are set once more here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Runs after the constructor's binding; the steps match those in BindData, and the
            // DSet copy is renamed again to the same names.
            base.OnLoad(e);
            this.dataGridView1.Columns[0].HeaderText = m_R.GetString("lblXh");
            DataGridColumnsText();
            Formating();
        }
        #endregion
        #region "----语言资源加载----"
        /// <summary>
        /// Sets toolbar texts and the tab caption from the resources; it runs once in the
        /// constructor, so the texts follow the UI culture current at that time.
        /// </summary>
        public void LoadResource()
        {
            this.toolPrint.Text = m_R.GetString("toolPrint");
            this.toolExcel.Text = m_R.GetString("toolExcel");
            this.toolTotal.Text = m_R.GetString("toolTotal");
            this.toolSerch.Text = m_R.GetString("toolSerch");
            this.toolSerch.ToolTipText = m_R.GetString("toolSerchTip");
            this.toolLbManage.ToolTipText = m_R.GetString("toolLbManageTip");
            this.toolLocation.ToolTipText = m_R.GetString("toolSerch");
            this.toolLabel.ToolTipText =  m_R.GetString("toolLable");
            this.toolZkSet.Text = m_R.GetString("toolZkSet");
            this.TabText = m_R.GetString("FrmTxt");
        }
        #endregion
        #region--------按钮激活事件区--------
        /// <summary>
        /// 打印报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // The print settings open only when at least one printer is installed; otherwise
                // the lblPrint message is shown. The dialog gets DSet with its renamed columns and
                // the grid itself.
                if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0)
                {
                    FrmPrintSet frmprint = new FrmPrintSet(this.DSet, m_rManage,this.dataGridView1);
                    frmprint.ShowDialog();
                }
                else
                {
                    MessageBox.Show(m_R.GetString("lblPrint"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch 
            {
                MessageBox.Show(m_R.GetString("lblMsgT"),m_R.GetString("MsgTip"),MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 导出Excel报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // The export dialog is given only the channel settings, not this window's table.
                FrmExcel Excel = new FrmExcel(m_rManage);
                Excel.ShowDialog();
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void panel1_Resize(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 统计数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolTotal_Click(object sender, EventArgs e)
        {
            try
            {
                // Statistics are taken from the DSet copy, not from the grid.
                FrmTotal FT=new FrmTotal(m_rManage,this.DSet);
                FT.ShowDialog();
            }
            catch 
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolSerch_Click(object sender, EventArgs e)
        {
            try
            {
                // The search dialog is given this window itself along with the channel settings.
                FrmSerchData frmserch = new FrmSerchData(m_rManage,this);
                frmserch.ShowDialog();
                // Mono doesn't give the focus, and with it the wheel, back to the table when the dialog closes.
                if (Type.GetType("Mono.Runtime") != null) this.dataGridView1.Focus();
            }
            catch 
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                
            }
        }
        /// <summary>
        /// 定位按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // The locate dialog gets this window and starts at the last clicked row; any
                // failure runs a full garbage collection and reports MsgNoData.
                frm = new FrmLocationData(this);
                frm.Rows = this.selectRowIndex;
                frm.CurrentRow = this.selectRowIndex;
                frm.ShowDialog();
            }
            catch 
            {
                GC.Collect();
                MessageBox.Show(m_R.GetString("MsgNoData"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 生成标签文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolLable_Click(object sender, EventArgs e)
        {
            try
            {
                // With no rows there is no time to read, so the MsgNoData message is shown and
                // nothing opens.
                if (dataGridView1.Rows.Count <= 0)
                {
                    MessageBox.Show(m_R.GetString("MsgNoData"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Without a current cell, the first row's time cell becomes current, so the label
                // takes the first time.
                if (dataGridView1.CurrentCell == null) dataGridView1.CurrentCell = this.dataGridView1.Rows[0].Cells[1];
                // The time comes from column 1 of the current row; a value that is not a date
                // makes Convert throw, which ends in the MsgBreak message.
                DateTime time = Convert.ToDateTime(this.dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[1].Value.ToString());
                FrmAddLable FLbl = new FrmAddLable(Main, m_rManage, time);
                FLbl.ShowDialog();
            }
            catch 
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 标签管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolLbManage_Click(object sender, EventArgs e)
        {
            try
            {
                // The label manager gets the main window and the channel settings.
                FrmLableManage FLbl = new FrmLableManage(Main,m_rManage);
                FLbl.ShowDialog();
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 真空度设置：为各通道指定真空度换算表（FrmZkSet），确定后表格按换算值重绘
        /// </summary>
        private void toolZkSet_Click(object sender, EventArgs e)
        {
            try
            {
                // After OK the grid is repainted so CellFormatting converts values with the new
                // settings, and under Mono the columns are widened to fit them; on Cancel nothing
                // changes.
                FrmZkSet frm = new FrmZkSet(m_rManage);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.dataGridView1.Refresh();
                    foreach (DataGridViewColumn column in this.dataGridView1.Columns)
                    {
                        FitDisplayedCells(column);
                    }
                }
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {

                // All cells, time included, are centered, overriding the grid's default left
                // alignment.
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                string strT = m_R.GetString("Timestr");
                // A column whose Name equals the Timestr resource text keeps its value as bound.
                if (dataGridView1.Columns[e.ColumnIndex].Name.Equals(strT))
                {
                    return;
                }
                #region "数据格式化显示"
                // Null values and values equal to DEF_VALUE.BREAK_AREA show as "--". A value that
                // float.Parse rejects throws, and the empty catch leaves that cell as bound.
                if (e.Value == System.DBNull.Value)
                {
                    e.Value = "--";
                    return;    
                }
                else
                {
                    if (float.Parse(e.Value.ToString()) == DEF_VALUE.BREAK_AREA)
                    {
                        e.Value = "--";
                        return;
                    }
                }
                #endregion
                // Columns 0 and 1 are serial number and time; channel column i maps to settings
                // entry i - 2.
                if (e.ColumnIndex < 2) //时间列不进行VAC转换
                {
                    return;
                }
                if (this.m_rManage.ListRect[0].mRectInfoList[e.ColumnIndex - 2].VACChecked)
                {
                    double RangeH = ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[e.ColumnIndex - 2]).ChlRangeH;
                    double RangeL = ((ModMeDataCfgDtl)m_rManage.ListRect[0].mRectInfoList[e.ColumnIndex - 2]).ChlRangeL;
                    if (e.Value.ToString() == "--")
                    {
                        e.Value = "--";
                        return;
                    }
                    // The value is placed within the channel's range before conversion, e.g.
                    // RangeL 0, RangeH 100 and a value of 25 give 0.25; VAC.CalTableVAC turns it,
                    // with the channel's VacMod, into the shown value. Equal RangeH and RangeL
                    // make the double division yield infinity or NaN rather than throw.
                    double percent = (double.Parse(e.Value.ToString()) - RangeL) / (RangeH - RangeL);
                    e.Value = VAC.CalTableVAC(percent,
                        this.m_rManage.ListRect[0].mRectInfoList[e.ColumnIndex - 2].VacMod);
                }
            }
            catch
            {
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give RowIndex -1 and are ignored, so the last data row stays recorded.
            if (e.RowIndex != -1)
            {
                this.selectRowIndex = e.RowIndex;
            }
        }
       //注释：不必要的操作，任意格子CTRL+A，如果数据有点多，导致机器假死，可以制止。
        private bool NeedCancle = false;
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // CompareTo giving 0 means Control is the only modifier, so Ctrl+Shift+A is not
            // caught. Above 65535 rows a flag is set; the key is not marked handled, and KeyUp
            // then shows MsgAlarm and clears the selection.
            if (e.Modifiers.CompareTo(Keys.Control) == 0 && e.KeyCode == Keys.A)
            {
                if (dataGridView1.Rows.Count > 65535)
                {
                    NeedCancle = true;
                }
            }
        }

        private void dataGridView1_KeyUp(object sender, KeyEventArgs e)
        {
            // Reports and clears once per flagged Ctrl+A, then resets the flag so later key
            // releases do nothing.
            if (NeedCancle)
            {
                MessageBox.Show(m_R.GetString("MsgAlarm"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.dataGridView1.ClearSelection();
                NeedCancle = false;
            }
        }

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a toolbar above a panel that fills the rest, holding the grid and the status
        /// strip with the record count. The grid is read-only, selects whole rows, allows no
        /// adding, deleting or resizing of rows and columns, and sizes columns to DisplayedCells;
        /// its click, formatting, width and key events and each toolbar button are wired to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmData));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.toolStrip1 = new ToolStrip();
            this.toolSerch = new ToolStripButton();
            this.toolLocation = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolExcel = new ToolStripButton();
            this.toolTotal = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolLabel = new ToolStripButton();
            this.toolLbManage = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolPrint = new ToolStripButton();
            this.toolZkSet = new ToolStripButton();
            this.panel1 = new Panel();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.dataGridView1 = new DataGridView();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolSerch,
            this.toolLocation,
            this.toolStripSeparator2,
            this.toolExcel,
            this.toolTotal,
            this.toolStripSeparator1,
            this.toolLabel,
            this.toolLbManage,
            this.toolStripSeparator3,
            this.toolPrint,
            this.toolZkSet});
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1216, 23);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolSerch
            // 
            this.toolSerch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolSerch.Image = ((Image)(resources.GetObject("toolSerch.Image")));
            this.toolSerch.ImageTransparentColor = Color.Magenta;
            this.toolSerch.Name = "toolSerch";
            this.toolSerch.Size = new Size(23, 20);
            this.toolSerch.Text = "搜索数据";
            this.toolSerch.Click += new EventHandler(this.toolSerch_Click);
            // 
            // toolLocation
            // 
            this.toolLocation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolLocation.Image = ((Image)(resources.GetObject("toolLocation.Image")));
            this.toolLocation.ImageTransparentColor = Color.Magenta;
            this.toolLocation.Name = "toolLocation";
            this.toolLocation.Size = new Size(23, 20);
            this.toolLocation.Text = "定位查找";
            this.toolLocation.Click += new EventHandler(this.toolLocation_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 23);
            // 
            // toolExcel
            // 
            this.toolExcel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolExcel.Image = ((Image)(resources.GetObject("toolExcel.Image")));
            this.toolExcel.ImageTransparentColor = Color.Magenta;
            this.toolExcel.Name = "toolExcel";
            this.toolExcel.Size = new Size(23, 20);
            this.toolExcel.Text = "导出";
            this.toolExcel.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // toolTotal
            // 
            this.toolTotal.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolTotal.Image = ((Image)(resources.GetObject("toolTotal.Image")));
            this.toolTotal.ImageTransparentColor = Color.Magenta;
            this.toolTotal.Name = "toolTotal";
            this.toolTotal.Size = new Size(23, 20);
            this.toolTotal.Text = "toolStripButton1";
            this.toolTotal.Click += new EventHandler(this.toolTotal_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 23);
            // 
            // toolLabel
            // 
            this.toolLabel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolLabel.Image = ((Image)(resources.GetObject("toolLabel.Image")));
            this.toolLabel.ImageTransparentColor = Color.Magenta;
            this.toolLabel.Name = "toolLabel";
            this.toolLabel.Size = new Size(23, 20);
            this.toolLabel.Text = "添加标签";
            this.toolLabel.Click += new EventHandler(this.toolLable_Click);
            // 
            // toolLbManage
            // 
            this.toolLbManage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolLbManage.Image = ((Image)(resources.GetObject("toolLbManage.Image")));
            this.toolLbManage.ImageTransparentColor = Color.Magenta;
            this.toolLbManage.Name = "toolLbManage";
            this.toolLbManage.Size = new Size(23, 20);
            this.toolLbManage.Text = "标签管理";
            this.toolLbManage.Click += new EventHandler(this.toolLbManage_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 23);
            // 
            // toolPrint
            // 
            this.toolPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolPrint.Image = ((Image)(resources.GetObject("toolPrint.Image")));
            this.toolPrint.ImageTransparentColor = Color.Magenta;
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Size = new Size(23, 20);
            this.toolPrint.Text = "打印报表";
            this.toolPrint.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // toolZkSet
            // 
            this.toolZkSet.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolZkSet.Name = "toolZkSet";
            this.toolZkSet.Text = "真空度设置";
            this.toolZkSet.Click += new EventHandler(this.toolZkSet_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1216, 526);
            this.panel1.TabIndex = 5;
            this.panel1.Resize += new EventHandler(this.panel1_Resize);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new Point(0, 504);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1216, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(75, 17);
            this.toolStripStatusLabel1.Text = "共0条记录数";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView1.CausesValidation = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeight = 30;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(1216, 503);
            this.dataGridView1.TabIndex = 6;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridView1_ColumnWidthChanged);
            this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.KeyUp += new KeyEventHandler(this.dataGridView1_KeyUp);
            // 
            // FrmData
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            // Not auto-sized: under Mono the docked form kept the size of its scaled contents and
            // reached past its pane, the record count under the main status bar.
            this.AutoSize = false;
            this.ClientSize = new Size(1216, 549);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmData";
            this.ShowInTaskbar = false;
            this.TabText = "历史数据";
            this.Text = "历史数据";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
       
       }
}
