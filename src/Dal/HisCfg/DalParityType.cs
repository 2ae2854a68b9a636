/*
 * Reads the ParityType table. It looks up a TypeId by parity name, either across all languages or
 * within one, and lists one language's rows as ModParityType objects. Every query goes through the
 * base ExecuteScalar or ExecuteReader with OleDb parameters. OleDb binds these by position, so
 * each parameter array follows the order of its placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Dal.Base;
using Dal.Base.HisCfg;
using Model.DB.HisCfg;

namespace Dal.HisCfg
{
    public class DalParityType : Dal.Base.HisCfg.DalParityType
    {
        public DalParityType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalParityType()
            : base()
        {
        }

        /// <summary>
        /// Returns the TypeId of a row whose ParityName equals the given name, in any language;
        /// Convert.ToInt16 turns a null scalar into 0 and throws OverflowException above 32767.
        /// </summary>
        public int GetParityTypeTypeId(string Constr, string ParityName)
        {
            string strCol = @"select TypeId from ParityType where ParityName=@ParityName";
            OleDbParameter[] oleParas = { new OleDbParameter("@ParityName", OleDbType.Char), };
            oleParas[0].Value = ParityName;
            return Convert.ToInt16(ExecuteScalar(Constr, strCol, DB.ReadAndWrite, oleParas));
        }


        /// <summary>
        /// 按照语言获取所有的奇偶校验信息
        /// </summary>
        /// <param name="sqlConn">数据库连接字符串</param>
        /// <param name="LanguageType">语言标识ID</param>
        /// <returns>读取的数据库列表</returns>
        public virtual List<ModParityType> GetListByLanguage(String sqlConn, int LanguageType)
        {
            // Rows come back ordered by TypeId, so the list keeps that order; a language with no
            // rows gives an empty list, never null.
            List<ModParityType> parityTypeList = new List<ModParityType>();
            string strCol =
            @"select * from ParityType where [LanguageId]=@LanguageId order by TypeId";
            OleDbParameter[] oleParas = { new OleDbParameter("@LanguageId", OleDbType.Integer), };
            oleParas[0].Value = LanguageType;
            using (OleDbDataReader dr = ExecuteReader(sqlConn, strCol, oleParas))
            {
                ModParityType parityType = null;
                while (dr.Read())
                {
                    parityType = new ModParityType();

                    // Nullable numeric columns are parsed from their text only when present,
                    // otherwise the model keeps its default values; ParityName needs no check
                    // because DBNull converts to an empty string.
                    if (dr["Id"] != System.DBNull.Value) { parityType.Id = Int32.Parse(dr["Id"].ToString()); }
                    if (dr["LanguageId"] != System.DBNull.Value) { parityType.LanguageId = Int16.Parse(dr["LanguageId"].ToString()); }
                    if (dr["TypeId"] != System.DBNull.Value) { parityType.TypeId = Int16.Parse(dr["TypeId"].ToString()); }
                    parityType.ParityName = dr["ParityName"].ToString();

                    parityTypeList.Add(parityType);
                }
                dr.Close();
                return parityTypeList;
            }
        }


        /// <summary>
        /// 根据奇偶校验的名称获取奇偶校验的ID
        /// </summary>
        /// <param name="sqlConn">数据库连接字符串</param>
        /// <param name="LanguageType">语言类型</param>
        /// <param name="parityName">奇偶校验的名称</param>
        /// <returns>奇偶校验的ID</returns>
        public virtual int GetTypeIdByParityName(String sqlConn, int LanguageType, string parityName)
        {
            string strCol = @"select TypeId from ParityType where [LanguageId]=@LanguageId and [ParityName]=@ParityName";

            OleDbParameter[] oleParas = { 
                new OleDbParameter("@LanguageId", OleDbType.Integer), 
                new OleDbParameter("@ParityName", OleDbType.VarChar)
            };
            oleParas[0].Value = LanguageType;
            oleParas[1].Value = parityName;

            // Filtering by both language and name picks the name as spelled in that language; when
            // the scalar is null, 0 is returned instead of parsing.
            Object obj = ExecuteScalar(sqlConn, strCol, DB.ReadAndWrite, oleParas);

            if (obj == null) { return 0; }
            else { return int.Parse(obj.ToString()); }
        }

    }
}
