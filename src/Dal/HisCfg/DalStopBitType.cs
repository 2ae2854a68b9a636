/*
 * Finds the TypeId in StopBitType whose StopBitName equals a given integer.
 */
using System;
using System.Linq;
using Dal.Base;
using Dal.Base.HisCfg;
using System.Data.OleDb;

namespace Dal.HisCfg
{
    public class DalStopBitType : Dal.Base.HisCfg.DalStopBitType
    {
        public DalStopBitType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalStopBitType()
            : base()
        {
        }

        /// <summary>
        /// 得到停止位类型Id
        /// </summary>
        /// <param name="Constr">连接字符</param>
        /// <param name="StopBitType">停止位名称</param>
        /// <returns>停止位类型Id</returns>
        public int GetStopBitTypeTypeId(string Constr, int StopBitType)
        {
            // The integer is bound as the StopBitName value, so the column is compared with a
            // number. No match gives 0 through Convert.ToInt16, and TypeIds above 32767 throw.
            string strCol = @"select TypeId from StopBitType where StopBitName=@StopBitName";
            OleDbParameter[] oleParas = { new OleDbParameter("@StopBitName", OleDbType.Integer), };
            oleParas[0].Value = StopBitType;
            return Convert.ToInt16(ExecuteScalar(Constr, strCol, DB.ReadAndWrite, oleParas));
        }
    }
}
