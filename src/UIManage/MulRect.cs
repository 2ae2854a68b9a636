/*
 * Pairs one record with the channels taken from it into a multi-file comparison; the channel list
 * starts empty rather than null, so callers can add to it at once.
 */
using System.Collections.Generic;
using Model.DB.MeterCfg;

namespace UIManage
{
    /// <summary>
    /// 多文件对比的一组：一个记录文件（含对比起始时间）及其参与对比的通道
    /// </summary>
    public class MulRect
    {
        private ViewMeDataMain _meDataMain;
        /// <summary>
        /// 记录信息；SchBeginTime 为对比起始时间，Tag 为组序号（从1开始）
        /// </summary>
        public ViewMeDataMain MeDataMain
        {
            get { return _meDataMain; }
            set { _meDataMain = value; }
        }

        private List<ModMeGroupDtl> _rectInfoList = new List<ModMeGroupDtl>();
        /// <summary>
        /// 参与对比的通道
        /// </summary>
        public List<ModMeGroupDtl> RectInfoList
        {
            get { return _rectInfoList; }
            set { _rectInfoList = value; }
        }
    }
}
