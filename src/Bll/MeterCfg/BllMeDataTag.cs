/*
 * Offers a shared instance and two overloads that ask the data-access object about tags on a main
 * record by time. One takes a start and an end time and returns an int. The other takes a single
 * time and returns a bool.
 */
using System;
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Bll.MeterCfg
{
    public class BllMeDataTag:Bll.Base.MeterCfg.BllMeDataTag
    {
        private static BllMeDataTag bllMeDataTag;

        public BllMeDataTag()
        {
        }
        public static BllMeDataTag Instance()
        {
            if (bllMeDataTag == null)
            {
                bllMeDataTag = new BllMeDataTag();
            }
            return bllMeDataTag;
        }

        /// <summary>
        /// 判断是否存在时间点
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="MeDataMainId"></param>
        /// <param name="strLabelTime"></param>
        /// <param name="endLabelTime"></param>
        /// <returns></returns>
        public int BoolisExitTagByTime(string sqlConn, int MeDataMainId, DateTime strLabelTime, DateTime endLabelTime)
        {
            // The two times are forwarded as given, and nothing here checks that the start is
            // earlier than the end.
            return dal.BoolisExitTagByTime(sqlConn, MeDataMainId, strLabelTime, endLabelTime);
        }
        /// <summary>
        ///  判断是否存在时间点
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="MeDataMainId"></param>
        /// <param name="LabelTime"></param>
        /// <returns></returns>
        public bool BoolisExitTagByTime(string sqlConn, int MeDataMainId, DateTime LabelTime)
        {
            // This overload returns a bool, unlike the range overload above, which returns an int.
            return dal.BoolisExitTagByTime(sqlConn, MeDataMainId, LabelTime);
        }

    }
}
