/*
 * Plain settings object for multi-file comparison: SingleRectManage creates one and exposes it as
 * its MulInfo property, and each property stores and returns its field as given, with no checks or
 * conversion.
 */
namespace UIManage
{
    /// <summary>
    /// 多文件对比的显示设置
    /// </summary>
    public class MulInfo
    {
        /// <summary>
        /// Stored in whole hours; zero or negative values are accepted unchanged.
        /// </summary>
        private int _timeSpan;
        /// <summary>
        /// 对比时长（小时），每组的结束时间为起始时间加此值
        /// </summary>
        public int TimeSpan
        {
            get { return _timeSpan; }
            set { _timeSpan = value; }
        }

        private int _intervalTime;
        /// <summary>
        /// 数据采集间隔
        /// </summary>
        public int IntervalTime
        {
            get { return _intervalTime; }
            set { _intervalTime = value; }
        }

        /// <summary>
        /// Kept as a raw ID; nothing here maps it to a unit or scales IntervalTime by it.
        /// </summary>
        private int _intervalTimeTypeId;
        /// <summary>
        /// 间隔单位ID（秒，分，小时，天）
        /// </summary>
        public int IntervalTimeTypeId
        {
            get { return _intervalTimeTypeId; }
            set { _intervalTimeTypeId = value; }
        }

        private int _showModel;
        /// <summary>
        /// 通道名称显示方式：0 标签，1 单位，2 描述，3 自定义信息
        /// </summary>
        public int ShowModel
        {
            get { return _showModel; }
            set { _showModel = value; }
        }

        /// <summary>
        /// Any int is accepted, not only the 0 and 1 codes listed.
        /// </summary>
        private int _viewModel;
        /// <summary>
        /// 查看方式：0 分页显示，1 一屏显示
        /// </summary>
        public int ViewModel
        {
            get { return _viewModel; }
            set { _viewModel = value; }
        }
    }
}
