/*
 * Gives the MeterCfgBase query helpers a concrete class with no table methods of its own. Instance
 * creates a new Dal.MeterCfg.DalPubOperate on every call.
 */
using System.Data.OleDb;
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// 数据访问类:DalPubOperate
    /// </summary>
    public class DalPubOperate : MeterCfgBase
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public DalPubOperate()
        { }
        /// <summary>
        /// Forwards the connection type to the MeterCfgBase constructor.
        /// </summary>
        public DalPubOperate(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        { 
        
        }
        /// <summary>
        /// 返回对象实体
        /// </summary>
        public static Dal.MeterCfg.DalPubOperate Instance()
        {
            return new Dal.MeterCfg.DalPubOperate();
        }

        #endregion  构造函数
    }
}
