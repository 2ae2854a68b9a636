/*
 * Groups measurement channels into Y-axis groups by unit and range, and switches ZedGraph Y axes
 * on and off. SelectCfg and UnitList read channel configs from the SingleRectManage given to the
 * constructor and cast each one to ModMeDataCfgDtl. They collapse the channels into distinct
 * unit/range entries, then gather each entry's channels into a RectClassicByUnit with a color from
 * GetYaxisConfigInfo. Both store their result in rectList, which reSetList flattens, so one of
 * them must run before reSetList. The static CheckYAxisIsExit overloads hide or show an axis of a
 * GraphPane depending on how many visible curves still use it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Model.DB;
using Model.DB.MeterCfg;
using UIManage;
using System.Collections;
using ZedGraph;
using ObdaVik.WinForm.Properties;
using Bll.HisCfg;
using System.Data;
using Model.DB.HisCfg;

namespace ObdaVik.WinForm.SolutionForms
{
    /// <summary>
    /// 单位和量程类
    /// </summary>
    public class UnitAndRange
    { 
        private string _Unit;
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        private double _YMax;
        /// <summary>
        /// 量程上限
        /// </summary>
        public double YMax
        {
            get { return _YMax; }
            set { _YMax = value; }
        }

        private double _YMin;
        /// <summary>
        /// 量程下限
        /// </summary>
        public double YMin
        {
            get { return _YMin; }
            set { _YMin = value; }
        }

        /// <summary>
        /// Filled from RectInfo.Index only by UnitList; SelectCfg leaves it at 0.
        /// </summary>
        private int _index;
        /// <summary>
        /// 坐标轴位置：从左列到右
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
    }
    
    /// <summary>
    ///根据同一糟道按单位分类，对同一糟道根据单位进行分类
    /// </summary>
    public class CurveMangers
    {
        /// <summary>
        /// Rebuilt on every SelectCfg or UnitList call, with one entry per channel in the order the
        /// channel list returns them.
        /// </summary>
        List<UnitAndRange> listUnitAndRange = null;//所有的单位和量程
        BllYAxisConfig BLL = new BllYAxisConfig();
        SingleRectManage rerct = null;
        /// <summary>
        /// Holds the result of the last SelectCfg or UnitList call; reSetList reads it and throws a
        /// null reference error if neither has run.
        /// </summary>
        List<RectClassicByUnit> rectList = null;
        /// <summary>
        /// Number of colors GetYaxisConfigInfo produces; a grouping with more groups than this
        /// throws when it reads YColor[j].
        /// </summary>
        int CountChanl = 64;//通道数量
        /// <summary>
        /// Passed to GetYaxisConfigInfo as the LanguageId filter for the color table.
        /// </summary>
        int lng = 0;//用户所选择的语言

        /// <summary>
        /// 构造类
        /// </summary>
        /// <param name="mrect">矩形对象</param>
        /// <param name="lng">语言ID</param>
        public CurveMangers(SingleRectManage mrect, int lng)
        {
            rerct = mrect;
            this.lng = lng;
        }

        /// <summary>
        /// 获取通道分类的总的集合
        /// </summary>
        /// <returns></returns>
        public List<RectClassicByUnit> SelectCfg()
        {
            #region MyRegion
            // Any failure is swallowed and the method returns null, such as a channel that is not
            // a ModMeDataCfgDtl or too few colors. rectList then keeps the earlier result, or a
            // partial one if the failure came after it was reset.
            try
            {
                //所有的单位范围
                listUnitAndRange = null;
                List<RectInfo> curDataList = rerct.GetcfgFileInfo();
                List<int> YColor = GetYaxisConfigInfo(lng);
                //所有的糟道单位范围
                listUnitAndRange = new List<UnitAndRange>();
                for (int i = 0; i < curDataList.Count; i++)
                {
                    UnitAndRange unitAnd = new UnitAndRange();
                    unitAnd.Unit = ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).Unit;
                    unitAnd.YMax = ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).ChlRangeH;
                    unitAnd.YMin = ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).ChlRangeL;
                    listUnitAndRange.Add(unitAnd);
                }

                //获取相同的单位

                ArrayList list = new ArrayList();//单位
                ArrayList listHMax = new ArrayList();//量程上限的集合
                ArrayList listHMin = new ArrayList();//量程下限的集合

                // Builds three parallel ArrayLists, where position k describes one distinct (unit,
                // max, min) group. A unit appears more than once when its channels have different
                // ranges, e.g. channels V 0..10, V 0..10, V -5..5 give two entries: V 0..10 and V
                // -5..5.
                for (int i = 0; i < listUnitAndRange.Count; i++)
                {
                    if (!list.Contains(listUnitAndRange[i].Unit))
                    {
                        list.Add(listUnitAndRange[i].Unit);
                        listHMax.Add(listUnitAndRange[i].YMax);
                        listHMin.Add(listUnitAndRange[i].YMin);
                    }
                    else
                    {
                        // Finds every earlier entry with the same unit; the new range is a
                        // duplicate only if at least one of them matches on both bounds.
                        List<int> index = GetArrayIndex(listUnitAndRange[i].Unit, list);
                        bool boolitem = false;
                        foreach (int p in index)
                        {
                            // Both bounds are narrowed to float before comparing: the stored value
                            // by parsing its string, the channel's by a cast. Any mismatch leaves
                            // boolitem unchanged.
                            if ((!(float.Parse(listHMax[p].ToString()).Equals((float)listUnitAndRange[i].YMax))) || (!(float.Parse(listHMin[p].ToString()).Equals((float)listUnitAndRange[i].YMin))))
                            {

                            }
                            else
                            {
                                boolitem = true;
                            }
                        }

                        if (!boolitem)
                        {
                            list.Add(listUnitAndRange[i].Unit);
                            listHMax.Add(listUnitAndRange[i].YMax);
                            listHMin.Add(listUnitAndRange[i].YMin);
                        }
                    }
                }

                //姐获取相同单位的糟道
                rectList = new List<RectClassicByUnit>();
                RectClassicByUnit rectClass = null;
                List<RectInfo> RecList = null;
                // Second pass: for each group, collects every channel whose unit and both bounds
                // equal the group's, comparing as double after parsing the stored values back from
                // their strings.
                for (int j = 0; j < list.Count; j++)
                {
                    RecList = new List<RectInfo>();
                    rectClass = new RectClassicByUnit();
                    for (int i = 0; i < curDataList.Count; i++)
                    {
                        if (list[j].ToString() == ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).Unit && double.Parse(listHMin[j].ToString()) == ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).ChlRangeL && double.Parse(listHMax[j].ToString()) == ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).ChlRangeH)
                        {
                            RecList.Add(curDataList[i]);
                        }
                    }
                    // The color is picked by group position, not by channel, so the first group
                    // always gets the first color.
                    rectClass.YColor = YColor[j];
                    rectClass.unit = list[j].ToString();
                    rectClass.Rect = RecList;
                    rectClass.YMax = double.Parse(listHMax[j].ToString());
                    rectClass.YMin = double.Parse(listHMin[j].ToString());
                    rectList.Add(rectClass);
                }
                return rectList;
            }
            catch { return null; }
            #endregion
        }

        /// <summary>
        /// 获取集合中有几个相同的元素
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="Units"></param>
        /// <returns></returns>
        public List<int> GetArrayIndex(string unit, ArrayList Units)
        {
            // Returns every position whose string form equals unit, in ascending order, or an
            // empty list when there is none.
            List<int> index = new List<int>();
            for (int i = 0; i < Units.Count; i++)
            {
                if (Units[i].ToString() == unit)
                {
                    index.Add(i);
                }
            }
            return index;
        }

        /// <summary>
        /// 判断单位以及量程是否相同
        /// </summary>
        /// <param name="units"></param>
        /// <param name="unit"></param>
        /// <returns>false:不相同  true:相同</returns>
        public bool boolItem(ArrayList units, string unit)
        {
            // Returns true when unit occurs zero or one time in units, and false when it occurs
            // two or more times. For example, [V, A, V] with V gives m=2 and false.
            int m = 0;//记录相同元素的元素
            bool mBool = true;
            for (int i = 0; i < units.Count; i++)
            {
                if (units[i].ToString() == unit)
                {
                    m++;//统计
                }
            }
            if (!(m < 2))
            {
                mBool = false;
            }
            return mBool;
        }

        /// <summary>
        /// 获取同一种单位的通道
        /// </summary>
        /// <returns></returns>
        public List<RectClassicByUnit> UnitList()
        {
            #region MyRegion
            //所有的单位范围
            listUnitAndRange = null;
            // Unlike SelectCfg, this reads only the checked channels and keeps each channel's
            // Index. It has no try/catch, so cast or color-index failures reach the caller.
            List<RectInfo> curDataList = rerct.GetCheckedCfgList();
            List<int> YColor = GetYaxisConfigInfo(lng);
            //所有的糟道单位范围
            listUnitAndRange = new List<UnitAndRange>();
            for (int i = 0; i < curDataList.Count; i++)
            {
                UnitAndRange unitAnd = new UnitAndRange();
                unitAnd.Unit = ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).Unit;
                unitAnd.YMax = ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).ChlRangeH;
                unitAnd.YMin = ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).ChlRangeL;
                unitAnd.Index = curDataList[i].Index;
                listUnitAndRange.Add(unitAnd);
            }

            //获取相同的单位

            ArrayList list = new ArrayList();//单位
            ArrayList listHMax = new ArrayList();//量程上限的集合
            ArrayList listHMin = new ArrayList();//量程下限的集合

            for (int i = 0; i < listUnitAndRange.Count; i++)
            {
                if (!list.Contains(listUnitAndRange[i].Unit))
                {
                    list.Add(listUnitAndRange[i].Unit);
                    listHMax.Add(listUnitAndRange[i].YMax);
                    listHMin.Add(listUnitAndRange[i].YMin);
                }
                else
                {
                    //单位量程合成后支持按单位分组坐标轴
                    if (Settings.Default.IsCurveMerge)
                    {
                        for (int j = 0; j < list.Count; j++)
                        {
                            //添加重新取得值
                            if (list[j].ToString().Equals(listUnitAndRange[i].Unit))
                            {
                                float mx = float.Parse(listHMax[j].ToString());
                                float mi = float.Parse(listHMin[j].ToString());
                                // The conditional mixes float and double, so the stored bound
                                // becomes a double whichever side is chosen.
                                listHMax[j] = mx < listUnitAndRange[i].YMax ? listUnitAndRange[i].YMax : mx;
                                listHMin[j] = mi > listUnitAndRange[i].YMin ? listUnitAndRange[i].YMin : mi;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without merging, the same exact-range duplicate check as SelectCfg
                        // applies, so each distinct range of a unit gets its own entry.
                        List<int> index = GetArrayIndex(listUnitAndRange[i].Unit, list);
                        bool boolitem = false;
                        foreach (int p in index)
                        {
                            if ((!(float.Parse(listHMax[p].ToString()) == (float)listUnitAndRange[i].YMax)) || !(float.Parse(listHMin[p].ToString()) == (float)listUnitAndRange[i].YMin))
                            {

                            }
                            else
                            {
                                boolitem = true;
                            }
                        }

                        if (!boolitem)
                        {
                            list.Add(listUnitAndRange[i].Unit);
                            listHMax.Add(listUnitAndRange[i].YMax);
                            listHMin.Add(listUnitAndRange[i].YMin);
                        }
                    }
                }
            }

            //姐获取相同单位的糟道
            rectList = new List<RectClassicByUnit>();
            RectClassicByUnit rectClass = null;
            List<RectInfo> RecList = null;
            for (int j = 0; j < list.Count; j++)
            {
                RecList = new List<RectInfo>();
                rectClass = new RectClassicByUnit();
                for (int i = 0; i < curDataList.Count; i++)
                {
                    // In merge mode, membership depends on the unit only, because the group's
                    // range already covers all its channels. Otherwise the unit and both bounds
                    // must match, as in SelectCfg.
                    if (Settings.Default.IsCurveMerge)
                    {
                        if (list[j].ToString() == ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).Unit)
                        {
                            RecList.Add(curDataList[i]);
                        }
                    }
                    else
                    {
                        if (list[j].ToString() == ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).Unit && double.Parse(listHMin[j].ToString()) == ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).ChlRangeL && double.Parse(listHMax[j].ToString()) == ((Model.DB.MeterCfg.ModMeDataCfgDtl)curDataList[i]).ChlRangeH)
                        {
                            RecList.Add(curDataList[i]);
                        }
                    }
                }
                rectClass.YColor = YColor[j];
                rectClass.unit = list[j].ToString();
                rectClass.Rect = RecList;
                rectClass.YMax = double.Parse(listHMax[j].ToString());
                rectClass.YMin = double.Parse(listHMin[j].ToString());
                rectList.Add(rectClass);
            }
            return rectList;
            #endregion
        }

        /// <summary>
        /// 取得坐标配置信息
        /// </summary>
        /// <returns></returns>
        public List<int> GetYaxisConfigInfo(int lngId)
        {
            List<int> listYcfg = new List<int>();
            // When the query yields no table, the list stays empty, and the grouping methods then
            // fail on YColor[0] for the first group.
            DataTable tal = BLL.GetSelectList(Model.DB.HIS_DB.GetHisSqlConn(), 0, "", "LanguageId=" + lngId.ToString(), "");
            if (tal != null)
            {
                // Cycles over the first 32 rows: slot i uses row i % 32, so slots 0 and 32 share a
                // color and i=40 reads row 8. The table needs at least 32 rows, or Rows[k] throws.
                // Color must parse as an int.
                for (int i = 0; i < CountChanl; i++)
                {
                    int k = i % 32;
                    listYcfg.Add(int.Parse(tal.Rows[k]["Color"].ToString()));
                }
            }
            return listYcfg;
        }

        /// <summary>
        /// 检测坐标轴是否存在
        /// </summary>
        /// <param name="isY2Asix"></param>
        /// <param name="Index"></param>
        /// <param name="e"></param>
        public static void CheckYAxisIsExit(bool isY2Axis, int Index, ItemCheckedEventArgs e, GraphPane pane)
        {
            // Counts visible curves bound to this axis index on the same side, Y or Y2.
            int count = 0;
            for (int i = 0; i < pane.CurveList.Count; i++)
            {
                if (pane.CurveList[i].YAxisIndex == Index && pane.CurveList[i].IsVisible && pane.CurveList[i].IsY2Axis == isY2Axis)
                    count++;
            }
            if (isY2Axis)
            {
                // Unchecking hides the axis only when the count is 0 or 1, so it stays while two
                // or more visible curves use it; checking always shows it. Index must be valid for
                // Y2AxisList.
                if (!e.Item.Checked)
                {
                    if (!(count > 1))
                        pane.Y2AxisList[Index].IsVisible = e.Item.Checked;
                }
                else
                {
                    pane.Y2AxisList[Index].IsVisible = e.Item.Checked;
                }
            }
            else
            {
                // Same rule for the left-side axes; Index must be valid for YAxisList.
                if (!e.Item.Checked)
                {
                    if (!(count > 1))
                        pane.YAxisList[Index].IsVisible = e.Item.Checked;
                }
                else
                {
                    pane.YAxisList[Index].IsVisible = e.Item.Checked;
                }
            }
        }

        /// <summary>
        /// 检测坐标轴是否存在
        /// </summary>
        /// <param name="isY2Asix"></param>
        /// <param name="Index"></param>
        /// <param name="e"></param>
        public static void CheckYAxisIsExit(bool isY2Axis, int Index, bool boolCheckSate, GraphPane pane)
        {
            // Same counting and hide/show rule as the overload above, but driven by a plain check
            // state instead of list-view event args.
            int count = 0;
            for (int i = 0; i < pane.CurveList.Count; i++)
            {
                if (pane.CurveList[i].YAxisIndex == Index && pane.CurveList[i].IsVisible && pane.CurveList[i].IsY2Axis == isY2Axis)
                    count++;
            }
            if (isY2Axis)
            {
                if (!boolCheckSate)
                {
                    if (!(count > 1))
                        pane.Y2AxisList[Index].IsVisible = boolCheckSate;
                }
                else
                {
                    pane.Y2AxisList[Index].IsVisible = boolCheckSate;
                }
            }
            else
            {
                if (!boolCheckSate)
                {
                    if (!(count > 1))
                        pane.YAxisList[Index].IsVisible = boolCheckSate;
                }
                else
                {
                    pane.YAxisList[Index].IsVisible = boolCheckSate;
                }
            }
        }

        /// <summary>
        /// 复位
        /// </summary>
        /// <returns></returns>
        public List<RectInfo> reSetList()
        {
            // Flattens the stored groups back into one channel list, group by group and in each
            // group's stored order, rather than in the source list's original order.
            List<RectInfo> mlist = new List<RectInfo>();
            for (int i = 0; i < rectList.Count; i++)
            {
                for (int j = 0; j < rectList[i].Rect.Count; j++)
                {
                    mlist.Add(rectList[i].Rect[j]);
                }
            }
            return mlist;
        }
    }

    /// <summary> 
    /// 多文件Y轴属性类
    /// </summary>
    public class MulYInfo
    {
        /// <summary>
        /// Plain holder for one curve's data and axis binding. None of the methods here read or
        /// write it.
        /// </summary>
        private bool _isY2Axis;//是否是Y2轴 ：true:是 false:不是

        public bool IsY2Axis
        {
            get { return _isY2Axis; }
            set { _isY2Axis = value; }
        }

        private int _Index;//通道号

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        /// <summary>
        /// Kept apart from Index, which holds the channel number; several channels can point at the
        /// same Y axis.
        /// </summary>
        private int _YAsixIndex;//y轴号

        public int YAsixIndex
        {
            get { return _YAsixIndex; }
            set { _YAsixIndex = value; }
        }

        private double[] _Yvalue;//Y轴的值

        public double[] Yvalue
        {
            get { return _Yvalue; }
            set { _Yvalue = value; }
        }

        private string _ChName;//曲线的名称

        public string ChName
        {
            get { return _ChName; }
            set { _ChName = value; }
        }

        private bool _isVisible;//曲线是否显示

        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        private int _YColor;//Y轴颜色

        public int YColor
        {
            get { return _YColor; }
            set { _YColor = value; }
        }
    }

    /// <summary>
    /// 通道分类类
    /// </summary>
    public class RectClassicByUnit
    {
        /// <summary>
        /// Filled by SelectCfg and UnitList. Rect holds the channels of one group, YMax and YMin
        /// hold its range (the widened range in merge mode), and YColor holds the color chosen for
        /// the group's position.
        /// </summary>
        private string _unit;

        public string unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        private List<RectInfo> _rect;

        public List<RectInfo> Rect
        {
            get { return _rect; }
            set { _rect = value; }
        }

        private int _YColor;

        public int YColor
        {
            get { return _YColor; }
            set { _YColor = value; }
        }

        private double _YMax;

        public double YMax
        {
            get { return _YMax; }
            set { _YMax = value; }
        }

        private double _YMin;

        public double YMin
        {
            get { return _YMin; }
            set { _YMin = value; }
        }
    }
}
