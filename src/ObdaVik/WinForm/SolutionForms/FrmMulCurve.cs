/*
 * Shows the rows of a DataTable as percent-scaled curves on one ZedGraph chart, one page of rows
 * at a time, in a document tab that is docked with a channel side window. The first column of each
 * row is the X value and column j holds the raw value of curve j, which InitData scales against
 * the channel's low and high range and then stores per page in listData and listDicData. The
 * paging buttons move StartCount and endCount and then call InitData again. The mouse, the arrow
 * keys and the cursor buttons move a vertical line to the nearest X sample and send that sample's
 * curve values to the side window through RefreshFlatValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using Assistant;
using ZedGraph;
using WeifenLuo.WinFormsUI.Docking;
using UIManage;
using ObdaVik.WinForm.SolutionForms;
using static ObdaVik.WinForm.Class.CurveFuc;

namespace ObdaVik.WinForm.SolutionForms
{
    public partial class FrmMulCurve : DockContent
    {
        #region 变量定义

        /// <summary>
        /// Overwritten in the constructor by the localized "toolPrint" string, which also chooses
        /// the value of lng.
        /// </summary>
        public string DefaultPrintT = "历史曲线趋势图"; //默认打印标题
        SingleRectManage Manage = null;
        private GraphPane m_myPane = null; //画布1
        /// <summary>
        /// Filled by RefreshFlatValue with one value per curve at the cursor's X position, then
        /// passed to the side window.
        /// </summary>
        double[] values = null;  //X轴坐标集合
        /// <summary>
        /// One array per enabled curve, holding the scaled Y values of the current page in the same
        /// order as Xtemp.
        /// </summary>
        private List<double[]> listData = new List<double[]>();
        /// <summary>
        /// The X-to-Y map of the curve that InitData is building; a new dictionary is made for each
        /// curve.
        /// </summary>
        Dictionary<double, double> DicData = null;
        /// <summary>
        /// Parallel to listData: entry i maps each X value of the page to curve i's scaled value,
        /// so RefreshFlatValue can look values up by time.
        /// </summary>
        private List<Dictionary<double, double>> listDicData = new List<Dictionary<double, double>>();
        public MainForm m_main = null;  //框架窗体
        public DataTable m_MyData = null;
        public FrmMulCurveChl m_frmchl = null;
        //分页
        public int CurrentPageIndex = 1;
        /// <summary>
        /// StartCount and endCount are inclusive row indexes of the page being shown; InitXtemp and
        /// InitY size their page arrays from them.
        /// </summary>
        public int StartCount = 0;
        public int endCount = Properties.Settings.Default.RunPageCount - 1;
        public int PageSize = Properties.Settings.Default.RunPageCount; //每页显示条数
        /// <summary>
        /// Number of pages, rounded up: 250 rows with PageSize 100 gives 3.
        /// </summary>
        public int PageCount = 0;  //总页数
        public int PageTotalCount = 0; //总条数
        List<Model.DB.MeterCfg.ModMeGroupDtl> m_mListcFG = null;
        CurveMangers CurveMangers = null;
        System.Resources.ResourceManager m_R = null;
        Model.DB.HisCfg.ModMulYConfig mod = null;
        public bool CurveEventClick = true;
        //曲线光标趋势查看.............2019.06.28
        public bool boolCursorLeft = false;
        /// <summary>
        /// Xtemp holds the X values of the current page and Xtime holds the X values of every row;
        /// Y holds one curve over every row and Ytemp holds its page slice.
        /// </summary>
        double[] Xtemp = null;
        double[] Y = null;
        double[] Ytemp = null;
        double[] Xtime = null;
        /// <summary>
        /// Position of the cursor line in Xtemp, shared by the mouse handlers and the cursor
        /// buttons.
        /// </summary>
        int Index = 0;
        int cfgCount = 0; //使能的曲线数
        bool boolMouseDoubleClick = false;

        /// <summary>
        /// Tolerance as a fraction of a channel's span: values beyond either range end by more than
        /// 4.6% of the span are drawn as over-range marks instead of percentages.
        /// </summary>
        float AboutFloat = 0.046f;
        /// <summary>
        /// 0 when the "toolPrint" resource reads "Print", otherwise 1; passed to CurveMangers.
        /// </summary>
        int lng = 0;
        #endregion

        /// <summary>
        /// 记录最后绘制啊的位置
        /// </summary>
        PointF lastPoint = new PointF();

        /// <summary>
        /// Replaced in the constructor and in InitCurve by a pen whose color is the inverse of the
        /// chart background, so the cursor line stands out.
        /// </summary>
        Pen pen = new Pen(Color.White, 2);


        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="mf">框架</param>
        /// <param name="_Manage">曲线管理器</param>
        /// <param name="dt">数据</param>
        public FrmMulCurve(MainForm mf, SingleRectManage _Manage, DataTable dt)
        {
            // The UI culture is set before any localized string is read, because
            // ResourceManager.GetString uses the thread's current UI culture when it is called.
            InitializeComponent();
            m_R = new System.Resources.ResourceManager(typeof(FrmMulCurve));
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(mf.g_AppPara.Language);
            DefaultPrintT = m_R.GetString("toolPrint");

            if (DefaultPrintT == "Print")
            {
                lng = 0;
            }
            else
            {
                lng = 1;
            }
            LoadResource();
            Manage = _Manage;
            m_main = mf;
            m_MyData = dt;
            // Paging must be set before InitData, which copies the window from StartCount onward.
            InitPageSet();
            this.CurveMangers = new ObdaVik.WinForm.SolutionForms.CurveMangers(Manage, lng);
            m_myPane = zedGraphSingelY.GraphPane;   //提示初始化对象为空
            ShowChl();
            // InitCurve loads m_mListcFG and cfgCount, which InitData then uses to pick and scale
            // the curve columns.
            InitCurve();
            InitData(m_mListcFG);

            Color co = zedGraphSingelY.GraphPane.Chart.Fill.Color;
            // Inverts each RGB channel of the chart background and keeps its alpha; a white
            // background (255,255,255) gives a black line (0,0,0).
            pen = new Pen(Color.FromArgb(co.A, 255 - co.R, 255 - co.G, 255 - co.B), 2);

            // Closing only hides the tab; users can't drag it out of the document area and it has
            // no close button.
            HideOnClose = true;
            DockHandler.AllowEndUserDocking = false;
            DockHandler.HideOnClose = true;
            DockHandler.CloseButton = false;

            DockAreas = DockAreas.Document;

            // Stock ZedGraph has no Language switch: its context menu texts follow the thread's
            // CurrentUICulture, which is set at the top of this constructor (ZedGraph's Chinese
            // texts are under zh-CN, which zh-CHS does not fall back to).
        }


        /// <summary>
        /// Disposes any earlier channel window and docks a new one to the right of the main dock
        /// panel, so only one of them is linked to this form at a time.
        /// </summary>
        public void ShowChl()
        {
            if (m_frmchl != null)
            {
                m_frmchl.Dispose();
            }
            m_frmchl = new FrmMulCurveChl(Manage, this);
            m_frmchl.Show(m_main.DockPanelMain,DockState.DockRight);
        }

        /// <summary>
        /// 初始化曲线
        /// </summary>
        public void InitCurve()
        {

            // Reloads the channel list and the count of enabled curves, then rebuilds the axes,
            // the chart options and the cursor pen from the current configuration.
            m_mListcFG = Manage.GetMulFilecfgFileInfo();
            cfgCount = Manage.GetMulListCfgCount();
            InitGraph();
            InitChart();

            Color co = zedGraphSingelY.GraphPane.Chart.Fill.Color;
            pen = new Pen(Color.FromArgb(co.A, 255 - co.R, 255 - co.G, 255 - co.B), 2);

            CursorRight();

        }
        /// <summary>
        /// 分页，重置时，要初始化并执行以下语句
        /// </summary>
        public void InitPageSet()
        {

            // Resets the window to the first page; PageSize comes from settings and must be
            // nonzero, or the division below throws.
            StartCount = 0;
            endCount = Properties.Settings.Default.RunPageCount - 1;
            //数据总数
            PageTotalCount = m_MyData.Rows.Count;
            //PageCount计算总页数
            PageCount = PageTotalCount / PageSize;
            //取余，余数为真，总页数加1
            if (PageTotalCount % PageSize > 0)
                PageCount++;
            #region 设置分页工具栏状态
            // With a single page, all four navigation buttons are disabled; otherwise only first
            // and previous are disabled below.
            if (PageCount == 1)
            {
                toolFirstPage.Enabled = false;
                toolLeft.Enabled = false;
                toolRight.Enabled = false;
                toolEnd.Enabled = false;
            }
            #endregion
            //设置当前页
            CurrentPageIndex = 1;
            //首页与上一页不可用
            toolFirstPage.Enabled = false;
            toolLeft.Enabled = false;
            toolStripLabel1.Text = "1/" + PageCount.ToString();

        }
        /// <summary>
        /// 加载资源
        /// </summary>
        public void LoadResource()
        {

            // Puts localized resource strings on the title, the tab and the tool buttons,
            // replacing the designer's text.
            this.Text = m_R.GetString("MulCurve");
            this.TabText = m_R.GetString("MulCurve");
            this.toolEnd.Text = m_R.GetString("toolEnd");
            this.toolFirstPage.Text = m_R.GetString("toolFirstPage");
            this.toolLeft.Text = m_R.GetString("toolLeft");
            this.toolRight.Text = m_R.GetString("toolRight");
            this.toolPrint.Text = m_R.GetString("toolPrint");
            this.toolCurveSetting.Text = m_R.GetString("toolCurveSetting");
            this.toolStaTip.Text = m_R.GetString("toolStaTip");
            this.toolLeftCursor.Text = m_R.GetString("toolLeftCursor");
            this.toolRightCorsor.Text = m_R.GetString("toolRightCorsor");
        }
        /// <summary>
        /// 初始化表格信息
        /// </summary>
        public void InitGraph()
        {
            // Reads grid and color settings from the configuration; a ShowGrid of 0 makes the
            // major grids visible and any other value hides them.
            mod = Manage.GetMulFileConfig();
            // All curves are plotted as a percentage of their channel range, so a fixed -5 to 105
            // Y scale leaves a margin around 0 to 100.
            m_myPane.YAxis.Scale.Min = -5;
            m_myPane.YAxis.Scale.Max = 105;
            m_myPane.YAxis.MajorGrid.IsVisible = mod.ShowGrid != 0 ? false : true;
            m_myPane.XAxis.MajorGrid.IsVisible = mod.ShowGrid != 0 ? false : true;
            m_myPane.YAxis.Scale.MajorStep = mod.YGrid;
            m_myPane.XAxis.MinorGrid.IsVisible = false;
            m_myPane.YAxis.MinorGrid.IsVisible = false;
            m_myPane.XAxis.Scale.MajorStepAuto = true;
            //横坐标 和纵坐标名称
            m_myPane.XAxis.Title.Text = m_R.GetString("lbtime");//2016.2.24修改了所有 标题
            m_myPane.YAxis.Title.Text = m_R.GetString("lbPercent");
            // Background and grid colors are stored as ARGB integers and converted with
            // Color.FromArgb.
            m_myPane.Chart.Fill = new Fill(Color.FromArgb(mod.BackColor), Color.FromArgb(mod.BackColor), 45f);
            m_myPane.XAxis.Title.FontSpec.Size = 9;
            m_myPane.YAxis.Title.FontSpec.Size = 4;
            m_myPane.XAxis.Type = AxisType.Linear;

            m_myPane.XAxis.MajorGrid.Color = Color.FromArgb(mod.GridColor);//设置网格颜色

            m_myPane.YAxis.MajorGrid.Color = Color.FromArgb(mod.GridColor);//设置网格颜色
            // These font sizes repeat earlier assignments; the later values are the ones in
            // effect, so the Y title is size 7.
            m_myPane.XAxis.Title.FontSpec.Size = 9;
            m_myPane.YAxis.Title.FontSpec.Size = 7;
            m_myPane.XAxis.Scale.FontSpec.Size = 9;
            m_myPane.YAxis.Scale.FontSpec.Size = 9;
            m_myPane.Title.IsVisible = true;
            m_myPane.Title.Text = "";
            //图例字体大小
            m_myPane.Legend.FontSpec.Size = 9;
            //用于控制图例的边框是否可见
            m_myPane.Legend.Border.IsVisible = false;
            //隐藏0 刻度横虚线
            m_myPane.YAxis.MajorGrid.IsZeroLine = false;
            zedGraphSingelY.Refresh();
        }
        /// <summary>
        /// 初始化chart
        /// </summary>
        public void InitChart()
        {
            // Vertical zoom, panning and wheel zoom are all turned off, so dragging with the left
            // button zooms the X axis only.
            zedGraphSingelY.IsShowContextMenu = true;      //显示属性
            zedGraphSingelY.IsEnableVZoom = false;         //Y轴缩放
            zedGraphSingelY.IsSynchronizeXAxes = true;    //X轴缩放
            zedGraphSingelY.IsEnableVPan = false;          //是否允许纵向平移
            zedGraphSingelY.IsEnableHPan = false;          //是否允许横向平移
            zedGraphSingelY.IsEnableWheelZoom = false;    //滚轮缩放
            zedGraphSingelY.PanModifierKeys = Keys.Control;
            zedGraphSingelY.Cursor = Cursors.Arrow;             //图表光标样式
        }
        /// <summary>
        /// 绘制透明线
        /// </summary>
        /// <param name="p"></param>
        private void DrawReversibleLine(PointF p)
        {
            //重绘，绘制建的竖线
            zedGraphSingelY.Refresh();
            //判断鼠标坐标是否超出画布
            if (p.X < Convert.ToInt32(zedGraphSingelY.GraphPane.Chart.Rect.Left))
                return;
            // Returns without drawing when p lies left or right of the chart rectangle, after the
            // refresh has already cleared any earlier line.
            if (p.X > Convert.ToInt32(zedGraphSingelY.GraphPane.Chart.Rect.Right))
                return;

            // The line is drawn straight on the control's surface and is not part of the graph, so
            // the next Refresh erases it; that is how a moved cursor removes its old line.
            Graphics g = zedGraphSingelY.CreateGraphics();
            g.DrawLine(pen, new PointF(p.X, zedGraphSingelY.GraphPane.Chart.Rect.Bottom), new PointF(p.X, zedGraphSingelY.GraphPane.Chart.Rect.Top));
        }


        /// <summary>
        /// Returns one value per curve for the given X, found by exact key in listDicData; if
        /// anything throws, for example during parsing, the result is null.
        /// </summary>
        public double[] RefreshFlatValue(double Xtime)
        {
            try
            {
                double[] values = new double[m_mListcFG.Count];
                for (int i = 0; i < listDicData.Count; i++)//每个曲线的值
                {
                    if(listDicData[i].Keys.Contains(Xtime))
                    {
                        values[i] = double.Parse(listDicData[i][Xtime].ToString());
                    }
                    else
                    {
                        for(int j=0;j<values.Length;j++)
                        {
                            values[j] = double.NaN;
                        }
                    }
                }
                return values;
            }
            catch
            {
                return null;
            }

        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData(List<Model.DB.MeterCfg.ModMeGroupDtl> mList)
        {
            // Clears curves and graph objects first, so each call, such as a page change, redraws
            // the chart from scratch.
            GraphClear(zedGraphSingelY);
            InitXtemp();
            listDicData.Clear();
            if (DicData != null)
            {
                DicData.Clear();
            }
            if (listData != null)
            {
                listData.Clear();
            }
          
            // Copies the page window of X values; for StartCount 200 and a window of 50, rows 200
            // to 249 become Xtemp[0..49].
            Array.Copy(Xtime, StartCount, Xtemp, 0, Xtemp.Length);
            // The X axis starts at the first and last X of the page, which also undoes any zoom.
            m_myPane.XAxis.Scale.Min = Xtemp[0];                              //设置横坐标初始最小值
            m_myPane.XAxis.Scale.Max = Xtemp[Xtemp.Length - 1];    //设置横坐标初始最大值
     
            // Column 0 holds X, so curve j reads column j and its configuration from mList[j - 1].
            for (int j = 1; j <= cfgCount; j++)
            {
                InitY();
                //每条曲线取值
                DicData = new Dictionary<double, double>();
                for (int i = 0; i < m_MyData.Rows.Count; i++)
                {
                    // An empty cell becomes NaN, so the curve has a gap there.
                    if (m_MyData.Rows[i][j].ToString() == "")
                    {
                        Y[i] = Double.NaN; //里面的数据都会有例外情况
                    }
                    else
                    {
                        double oneY = double.Parse(m_MyData.Rows[i][j].ToString());
                        double cfgHeight = ((Model.DB.MeterCfg.ModMeDataCfgDtl)mList[j - 1]).ChlRangeH;
                        double cfgLow = ((Model.DB.MeterCfg.ModMeDataCfgDtl)mList[j - 1]).ChlRangeL;
                        // A channel whose high end is below its low end is drawn inverted. For
                        // example, with high 0 and low 200, values below -9.2 become OverRangeH,
                        // values above 209.2 become OverRangeL, and 50 maps to
                        // 100*(50-200)/(0-200) = 75.
                        if (cfgHeight < cfgLow) //低位在上在上画图
                        {
                            // The BREAK value is excluded from the over-range tests and drawn as
                            // NaN.
                            if (oneY < (cfgHeight - AboutFloat * (cfgLow - cfgHeight)) && oneY != StaticMember.BREAK)
                            {
                                Y[i] = OverRange.OverRangeH;
                            }
                            else if (oneY > (cfgLow + AboutFloat * (cfgLow - cfgHeight)) && oneY != StaticMember.BREAK)
                            {
                                Y[i] = OverRange.OverRangeL;
                            }
                            else if (oneY == StaticMember.BREAK)
                            {
                                Y[i] = Double.NaN;
                            }
                            else
                            Y[i] = 100 * (oneY - cfgLow) / (cfgHeight - cfgLow);  //计算对应的百分比 并添加量程
                        }
                        else //高位在上画图
                        {
                            // For a normal range with low 0 and high 200: values above 209.2
                            // become OverRangeH, values below -9.2 become OverRangeL, and 50 maps
                            // to 25 percent.
                            if (oneY > (cfgHeight + AboutFloat * (cfgHeight - cfgLow)) && oneY != StaticMember.BREAK)
                            {
                                Y[i] = OverRange.OverRangeH;
                            }
                            else if (oneY < (cfgLow - AboutFloat * (cfgHeight - cfgLow)) && oneY != StaticMember.BREAK)
                            {
                                Y[i] = OverRange.OverRangeL;
                            }
                            else if (oneY == StaticMember.BREAK)
                            {
                                Y[i] = Double.NaN;
                            }
                            else
                            Y[i] = 100 * (oneY - cfgLow) / (cfgHeight - cfgLow);  //计算对应的百分比 并添加量程
                        }
                    }
                }
                // Only the current page of the scaled column is kept; Y covers every row, so each
                // curve is scaled across the whole table before this slice is taken.
                Array.Copy(Y, StartCount, Ytemp, 0, Ytemp.Length);
                for (int m = 0; m < Ytemp.Length; m++)
                {
                    // Keys are the page's X values, so a duplicate X within one page makes Add
                    // throw.
                    DicData.Add(Xtemp[m], Ytemp[m] );
                }
                listData.Add(Ytemp);
                listDicData.Add(DicData);

            }

            DrawCurve(mList, listData);
            zedGraphSingelY.Refresh();
        }
        /// <summary>
        /// 曲线
        /// </summary>
        /// <param name="mList">配置</param>
        /// <param name="listData">数据</param>
        public void DrawCurve(List<Model.DB.MeterCfg.ModMeGroupDtl> mList, List<double[]> listData)
        {
            // Curve i takes its label, color and channel number from mList[i] and its points from
            // listData[i], plotted against Xtemp.
            LineItem[] cubes = new LineItem[cfgCount];
            for (int i = 0; i < cfgCount; i++)
            {
                // The legend text joins the record name, file name, channel number and a time
                // window that runs from StartTime to StartTime plus Manage.MulInfo.TimeSpan hours.
                cubes[i] = m_myPane.AddCurve(mList[i].RecName+"，"+mList[i].FileName+"，"+ m_R.GetString("ListChl")+((Model.DB.MeterCfg.ModMeDataCfgDtl)mList[i]).HisChlNum +"，" +mList[i].StartTime.ToString("yyyy-MM-dd HH:mm:ss") + "~" + mList[i].StartTime.AddHours(Manage.MulInfo.TimeSpan).ToString("yyyy-MM-dd HH:mm:ss"), Xtemp, listData[i],
Color.FromArgb(Int32.Parse(((Model.DB.MeterCfg.ModMeDataCfgDtl)mList[i]).ChlColor)), SymbolType.Circle
);
                // Symbols are filled white, drawn at size 5, and joined by straight one-pixel
                // lines.
                cubes[i].Symbol.Fill = new Fill(Color.White);

                cubes[i].Symbol.Size = 5;
                cubes[i].Line.Width = 1;
                cubes[i].Line.IsSmooth = false;
                //重绘
                zedGraphSingelY.Refresh();
                // AxisChange recalculates the axis layout after the new curve has been added.
                zedGraphSingelY.AxisChange();
            }
        }

        /// <summary>
        /// The page length is endCount - StartCount + 1, capped at the row count, so a table
        /// shorter than one page is shown whole; Xtime is rebuilt from column 0 of every row.
        /// </summary>
        public void InitXtemp()
        {
            if (m_MyData.Rows.Count < endCount - StartCount + 1)
            {
                Xtemp = new double[m_MyData.Rows.Count];
            }
            else
            {
                Xtemp = new double[endCount - StartCount + 1];
            }

            Xtime = new double[m_MyData.Rows.Count];
            for (int i = 0; i < m_MyData.Rows.Count; i++)
            {
                Xtime[i] = double.Parse(m_MyData.Rows[i][0].ToString());
            }
        }

        /// <summary>
        /// 清空曲线
        /// </summary>
        /// <param name="zgc"></param>
        public void GraphClear(ZedGraphControl zgc)
        {
            // Removes curves and graph objects but leaves the axis settings made by InitGraph.
            zgc.GraphPane.CurveList.Clear();
            zgc.GraphPane.GraphObjList.Clear();
        }

        /// <summary>
        /// Makes a new Y array for the whole table and a Ytemp sized like Xtemp, so each curve gets
        /// its own arrays instead of sharing one that later curves would overwrite.
        /// </summary>
        public void InitY()
        {
            Y = new double[m_MyData.Rows.Count];
            if (m_MyData.Rows.Count < endCount - StartCount + 1)
            {
                Ytemp = new double[m_MyData.Rows.Count];
            }
            else
            {
                Ytemp = new double[endCount - StartCount + 1];
            }
        }

        private void Curve_Resize(object sender, EventArgs e)
        {
            // Keeps the panel sized to the form minus the toolbar height, and the chart sized to
            // the panel minus the toolbar and status bar.
            panel2.Height = this.Height - toolStrip1.Height;
            panel2.Width = this.Width;
            this.Invalidate();
        }

        private void panel2_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
            zedGraphSingelY.Height = panel2.Height - toolStrip1.Height - statusStrip1.Height;
            zedGraphSingelY.Width = panel2.Width;
        }

        /// <summary>
        /// 清除曲线显示状态
        /// </summary>
        private void ClearCurveState()
        {
            // Clearing the zoom stack means a page change doesn't leave undo-zoom steps that
            // belong to the previous page.
            this.zedGraphSingelY.GraphPane.ZoomStack.Clear();
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolPrint_Click(object sender, EventArgs e)
        {
            //判断是否有打印机
            if (PrinterSettings.InstalledPrinters.Count <= 0)
            {
                // Without an installed printer a message is shown and no dialog opens.
                MessageBox.Show(m_R.GetString("MsgP"),m_R.GetString("MsgTip"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // FrmSetCurveT is given this form and must return OK before the chart's PrintDocument
            // is previewed.
            FrmSetCurveT f = new FrmSetCurveT(this);
            if (f.ShowDialog() == DialogResult.OK)
            {
                DataGridViewPrinter.ShowPreview(zedGraphSingelY.PrintDocument);
            }
            // The print title is cleared once the preview is closed (it is modal, unlike ZedGraph's
            // DoPrintPreview), so the title set for printing only appears in the preview and on
            // the printout.
            zedGraphSingelY.GraphPane.Title.Text = "";
            zedGraphSingelY.Refresh();
        }
        #region 曲线控制
        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolFirstPage_Click(object sender, EventArgs e)
        {
            // The first page ends at the last row when there are fewer rows than one page,
            // otherwise at PageSize - 1.
            if (PageTotalCount > 0)
            {
                CurrentPageIndex = 1;
                StartCount = 0;
                //如果总数据条数小于每页显示条数，所以显示条数等于数据条数
                if (PageTotalCount < PageSize)
                    endCount = PageTotalCount - 1;

                else
                    endCount = PageSize - 1;
            }
            toolFirstPage.Enabled = false;
            toolLeft.Enabled = false;
            toolRight.Enabled = true;
            toolEnd.Enabled = true;
            ClearCurveState();
            toolStripLabel1.Text = "1/" + PageCount.ToString();
            InitData(m_mListcFG);

        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolLeft_Click(object sender, EventArgs e)
        {
            // Steps back one page and recomputes a full-size window; on page 1, first and previous
            // are disabled.
            CurrentPageIndex--;
            if (CurrentPageIndex > 0)
            {
                StartCount = (CurrentPageIndex - 1) * PageSize;
                endCount = StartCount + PageSize - 1;
                if (CurrentPageIndex == 1)
                {
                    //设置按钮状态
                    toolFirstPage.Enabled = false;
                    toolLeft.Enabled = false;
                    toolRight.Enabled = true;
                    toolEnd.Enabled = true;
                }
            }
            else
            {
                toolFirstPage.Enabled = false;
                toolLeft.Enabled = false;
                toolRight.Enabled = true;
                toolEnd.Enabled = true;
            }
            // Any backward move leaves a later page, so next and end are always enabled again
            // here.
            toolRight.Enabled = true;
            toolEnd.Enabled = true;
            ClearCurveState();
            toolStripLabel1.Text = CurrentPageIndex.ToString() + "/" + PageCount.ToString();
            InitData(m_mListcFG);
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolRight_Click(object sender, EventArgs e)
        {
            // Pages before the last use a full PageSize window; reaching the last page ends the
            // window at the last row and disables next and end.
            CurrentPageIndex++;
            if (CurrentPageIndex < PageCount)
            {
                StartCount = (CurrentPageIndex - 1) * PageSize;
                endCount = StartCount + PageSize - 1;
            }

            else
            {
                toolRight.Enabled = false;
                toolEnd.Enabled = false;
                StartCount = (CurrentPageIndex - 1) * PageSize;
                endCount = PageTotalCount - 1;
            }
            toolFirstPage.Enabled = true;
            toolLeft.Enabled = true;
            ClearCurveState();
            toolStripLabel1.Text = CurrentPageIndex.ToString() + "/" + PageCount.ToString();
            InitData(m_mListcFG);

        }
        /// <summary>
        /// 末页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolEnd_Click(object sender, EventArgs e)
        {
            // The last page starts at (PageCount - 1) * PageSize and ends at the last row; with
            // 250 rows and a PageSize of 100 that is rows 200 to 249.
            CurrentPageIndex = PageCount;
            StartCount = (CurrentPageIndex - 1) * PageSize;
            endCount = PageTotalCount - 1;
            toolFirstPage.Enabled = true;
            toolLeft.Enabled = true;
            toolRight.Enabled = false;
            toolEnd.Enabled = false;
            ClearCurveState();
            toolStripLabel1.Text = PageCount.ToString() + "/" + PageCount.ToString();
            InitData(m_mListcFG);
        }
        /// <summary>
        /// 文件信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            FrmMulFileInfo mf = new FrmMulFileInfo(this, Manage);
            mf.ShowDialog();
        }
        /// <summary>
        /// 曲线设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolCurveSetting_Click(object sender, EventArgs e)
        {
            // Opens the file and curve settings dialog modally, with this form and the manager
            // passed in.
            FrmMulFileInfo mfs = new FrmMulFileInfo(this, Manage);
            mfs.ShowDialog();

        }
        /// <summary>
        /// 曲线查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolShowSet_Click(object sender, EventArgs e)
        {
            // The hidden display-settings button rebuilds the chart configuration only when the
            // dialog returns OK.
            FrmMulSet m_frm = new FrmMulSet(Manage);
            if (m_frm.ShowDialog() == DialogResult.OK)
            {
                InitCurve();
            }
        }


        private void toolLeftCursor_Click(object sender, EventArgs e)
        {
            CursorLeft();
        }
        private void CursorLeft()
        {
            // Moves the cursor one sample left and wraps from the first sample to the last.
            Index--;
            if (Index < 0)
            {
                Index = Xtemp.Length - 1;
            }
            if (lastPoint.X >= 0) DrawReversibleLine(lastPoint);
            // Converts the sample's X to screen pixels; only the X of the result is used
            // afterwards, both for the line and for the reverse transform.
            PointF pTemp = m_myPane.GeneralTransform((double)Xtemp[Index], 402.3456115722656d, CoordType.AxisXYScale);  //前面的横轴 可修改

            DrawReversibleLine(pTemp);
            if (m_myPane != null)
            {
                double x, y;
                m_myPane.ReverseTransform(pTemp, out x, out y);
                // The X value is rounded to a whole number before it is looked up, so it finds a
                // sample only where the stored X is that integer.
                double X_value = Convert.ToDouble(x.ToString("f0"));

                // When the sample lies outside the visible, possibly zoomed, X range, the side
                // window is left unchanged.
                if (X_value > m_myPane.XAxis.Scale.Max || X_value < m_myPane.XAxis.Scale.Min)
                {
                    return;
                }

                values = RefreshFlatValue(X_value);   //refre 2016.2.24

                // Shows the cursor time in the channel window's label and refreshes its value list
                // with one value per curve.
                m_frmchl.lbTime.Text = m_R.GetString("lbSpan") + X_value + m_R.GetString("lbSecond");
                m_frmchl.InitFlatListView(values);
                m_frmchl.splitContainer1.Refresh();
            }
        }
        private void CursorRight()
        {
            // Moves the cursor one sample right and wraps from the last sample back to the first.
            Index++;
            if (Index > Xtemp.Length - 1)
            {
                Index = 0;
            }

            if (lastPoint.X >= 0) DrawReversibleLine(lastPoint);
            PointF pTemp = m_myPane.GeneralTransform((double)Xtemp[Index], 402.3456115722656d, CoordType.AxisXYScale);  //前面的横轴 可修改

            DrawReversibleLine(pTemp);
            if (m_myPane != null)
            {
                double x, y;
                m_myPane.ReverseTransform(pTemp, out x, out y);
                double X_value = Convert.ToDouble(x.ToString("f0"));

                if (X_value > m_myPane.XAxis.Scale.Max || X_value < m_myPane.XAxis.Scale.Min)
                {
                    return;
                }

                values = RefreshFlatValue(X_value);   //refre 2016.2.24

                m_frmchl.lbTime.Text = m_R.GetString("lbSpan") + X_value + m_R.GetString("lbSecond");
                m_frmchl.InitFlatListView(values);
                m_frmchl.splitContainer1.Refresh();
            }
        }
        private void toolRightCorsor_Click(object sender, EventArgs e)
        {
            CursorRight();
        }



        /// <summary>
        /// 鼠标键盘事件曲线游标左右移动实现
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // The Left and Right arrows move the cursor; the key is still passed to the base class
            // afterwards.
            switch (keyData)
            {

                case Keys.Left:
                    CursorLeft();
                    break;
                case Keys.Right:
                    CursorRight();
                    break;
            }
            return base.ProcessDialogKey(keyData);
        }


        /// <summary>
        /// 根据横坐标获取其设置
        /// </summary>
        /// <param name="Xtemp"></param>
        /// <param name="xValue"></param>
        /// <returns></returns>
        public static int GetIndex(double[] Xtemp, double xValue)
        {
            // Returns the index of the X nearest to xValue, and on a tie the earlier index: for
            // {0, 10, 20} and 14 it returns 1. The array must hold at least one element.
            int Index = 0;
            double tag = Math.Abs(xValue - Xtemp[0]);
            for (int i = 1; i < Xtemp.Length; i++)
            {
                if (Math.Abs(xValue - Xtemp[i]) < tag)
                {
                    tag = Math.Abs(xValue - Xtemp[i]);
                    Index = i;
                }
            }
            return Index;
        }





        #endregion

        /// <summary>
        /// 曲线双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zedGraphSingelY_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Each double-click toggles a freeze: while it is set, mouse moves no longer move the
            // cursor line.
            if (boolMouseDoubleClick)
            {
                boolMouseDoubleClick = false;
            }
            else
            {
                boolMouseDoubleClick = true;
            }
        }
        /// <summary>
        /// 鼠标移动事件中， 显示曲线游标和数值刷新只有在 按下鼠标左键以后才会触发。。。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool zedGraphSingelY_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (!boolMouseDoubleClick)
            {
                // Converts the pointer position to an X value, snaps it to the nearest sample of
                // the page, and draws the line at that sample instead of at the raw pointer.
                PointF p = new PointF(float.Parse(e.X.ToString()), float.Parse(e.Y.ToString()));
                double x, y;
                m_myPane.ReverseTransform(p, out x, out y);
                Index = FrmMulCurve.GetIndex(Xtemp, x);  ////输入指针位置

                PointF p2 = m_myPane.GeneralTransform((double)Xtemp[Index], 402.3456115722656d, CoordType.AxisXYScale);  //前面的横轴 可修改
                DrawReversibleLine(p2);      //屏幕画竖线粗略标记
                if (m_myPane != null)
                {
                    m_myPane.ReverseTransform(p2, out x, out y);       //获取竖线翻译的值
                    double X_value = Convert.ToDouble(x.ToString("f0"));

                    values = RefreshFlatValue(X_value);  //刷新该时间的值
                    m_frmchl.lbTime.Text = m_R.GetString("lbSpan") + X_value + m_R.GetString("lbSecond");
                    m_frmchl.InitFlatListView(values);             //显示值
                    m_frmchl.splitContainer1.Refresh();
                }

            }

            // Returning false lets ZedGraph carry on with its own handling of the event, such as
            // drag zoom.
            return false;
        }
        /// <summary>
        /// 当鼠标消息到了控制面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool zedGraphSingelY_MouseDownEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            // A press snaps the cursor to the nearest sample even when mouse tracking is frozen.
            PointF p = new PointF(float.Parse(e.X.ToString()), float.Parse(e.Y.ToString()));
            double x, y;
            m_myPane.ReverseTransform(p, out x, out y);
            Index = FrmMulCurve.GetIndex(Xtemp, x);  ////输入指针位置

            PointF p2 = m_myPane.GeneralTransform((double)Xtemp[Index], 402.3456115722656d, CoordType.AxisXYScale);  //前面的横轴 可修改
            DrawReversibleLine(p2);      //屏幕画竖线粗略标记


            if (m_myPane != null)
            {
                m_myPane.ReverseTransform(p2, out x, out y);       //获取竖线翻译的值
                double X_value = Convert.ToDouble(x.ToString("f0"));

                values = RefreshFlatValue(X_value);  //刷新该时间的值
                m_frmchl.lbTime.Text = m_R.GetString("lbSpan") + X_value + m_R.GetString("lbSecond");
                m_frmchl.InitFlatListView(values);             //显示值
                m_frmchl.splitContainer1.Refresh();
            }
            return false;
        }


        private bool zedGraphSingelY_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            // The refresh erases any zoom rectangle or line; CursorLeft then moves the cursor one
            // sample left of the position set by the last press or move and redraws it there.
            zedGraphSingelY.Refresh();
            CursorLeft();
            return false;
        }


        /// <summary>
        /// Leaving the chart ends the point-value tooltip; it comes back when "Show Point Values"
        /// is chosen again from the chart's context menu.
        /// </summary>
        private void zedGraphSingelY_Leave(object sender, EventArgs e)
        {
            zedGraphSingelY.IsShowPointValues = false;
        }

        private void zedGraphSingelY_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the chart with the mouse turns off point-value tooltips in the same way as
            // losing focus does.
            zedGraphSingelY.IsShowPointValues = false;
        }



    }
}
