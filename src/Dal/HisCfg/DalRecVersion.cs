/*
 * Maps a recorder version name to its VersionId in RecVersion through one parameterised scalar
 * query.
 */
using System;
using System.Linq;
using Dal.Base;
using Dal.Base.HisCfg;
using System.Data.OleDb;

namespace Dal.HisCfg
{
    public class DalRecVersion : Dal.Base.HisCfg.DalRecVersion
    {
        public DalRecVersion(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalRecVersion()
            : base()
        {
        }
        /// <summary>
        /// 根版本名称得到返回版本号
        /// </summary>
        /// <param name="Constr">连接字符串</param>
        /// <param name="VersionName">版本名称</param>
        /// <returns>版本号</returns>
        public int GetRecVersionTypeId(string Constr, string VersionName)
        {
            string strCol = @"select VersionId from RecVersion where VersionName=@VersionName";
            OleDbParameter[] oleParas = { new OleDbParameter("@VersionName", OleDbType.VarChar), };
            oleParas[0].Value = VersionName;
            // With no matching row the null scalar becomes 0 through Convert.ToInt16; a VersionId
            // above 32767 throws OverflowException instead.
            return Convert.ToInt16(ExecuteScalar(Constr, strCol, DB.ReadAndWrite, oleParas));
        }
    }
}
