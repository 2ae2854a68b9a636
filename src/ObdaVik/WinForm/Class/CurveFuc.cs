/*
 * Sets up ZedGraph charts that plot time-based series, and prepares the data behind them. Text
 * files are read into a one-column DataTable. That table's time strings become XDate numbers, and
 * its row count sizes the X and Y buffers. GetReturnData then fills one value per checked series
 * for a given time, taking each from a per-series dictionary. Pane styling is split into static
 * helpers that add per-unit left or right Y axes, and instance helpers that need localized axis
 * titles from the resource manager. InitCurveSet should run after the axes are added, because it
 * sets their major step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZedGraph;
using UIManage;
using System.Data;
using Model.DB;
using System.Resources;
using ObdaVik.WinForm.Properties;
using ObdaVik.WinForm.SolutionForms;
using VACDLL2._0;
using Model.DB.MeterCfg;

namespace ObdaVik.WinForm.Class
{
    public class CurveFuc
    {
        /// <summary>
        /// Millisecond thresholds used by GetReturnData to snap a time to a whole second. Below 125
        /// the time drops to .000 of the same second, and above 875 it moves to .000 of the next
        /// second. Anything from 125 to 875 is left exactly as given.
        /// </summary>
        private static int MinSpec = 125;
        private static int MaxSpec = 875;
        public class OverRange
        {
            public static double OverRangeL = -4.6;
            public static double OverRangeH = 104.6;
        }
        /// <summary>
        /// Resources of FrmCurve, read for the "Time" and "Percent" axis titles. As the only
        /// instance member, it is why InitCurveSet and InitGraph are not static.
        /// </summary>
        private ResourceManager m_R = new ResourceManager(typeof(FrmCurve));
        /// <summary>
        /// Applies control-wide behaviour. Vertical zoom follows the saved setting, and the X axes
        /// of all panes zoom and scroll together. Mouse panning and wheel zoom are off, and Control
        /// is set as the pan key.
        /// </summary>
        public static void InitChart(ZedGraphControl zgc)
        {
            zgc.IsEnableVZoom = Settings.Default.IsEnableVZoom;
            zgc.IsSynchronizeXAxes = true;//同步X轴属性，实现同步缩放、滚动等
            zgc.IsEnableVPan = false;
            zgc.IsEnableHPan = false;
            zgc.IsEnableWheelZoom = false;
            zgc.PanModifierKeys = Keys.Control;
            zgc.Cursor = Cursors.Arrow;
        }
        /// <summary>
        /// Reads the file line by line into rows of a single "DN" column. Empty lines are skipped,
        /// as is any line equal to START or END in any letter case, so lines start, a, blank, END,
        /// b leave the rows a and b. Any exception, such as a missing file, yields null, so callers
        /// must check for it.
        /// </summary>
        public static DataTable ReadTXT(string dirTXT)
        {
            try
            {
                StreamReader sr = new StreamReader(dirTXT);
                DataTable dt = new DataTable();
                dt.Columns.Add("DN", System.Type.GetType("System.String"));
                string sLine = "";
                while (sLine != null)
                {
                    sLine = sr.ReadLine();
                    if (sLine != null && !sLine.Equals("") && !sLine.ToUpper().Equals("START") && !sLine.ToUpper().Equals("END"))
                    {
                        DataRow dr = dt.NewRow();
                        dr["DN"] = sLine;
                        dt.Rows.Add(dr);
                    }
                }
                sr.Close();
                return dt;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Reallocates Xtime to one entry per row. Each entry holds the row's first column, parsed
        /// as a DateTime and stored as an XDate day number for the date X axis. A cell that does
        /// not parse as a date throws.
        /// </summary>
        public static void GetXtime(DataTable dt, ref double[] Xtime)
        {
            Xtime = new double[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Xtime[i] = (new XDate(DateTime.Parse(dt.Rows[i][0].ToString())));
            }
        }

        /// <summary>
        /// 清除曲线
        /// </summary>
        /// <param name="zgc"></param>
        public static void CurveClear(ZedGraph.ZedGraphControl zgc)
        {
            // Graph objects are cleared only together with curves, so a pane with no curves keeps
            // its GraphObjList.
            if (zgc.GraphPane.CurveList.Count <= 0)
            {
                return;
            }

            zgc.GraphPane.CurveList.Clear();
            zgc.GraphPane.GraphObjList.Clear();
        }

        /// <summary>
        /// 根据时间和集合找到对应数据
        /// </summary>
        public static void GetReturnData(SingleRectManage Manager, List<Dictionary<string, double>> _listDicData, ref double[] returnData, string Xtime)
        {
            try
            {
                // The lookup key must match the dictionary keys exactly, so times near a whole
                // second are rewritten as yyyy-MM-dd HH:mm:ss.000. A time ending .090 becomes the
                // same second with .000, and one ending .900 becomes the next second with .000.
                // One ending .500 keeps its original text.
                DateTime ms = DateTime.Parse(Xtime);
                if (ms.Millisecond < MinSpec)
                {
                    ms = DateTime.Parse(Xtime);
                    Xtime = ms.ToString("yyyy-MM-dd HH:mm:ss") + ".000";
                }
                ms = DateTime.Parse(Xtime);
                if (ms.Millisecond > MaxSpec)
                {
                    ms = DateTime.Parse(Xtime);
                    ms = ms.AddSeconds(1);
                    Xtime = ms.ToString("yyyy-MM-dd HH:mm:ss") + ".000";
                }
                // Slot i of returnData pairs with dictionary i and with entry i of the first
                // rect's mRectInfoList. Unchecked series are skipped and keep their previous
                // value. Any exception, such as a bad time string or a short list, is swallowed
                // and leaves returnData as filled so far.
                for (int i = 0; i < _listDicData.Count; i++)
                {
                    if (!Manager.ListRect[0].mRectInfoList[i].Checked)
                        continue;
                    // This is an exact string match, so a time ending .500 is found only if a key
                    // has that same text.
                    if (_listDicData[i].Keys.Contains(Xtime))
                    {
                        returnData[i] = double.Parse(_listDicData[i][Xtime].ToString());
                    }
                    else
                    {
                        for (int j = 0; j < returnData.Length; j++)
                        {
                            returnData[j] = double.NaN;
                        }
                    }
                }
            }
            catch { }

        }
        /// <summary>
        /// 创建Y2轴
        /// </summary>
        public static void CreatY2(GraphPane mypaneY, int Index, List<RectClassicByUnit> mListUnit, ModMeDataMain ModMeDataMain)
        {
            // Adds a right-hand axis to the pane's Y2AxisList for the unit at Index. The axis is
            // titled with the unit text and drawn in the unit's ARGB colour.
            var y1Axis = new Y2Axis(mListUnit[Index].unit);
            y1Axis.IsVisible = true;
            mypaneY.Y2AxisList.Add(y1Axis);
            y1Axis.Scale.FontSpec.FontColor = Color.FromArgb(mListUnit[Index].YColor);
            y1Axis.Title.FontSpec.FontColor = Color.FromArgb(mListUnit[Index].YColor);
            // Pads the range by 5% of YMax minus YMin at each end, so YMin 0 and YMax 100 give -5
            // to 105. When YMin exceeds YMax, say 100 and 0, the same sums give Max 105 and Min
            // -5. The reversed scale then keeps the YMin end at the bottom.
            if (mListUnit[Index].YMin > mListUnit[Index].YMax)
            {
                y1Axis.Scale.Max = mListUnit[Index].YMin - 0.05 * ((mListUnit[Index].YMax) - (mListUnit[Index].YMin));
                y1Axis.Scale.Min = mListUnit[Index].YMax + 0.05 * ((mListUnit[Index].YMax) - (mListUnit[Index].YMin));
                y1Axis.Scale.IsReverse = true;
            }
            else
            {
                y1Axis.Scale.Max = mListUnit[Index].YMax + 0.05 * ((mListUnit[Index].YMax) - (mListUnit[Index].YMin));
                y1Axis.Scale.Min = mListUnit[Index].YMin - 0.05 * ((mListUnit[Index].YMax) - (mListUnit[Index].YMin));
            }
            y1Axis.Color = Color.FromArgb(mListUnit[Index].YColor);
            y1Axis.MajorGrid.IsVisible = true;
            y1Axis.MajorGrid.IsZeroLine = false;
            y1Axis.MinorGrid.IsVisible = false;
            y1Axis.MajorTic.IsInside = false;
            y1Axis.MinorTic.IsInside = false;
            y1Axis.MajorTic.IsOpposite = false;
            y1Axis.MinorTic.IsOpposite = false;
            y1Axis.Scale.Align = AlignP.Inside;
            // ShowGrid 0 means the grid is shown. This overrides the earlier IsVisible of true,
            // and the grid takes GridColor.
            y1Axis.MajorGrid.IsVisible = ModMeDataMain.ShowGrid == 0 ? true : false;
            y1Axis.MajorGrid.Color = Color.FromArgb(ModMeDataMain.GridColor);
            y1Axis.Scale.FontSpec.Size = 7f;

        }
        public static void CreatY1(GraphPane mypaneY, int Index, List<RectClassicByUnit> mListUnit, ModMeDataMain ModMeDataMain)
        {
            // Left-hand counterpart of CreatY2, added to YAxisList with the same colour, padding
            // and reversal rules.
            var y1Axis = new YAxis(mListUnit[Index].unit);
            mypaneY.YAxisList.Add(y1Axis);
            y1Axis.Scale.FontSpec.FontColor = Color.FromArgb(mListUnit[Index].YColor);
            y1Axis.Title.FontSpec.FontColor = Color.FromArgb(mListUnit[Index].YColor);
            y1Axis.Color = Color.FromArgb(mListUnit[Index].YColor);
            if (mListUnit[Index].YMin > mListUnit[Index].YMax)
            {
                y1Axis.Scale.Max = mListUnit[Index].YMin - 0.05 * ((mListUnit[Index].YMax) - (mListUnit[Index].YMin));
                y1Axis.Scale.Min = mListUnit[Index].YMax + 0.05 * ((mListUnit[Index].YMax) - (mListUnit[Index].YMin));
                y1Axis.Scale.IsReverse = true;
            }
            else
            {
                y1Axis.Scale.Max = mListUnit[Index].YMax + 0.05 * ((mListUnit[Index].YMax) - (mListUnit[Index].YMin));
                y1Axis.Scale.Min = mListUnit[Index].YMin - 0.05 * ((mListUnit[Index].YMax) - (mListUnit[Index].YMin));
            }
            y1Axis.MajorGrid.IsVisible = true;
            y1Axis.MinorGrid.IsVisible = false;
            y1Axis.MajorTic.IsInside = false;
            y1Axis.MinorTic.IsInside = false;
            y1Axis.MajorTic.IsOpposite = false;
            y1Axis.MinorTic.IsOpposite = false;
            y1Axis.Scale.Align = AlignP.Inside;
            y1Axis.MajorGrid.IsZeroLine = false;
            y1Axis.MajorGrid.IsVisible = ModMeDataMain.ShowGrid == 0 ? true : false;
            y1Axis.MajorGrid.Color = Color.FromArgb(ModMeDataMain.GridColor);
            y1Axis.Scale.FontSpec.Size = 7f;//定义Y轴坐标字体大小

        }
        /// <summary>
        /// Styles a pane whose unit axes already exist. It sets a date X axis labelled to the
        /// second, and a solid BackColor fill that uses the same colour at both ends of the
        /// gradient.
        /// </summary>
        public void InitCurveSet(GraphPane mypaneY, ModMeDataMain ModMeDataMain)
        {
            mypaneY.XAxis.Type = AxisType.Date;
            mypaneY.XAxis.Title.Text = m_R.GetString("Time");
            mypaneY.XAxis.Scale.Format = "yyyy-MM-dd HH:mm:ss";
            mypaneY.XAxis.MajorGrid.IsVisible = ModMeDataMain.ShowGrid == 0 ? true : false;
            mypaneY.XAxis.MinorGrid.IsVisible = false;
            mypaneY.XAxis.Scale.MajorStepAuto = true;
            mypaneY.XAxis.Scale.MinorStepAuto = true;
            mypaneY.Chart.Fill = new Fill(Color.FromArgb(ModMeDataMain.BackColor), Color.FromArgb(ModMeDataMain.BackColor), 45);
            mypaneY.XAxis.Title.FontSpec.Size = 9.0f;
            mypaneY.XAxis.Scale.Format = "yyyy-MM-dd HH:mm:ss";
            mypaneY.XAxis.MajorGrid.Color = Color.FromArgb(ModMeDataMain.GridColor);
            mypaneY.XAxis.Scale.FontSpec.Size = 9.0f;              //定义触标字体大小

            mypaneY.Title.IsVisible = true;
            mypaneY.IsBoundedRanges = true;
            mypaneY.IsAlignGrids = true;
            mypaneY.IsAlignGrids = true;

            mypaneY.XAxis.Scale.IsSkipCrossLabel = true;
            mypaneY.Chart.Fill = new Fill(Color.FromArgb(ModMeDataMain.BackColor), Color.FromArgb(ModMeDataMain.BackColor), 45);
            mypaneY.Legend.FontSpec.Size = 9.0f;//定义图例字体大小
            mypaneY.Legend.Border.IsVisible = false; //是否显示图例边框
            mypaneY.IsIgnoreMissing = false;
            mypaneY.Title.IsVisible = true;
            mypaneY.Title.Text = "";
            // Sets every existing Y and Y2 axis to the YGrid step, so this must run after CreatY1
            // and CreatY2. Axes added later do not get this step.
            foreach (var item in mypaneY.Y2AxisList)
            {
                item.Scale.MajorStep = ModMeDataMain.YGrid;
                item.MajorGrid.IsZeroLine = false;
            }
            foreach (var item in mypaneY.YAxisList)
            {
                item.Scale.MajorStep = ModMeDataMain.YGrid;
                item.MajorGrid.IsZeroLine = false;
            }
        }

        /// <summary>
        /// 初始化曲线图参数(多Y轴共用一个X轴和右侧树型图使用)
        /// </summary>
        public void InitGraph(List<RectInfo> mList, ref GraphPane myPane, ModMeDataMain ModMeDataMain)
        {
            //初始化Y轴
            myPane.YAxis.Scale.Min = ModMeDataMain.YMin - 5;
            // Sets a single percent axis padded by a fixed 5 units at each end, so YMin 0 and YMax
            // 100 show -5 to 105, with YGrid as the step. Unlike the per-unit helpers, this
            // padding is not a share of the range.
            myPane.YAxis.Scale.Max = ModMeDataMain.YMax + 5;
            myPane.YAxis.MajorGrid.IsVisible = ModMeDataMain.ShowGrid == 0 ? true : false;
            myPane.XAxis.MajorGrid.IsVisible = ModMeDataMain.ShowGrid == 0 ? true : false;
            myPane.YAxis.Scale.MajorStep = ModMeDataMain.YGrid;
            myPane.XAxis.Scale.MajorStepAuto = true;
            myPane.XAxis.Scale.MinorStepAuto = true;
            myPane.XAxis.Title.Text = m_R.GetString("Time");
            myPane.YAxis.Title.Text = m_R.GetString("Percent");
            myPane.Chart.Fill = new Fill(Color.FromArgb(ModMeDataMain.BackColor), Color.FromArgb(ModMeDataMain.BackColor), 45);
            myPane.XAxis.Title.FontSpec.Size = 9.0f;
            myPane.YAxis.Title.FontSpec.Size = 9.0f;
            myPane.XAxis.Scale.Format = "yyyy-MM-dd HH:mm:ss";
            myPane.XAxis.Type = AxisType.Date;
            myPane.XAxis.MajorGrid.Color = Color.FromArgb(ModMeDataMain.GridColor);
            myPane.YAxis.MajorGrid.Color = Color.FromArgb(ModMeDataMain.GridColor);
            myPane.XAxis.Scale.FontSpec.Size = 9.0f;              //定义触标字体大小
            myPane.YAxis.Scale.FontSpec.Size = 9.0f;              //定义触标字体大小
            myPane.Title.IsVisible = true;
            myPane.Legend.FontSpec.Size = 9.0f;//定义图例字体大小
            myPane.IsIgnoreMissing = false;
            myPane.Legend.Border.IsVisible = false; //是否显示图例边框
            myPane.YAxis.MajorGrid.IsZeroLine = false;
            myPane.Title.Text = "";
        }

        /// <summary>
        /// 多Y曲线Master参数设置
        /// </summary>
        public static void H_MulYCurveMasterSeting(MasterPane master)
        {
            // Clears all panes, so it belongs before the panes are added. A zero gap makes stacked
            // panes touch.
            master.InnerPaneGap = 0;
            master.PaneList.Clear();
            master.Title.IsVisible = true;
            master.Margin.All = 5;
        }
        public static void InitYtemValue(DataTable dt, ref double[] Ytemp, int endCount, int StartCount)
        {
            // Sizes Ytemp to the inclusive window endCount - StartCount + 1, capped at the row
            // count. With StartCount 10 and endCount 99, 50 rows give 50 entries and 200 rows give
            // 90.
            if (dt.Rows.Count < endCount - StartCount + 1)
            {
                Ytemp = new double[dt.Rows.Count];
            }
            else
            {
                Ytemp = new double[endCount - StartCount + 1];
            }
        }
        public static void InitXtempTime(DataTable dt, SingleRectManage Manage, ref double[] Xtemp, int endCount, int StartCount)
        {
            // A ViewModel of 1 on the first rect takes every row. Any other value uses the same
            // capped window as InitYtemValue, so the X and Y buffers match in length.
            if (Manage.ListRect[0].meDataMain.ViewModel == 1)
            {//历史曲线数组初始化    ps：时间轴
                Xtemp = new double[dt.Rows.Count];
            }
            else
            {//实时曲线数组初始化     ps：时间轴
                if (dt.Rows.Count < endCount - StartCount + 1)
                {
                    Xtemp = new double[dt.Rows.Count];
                }
                else
                {
                    Xtemp = new double[endCount - StartCount + 1];
                }
            }
        }
        /// <summary>
        /// 初始化多Y值模式
        /// </summary>
        public static void InitH_Mul_Y(GraphPane myPaneT, ModMeDataMain ModMeDataMain, List<RectClassicByUnit> mListUnit)
        {
            // Styles one pane of the stacked multi-Y layout. X labels and the legend are hidden,
            // and the date X axis and grids follow the ModMeDataMain colours. The BackColor fill
            // set further down replaces this black one.
            myPaneT.Chart.Fill = new Fill(Color.Black, Color.Black, 45);  //背景为黑色
            myPaneT.IsBoundedRanges = true;
            myPaneT.XAxis.Scale.IsSkipLastLabel = true;
            myPaneT.XAxis.Scale.IsSkipFirstLabel = true;
            myPaneT.XAxis.Scale.IsSkipCrossLabel = true;
            myPaneT.XAxis.Title.IsVisible = false;
            myPaneT.XAxis.Scale.IsVisible = false;
            myPaneT.Legend.IsVisible = false;
            myPaneT.Border.IsVisible = false;
            myPaneT.Title.IsVisible = true;                 //title可见
            myPaneT.YAxis.MajorGrid.IsVisible = ModMeDataMain.ShowGrid == 0 ? true : false;
            myPaneT.XAxis.Scale.MajorStepAuto = true;
            myPaneT.XAxis.Scale.MinorStepAuto = true;
            myPaneT.XAxis.MajorGrid.IsVisible = ModMeDataMain.ShowGrid == 0 ? true : false;
            myPaneT.Chart.Fill = new Fill(Color.FromArgb(ModMeDataMain.BackColor), Color.FromArgb(ModMeDataMain.BackColor), 45);
            myPaneT.XAxis.Scale.Format = "yyyy-MM-dd HH:mm:ss";
            myPaneT.XAxis.Type = AxisType.Date;
            myPaneT.XAxis.MajorGrid.Color = Color.FromArgb(ModMeDataMain.GridColor);
            myPaneT.YAxis.MajorGrid.Color = Color.FromArgb(ModMeDataMain.GridColor);
            myPaneT.Title.IsVisible = false;
            myPaneT.Legend.Border.IsVisible = false; //是否显示图例边框
            myPaneT.XAxis.Scale.IsPreventLabelOverlap = true; //防止时间轴重叠
            // Fonts and axis margins grow with the number of units, from size 10 for one unit to
            // 35 for six. Counts outside 1 to 6 leave these sizes as they were.
            if (mListUnit.Count == 1)
            {
                myPaneT.YAxis.Scale.FontSpec.Size = 10.0f;//定义Y轴坐标字体大小
                myPaneT.Legend.FontSpec.Size = 10.0f;//定义图例字体大小
                myPaneT.YAxis.Title.FontSpec.Size = 20.0f;

                myPaneT.YAxis.MinSpace = 60f; //左右y轴边距
                myPaneT.Y2Axis.MinSpace = 40f;
                myPaneT.XAxis.MinSpace = 20f; //上下x轴边距


                myPaneT.XAxis.Scale.IsSkipFirstLabel = false; //确保开始和结束时间都显示
                myPaneT.XAxis.Scale.IsSkipLastLabel = false;

            }
            if (mListUnit.Count == 2)
            {
                myPaneT.YAxis.Scale.FontSpec.Size = 15.0f;//定义Y轴坐标字体大小
                myPaneT.Legend.FontSpec.Size = 15.0f;//定义图例字体大小
                myPaneT.YAxis.Title.FontSpec.Size = 30.0f;
                myPaneT.YAxis.MinSpace = 60f; //Y左右边距
                myPaneT.Y2Axis.MinSpace = 40f;
                myPaneT.XAxis.MinSpace = 20f; //X上下边距
            }
            if (mListUnit.Count == 3)
            {
                myPaneT.YAxis.Scale.FontSpec.Size = 20.0f;//定义Y轴坐标字体大小
                myPaneT.Legend.FontSpec.Size = 20.0f;//定义图例字体大小
                myPaneT.YAxis.Title.FontSpec.Size = 40.0f;
                myPaneT.YAxis.MinSpace = 100f; //Y左右边距
                myPaneT.Y2Axis.MinSpace = 40f;
                myPaneT.XAxis.MinSpace = 20f; //X上下边距
            }
            if (mListUnit.Count == 4)
            {
                myPaneT.YAxis.Scale.FontSpec.Size = 25.0f;//定义Y轴坐标字体大小
                myPaneT.Legend.FontSpec.Size = 25.0f;//定义图例字体大小
                myPaneT.YAxis.Title.FontSpec.Size = 40.0f;

                myPaneT.YAxis.MinSpace = 200f; //Y左右边距
                myPaneT.Y2Axis.MinSpace = 60f;
                myPaneT.XAxis.MinSpace = 20f; //X上下边距
            }
            if (mListUnit.Count == 5)
            {
                myPaneT.YAxis.Scale.FontSpec.Size = 30.0f;//定义Y轴坐标字体大小
                myPaneT.Legend.FontSpec.Size = 30.0f;//定义图例字体大小
                myPaneT.YAxis.Title.FontSpec.Size = 50.0f;
                myPaneT.YAxis.MinSpace = 300f; //Y左右边距
                myPaneT.Y2Axis.MinSpace = 100f;
                myPaneT.XAxis.MinSpace = 20f; //X上下边距
            }
            if (mListUnit.Count == 6)
            {
                myPaneT.YAxis.Scale.FontSpec.Size = 35.0f;//定义Y轴坐标字体大小
                myPaneT.Legend.FontSpec.Size = 35.0f;//定义图例字体大小
                myPaneT.YAxis.Title.FontSpec.Size = 60.0f;
                myPaneT.YAxis.MinSpace = 400f; //Y左右边距
                myPaneT.Y2Axis.MinSpace = 200f;
                myPaneT.XAxis.MinSpace = 20f; //X上下边距
            }
        }
    }
}
