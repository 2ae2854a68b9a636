/*
 * Looks up single values in the RecInfo table: a row Id by class and name, a row Id by name alone,
 * and the DevImage text of a row. Each call is one parameterised ExecuteScalar, with the
 * parameters in the same order as the placeholders.
 */
using System;
using System.Linq;
using System.Data.OleDb;

using Dal.Base;
using Dal.Base.HisCfg;

namespace Dal.HisCfg
{
    public class DalRecInfo : Dal.Base.HisCfg.DalRecInfo
    {
        public DalRecInfo(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalRecInfo()
            : base()
        {
        }
        /// <summary>
        /// 得根据类ID获记录仪类型ID
        /// </summary>
        /// <param name="Constr">连接字符</param>
        /// <param name="ClassId">类ID</param>
        /// <param name="VersionName">版本号</param>
        /// <returns>记录仪类型ID</returns>
        public int GetRecInfoTypeId(string Constr, int ClassId, string VersionName)
        {
            string strCol = @"select Id from RecInfo where ClassId=@ClassId and Name=@VersionName ";
            OleDbParameter[] oleParas = { new OleDbParameter("@ClassId", OleDbType.Integer), new OleDbParameter("@VersionName", OleDbType.VarChar) };
            oleParas[0].Value = ClassId;
            oleParas[1].Value = VersionName;
            // The Name column is matched against VersionName; a null scalar converts to 0, and an
            // Id above 32767 makes Convert.ToInt16 throw.
            return Convert.ToInt16(ExecuteScalar(Constr, strCol, DB.ReadAndWrite, oleParas));
        }

        public string GetDevImgName(String constr, int ClassID, int id)
        {
            string strCol = @"select DevImage from RecInfo where ClassId=@ClassID and Id=@id ";
            OleDbParameter[] oleParas = { new OleDbParameter("@ClassID", OleDbType.Integer), new OleDbParameter("@id", OleDbType.Integer) };
            oleParas[0].Value = ClassID;
            oleParas[1].Value = id;
            // Convert.ToString yields an empty string when the scalar is null or DBNull, so this
            // method does not return null.
            return Convert.ToString(ExecuteScalar(constr, strCol, DB.ReadAndWrite, oleParas));
        }


        public int GetRecInfoTypeId(string Constr, int TypeId, int VersionId, string Name)
        {
            // Only Name filters the rows here; a null Name is bound as an empty string so the
            // first parameter always has a value.
            string strCol = @"select Id from RecInfo where Name=@Name ";
            OleDbParameter[] oleParas = { new OleDbParameter("@Name", OleDbType.VarChar), new OleDbParameter("@TypeId", OleDbType.Integer), new OleDbParameter("@VersionId", OleDbType.Integer) };
            oleParas[0].Value = Name ?? string.Empty;
            oleParas[1].Value = TypeId;
            oleParas[2].Value = VersionId;
            return Convert.ToInt16(ExecuteScalar(Constr, strCol, DB.ReadAndWrite, oleParas));
        }
    }
}
