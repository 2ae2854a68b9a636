/*
 * Shows live readings from meter analog-input channels as scrolling percentage curves in a
 * ZedGraph chart, next to a list of each channel's latest percent and engineering value. The
 * constructor loads language strings and builds the chart through InitCurve and InitChartData,
 * which prefill one point list per enabled channel. Each tick of timer1, fixed at 1000 ms, adds
 * the curves once while RecData is false, choosing channels through DefChl on the first pass. It
 * then converts each enabled channel's value to a percent, appends it with the current time, trims
 * each list to MaxListCount and refreshes the list view. The same tick forwards every channel's
 * name and raw value to the Transformer given to the constructor, and closing asks for
 * confirmation before stopping communication.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Model.DB;
using System.Collections.Generic;
using Assistant;
using Device;
using Bll.ProjectCfg;
using General;
using System.Text;
using ZedGraph;
using DeviceService;
using System.Resources;
using System.Drawing;
using Transform;
using Manager;
using CommProc;

namespace AlroRex
{
    public partial class RealDataCurve : System.Windows.Forms.Form
    {
        /// <summary>
        /// Last PointPairList created by InitChartData; each one is also stored in pointList and
        /// pointList2.
        /// </summary>
        PointPairList list;
        LineItem myCurve;
        /// <summary>
        /// Hands out a new color for each curve added in timer1_Tick.
        /// </summary>
        ColorSymbolRotator cols = new ColorSymbolRotator();
        Random ran = new Random();
        /// <summary>
        /// One point list per enabled channel, in meter order then channel order, so index k is
        /// curve k and list row k. pointList2 holds the same list objects, not copies.
        /// </summary>
        List<PointPairList> pointList = new List<PointPairList>();
        List<PointPairList> pointList2 = new List<PointPairList>();

        public List<Device.Meter> meterList = null; //仪表通道信息列表
        ResourceManager m_R = null;
        /// <summary>
        /// 是否已生成曲线
        /// </summary>
        public bool RecData = false;
        public int SelectMeterIndex = 0;

        /// <summary>
        /// At one sample per 1000 ms tick, 720 points span 720 seconds, which is 12 minutes of
        /// history per curve.
        /// </summary>
        int MaxListCount = 720; //最大采集记录数量
        /// <summary>
        /// While true, the next tick that builds curves first calls DefChl and InitCurve, then
        /// clears this flag.
        /// </summary>
        public bool isFirst = true; //是否第一次启动
        /// <summary>
        /// Set by DefChl once a meter gets an enabled channel and never reset, so DefChl stops
        /// after that meter on this call and on later calls.
        /// </summary>
        bool MeterCount = false;
        /// <summary>
        /// Tolerance, as a fraction of the hi-lo span, by which a reading may pass either limit
        /// before it is clamped to -4.6 or 104.6 percent.
        /// </summary>
        double AboutFloat = 0.04608333333333333;
        float MaxRang = 104.6f;
        float MinRang = -4.6f;
        AppPara _appPara = null; //应用程序参数
        CommManager _commManager = null;
        /// <summary>
        /// Receives the names and raw values of all channels, enabled or not, at the end of every
        /// tick.
        /// </summary>
        Transformer _ModbusTansform = null; //modbus数据转换
        private StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripButton toolStart;//启动
        private System.Windows.Forms.ToolStripButton toolShow;//显示设置
        private System.Windows.Forms.ToolStrip toolStrip1;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton toolPause;
        public System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripStatusLabel toolState;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private ToolStripStatusLabel toolInterVal;
        private SplitContainer splitContainer1;
        private ZedGraphControl zedGraphControl1;
        private ObdaVik.WinForm.SolutionForms.ListViewUser listView1;
        /// <summary>
        /// Default Chinese texts; LoadResource overwrites them for the chosen language before they
        /// are used.
        /// </summary>
        string Chl = "通道";
        string Inteval = "采样间隔:";
        string listchanel = "通道";
        string listM = "\t工程量";
        string listp = "百分量";
        string listR = "所属仪表";
        string MsgInfo = "实时采集系统仍在运行！如要打开，请点击图标";
        string MsgQ = "确认退出实时采集软件";
        string MsgTip = "提示";
        string Pause = "暂停";
        string Reading = "实时采集中";
        string RealDataCurves = "实时采集";
        string RectInfo = "仪表：";
        string StartErro = "启动失败";
        string Starting = "启动中...";
        string XAxisTile = "时间";
        string YAxisTile = "百分量(%)";
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 启动实时采集程度
        /// </summary>
        /// <param name="_CurAllMeterList"></param>
        public RealDataCurve(List<Device.Meter> _CurAllMeterList, Transformer Transform)
        {
            // InitializeComponent must run first, because LoadResource and the code below write to
            // the controls it creates.
            InitializeComponent();

            m_R = new ResourceManager(typeof(RealDataCurve));
            LoadResource();
            // Items start as label, state, interval; inserting at 1 and then at 3 gives label,
            // separator, state, separator, interval.
            ToolStripSeparator toolStripSeparator1 = new ToolStripSeparator();
            this.statusStrip1.Items.Insert(1, toolStripSeparator1);
            ToolStripSeparator toolStripSeparator2 = new ToolStripSeparator();
            this.statusStrip1.Items.Insert(3, toolStripSeparator2);
            _commManager = CommProcManager.Instance;
            meterList = _CurAllMeterList;
            this.toolStart.Enabled = true;
            this.toolStrip1.Enabled = true;
            // Overwrites the state text LoadResource just set; timer1_Tick replaces it with
            // Reading once curves exist.
            toolState.Text = Starting;
            RecData = false;
            // Builds the chart and prefilled point lists from the meter list assigned above, so
            // meterList must be set before this call.
            InitCurve();
            // The configured read interval is only shown in the status bar, multiplied by 1000 (2
            // becomes 2000ms); the timer itself stays at 1000 ms.
            int readInter=Bll.ProjectCfg.BllReadRealTask.Instance().GetReadRealInter(HIS_DB.ACCESS_DB_DEFCONN + ObdaVik.Program.ProPath + HIS_DB.PROJECT_CONFIG_PATH);
            timer1.Interval = 1000;
            toolInterVal.Text = Inteval + (readInter * 1000).ToString() + "ms";
            
            // With zoom and the context menu off, the axis ranges set in InitCurve stay as they
            // are during live updates.
            zedGraphControl1.IsEnableHZoom=false;
            zedGraphControl1.IsEnableVZoom = false;
            zedGraphControl1.IsShowContextMenu = false;

            // Used at the end of every tick to publish channel values.
            _ModbusTansform=Transform;   
        }
        /// <summary>
        /// 应用程序参数
        /// </summary>
       public AppPara g_AppPara
       {
           // Created on first read and reused afterwards.
           get
           {
               if (_appPara == null)
               {
                   _appPara = new AppPara();
               }
               return _appPara;
           }
       }

        /// <summary>
        /// 初始化应用程序参数
        /// </summary>
        protected void InitAppPara()
        {
            // Takes the language from the configuration code and derives the language type from
            // it.
            g_AppPara.Language =Model.DB.ConfigAppCode.LANGUAGE;
            g_AppPara.LangType =CharDeal.GetLanguageTypeByValue(g_AppPara.Language);
        }

        public void LoadResource()
        {
            // LangId "1" selects the Chinese texts; any other value selects English.
            if (ObdaVik.Program.LangId == "1")
            {
                this.Text = "实时数据采集";
                this.toolStripStatusLabel1.Text = "示例仪表有限公司";
                this.toolState.Text = "采样间隔：1000ms";
                this.toolShow.Text = "显示设置";
                Chl = "通道";
                Inteval = "采样间隔:";
                listchanel = "通道";
                listM = "\t工程量";
                listp = "百分量";
                listR = "所属仪表";
                MsgInfo = "实时采集系统仍在运行！如要打开，请点击图标";
                MsgQ = "确认退出实时采集软件";
                MsgTip = "提示";
                Pause = "暂停";
                Reading = "实时采集中";
                RealDataCurves = "实时采集";
                RectInfo = "仪表：";
                StartErro = "启动失败";
                Starting = "启动中...";
                XAxisTile = "时间";
                YAxisTile = "百分量(%)";
            }
            else
            {
                this.Text = "Real-time data acquisition";
                this.toolStripStatusLabel1.Text = "Example Instrument Co., Ltd";
                this.toolState.Text = "Sampling interval: 1000 ms";
                this.toolShow.Text = "Display Settings";
                Chl = "Channel";
                Inteval = "Sampling interval:";
                listchanel = "Channel";
                listM = "Quantities";
                listp = "Percent";
                listR = "Meter";
                MsgInfo = "Real-time acquisition system is still running! If you want to open, please click on the icon";
                MsgQ = "Confirm the real-time data acquisition software for exit";
                MsgTip = "prompt";
                Pause = "Pause";
                Reading = "Real-time";
                RealDataCurves = "Real-time acquisition";
                RectInfo = "Instrument：";
                StartErro = "Boot failure";
                Starting = "Booting...";
                XAxisTile = "Time";
                YAxisTile = "%";
            }
          
        }
        /// <summary>
        /// 初始化列表通道信息
        /// </summary>
       public void InitListChInfo()
        {
            // The list is rebuilt from scratch on each call, so all percent and engineering cells
            // return to "--" until InitListData fills them again.
            listView1.Items.Clear();
            // Indexed by channel number within a meter, so entries are overwritten from one meter
            // to the next; only the rows added to listView1 matter.
            ListViewItem[] lvItem = new ListViewItem[32];
            foreach (Meter mt in meterList)
            {
                if (mt.AIData == null)
                    continue;
                for (int i = 0; i < mt.AIData.Length; i++)
                {
                    if (mt.AIData[i].ChlState)
                    {
                        // Caps the list at 16 rows; further enabled channels are skipped, so any
                        // curves past the 16th get no row.
                        if (listView1.Items.Count >= 16)
                            continue;
                        // CommTypeId 0 labels the row with the port name; any other type uses the
                        // text after the last dot of the IP address.
                        if (mt.viewModMeterInfo.CommTypeId == 0)
                        {
                            lvItem[i] = new ListViewItem(new string[] { mt.viewModMeterInfo.MeterName+"_"+ 
                                mt.viewModMeterInfo.CommPortNoName+"_"+mt.viewModMeterInfo.RecAddress.ToString(),
                                Chl+ mt.AIData[i].Chl.ToString(), "--",
                                "--"});
                           
                        }
                        else
                        {
                            lvItem[i] = new ListViewItem(new string[] { mt.viewModMeterInfo.MeterName+"_"+ 
                                mt.viewModMeterInfo.IPAddress.Substring(mt.viewModMeterInfo.IPAddress.LastIndexOf("." )+ 1)+"_"+mt.viewModMeterInfo.RecAddress.ToString(), 
                                Chl+ mt.AIData[i].Chl.ToString(), "--",
                                "--"});
                            
                        }
                        // The limits and decimal places are kept in Tag, Name and ImageIndex so
                        // that InitListData can turn a percent back into an engineering value
                        // without the meter list.
                        lvItem[i].Tag = mt.AIData[i].HighLimit.ToString();
                        lvItem[i].Name = mt.AIData[i].LowLimit.ToString();
                        lvItem[i].ImageIndex = mt.AIData[i].DecimalPoint;

                        this.listView1.Items.Add(lvItem[i]);
                    }
                }
            }
        }
        /// <summary>
        /// 列表中显示各通道最新的百分比和工程量。第 k 行对应第 k 条曲线，工程量由百分比和行中
        /// 保存的上下限(Tag、Name)及小数位(ImageIndex)换算。
        /// </summary>
        private void InitListData(List<PointPairList> list)
        {
            // For example, a last point of 50 with Tag 10, Name 0 and ImageIndex 2 shows 50.0% and
            // 5.00; rows whose curve is empty or ends in NaN keep "--".
            for (int k = 0; k < listView1.Items.Count && k < list.Count; k++)
            {
                ListViewItem item = listView1.Items[k];
                if (list[k].Count == 0 || double.IsNaN(list[k][list[k].Count - 1].Y))
                {
                    continue;
                }
                double percent = list[k][list[k].Count - 1].Y;
                double hi = Convert.ToDouble(item.Tag);
                double lo = Convert.ToDouble(item.Name);
                item.SubItems[2].Text = percent.ToString("F1") + "%";
                item.SubItems[3].Text = (lo + percent / 100 * (hi - lo)).ToString("F" + item.ImageIndex.ToString());
            }
        }
        /// <summary>
        /// 初始化列表通道头信息
        /// </summary>
        public void InitChListHead()
        {
            // Column order must match the four sub-items built in InitListChInfo: meter, channel,
            // percent, engineering value.
            listView1.Columns.Clear();
            listView1.Columns.Add(listR, 70, HorizontalAlignment.Left);
            listView1.Columns.Add(listchanel, 60, HorizontalAlignment.Left);
            listView1.Columns.Add(listp, 80, HorizontalAlignment.Left);
            listView1.Columns.Add(listM, 80, HorizontalAlignment.Left);
        }
        /// <summary>
        /// 清除曲线
        /// </summary>
        public void Clear()
        {
            this.zedGraphControl1.GraphPane.GraphObjList.Clear(); //清除所有图元对象
            this.zedGraphControl1.GraphPane.CurveList.Clear();         //清除所有曲线对象

        }
        /// <summary>
        /// 初始化曲线
        /// </summary>
        public void InitCurve()
        {
            // Only the outer lists are cleared here; InitChartData then creates fresh point lists
            // for the current channel states.
            if (list != null)
            {
                list.Clear();
            }
            if (pointList != null)
            {
                pointList.Clear();
                pointList2.Clear();
            }
            GraphPane pane = this.zedGraphControl1.GraphPane;
            // The Y range of -5 to 105 leaves room for the clamped values -4.6 and 104.6, so
            // out-of-range readings stay visible at the edges.
            pane.YAxis.Scale.Min = -5;
            pane.YAxis.Scale.Max = 105;
            pane.YAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.YAxis.Scale.MajorStep = 10;
            pane.XAxis.Scale.MajorStepAuto = true;
            pane.XAxis.Scale.MinorStepAuto = true;
            pane.Chart.Fill = new Fill(Color.Black, Color.Black, 45f);
            pane.XAxis.Title.FontSpec.Size = 7;
            pane.YAxis.Title.FontSpec.Size = 7;
            // The axis type is also set further down, and the later DateAsOrdinal assignment is
            // the one in effect; this format drives the time labels.
            pane.XAxis.Scale.Format = "yyyy-MM-dd HH:mm:ss";
            pane.XAxis.Type = AxisType.Date;
            pane.XAxis.MajorGrid.Color = Color.Green;
            pane.YAxis.MajorGrid.Color = Color.Green;
            pane.YAxis.MinSpace = 60;
            pane.Y2Axis.MinSpace = 60;
            pane.XAxis.Title.FontSpec.Size = 7;
            pane.YAxis.Title.FontSpec.Size = 7;
            pane.XAxis.Scale.FontSpec.Size = 7;
            pane.YAxis.Scale.FontSpec.Size = 7;
            pane.Title.IsVisible = false;
            pane.Legend.FontSpec.Size = 7;
            pane.IsBoundedRanges = true;
            pane.IsIgnoreInitial = true;
            pane.IsIgnoreMissing = true;
            pane.IsAlignGrids = true;
            pane.IsAlignGrids = true;
            pane.YAxis.MajorGrid.IsZeroLine = false;
            pane.XAxis.Scale.IsSkipFirstLabel = false;
            pane.XAxis.Scale.IsSkipLastLabel = false;
            zedGraphControl1.GraphPane.XAxis.Title.Text = XAxisTile;
            zedGraphControl1.GraphPane.YAxis.Title.Text = YAxisTile;
            zedGraphControl1.GraphPane.XAxis.Type = AxisType.DateAsOrdinal;
            // Rebuilds the list header and refills pointList, so any call to InitCurve discards
            // all plotted history.
            InitChartData();
        }

        /// <summary>
        /// 初始化坐标，效果实时采集时曲线从右向左推进。
        /// </summary>
        public void InitChartData()
        {
            // The columns are rebuilt here because InitCurve reaches this method every time the
            // chart is reset.
            InitChListHead();
            try
            {
                // First pass: one new PointPairList per channel whose ChlState is true, in meter
                // then channel order; timer1_Tick walks channels in the same order to bind curves
                // and append points.
                for (int j = 0; j < meterList.Count;j++ )
                {
                    if (meterList[j].AIData == null)
                        continue;
                    for (int i = 0; i < meterList[j].AIData.Length; i++)
                    {

                        if (meterList[j].AIData[i].ChlState)
                        {
                            list = new PointPairList();
                            pointList.Add(list);
                            pointList2.Add(list);
                        }
                    }
                }

                // Second pass prefills each list with NaN pairs. Because pointList and pointList2
                // hold the same objects, each pass adds two points and, once past 720, removes
                // two, so each list ends with exactly MaxListCount NaN points and new samples
                // enter from the right.
                for (int i = 0; i < MaxListCount; i++)
                {
                    int chIndex = 0;
                    for (int j = 0; j < meterList.Count; j++)
                    {
                        if (meterList[j].AIData == null)
                            continue;
                        for (int k = 0; k < meterList[j].AIData.Length; k++)
                        {
                            if (meterList[j].AIData[k].ChlState)
                            {
                                pointList2[chIndex].Add(double.NaN, double.NaN);
                                pointList[chIndex].Add(double.NaN, double.NaN);
                                if (pointList[chIndex].Count > MaxListCount)
                                {
                                    pointList[chIndex].RemoveAt(0);
                                    pointList2[chIndex].RemoveAt(0);
                                }
                                chIndex++;
                            } 
                        }
                    }
                }
            }
            catch
            { }
        }
       
        /// <summary>
        /// 定时采集触发事件
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Curve index into pointList; it advances only for enabled channels, so it stays in
            // step with the order InitChartData used.
            int MeterChCount = 0;
            try
            {
                // Lets the X axis grow to the newest timestamp before redrawing.
                zedGraphControl1.GraphPane.XAxis.Scale.MaxAuto = true; 
                zedGraphControl1.AxisChange();
                // Curves are built only while RecData is false. Adding a curve sets it to true, so
                // later ticks only append points, and setting RecData back to false from outside
                // rebuilds the curves on the next tick.
                if (!RecData)
                {            
                    this.zedGraphControl1.GraphPane.CurveList.Clear();
                    this.zedGraphControl1.GraphPane.GraphObjList.Clear();
                    for (int j = 0; j < meterList.Count; j++)
                    {
                        if (meterList[j].AIData == null)
                            continue;
                        // On the first tick, DefChl picks the channels to show and InitCurve
                        // rebuilds the point lists for that choice before any curve is bound.
                        if (isFirst)
                        {
                            DefChl(); //设置当前显示通道
                            RecData = false;
                            InitCurve();
                            isFirst = false;
                        }
                        for (int i = 0; i < meterList[j].AIData.Length; i++)
                        {
                            if (meterList[j].AIData[i].Chl!=0)
                            {
                                this.toolStrip1.Enabled = true;
                                this.toolState.Text = Reading;
                                InitListChInfo();
                                InitListData(pointList);
                                if (meterList[j].AIData[i].ChlState)
                                {
                                    string meter=string.Empty;
                                    // Same label rule as InitListChInfo, read through
                                    // controlerInfo: port name for CommTypeId 0, otherwise the
                                    // last group of the IP address.
                                    if (meterList[j].controlerInfo.viewModMeterInfo.CommTypeId ==0)
                                    {
                                        meter = meterList[j].controlerInfo.viewModMeterInfo.MeterName + "_" + meterList[j].controlerInfo.viewModMeterInfo.CommPortNoName + "_" + meterList[j].controlerInfo.viewModMeterInfo.RecAddress.ToString();

                                    }
                                    else
                                    {
                                        meter = meterList[j].controlerInfo.viewModMeterInfo.MeterName + "_" + meterList[j].controlerInfo.viewModMeterInfo.IPAddress.Substring(meterList[j].controlerInfo.viewModMeterInfo.IPAddress.LastIndexOf(".") + 1) + "_" + meterList[j].controlerInfo.viewModMeterInfo.RecAddress.ToString();

                                    }
                                    // The curve is bound to the pointList entry itself, so points
                                    // appended on later ticks appear without adding the curve
                                    // again.
                                    myCurve = zedGraphControl1.GraphPane.AddCurve(RectInfo + meter + "\n" + Chl + meterList[j].AIData[i].Chl.ToString(),
                                   pointList[MeterChCount], cols.NextColor, SymbolType.Square);
                                    MeterChCount++;
                                    RecData = true;
                                    zedGraphControl1.AxisChange();
                                }
                            }
                        }
                    }
                }

                // str and values get one entry for every channel of every meter with AIData,
                // enabled or not; the first channel is named like MeterCustomName.AI01.
                List<string> str = new List<string>();
                List<decimal> values = new List<decimal>();
                str.Clear();
                values.Clear();
                MeterChCount = 0;
                for (int j = 0; j < meterList.Count; j++)
                {
                    if (meterList[j].AIData == null)
                        continue;
                    for (int i = 0; i < meterList[j].AIData.Length; i++)
                    {

                        double temp;
                        double Data = meterList[j].AIData[i].value;
                        double hi = meterList[j].AIData[i].HighLimit;
                        double lo = meterList[j].AIData[i].LowLimit;

                        str.Add(meterList[j].controlerInfo.MeterCustomName+ "." + "AI" + (i + 1).ToString("00") );
                        values.Add((decimal)Data);

                        // Only enabled channels are converted and plotted; MeterChCount follows
                        // the same order as the curves.
                        if (meterList[j].AIData[i].ChlState)
                        {
                            if (meterList[j].AIData[i].value.ToString() == "")
                            {
                                temp = double.NaN;
                            }
                            else
                            {
                                // Percent = 100*|Data-lo|/|hi-lo|. With lo 0 and hi 100 the
                                // tolerance is about 4.61, so Data 50 gives 50, Data 110 gives
                                // 104.6 and Data -10 gives -4.6. The named models and the default
                                // branch compute the same thresholds.
                                switch (meterList[j].controlerInfo.viewModMeterInfo.MeterName)
                                {
                                    case "AR7000":
                                    case "AR7500":
                                    case "C7000":
                                       
                                            if (hi >= lo)
                                            {
                                                temp = 100 * Math.Abs(Data - lo) / Math.Abs(hi - lo);
                                                if (Data < lo-Math.Abs(lo-hi)*AboutFloat && (Data != StaticMember.BREAK))
                                                    temp = -4.6;
                                                if (Data > hi+Math.Abs(lo-hi)*AboutFloat && (Data != StaticMember.BREAK))
                                                    temp = 104.6;
                                                // A reading equal to StaticMember.BREAK overrides
                                                // both clamps and is stored as NaN.
                                                if (Data == StaticMember.BREAK)
                                                    temp = double.NaN;
                                            }
                                            else
                                            {
                                                temp = 100 * Math.Abs(Data - lo) / Math.Abs(hi - lo);
                                                // When hi < lo the scale is reversed: readings past
                                                // lo by more than the tolerance clamp to -4.6, and
                                                // readings past hi clamp to 104.6.
                                                if (Data > lo+AboutFloat*(lo-hi) && (Data != StaticMember.BREAK))
                                                    temp = -4.6;
                                                if (Data < hi - AboutFloat * (lo - hi) && (Data != StaticMember.BREAK))
                                                    temp = 104.6;
                                                if (Data == StaticMember.BREAK)
                                                    temp = double.NaN;
                                            }
                                          
                                        break;
                                    default:

                                        if (hi >= lo)
                                        {
                                            temp = 100 * Math.Abs(Data - lo) / Math.Abs(hi - lo);
                                            if (Data < lo-AboutFloat*Math.Abs(hi-lo)&& (Data != StaticMember.BREAK))
                                                temp = -4.6;
                                            if (Data > hi + AboutFloat * Math.Abs(hi - lo) && (Data != StaticMember.BREAK))
                                                temp = 104.6;
                                            if (Data == StaticMember.BREAK)
                                                temp = double.NaN;
                                        }
                                        else
                                        {
                                            temp = 100 * Math.Abs(Data - lo) / Math.Abs(hi - lo);
                                            if (Data > lo + AboutFloat * Math.Abs(hi - lo) && (Data != StaticMember.BREAK))
                                                temp = -4.6;
                                            if (Data < hi - AboutFloat * Math.Abs(hi - lo) && (Data != StaticMember.BREAK))
                                                temp = 104.6;
                                            if (Data == StaticMember.BREAK)
                                                temp = double.NaN;
                                        }
                                    
                                        break;
                                }
                              
                            }

                            // Each sample is stamped with the local time of the tick.
                            pointList[MeterChCount].Add(new XDate(DateTime.Now), temp);

                            // The list is rebuilt and refilled once per enabled channel, so after
                            // the last channel every row shows this tick's values.
                            InitListChInfo();
                            InitListData(pointList);
                            // Drops the oldest point once the list passes 720, keeping the window
                            // fixed as new points arrive on the right.
                            if (pointList[MeterChCount].Count > MaxListCount)
                            {
                                pointList[MeterChCount].RemoveAt(0);
                            }
                            MeterChCount++;
                        }
                    }
                    // Redraws once per meter, inside the meter loop.
                    zedGraphControl1.Refresh();
                }
                // Publishes the collected names and raw values after all meters; an exception
                // anywhere in the tick, including here, is swallowed by the catch below and ends
                // that tick.
                _ModbusTansform.DataSource_Changed(str ,values) ;

            }
            catch
            { }
        }

        /// <summary>
        /// 设置显示通道
        /// </summary>
        public void DefChl()
        {
            // Enables the first ChNumber channels, at most 16, of the first meter that has AIData
            // and at least one channel, and disables the rest of its channels. Meters before it
            // end with all channels disabled; meters after it keep their ChlState.
            foreach (Meter mt in meterList)
            {
                if (mt.AIData == null)
                    continue;
                for (int i = 0; i < mt.AIData.Length; i++)
                {
                    if (i < mt.viewModMeterInfo.ChNumber && i < 16)
                    {
                        mt.AIData[i].ChlState = true;
                        MeterCount = true;
                    }
                    else
                    {
                        mt.AIData[i].ChlState = false;
                    }
                }
                if (MeterCount)
                    break;
            }
        }
      
        /// <summary>
        /// 启动实时采集
        /// </summary>
        private void toolStart_Click(object sender, EventArgs e)
        {
            // Both buttons are hidden in the designer. Start resumes the timer and takes its
            // status text from the form's resources, not from the language fields.
            this.toolPause.Enabled = true;
            this.toolStart.Enabled = false;
            this.timer1.Enabled = true;
            toolState.Text = m_R.GetString("Reading");
        }

        /// <summary>
        /// 暂停实时采集
        /// </summary>
        private void toolPause_Click(object sender, EventArgs e)
        {
            // Pause only stops the timer; the curves and the list keep their points.
            this.toolStart.Enabled = true;
            this.toolPause.Enabled = false;
            this.timer1.Enabled = false;
            toolState.Text = m_R.GetString("Pause");
        }
        /// <summary>
        /// 参数设置
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Opens the settings dialog modally, passing it the meter list and this form.
            ParaSet PS = new ParaSet(ObdaVik.Program.ProPath, meterList, this);
            PS.ShowDialog();
        }
        /// <summary>
        /// 最小化图标
        /// </summary>
        private void RealDataCurve_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing moves the form from the taskbar to the tray icon; notifyIcon1_Click
            // undoes this.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                notifyIcon1.Visible = true;
                notifyIcon1.ShowBalloonTip(3, MsgTip, MsgInfo, ToolTipIcon.Info);//任务栏显示提示信息
            }
        }
        private void RealDataCurve_Load(object sender, EventArgs e)
        {
            // Hooks each route comm process's RemoveMeter event to the route manager's handler
            // when the form loads.
            foreach (DeCommProc comm in CommProcManager.Instance.routeCommProcList)
            {
                comm.RemoveMeter += new DeCommProc.RemoveMeterFromList(Manager.RouteManager.Instance.RemoveMeter);
            }
            notifyIcon1.Visible = false;
            notifyIcon1.Click += new EventHandler(notifyIcon1_Click);
            this.SizeChanged += new EventHandler(RealDataCurve_SizeChanged);

        }
        /// <summary>
        /// 点击图标使窗体还原并显示
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {

            try
            {
                // Restores the form only if it is minimized, then brings it forward and moves it
                // from the tray back to the taskbar.
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;
                this.Activate();
                notifyIcon1.Visible = false;
                this.ShowInTaskbar = true;
            }
            catch
            { }
        }

        private void RealDataCurve_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// 窗体退出前提示确认
        /// </summary>
        private void RealDataCurve_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // On Yes, communication through the shared CommProcManager instance is stopped
                // before the form closes.
                if (MessageBox.Show(MsgQ, MsgTip, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    e.Cancel = false; //当触发FormClosing事件的时候，设置e.Cancel = false;窗口才会真正的关闭。 
                     _commManager.StopComm();      

                }
                else
                {
                    e.Cancel = true; //当触发FormClosing事件的时候，设置e.Cancel = true;窗口将无法被关闭。  
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Disposes the designer components, which include timer1 and notifyIcon1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: the graph sits on the left of a split container, the channel list on
        /// the right, with a toolbar and a status strip. timer1 is enabled here at 1000 ms, so
        /// ticks begin once the message loop runs, without pressing Start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealDataCurve));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolInterVal = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStart = new System.Windows.Forms.ToolStripButton();
            this.toolShow = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolPause = new System.Windows.Forms.ToolStripButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.listView1 = new ObdaVik.WinForm.SolutionForms.ListViewUser();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolState,
            this.toolInterVal});
            this.statusStrip1.Location = new System.Drawing.Point(0, 543);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(921, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(164, 17);
            this.toolStripStatusLabel1.Text = "示例仪表有限公司";
            // 
            // toolState
            // 
            this.toolState.Name = "toolState";
            this.toolState.Size = new System.Drawing.Size(65, 17);
            this.toolState.Text = "正在启动...";
            // 
            // toolInterVal
            // 
            this.toolInterVal.Name = "toolInterVal";
            this.toolInterVal.Size = new System.Drawing.Size(113, 17);
            this.toolInterVal.Text = "采样间隔：1000ms";
            // 
            // toolStart
            // 
            this.toolStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStart.Image = ((System.Drawing.Image)(resources.GetObject("toolStart.Image")));
            this.toolStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStart.Name = "toolStart";
            this.toolStart.Size = new System.Drawing.Size(23, 22);
            this.toolStart.Text = "启动采集";
            this.toolStart.Visible = false;
            this.toolStart.Click += new System.EventHandler(this.toolStart_Click);
            // 
            // toolShow
            // 
            this.toolShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolShow.Image = ((System.Drawing.Image)(resources.GetObject("toolShow.Image")));
            this.toolShow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolShow.Name = "toolShow";
            this.toolShow.Size = new System.Drawing.Size(23, 22);
            this.toolShow.Text = "显示设置";
            this.toolShow.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStart,
            this.toolPause,
            this.toolShow});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(921, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolPause
            // 
            this.toolPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolPause.Image = ((System.Drawing.Image)(resources.GetObject("toolPause.Image")));
            this.toolPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolPause.Name = "toolPause";
            this.toolPause.Size = new System.Drawing.Size(23, 22);
            this.toolPause.Text = "停止";
            this.toolPause.Visible = false;
            this.toolPause.Click += new System.EventHandler(this.toolPause_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "实时数据采集";
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.zedGraphControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listView1);
            this.splitContainer1.Size = new System.Drawing.Size(921, 518);
            this.splitContainer1.SplitterDistance = 644;
            this.splitContainer1.TabIndex = 4;
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0;
            this.zedGraphControl1.ScrollMaxX = 0;
            this.zedGraphControl1.ScrollMaxY = 0;
            this.zedGraphControl1.ScrollMaxY2 = 0;
            this.zedGraphControl1.ScrollMinX = 0;
            this.zedGraphControl1.ScrollMinY = 0;
            this.zedGraphControl1.ScrollMinY2 = 0;
            this.zedGraphControl1.Size = new System.Drawing.Size(644, 518);
            this.zedGraphControl1.TabIndex = 6;
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(273, 518);
            this.listView1.TabIndex = 6;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // RealDataCurve
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(921, 565);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RealDataCurve";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "实时采集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RealDataCurve_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RealDataCurve_FormClosed);
            this.Load += new System.EventHandler(this.RealDataCurve_Load);
            this.SizeChanged += new System.EventHandler(this.RealDataCurve_SizeChanged);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
