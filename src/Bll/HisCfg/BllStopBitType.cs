/*
 * Adds a lookup by stop-bit value to the stop-bit business class. Instance creates one
 * BllStopBitType on first use and reuses it afterwards. The lookup forwards the connection string
 * and value to the inherited dal and returns its int unchanged.
 */
using System.Data.OleDb;
using Dal;

namespace Bll.HisCfg
{
    /// <summary>
    /// 业务逻辑类于BllStopBitType 的摘要说明。
    /// </summary>
    public class BllStopBitType : Base.HisCfg.BllStopBitType
    {
        //建议采用单例模式获取BLL类（也可以直接new，但不建议）
        private static BllStopBitType _BllStopBitType;
		public BllStopBitType()
		{
		}
        public static BllStopBitType Instance()
        {
            if (_BllStopBitType == null)
            {
                // Runs only on the first call; after that the stored object is returned.
                _BllStopBitType = new BllStopBitType();
            }
            return _BllStopBitType;
        }
        /// <summary>
        /// 查询类型表主键
        /// </summary>
        public int GetStopBitTypeTypeId(string Constr, int StopBitType)
        {
            return dal.GetStopBitTypeTypeId(Constr, StopBitType);
        }
    }
}
