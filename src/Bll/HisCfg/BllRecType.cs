/*
 * Adds a type-id lookup by name to the record-type business class. Instance creates one BllRecType
 * on first use and returns that same object afterwards. The lookup forwards to the inherited dal
 * and returns its int unchanged.
 */
using System.Data.OleDb;
using Dal;

namespace Bll.HisCfg
{
    /// <summary>
    /// 业务逻辑类于HiRecTypecfg 的摘要说明。
    /// </summary>
    public class BllRecType : Base.HisCfg.BllRecType
    {
        //建议采用单例模式获取BLL类（也可以直接new，但不建议）
        private static BllRecType _BllRecType;
		public BllRecType()
		{
		}
        public static BllRecType Instance()
        {
            if (_BllRecType == null)
            {
                // Assigned only while the static field is still null, so later calls reuse this
                // object.
                _BllRecType = new BllRecType();
            }
            return _BllRecType;
        }
        /// <summary>
        /// 查询类型表主键
        /// </summary>
        public  int GetRecTypeTypeId(string Constr, string TypeName)
        {
            return dal.GetRecTypeTypeId(Constr, TypeName);
        }
    }
}
