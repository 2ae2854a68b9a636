namespace Dal.Base.ProjectCfg
{
    /// <summary>
    /// 工程配置库基Dal
    /// </summary>
    public class ProjectCfgBase : BaseDal
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProjectCfgBase() : base(ESqlConnType.ProjectCfg) { }

        /// <summary>
        /// 构造函数-连接类型
        /// </summary>
        /// <param name="eSqlConnType"></param>
        public ProjectCfgBase(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {

        }
    }
}
