/*
 * Offers a shared instance that reads and updates one integer interval through the inherited
 * data-access object, with each call taking a connection string.
 */
using Model.DB.ProjectCfg;

using Dal.Base;
using Dal.Base.ProjectCfg;
using Dal.Base.MeterCfg;
using Bll.Base;

namespace Bll.ProjectCfg
{
    public class BllReadRealTask : Bll.Base.ProjectCfg.BllReadRealTask
    {
        /// <summary>
        /// 是实例
        /// </summary>
        private static BllReadRealTask bllReadRealTask;

        public BllReadRealTask()
        {
        }

        /// <summary>
        /// Creates the instance on first use, though the public constructor still allows other
        /// instances.
        /// </summary>
        public static BllReadRealTask Instance()
        {
            if (bllReadRealTask == null)
            {
                bllReadRealTask = new BllReadRealTask();
            }
            return bllReadRealTask;
        }

        /// <summary>
        /// 查找实时抽取 时间间隔
        /// </summary>
        /// <param name="sqlcon"></param>
        /// <returns></returns>
        public int GetReadRealInter(string sqlcon)
        {
            return dal.GetReadRealInter(sqlcon);
        }
        /// <summary>
        /// 更新实时读取数据的时间间隔
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public bool updateReadInter(string sqlConn, int interval)
        {
            // The interval is forwarded as given, so zero or negative values are not rejected
            // here.
            return dal.updateReadInter(sqlConn, interval);
        }
    }
}
