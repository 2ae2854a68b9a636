using System.Data.OleDb;
using Dal;

namespace Bll.HisCfg
{
    /// <summary>
    /// 业务逻辑类于HisSchTimecfg 的摘要说明。
    /// </summary>
    public class BllSchTimeType : Base.HisCfg.BllSchTimeType
    {
        //建议采用单例模式获取BLL类（也可以直接new，但不建议）
        public BllSchTimeType()
		{
		}
    }
}
