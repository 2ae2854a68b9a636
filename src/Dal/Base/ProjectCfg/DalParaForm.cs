/*
 * Base data-access class for the parameter form. It only forwards constructors and creates the
 * Dal.ProjectCfg.DalParaForm subclass through Instance.
 */
namespace Dal.Base.ProjectCfg
{
    /// <summary>
    /// 参数表读取基Dal
    /// </summary>
    abstract public class DalParaForm : ProjectCfgBase
    {
        public DalParaForm()
        { }

        public DalParaForm(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        { }

        /// <summary>
        /// 新建实例
        /// </summary>
        public static Dal.ProjectCfg.DalParaForm Instance()
        {
            return new Dal.ProjectCfg.DalParaForm();
        }
    }
}
