using System.Collections.Generic;
using Model.DB.MeterCfg;

namespace UIManage
{
    /// <summary>
    /// 单文件查看信息：一个记录文件及其全部通道
    /// </summary>
    /// <remarks>
    /// One element of SingleRectManage.ListRect. The channel list holds every channel of the file
    /// in HisChlNum order, checked or not, because the data table (Data1..DataN) and the channel
    /// panel address channels by that position.
    /// </remarks>
    public class SingleRect
    {
        private ViewMeDataMain _meDataMain;
        /// <summary>
        /// 记录信息（查询时间段、数据库与表名、显示方式）
        /// </summary>
        public ViewMeDataMain meDataMain
        {
            get { return _meDataMain; }
            set { _meDataMain = value; }
        }

        private List<RectInfo> _mRectInfoList = new List<RectInfo>();
        /// <summary>
        /// 通道信息集合
        /// </summary>
        public List<RectInfo> mRectInfoList
        {
            get { return _mRectInfoList; }
            set { _mRectInfoList = value; }
        }
    }
}
