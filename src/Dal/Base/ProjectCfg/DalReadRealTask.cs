using System.Data.OleDb;
using Model.DB.ProjectCfg;
namespace Dal.Base.ProjectCfg
{
    /// <summary>
    /// 现场实时抄读任务
    /// </summary>   
    public class DalReadRealTask : ProjectCfgBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DalReadRealTask() { }

        // <summary>
        /// 构造函数-连接类型
        /// </summary>
        /// <param name="eSqlConnType"></param>
        public DalReadRealTask(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {

        }

        /// <summary>
        /// 获得工程配置实例
        /// </summary>
        /// <returns></returns>
        public static Dal.ProjectCfg.DalReadRealTask Instance()
        {
            // Returns the Dal.ProjectCfg subclass, so callers get whatever that class adds; a new
            // instance is built on every call.
            return new Dal.ProjectCfg.DalReadRealTask();
        }
    }
}
