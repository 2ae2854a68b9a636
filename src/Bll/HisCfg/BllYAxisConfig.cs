using System.Data.OleDb;
using Dal;

namespace Bll.HisCfg
{
    /// <summary>
    /// 业务逻辑类于HisYAxiscfg 的摘要说明。
    /// </summary>
    public class BllYAxisConfig : Base.HisCfg.BllYAxisConfig
    {
        //建议采用单例模式获取BLL类（也可以直接new，但不建议）
        public BllYAxisConfig()
		{
		}
    }
}
