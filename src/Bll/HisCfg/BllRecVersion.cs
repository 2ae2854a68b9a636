/*
 * Adds a type-id lookup by name to the record-version business class. Instance creates one
 * BllRecVersion on first use, keeps it in a static field and returns it afterwards. The lookup
 * forwards to the inherited dal and returns its result unchanged.
 */
using System.Data.OleDb;
using Dal;

namespace Bll.HisCfg
{
    /// <summary>
    /// 业务逻辑类于HisRecVersion 的摘要说明。
    /// </summary>
    public class BllRecVersion : Base.HisCfg.BllRecVersion
    {


        //建议采用单例模式获取BLL类（也可以直接new，但不建议）
        private static BllRecVersion _BllRecVersion;
        public BllRecVersion()
        {
        }
        public static BllRecVersion Instance()
        {
            if (_BllRecVersion == null)
            {
                // Runs only on the first call, while the static field is null.
                _BllRecVersion = new BllRecVersion();
            }
            return _BllRecVersion;
        }

        /// <summary>
        /// 查询类型表主键
        /// </summary>
        public int GetRecVersionTypeId(string Constr, string TypeName)
        {
            return dal.GetRecVersionTypeId(Constr, TypeName);
        }
    }
}
