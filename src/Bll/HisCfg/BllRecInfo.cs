/*
 * Adds lookups to the record-info business class, each forwarding to the dal member it inherits
 * and returning that result unchanged. Instance lazily creates one BllRecInfo in a static field
 * and hands back that same object on later calls. The public constructor still lets callers create
 * separate instances.
 */
using System.Data.OleDb;
using Dal;

namespace Bll.HisCfg
{
    /// <summary>
    /// 业务逻辑类于BllRecInfo 的摘要说明。
    /// </summary>
    public class BllRecInfo : Base.HisCfg.BllRecInfo
    {
        //建议采用单例模式获取BLL类（也可以直接new，但不建议）
        private static BllRecInfo _BllRecType;
		public BllRecInfo()
		{
		}
        public static BllRecInfo Instance()
        {
            // Creation happens only on the first call; later calls reuse the stored object.
            if (_BllRecType == null)
            {
                _BllRecType = new BllRecInfo();
            }
            return _BllRecType;
        }
        /// <summary>
        /// 查询类型表主键
        /// </summary>
        public int GetRecInfoTypeId(string Constr, int ClassId, string VersionName)
        {
            return dal.GetRecInfoTypeId(Constr, ClassId, VersionName);
        }
        public string GetDevImgName(string Constr, int ClassId, int Id)
        {
            return dal.GetDevImgName(Constr, ClassId, Id);
        }
        /// <summary>
        /// 查询类型表主键
        /// </summary>
        public int GetRecInfoTypeId(string Constr, int TypeId, int VersionId, string Name)
        {
            // An overload keyed by TypeId, VersionId and Name, unlike the one above, which uses
            // ClassId and VersionName.
            return dal.GetRecInfoTypeId(Constr, TypeId, VersionId, Name);
        }
    }
}
