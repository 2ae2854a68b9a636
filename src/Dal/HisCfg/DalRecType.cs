/*
 * Resolves a recorder type name to its TypeId in RecType with one parameterised scalar query.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using Dal.Base;
using Dal.Base.HisCfg;


namespace Dal.HisCfg
{
    public class DalRecType : Dal.Base.HisCfg.DalRecType
    {
        public DalRecType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalRecType()
            : base()
        {
        }
        /// <summary>
        /// 得到记录仪类型Id
        /// </summary>
        /// <param name="Constr">连接字符</param>
        /// <param name="TypeName">类型名称</param>
        /// <returns>记录仪类型Id</returns>
        public int GetRecTypeTypeId(string Constr, string TypeName)
        {
            string strCol = @"select TypeId  from RecType where TypeName=@TypeName";
            OleDbParameter[] oleParas = { new OleDbParameter("@TypeName", OleDbType.VarChar), };
            oleParas[0].Value = TypeName;
            // A missing row gives a null scalar, which Convert.ToInt16 turns into 0; a TypeId
            // above 32767 throws OverflowException.
            return Convert.ToInt16(ExecuteScalar(Constr, strCol, DB.ReadAndWrite, oleParas));
        }

    }
}
