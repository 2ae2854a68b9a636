/*
 * Shows the records of one file as time curves in a dockable document and keeps a docked channel
 * panel in step with them. A report table goes through LoadCurve, which rebuilds the panel, turns
 * every row into time, percent and measured-value arrays, sets up paging and draws the current
 * page. Page buttons, chart-type changes and the settings dialogs all end by redrawing from those
 * arrays. The chart type decides which drawing method fills the control's MasterPane. Mouse and
 * arrow keys move a vertical cursor, and its per-channel values are sent to the panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Assistant;
using Bll.MeterCfg;
using Model.DB;
using Model.DB.MeterCfg;
using ObdaVik.WinForm.Class;
using ObdaVik.WinForm.Properties;
using UIManage;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 历史曲线：单文件模式下所选文件各通道随时间的曲线文档。
    /// The history curve document of single-file mode. It draws the channels of
    /// Manager.ListRect[0] from the report table (columns ID, Time, Data1..DataN) in one of three
    /// chart types (Assistant.CurveShowMode): 1 single Y in percent of each channel's range
    /// (myPane), 2 vertical multi-Y with one axis per unit and range on one pane (mypaneY), 3
    /// horizontal multi-Y with one pane per unit (H_MulYCurve). The channel panel FrmChInfo docks
    /// on the right and ticks channels on and off; a vertical cursor shows the values at one time.
    /// </summary>
    public partial class FrmCurve : DockContent
    {
        #region 变量定义

        /// <summary>
        /// 单Y轴画布：百分比曲线，CurveList 的下标与通道列表的行号相同
        /// </summary>
        public GraphPane myPane = null;

        /// <summary>
        /// 垂直多Y轴画布：每个单位（量程）一条Y轴，曲线画工程量
        /// </summary>
        public GraphPane mypaneY = null;

        /// <summary>
        /// 通道信息面板
        /// </summary>
        public FrmChInfo frmChinfo = null;

        /// <summary>
        /// 图表类型，取值见 Assistant.CurveShowMode：1 单Y轴，2 垂直多Y轴，3 水平多Y轴
        /// </summary>
        public int ChartType = (int)CurveShowMode.SINGLE_Y;

        /// <summary>
        /// 垂直多Y轴模式下：通道列表行号 + 1 → 该通道曲线在 mypaneY.CurveList 中的位置
        /// </summary>
        public Dictionary<int, int> V_CurveIndexMap = new Dictionary<int, int>();

        /// <summary>
        /// 当前页第一条和最后一条记录在时间升序数据中的序号（含）
        /// </summary>
        public int StartCount = 0;
        /// <summary>
        /// Inclusive index of the last record on the page. With no records SetPage leaves
        /// StartCount 0 and endCount -1, so the page is empty.
        /// </summary>
        public int endCount = 0;

        /// <summary>
        /// Main form. It gives the language, the dock panel the channel panel docks into, and the
        /// data grid that is rebound after a new report is read.
        /// </summary>
        private MainForm m_Main = null;
        /// <summary>
        /// Holds the viewed file (ListRect[0]), its channels, the report and the label table. Most
        /// methods read ListRect[0] again rather than keeping a copy.
        /// </summary>
        private SingleRectManage Manager = null;
        /// <summary>
        /// Localised strings of this form, read by key for the captions, the messages and the curve
        /// names.
        /// </summary>
        private ResourceManager m_R = null;
        /// <summary>
        /// Used for the instance calls InitGraph and InitCurveSet; the other CurveFuc helpers are
        /// called statically.
        /// </summary>
        private CurveFuc m_CurveFuc = new CurveFuc();

        /// <summary>
        /// 坐标轴颜色表的语言号（YAxisConfig.LanguageId）：0 英文，1 中文
        /// </summary>
        private int lng = 0;

        /// <summary>
        /// 画曲线所用的报表；Manager.TblReport 换成别的表时（重新查看）曲线重画
        /// </summary>
        private DataTable m_TblReport = null;

        /// <summary>
        /// 时间升序、必要时压缩后的数据
        /// </summary>
        private DataTable m_MyData = null;

        /// <summary>
        /// 文件的曲线设置（网格、背景色），每次重新生成曲线时重读
        /// </summary>
        private ModMeDataMain m_Config = null;

        //分页
        private int CurrentPageIndex = 1;
        /// <summary>
        /// Records per page, kept at 1 or more so the page count division never divides by zero.
        /// </summary>
        private int PageSize = 1;
        /// <summary>
        /// Number of pages, rounded up. It is 0 when the table is empty, and the page label then
        /// shows "1/0".
        /// </summary>
        private int PageCount = 0;
        /// <summary>
        /// Total records after sorting and any thinning, that is the row count of m_MyData.
        /// </summary>
        private int PageTotalCount = 0;

        /// <summary>
        /// 全部记录的时间（XDate）及其文本，与 m_MyData 的行一一对应
        /// </summary>
        private double[] Xtime = null;
        /// <summary>
        /// Text form of each record time. It is the key of listDicData and is passed to the panel
        /// together with the cursor values.
        /// </summary>
        private string[] TimeKeys = null;

        /// <summary>
        /// 每个通道全部记录的百分比值和工程量值，下标同通道列表
        /// </summary>
        private List<double[]> listPercent = new List<double[]>();
        /// <summary>
        /// Measured values get NaN in the same places as the percent list, so every chart type
        /// shows the same gaps.
        /// </summary>
        private List<double[]> listValue = new List<double[]>();

        /// <summary>
        /// 当前页的时间、百分比值、工程量值
        /// </summary>
        private double[] Xtemp = null;
        /// <summary>
        /// Page slices of listPercent and listValue, rebuilt by DrawPage. Single Y draws
        /// pagePercent, and both multi-Y types draw pageValue.
        /// </summary>
        private List<double[]> pagePercent = new List<double[]>();
        private List<double[]> pageValue = new List<double[]>();

        /// <summary>
        /// 当前页每个通道“时间文本 → 百分比”，供 CurveFuc.GetReturnData 取光标处的值
        /// </summary>
        private List<Dictionary<string, double>> listDicData = new List<Dictionary<string, double>>();

        //光标
        private int Index = 0;
        /// <summary>
        /// True while the cursor is frozen by a double click. Mouse moves then leave the cursor in
        /// place, but clicks and arrow keys still move it.
        /// </summary>
        private bool boolMouseDoubleClick = false;

        /// <summary>
        /// 超出量程判断的余量：量程的 4.6%，超出者画在 OverRange 的位置
        /// </summary>
        private const double AboutFloat = 0.046;

        /// <summary>
        /// 标签图元的 Tag，重画标签时只删除这些图元
        /// </summary>
        private const string TagKey = "MeDataTag";

        /// <summary>
        /// 多Y轴模式最多的单位（坐标轴、画布）数
        /// </summary>
        private const int MaxMulYChl = 6;

        /// <summary>
        /// Set while code itself changes the chart-type combo, so
        /// toolChartType_SelectedIndexChanged ignores that change and neither redraws nor repeats
        /// its checks.
        /// </summary>
        private bool m_Loading = false;
        #endregion

        /// <summary>
        /// 创建曲线窗口并画出报表
        /// </summary>
        /// <param name="main">主窗体</param>
        /// <param name="mgr">记录管理，ListRect[0] 为所查看的文件及其通道</param>
        /// <param name="tblReport">报表：ID、Time、Data1..DataN</param>
        public FrmCurve(MainForm main, SingleRectManage mgr, DataTable tblReport)
        {
            // Designer setup must run before LoadResource sets captions and before zedGraphCurve's
            // pane is read.
            InitializeComponent();
            m_R = new ResourceManager(typeof(FrmCurve));
            m_Main = main;
            Manager = mgr;
            // The Y axis colour table has rows for LanguageId 0 (English) and 1 (Chinese).
            lng = (main.g_AppPara.Language ?? "").StartsWith("zh") ? 1 : 0;
            LoadResource();

            // myPane is the control's own first pane. It is kept so DrawSingleY can put it back
            // after a multi-Y type has replaced the pane list.
            myPane = zedGraphCurve.GraphPane;
            // The vertical multi-Y pane is a separate object that lives across redraws. DrawVMulY
            // clears it and swaps it into the MasterPane.
            mypaneY = new GraphPane();
            CurveFuc.InitChart(zedGraphCurve);

            // 默认显示工程量曲线时以垂直多Y轴打开
            ChartType = Settings.Default.IsDefShowQuantityCurve ? (int)CurveShowMode.V_MUL_Y : (int)CurveShowMode.SINGLE_Y;

            // Draws at once, before the docking properties are set. LoadCurve also creates the
            // channel panel and docks it on the right.
            LoadCurve(tblReport);

            //禁止浮动，关闭时隐藏
            DockAreas = DockAreas.Document;
            // Closing only hides the document, so the form and its arrays survive and OnEnter can
            // redraw it when it is shown again with a new report.
            HideOnClose = true;
            DockHandler.AllowEndUserDocking = false;
            DockHandler.HideOnClose = true;
            DockHandler.CloseButton = false;
        }

        #region 语言资源加载
        public void LoadResource()
        {
            // The same title goes to the window text and to the document tab.
            this.Text = m_R.GetString("FrmCurve");
            this.TabText = m_R.GetString("FrmCurve");
            this.toolViewSet.Text = m_R.GetString("toolViewSet");
            this.toolFileInfo.Text = m_R.GetString("toolFileInfo");
            this.toolMulYColor.Text = m_R.GetString("toolMulYColor");
            this.toolLabel.Text = m_R.GetString("toolLabel");
            this.toolFirstPage.Text = m_R.GetString("toolFirstPage");
            this.toolLeft.Text = m_R.GetString("toolLeft");
            this.toolRight.Text = m_R.GetString("toolRight");
            this.toolEnd.Text = m_R.GetString("toolEnd");
            this.toolChartType.ToolTipText = m_R.GetString("toolChartType");
            this.toolStaTip.Text = m_R.GetString("toolStaTip");
            // The items are rebuilt so a repeated call does not duplicate them. Their order must
            // match chart types 1, 2 and 3, because the handlers map them with SelectedIndex + 1
            // and ChartType - 1.
            this.toolChartType.Items.Clear();
            // The combo refuses null items, so a missing key shows the key itself.
            this.toolChartType.Items.Add(m_R.GetString("SingleY") ?? "SingleY");
            this.toolChartType.Items.Add(m_R.GetString("VMulY") ?? "VMulY");
            this.toolChartType.Items.Add(m_R.GetString("HMulY") ?? "HMulY");
        }
        #endregion

        #region 数据
        /// <summary>
        /// 由报表重新生成曲线：通道面板、数据、分页和当前图表
        /// </summary>
        private void LoadCurve(DataTable tblReport)
        {
            // Stored before LoadData, which reads m_TblReport. OnEnter compares the manager's
            // report with it by reference.
            m_TblReport = tblReport;
            // Clearing the cache makes CurveConfig read the file settings again, so grid and
            // colour changes from the settings dialogs take effect.
            m_Config = null;
            // Order matters. The panel is recreated first so its rows match the channel list.
            // LoadData fills m_MyData, which InitPageSet counts, and DrawPage needs both.
            InitFrmchl();
            LoadData();
            InitPageSet();
            DrawPage();
        }

        /// <summary>
        /// Sorts the report by ID ascending (it is read newest first) and, in one-screen mode
        /// (ViewModel 1), thins it with HISCurveReduce to at most RunPageCount rows. Each
        /// channel's column is Data + HisChlNum; its values become percent of the channel range
        /// (for single Y and the read-out) and stay as measured values (for multi-Y). Break
        /// records and empty cells become NaN, so the line has a gap there.
        /// </summary>
        private void LoadData()
        {
            // The order of this list defines the index used by listPercent, listValue, the page
            // lists and the panel rows.
            List<RectInfo> chls = Manager.ListRect[0].mRectInfoList;
            // A null report is treated as an empty table, which gives zero records and an empty
            // page rather than an exception.
            DataTable src = m_TblReport ?? new DataTable();
            // Thinning is done only in one-screen mode and only when there are rows.
            if (Manager.ListRect[0].meDataMain.ViewModel == 1 && src.Rows.Count > 0)
            {
                try
                {
                    // The using block disposes the reducer; its TblReduce is read before the block
                    // ends.
                    using (HISCurveReduce reduce = new HISCurveReduce())
                    {
                        reduce.GetReduceTbl(src, chls);
                        src = reduce.TblReduce;
                    }
                }
                catch
                {
                    // A table the reducer can't read is drawn whole.
                    src = m_TblReport;
                }
            }
            // Without an ID column the rows keep their given order.
            if (src.Columns.Contains(FIELD_CODE.ID_TEMP))
            {
                DataView dv = new DataView(src);
                dv.Sort = FIELD_CODE.ID_TEMP + " ASC";
                // ToTable builds a new table, so m_TblReport itself is not reordered.
                m_MyData = dv.ToTable();
            }
            else
            {
                // Copy keeps m_MyData separate from the report even when no sorting is done.
                m_MyData = src.Copy();
            }

            int rows = m_MyData.Rows.Count;
            Xtime = new double[rows];
            TimeKeys = new string[rows];
            for (int i = 0; i < rows; i++)
            {
                // Each row needs a readable Time value. The text goes through Convert.ToDateTime
                // with the current culture.
                DateTime t = Convert.ToDateTime(m_MyData.Rows[i][FIELD_CODE.TIME_TEMP].ToString());
                // XDate is stored as its double value, which is the X value ZedGraph plots on a
                // date axis.
                Xtime[i] = new XDate(t);
                // The millisecond part keeps records that differ only in milliseconds apart as
                // separate keys.
                TimeKeys[i] = t.ToString("yyyy-MM-dd HH:mm:ss.fff");
            }

            listPercent.Clear();
            listValue.Clear();
            foreach (RectInfo rect in chls)
            {
                double[] percent = new double[rows];
                double[] value = new double[rows];
                // The column name is FIELD_CODE.DB followed by the channel's HisChlNum, so a
                // channel with HisChlNum 3 reads FIELD_CODE.DB + "3".
                string col = FIELD_CODE.DB + rect.HisChlNum.ToString();
                // A channel whose column is missing gets NaN everywhere, so it draws nothing but
                // keeps its index.
                bool hasCol = m_MyData.Columns.Contains(col);
                for (int i = 0; i < rows; i++)
                {
                    object cell = hasCol ? m_MyData.Rows[i][col] : null;
                    double v;
                    // Null, DBNull, non-numeric text and break records all end as NaN in both
                    // arrays.
                    if (cell == null || cell == DBNull.Value || !double.TryParse(cell.ToString(), out v) || IsBreak(v))
                    {
                        percent[i] = double.NaN;
                        value[i] = double.NaN;
                    }
                    else
                    {
                        // Percent uses each channel's own range, so channels with different units
                        // share one 0..100 scale on the single Y pane.
                        percent[i] = ToPercent(v, rect.ChlRangeH, rect.ChlRangeL);
                        value[i] = v;
                    }
                }
                listPercent.Add(percent);
                listValue.Add(value);
            }
        }

        /// <summary>
        /// 断线记录（-999999.9）；按实型列读回时有舍入，故按附近值判断
        /// </summary>
        private static bool IsBreak(double v)
        {
            // Any value within 0.5 of StaticMember.BREAK counts as a break, on either side.
            return Math.Abs(v - StaticMember.BREAK) < 0.5;
        }

        /// <summary>
        /// 工程量换算为量程百分比。Range 0..200 and value 50 give 25. A value more than 4.6% of
        /// the span beyond either end is drawn at OverRange.OverRangeH or OverRangeL, which the
        /// channel panel shows as "+...." or "-....". A range with the high end below the low end
        /// is mirrored the same way.
        /// </summary>
        private static double ToPercent(double v, double high, double low)
        {
            double span = high - low;
            // A zero span would divide by zero, so the value becomes NaN and that channel shows a
            // gap.
            if (span == 0)
            {
                return double.NaN;
            }
            // Example of an inverted range: high 0 and low 200 give span -200 and margin -9.2. A
            // value above 209.2 becomes OverRangeL, one below -9.2 becomes OverRangeH, and 50
            // gives 75.
            if (high < low)
            {
                if (v < high + AboutFloat * span)
                {
                    return CurveFuc.OverRange.OverRangeH;
                }
                if (v > low - AboutFloat * span)
                {
                    return CurveFuc.OverRange.OverRangeL;
                }
            }
            else
            {
                // Example with range 0..200: the margin is 9.2, so 209 gives 104.5 and is still
                // drawn, while 210 becomes OverRangeH and -10 becomes OverRangeL.
                if (v > high + AboutFloat * span)
                {
                    return CurveFuc.OverRange.OverRangeH;
                }
                if (v < low - AboutFloat * span)
                {
                    return CurveFuc.OverRange.OverRangeL;
                }
            }
            // Values inside the margin can fall slightly outside 0..100, such as the 104.5 above.
            return 100 * (v - low) / span;
        }
        #endregion

        #region 分页
        /// <summary>
        /// 分页初始化：多页显示时每页 RunPageCount 条，一屏显示（ViewModel 1）时一页显示全部
        /// </summary>
        public void InitPageSet()
        {
            // Counted from m_MyData, so InitPageSet must run after LoadData.
            PageTotalCount = m_MyData.Rows.Count;
            if (Manager.ListRect[0].meDataMain.ViewModel == 1)
            {
                // In one-screen mode the whole table is one page.
                PageSize = Math.Max(PageTotalCount, 1);
            }
            else
            {
                PageSize = Math.Max(Settings.Default.RunPageCount, 1);
            }
            // Example: 2500 records with RunPageCount 1000 give 2 full pages plus a remainder of
            // 500, so 3 pages.
            PageCount = PageTotalCount / PageSize;
            if (PageTotalCount % PageSize > 0)
            {
                PageCount++;
            }
            // A reload always starts on the first page.
            SetPage(1);
        }

        /// <summary>
        /// 设置当前页及翻页按钮状态；最后一页可以不满一页
        /// </summary>
        private void SetPage(int page)
        {
            // Clamped into 1..PageCount, or to 1 when there are no pages, so the page buttons may
            // pass 0 or PageCount + 1 and still land on a valid page.
            CurrentPageIndex = Math.Max(1, Math.Min(page, Math.Max(PageCount, 1)));
            // Example with 2500 records at 1000 per page: page 3 gives StartCount 2000 and
            // endCount min(3000, 2500) - 1 = 2499.
            StartCount = (CurrentPageIndex - 1) * PageSize;
            endCount = Math.Min(StartCount + PageSize, PageTotalCount) - 1;
            // The buttons are disabled at either end, so a click can only move to an existing
            // page.
            toolFirstPage.Enabled = CurrentPageIndex > 1;
            toolLeft.Enabled = CurrentPageIndex > 1;
            toolRight.Enabled = CurrentPageIndex < PageCount;
            toolEnd.Enabled = CurrentPageIndex < PageCount;
            toolPageLabel.Text = CurrentPageIndex.ToString() + "/" + PageCount.ToString();
        }

        /// <summary>
        /// 取出当前页的数据并按图表类型画出
        /// </summary>
        private void DrawPage()
        {
            List<RectInfo> chls = Manager.ListRect[0].mRectInfoList;
            // InitXtempTime is called only when there are records, since an empty table gives
            // endCount -1.
            if (PageTotalCount > 0)
            {
                CurveFuc.InitXtempTime(m_MyData, Manager, ref Xtemp, endCount, StartCount);
            }
            else
            {
                Xtemp = new double[0];
            }
            // Page times are copied from Xtime starting at StartCount. Xtemp's length sets the
            // length of every channel slice below, and it must not reach past the end of Xtime.
            Array.Copy(Xtime, StartCount, Xtemp, 0, Xtemp.Length);

            pagePercent.Clear();
            pageValue.Clear();
            listDicData.Clear();
            // Slices are built for every channel, ticked or not, so ticking a channel in the panel
            // needs no reload.
            for (int c = 0; c < chls.Count; c++)
            {
                double[] percent = new double[Xtemp.Length];
                double[] value = new double[Xtemp.Length];
                Array.Copy(listPercent[c], StartCount, percent, 0, Xtemp.Length);
                Array.Copy(listValue[c], StartCount, value, 0, Xtemp.Length);
                Dictionary<string, double> dic = new Dictionary<string, double>();
                for (int m = 0; m < Xtemp.Length; m++)
                {
                    // Two records with the same time keep the later value.
                    dic[TimeKeys[StartCount + m]] = percent[m];
                }
                pagePercent.Add(percent);
                pageValue.Add(value);
                listDicData.Add(dic);
            }
            // The cursor goes back to the first record, because the old index belonged to the
            // previous page.
            Index = 0;
            // The first pane's zoom is dropped so the new page opens at its full time range.
            zedGraphCurve.GraphPane.ZoomStack.Clear();
            DrawChart();
            if (frmChinfo != null && !frmChinfo.IsDisposed)
            {
                // The old read-out belongs to another page.
                frmChinfo.lbTime.Text = "";
            }
        }

        /// <summary>
        /// Each page button first clamps through SetPage, then DrawPage rebuilds the slices and
        /// redraws in the current chart type.
        /// </summary>
        private void toolFirstPage_Click(object sender, EventArgs e)
        {
            SetPage(1);
            DrawPage();
        }

        private void toolLeft_Click(object sender, EventArgs e)
        {
            SetPage(CurrentPageIndex - 1);
            DrawPage();
        }

        private void toolRight_Click(object sender, EventArgs e)
        {
            SetPage(CurrentPageIndex + 1);
            DrawPage();
        }

        private void toolEnd_Click(object sender, EventArgs e)
        {
            SetPage(PageCount);
            DrawPage();
        }
        #endregion

        #region 画曲线
        /// <summary>
        /// 按 ChartType 画当前页
        /// </summary>
        private void DrawChart()
        {
            // Any value other than 2 or 3 draws single Y.
            switch (ChartType)
            {
                case (int)CurveShowMode.V_MUL_Y:
                    SafeDraw(DrawVMulY);
                    break;
                case (int)CurveShowMode.H_MUL_Y:
                    SafeDraw(DrawHMulY);
                    break;
                default:
                    SafeDraw(DrawSingleY);
                    break;
            }
        }

        /// <summary>
        /// 画图；出错时记录日志并提示，窗口保持可用
        /// </summary>
        private void SafeDraw(Action draw)
        {
            // Keeps the combo in step with ChartType without starting a chart-type change. If
            // ChartType is outside the items, the combo is left as it is.
            if (ChartType >= 1 && ChartType <= toolChartType.Items.Count)
            {
                m_Loading = true;
                toolChartType.SelectedIndex = ChartType - 1;
                m_Loading = false;
            }
            // A drawing error is logged and reported in a message box, and the form stays open.
            try
            {
                draw();
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "FrmCurve.cs DrawChart: " + ex.Message);
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 加载完数据后按当前图表类型重画，多Y轴的坐标轴颜色重新读取（多Y轴颜色设置后调用）
        /// </summary>
        public void InitMulY1()
        {
            // Redraws from the existing page arrays. Each multi-Y draw builds a new CurveMangers,
            // so changed axis colours are picked up here.
            DrawChart();
        }

        /// <summary>
        /// 水平多Y轴：按当前勾选的通道重新生成各画布（通道信息面板勾选改变后调用）
        /// </summary>
        public void H_MulYCurve()
        {
            // Draws horizontal multi-Y whatever ChartType holds.
            SafeDraw(DrawHMulY);
        }

        /// <summary>
        /// 单Y轴：每个通道一条百分比曲线，未勾选的通道隐藏。The curve index equals the row in the
        /// channel panel, which FrmChInfo relies on when a tick changes. The Y scale is the file's
        /// YMin..YMax widened by 5 on each side.
        /// </summary>
        private void DrawSingleY()
        {
            List<RectInfo> chls = Manager.ListRect[0].mRectInfoList;
            // cfg is CurveConfig's cached setting, handed to InitGraph for grid and background.
            ModMeDataMain cfg = CurveConfig();
            MasterPane master = zedGraphCurve.MasterPane;
            // Replacing the pane list removes any multi-Y panes and makes the control's own pane
            // the only one again.
            master.PaneList.Clear();
            master.PaneList.Add(myPane);
            // Curves and graph objects are cleared, labels included. InitTag adds the labels back
            // at the end.
            myPane.CurveList.Clear();
            myPane.GraphObjList.Clear();
            m_CurveFuc.InitGraph(chls, ref myPane, cfg);
            // Example: YMin 0 and YMax 100 give a scale of -5..105.
            myPane.YAxis.Scale.Min = Manager.ListRect[0].meDataMain.YMin - 5;
            myPane.YAxis.Scale.Max = Manager.ListRect[0].meDataMain.YMax + 5;
            for (int i = 0; i < chls.Count; i++)
            {
                // Every channel is added, hidden ones too, so curve i matches channel row i.
                LineItem curve = myPane.AddCurve(CurveName(chls[i]), Xtemp, pagePercent[i], ChlColor(chls[i]), SymbolType.None);
                curve.Line.Width = 1;
                curve.IsVisible = chls[i].Checked;
                curve.Label.IsVisible = chls[i].Checked;
            }
            ApplyXRange(myPane);
            // The layout recalculates the axes for the new pane before the labels are drawn.
            LayoutPanes();
            InitTag();
        }

        /// <summary>
        /// 垂直多Y轴：各Y轴颜色取自 YAxisConfig。Every channel gets a curve in
        /// measured values on the axis of its unit and range (CurveMangers.SelectCfg over all
        /// channels), drawn in the axis colour; axes alternate left and right. Unticked channels
        /// are hidden, and an axis is hidden while none of its curves is shown, so FrmChInfo can
        /// show any channel again through V_CurveIndexMap without a rebuild.
        /// </summary>
        private void DrawVMulY()
        {
            List<RectInfo> chls = Manager.ListRect[0].mRectInfoList;
            ModMeDataMain cfg = CurveConfig();
            // SelectCfg groups all channels by unit and range, and the number of groups sets the
            // number of Y axes.
            List<RectClassicByUnit> units = new CurveMangers(Manager, lng).SelectCfg();
            if (units == null)
            {
                // The exception goes to SafeDraw, which logs it and shows the break message.
                throw new InvalidOperationException("CurveMangers.SelectCfg");
            }
            // A fixed range overrides each group's YMin and YMax before the axes are built from
            // them.
            FixRange(units);
            MasterPane master = zedGraphCurve.MasterPane;
            master.PaneList.Clear();
            master.PaneList.Add(mypaneY);
            mypaneY.CurveList.Clear();
            mypaneY.GraphObjList.Clear();
            // Both axis lists are emptied so axis indexes start at 0 on every redraw.
            mypaneY.YAxisList.Clear();
            mypaneY.Y2AxisList.Clear();
            // Rebuilt together with the curves, so its positions match the new CurveList.
            V_CurveIndexMap.Clear();
            List<Axis> axes = new List<Axis>();
            for (int j = 0; j < units.Count; j++)
            {
                // Axes alternate: group 0 gets left axis 0, group 1 right axis 0, group 2 left
                // axis 1, group 3 right axis 1.
                bool isY2 = j % 2 == 1;
                // The index is taken before CreatY1 or CreatY2 adds the axis, so it is the new
                // axis's position in its list.
                int axisIndex = isY2 ? mypaneY.Y2AxisList.Count : mypaneY.YAxisList.Count;
                if (isY2)
                {
                    CurveFuc.CreatY2(mypaneY, j, units, cfg);
                    // axes[j] holds the axis of group j, used below for its visibility and grid
                    // step.
                    axes.Add(mypaneY.Y2AxisList[axisIndex]);
                }
                else
                {
                    CurveFuc.CreatY1(mypaneY, j, units, cfg);
                    axes.Add(mypaneY.YAxisList[axisIndex]);
                }
                bool anyChecked = false;
                foreach (RectInfo rect in units[j].Rect)
                {
                    // Channels not found in the list are skipped, so a group can end up with no
                    // curve.
                    int row = RowOf(rect);
                    if (row < 0)
                    {
                        continue;
                    }
                    LineItem curve = mypaneY.AddCurve(CurveName(chls[row]), Xtemp, pageValue[row], Color.FromArgb(units[j].YColor), SymbolType.None);
                    curve.Line.Width = 1;
                    curve.YAxisIndex = axisIndex;
                    curve.IsY2Axis = isY2;
                    curve.IsVisible = chls[row].Checked;
                    curve.Label.IsVisible = chls[row].Checked;
                    anyChecked = anyChecked || chls[row].Checked;
                    // Example: the curve of row 0 is stored under key 1, with its position in
                    // CurveList as the value.
                    V_CurveIndexMap[row + 1] = mypaneY.CurveList.Count - 1;
                }
                axes[j].IsVisible = anyChecked;
            }
            if (mypaneY.Y2AxisList.Count == 0)
            {
                // One unit only: an unused right axis keeps the pane's Y2 list valid.
                Y2Axis unused = new Y2Axis();
                unused.IsVisible = false;
                mypaneY.Y2AxisList.Add(unused);
            }
            // InitCurveSet runs after all axes exist, and the loop below then replaces its step on
            // every axis.
            m_CurveFuc.InitCurveSet(mypaneY, cfg);
            // Example: a group range of 0..1000 with YGrid 10 gives a step of 100.
            for (int j = 0; j < units.Count; j++)
            {
                // InitCurveSet takes YGrid as the step, which fits percent only; for measured
                // values the range is split into YGrid parts instead (the same 10 for 0..100).
                axes[j].Scale.MajorStep = GridStep(units[j], cfg);
            }
            ApplyXRange(mypaneY);
            LayoutPanes();
            InitTag();
        }

        /// <summary>
        /// 水平多Y轴：每个单位一个画布，上下排列并共用时间轴。Built from the ticked channels only
        /// (CurveMangers.UnitList, which merges ranges of one unit when IsCurveMerge is set), so
        /// FrmChInfo calls H_MulYCurve again after every tick. Curves keep the channel colours;
        /// only the bottom pane shows the time scale.
        /// </summary>
        private void DrawHMulY()
        {
            List<RectInfo> chls = Manager.ListRect[0].mRectInfoList;
            ModMeDataMain cfg = CurveConfig();
            // UnitList uses ticked channels only, so with none ticked no pane is added.
            List<RectClassicByUnit> units = new CurveMangers(Manager, lng).UnitList();
            FixRange(units);
            MasterPane master = zedGraphCurve.MasterPane;
            // Called before the loop; the new panes are then added to the master pane one by one.
            CurveFuc.H_MulYCurveMasterSeting(master);
            master.Title.IsVisible = false;
            for (int j = 0; j < units.Count; j++)
            {
                GraphPane pane = new GraphPane();
                CurveFuc.InitH_Mul_Y(pane, cfg, units);
                Color axisColor = Color.FromArgb(units[j].YColor);
                pane.YAxis.Title.Text = units[j].unit;
                pane.YAxis.Title.FontSpec.FontColor = axisColor;
                pane.YAxis.Scale.FontSpec.FontColor = axisColor;
                pane.YAxis.Color = axisColor;
                pane.YAxis.MajorGrid.Color = Color.FromArgb(cfg.GridColor);
                pane.YAxis.MajorGrid.IsZeroLine = false;
                pane.Y2Axis.IsVisible = false;
                // Padding is 5% of the range at each end: 0..200 gives -10..210.
                double pad = 0.05 * (units[j].YMax - units[j].YMin);
                // For a reversed group the padded scale is still set with Min below Max, and
                // IsReverse flips the direction in which the axis is drawn.
                if (units[j].YMin > units[j].YMax)
                {
                    pane.YAxis.Scale.Max = units[j].YMin - pad;
                    pane.YAxis.Scale.Min = units[j].YMax + pad;
                    pane.YAxis.Scale.IsReverse = true;
                }
                else
                {
                    pane.YAxis.Scale.Max = units[j].YMax + pad;
                    pane.YAxis.Scale.Min = units[j].YMin - pad;
                }
                pane.YAxis.Scale.MajorStep = GridStep(units[j], cfg);
                // Curves use pageValue like vertical multi-Y, but they keep the channel colours.
                foreach (RectInfo rect in units[j].Rect)
                {
                    int row = RowOf(rect);
                    if (row < 0)
                    {
                        continue;
                    }
                    LineItem curve = pane.AddCurve(CurveName(chls[row]), Xtemp, pageValue[row], ChlColor(chls[row]), SymbolType.None);
                    curve.Line.Width = 1;
                }
                // Every pane gets the same time range, so the stacked panes line up.
                ApplyXRange(pane);
                master.Add(pane);
            }
            if (master.PaneList.Count > 0)
            {
                // The last added pane is the lowest one in the single-column layout.
                GraphPane bottom = master.PaneList[master.PaneList.Count - 1];
                bottom.XAxis.Scale.IsVisible = true;
                bottom.XAxis.Title.IsVisible = true;
                bottom.XAxis.Title.Text = m_R.GetString("Time");
                // The panes are scaled down as a whole, so the time axis takes the enlarged font
                // that InitH_Mul_Y gives the Y axis.
                bottom.XAxis.Scale.FontSpec.Size = bottom.YAxis.Scale.FontSpec.Size;
                bottom.XAxis.Title.FontSpec.Size = bottom.YAxis.Scale.FontSpec.Size;
            }
            LayoutPanes();
            InitTag();
        }

        /// <summary>
        /// 刷新曲线显示
        /// </summary>
        public void RefreshCurve()
        {
            // AxisChange rescales the panes before the control repaints.
            zedGraphCurve.AxisChange();
            zedGraphCurve.Refresh();
        }

        /// <summary>
        /// 重画标签：Manager.Label 中每个标签在其时间处画一条竖虚线，第一个画布上写标签名。
        /// Labels outside the page are clipped by the chart.
        /// </summary>
        public void InitTag()
        {
            MasterPane master = zedGraphCurve.MasterPane;
            foreach (GraphPane pane in master.PaneList)
            {
                // Only objects tagged TagKey are removed, and other graph objects stay. Calling
                // Equals on TagKey also handles objects that have no Tag.
                pane.GraphObjList.RemoveAll(o => TagKey.Equals(o.Tag));
            }
            DataTable tags = Manager.Label;
            if (tags != null && master.PaneList.Count > 0)
            {
                Color back = master.PaneList[0].Chart.Fill.Color;
                // Labels use the inverse of the first pane's chart fill, so a black chart gets
                // white labels.
                Color tagColor = Color.FromArgb(255 - back.R, 255 - back.G, 255 - back.B);
                foreach (DataRow row in tags.Rows)
                {
                    DateTime time;
                    // Rows whose TagTime does not parse are skipped.
                    if (!DateTime.TryParse(row["TagTime"].ToString(), out time))
                    {
                        continue;
                    }
                    double x = new XDate(time);
                    for (int p = 0; p < master.PaneList.Count; p++)
                    {
                        // Y runs from chart fraction 0 to 1, so the line spans the full chart
                        // height on each pane whatever its Y scale.
                        LineObj line = new LineObj(tagColor, x, 0, x, 1);
                        line.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                        line.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
                        line.IsClippedToChartRect = true;
                        line.Tag = TagKey;
                        master.PaneList[p].GraphObjList.Add(line);
                    }
                    TextObj text = new TextObj(row["TagInfo"].ToString(), x, 0, CoordType.XScaleYChartFraction, AlignH.Left, AlignV.Top);
                    text.FontSpec.FontColor = tagColor;
                    text.FontSpec.Size = master.PaneList[0].Legend.FontSpec.Size;
                    text.FontSpec.Border.IsVisible = false;
                    text.FontSpec.Fill.IsVisible = false;
                    text.IsClippedToChartRect = true;
                    text.Tag = TagKey;
                    // The text goes on the first pane only, aligned top-left at the line.
                    master.PaneList[0].GraphObjList.Add(text);
                }
            }
            zedGraphCurve.Refresh();
        }

        /// <summary>
        /// 通道信息面板：重新创建，使其行与当前通道和图表类型一致
        /// </summary>
        public void InitFrmchl()
        {
            if (frmChinfo != null && !frmChinfo.IsDisposed)
            {
                // The old panel is disposed, so only the new one stays docked.
                frmChinfo.Dispose();
            }
            // Built from this form and the manager, so it matches the current ChartType and
            // channel list only when it is recreated after they change.
            frmChinfo = new FrmChInfo(this, Manager);
            frmChinfo.Show(m_Main.DockPanelMain, DockState.DockRight);
        }

        /// <summary>
        /// 画布的网格、背景颜色等设置：文件的曲线设置，读不到时用所查看的记录
        /// </summary>
        private ModMeDataMain CurveConfig()
        {
            if (m_Config == null)
            {
                // Cached until LoadCurve clears it. A null file config falls back to the viewed
                // record's settings.
                m_Config = Manager.GetfileConfig() ?? Manager.ListRect[0].meDataMain;
            }
            return m_Config;
        }

        /// <summary>
        /// 启用固定工程量时，多Y轴的范围统一为 QuantitiesYMin..QuantitiesYMax
        /// </summary>
        private static void FixRange(List<RectClassicByUnit> units)
        {
            // Only applies when fixed ranges are enabled; otherwise each group keeps its own
            // range.
            if (!Settings.Default.IsUsedFixedMulY)
            {
                return;
            }
            foreach (RectClassicByUnit unit in units)
            {
                // Changes the groups in place, so the caller's list carries the fixed range.
                unit.YMin = Settings.Default.QuantitiesYMin;
                unit.YMax = Settings.Default.QuantitiesYMax;
            }
        }

        private static double GridStep(RectClassicByUnit unit, ModMeDataMain cfg)
        {
            // A YGrid below 1 counts as 1, and a zero range gives step 1 so the axis never gets a
            // zero step.
            double step = Math.Abs(unit.YMax - unit.YMin) / Math.Max(cfg.YGrid, 1);
            return step > 0 ? step : 1;
        }

        /// <summary>
        /// 当前页的时间范围；只有一条记录时前后各留一秒
        /// </summary>
        private void ApplyXRange(GraphPane pane)
        {
            if (Xtemp.Length == 0)
            {
                return;
            }
            double min = Xtemp[0];
            double max = Xtemp[Xtemp.Length - 1];
            // Example: one record gives min equal to max, which is widened by one second on each
            // side so the scale is not empty.
            if (max <= min)
            {
                min -= 1.0 / XDate.SecondsPerDay;
                max += 1.0 / XDate.SecondsPerDay;
            }
            pane.XAxis.Scale.Min = min;
            pane.XAxis.Scale.Max = max;
        }

        /// <summary>
        /// 画布上下排列并重新计算坐标轴
        /// </summary>
        private void LayoutPanes()
        {
            using (Graphics g = zedGraphCurve.CreateGraphics())
            {
                // SingleColumn stacks the panes from top to bottom in list order.
                zedGraphCurve.MasterPane.SetLayout(g, PaneLayout.SingleColumn);
                zedGraphCurve.MasterPane.AxisChange(g);
            }
            // Invalidate queues the repaint.
            zedGraphCurve.Invalidate();
        }

        /// <summary>
        /// 通道在通道列表中的行号；CurveMangers 给出的可能是同一通道的另一个对象，故再按通道号找
        /// </summary>
        private int RowOf(RectInfo rect)
        {
            List<RectInfo> chls = Manager.ListRect[0].mRectInfoList;
            // IndexOf first looks for the same object in the list.
            int row = chls.IndexOf(rect);
            if (row < 0)
            {
                // Returns -1 when no channel has that number, and the callers skip it.
                row = chls.FindIndex(r => r.HisChlNum == rect.HisChlNum);
            }
            return row;
        }

        /// <summary>
        /// 图例名称：通道号加显示方式所选的名称（3 自定义，2 描述，1 单位，0 位号）
        /// </summary>
        private string CurveName(RectInfo rect)
        {
            string name;
            switch (Manager.ListRect[0].meDataMain.ShowModel)
            {
                case 3:
                    name = rect.ChlUserInfo;
                    break;
                case 2:
                    name = rect.ChlDesc;
                    break;
                case 1:
                    name = rect.Unit;
                    break;
                default:
                    name = rect.Tag;
                    break;
            }
            // Example with ShowModel 1, unit "MPa" and channel 3: the "chl" resource text, then "3
            // MPa".
            return m_R.GetString("chl") + rect.HisChlNum.ToString() + " " + name;
        }

        /// <summary>
        /// 通道颜色：ChlColor 是 ARGB 整数的文本，例如 "-65536" 为红色
        /// </summary>
        private static Color ChlColor(RectInfo rect)
        {
            int argb;
            if (int.TryParse(rect.ChlColor, out argb))
            {
                return Color.FromArgb(argb);
            }
            // Text that is not a whole number gives a white curve.
            return Color.White;
        }
        #endregion

        #region 光标
        /// <summary>
        /// 在时间 x 处画竖线（覆盖各画布）
        /// </summary>
        private void DrawReversibleLine(double x)
        {
            // The line is drawn straight onto the control's surface, not stored in a pane. Refresh
            // first repaints the chart to wipe the previous line, and any later repaint wipes this
            // one.
            zedGraphCurve.Refresh();
            using (Graphics g = zedGraphCurve.CreateGraphics())
            {
                foreach (GraphPane pane in zedGraphCurve.MasterPane.PaneList)
                {
                    RectangleF rect = pane.Chart.Rect;
                    // Converts time x into this pane's pixel position.
                    PointF p = pane.GeneralTransform(x, 0, CoordType.XScaleYChartFraction);
                    // Panes where the time falls outside the chart area get no line.
                    if (p.X < rect.Left || p.X > rect.Right)
                    {
                        continue;
                    }
                    Color co = pane.Chart.Fill.Color;
                    // The pen uses the inverse of the chart fill at 2 pixels wide, so the line
                    // stands out on any background.
                    using (Pen pen = new Pen(Color.FromArgb(255 - co.R, 255 - co.G, 255 - co.B), 2))
                    {
                        g.DrawLine(pen, p.X, rect.Top, p.X, rect.Bottom);
                    }
                }
            }
        }

        /// <summary>
        /// 光标移到当前页第 index 条记录，通道面板显示该时刻各通道的值
        /// </summary>
        private void MoveCursor(int index)
        {
            // The cursor does not move without records or without a live panel.
            if (Xtemp == null || Xtemp.Length == 0 || frmChinfo == null || frmChinfo.IsDisposed)
            {
                return;
            }
            Index = index;
            DrawReversibleLine(Xtemp[index]);
            // One slot per channel, left as NaN until GetReturnData fills it.
            double[] values = new double[Manager.ListRect[0].mRectInfoList.Count];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = double.NaN;
            }
            // The page index becomes a record index by adding StartCount.
            string time = TimeKeys[StartCount + index];
            CurveFuc.GetReturnData(Manager, listDicData, ref values, time);
            frmChinfo.InitFlatListView(values, time);
        }

        /// <summary>
        /// 光标移到离鼠标位置最近的记录
        /// </summary>
        private void CursorAt(Point pt)
        {
            if (Xtemp == null || Xtemp.Length == 0)
            {
                return;
            }
            // Points outside every chart area are ignored.
            GraphPane pane = zedGraphCurve.MasterPane.FindChartRect(pt);
            if (pane == null)
            {
                return;
            }
            double x, y;
            // Turns the pixel into a time value on the pane under the mouse.
            pane.ReverseTransform(pt, out x, out y);
            MoveCursor(FrmMulCurve.GetIndex(Xtemp, x));
        }

        /// <summary>
        /// 左键按下时光标移到该处；返回 false，拖动放大照常进行
        /// </summary>
        private bool zedGraphCurve_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The right and middle buttons leave the cursor where it is.
                CursorAt(e.Location);
            }
            // Returning false lets ZedGraph go on with its own handling, such as a zoom drag.
            return false;
        }

        /// <summary>
        /// 光标跟随鼠标，双击后固定，再双击恢复跟随
        /// </summary>
        private bool zedGraphCurve_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            // Moves only while no button is held, so a zoom drag does not move the cursor, and not
            // while the cursor is frozen.
            if (!boolMouseDoubleClick && e.Button == MouseButtons.None)
            {
                CursorAt(e.Location);
            }
            return false;
        }

        private void zedGraphCurve_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Each double click switches between frozen and following.
            boolMouseDoubleClick = !boolMouseDoubleClick;
        }

        /// <summary>
        /// 左右方向键逐条移动光标，到头后从另一端继续
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // With no records, and for any key other than Left and Right, the base handler takes
            // over.
            if (Xtemp != null && Xtemp.Length > 0)
            {
                switch (keyData)
                {
                    case Keys.Left:
                        // Example with 5 records: Left from index 0 goes to 4, and Right from
                        // index 4 goes to 0.
                        MoveCursor(Index > 0 ? Index - 1 : Xtemp.Length - 1);
                        return true;
                    case Keys.Right:
                        MoveCursor(Index < Xtemp.Length - 1 ? Index + 1 : 0);
                        return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// 切换图表类型；多Y轴模式下已勾选通道的单位不能多于 6 种
        /// </summary>
        private void toolChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes made by code and cleared selections.
            if (m_Loading || toolChartType.SelectedIndex < 0)
            {
                return;
            }
            int type = toolChartType.SelectedIndex + 1;
            // Reselecting the current type does nothing.
            if (type == ChartType)
            {
                return;
            }
            if (type != (int)CurveShowMode.SINGLE_Y)
            {
                string refusal = null;
                try
                {
                    // Counts the units among the ticked channels. More than MaxMulYChl refuses
                    // both multi-Y types.
                    if (new CurveMangers(Manager, lng).UnitList().Count > MaxMulYChl)
                    {
                        refusal = m_R.GetString("MsgMaxCurveByMUL");
                    }
                }
                catch
                {
                    // No axis colour for a unit (YAxisConfig unreadable).
                    refusal = m_R.GetString("MsgBreak");
                }
                if (refusal != null)
                {
                    MessageBox.Show(refusal, m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Puts the combo back to the current type without running this handler again.
                    m_Loading = true;
                    toolChartType.SelectedIndex = ChartType - 1;
                    m_Loading = false;
                    return;
                }
            }
            // Set before InitFrmchl and DrawChart, which both depend on it.
            ChartType = type;
            // The panel hides the colour column in vertical multi-Y, where curves take the axis
            // colour.
            InitFrmchl();
            // Any zoom from the previous type is discarded.
            zedGraphCurve.GraphPane.ZoomStack.Clear();
            DrawChart();
        }

        /// <summary>
        /// 浏览设置：改变时间段、显示方式和压缩后重新读取报表，曲线和数据表一起更新
        /// </summary>
        private void toolViewSet_Click(object sender, EventArgs e)
        {
            ViewMeDataMain vm = Manager.ListRect[0].meDataMain;
            FrmViewDataSetting frm = new FrmViewDataSetting(vm, this);
            // A cancelled dialog still hides its wait form.
            if (frm.ShowDialog() != DialogResult.OK)
            {
                frm._waitform.Hide();
                return;
            }
            try
            {
                // The new report replaces the manager's, so the data grid and OnEnter both see it.
                Manager.TblReport = BllPubOperate.Instance().getTblByViewMeDataMain(vm, 1);
                if (m_Main._Data != null && !m_Main._Data.IsDisposed)
                {
                    m_Main._Data.BindData(Manager.TblReport);
                }
                // LoadCurve stores the new table as m_TblReport, so OnEnter does not draw it a
                // second time.
                LoadCurve(Manager.TblReport);
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // The wait form is hidden after success and after failure alike.
                frm._waitform.Hide();
            }
        }

        /// <summary>
        /// 信息设置：通道和曲线设置改变后重新换算并重画（Y轴范围只在单Y轴下可改）
        /// </summary>
        private void toolFileInfo_Click(object sender, EventArgs e)
        {
            try
            {
                FrmFileInfo frm = new FrmFileInfo(this, Manager, ChartType == (int)CurveShowMode.SINGLE_Y);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Reuses the stored report. LoadData converts it again with the changed
                    // channel ranges, and LoadCurve rereads the curve settings.
                    LoadCurve(m_TblReport);
                }
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 多Y轴颜色设置（FrmMulYConfig 保存后调用 InitMulY1 和 InitFrmchl）
        /// </summary>
        private void toolMulYColor_Click(object sender, EventArgs e)
        {
            try
            {
                FrmMulYConfig frm = new FrmMulYConfig(m_Main);
                frm.ShowDialog();
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 添加标签：时间取光标处，无光标时取曲线起点（FrmAddLable 保存后调用 InitTag）
        /// </summary>
        private void toolLabel_Click(object sender, EventArgs e)
        {
            try
            {
                FrmAddLable frm = new FrmAddLable(m_Main, Manager);
                frm.ShowDialog();
            }
            catch
            {
                MessageBox.Show(m_R.GetString("MsgBreak"), m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The window is reused when the same file list opens another view: the manager then
        /// holds a new report, which is drawn when the window gets the focus again.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Compares by reference: a different table object reloads even if its content is the
            // same, while the same object does not.
            if (Manager.TblReport != null && !ReferenceEquals(Manager.TblReport, m_TblReport))
            {
                LoadCurve(Manager.TblReport);
            }
        }
        #endregion
    }
}
