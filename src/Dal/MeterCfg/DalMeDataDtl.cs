/*
 * Reads and updates MeDataDtl, the detail rows of a meter data record keyed by MeDataMainId. It
 * fetches a record's stored database Id or table name. It joins to MeDBInfo to fill a
 * ViewMeDataMain with database paths and the table name. It also sets the end time and ADState of
 * a record's detail rows.
 */
using System;
using Dal.Base;
using Dal.Base.MeterCfg;
using Model.DB.MeterCfg;
using System.Data.OleDb;


namespace Dal.MeterCfg
{
    public class DalMeDataDtl : Dal.Base.MeterCfg.DalMeDataDtl
    {
        public DalMeDataDtl(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalMeDataDtl()
            : base()
        {
        }

        /// <summary>
        /// 通过抄表数据SaveDBInfoId
        /// </summary>
        /// <param name="sqlConn">数据库连接字符串</param>
        /// <param name="mDataId">抄表主表ID</param>
        /// <returns>数据库ID</returns>


        public int GetDataDtlId(String sqlConn, int mDataId)
        {
            string strCol = @"SELECT SaveDBInfoId FROM MeDataDtl a where  a.MeDataMainId =@mDataId";

            OleDbParameter[] oleParas = { new OleDbParameter("@mDataId", OleDbType.Integer), };
            oleParas[0].Value = mDataId;
            // The unboxing cast needs the scalar to be a boxed Int32; a null result or another
            // numeric type throws instead of returning a default.
            return (int)ExecuteScalar(sqlConn, strCol, DB.ReadAndWrite, oleParas);

        }

        public String GetTbNameByMeDataMainId(String sqlcon, int meDataMainId)
        {
            string strCol = @"SELECT TableName FROM MeDataDtl where MeDataMainId =@mDataId";

            OleDbParameter[] oleParas = { new OleDbParameter("@mDataId", OleDbType.Integer), };
            oleParas[0].Value = meDataMainId;
            // The cast passes a null scalar through unchanged, so callers can receive null.
            return (string)ExecuteScalar(sqlcon, strCol, DB.ReadAndWrite, oleParas);
        }


        public bool GetDBAbsPathAndTblName(String sqlConn, ViewMeDataMain vDataMain, int meDataMainId)
        {
            // The Id is formatted straight into the SQL as an int; only the first joined row is
            // copied into vDataMain.
            string strCol = @"SELECT MeDBInfo.DBAbsPath, MeDataDtl.TableName,MeDBInfo.DBDiscPath FROM MeDataDtl INNER JOIN MeDBInfo ON MeDataDtl.SaveDBInfoId = MeDBInfo.Id where  MeDataDtl.MeDataMainId = " + meDataMainId.ToString();

            using (OleDbDataReader dr = ExecuteReader(sqlConn, strCol))
            {
                if (dr == null) return false;
                if (dr.Read())
                {
                    vDataMain.DBAbsPath = dr["DBAbsPath"].ToString();
                    vDataMain.TableName = dr["TableName"].ToString();
                    vDataMain.DBDiscPath = dr["DBDiscPath"].ToString();
                }
                dr.Close();
            }
            // Returns true even when no row matched, leaving vDataMain unchanged; only a null
            // reader gives false.
            return true;
        }

        /// <summary>
        /// 根据MeDataMainID更新结束时间
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="meDataMainId">抄表主表ID</param>
        /// <param name="DateTime">结束时间</param>
        /// <param name="ADState">状态</param>
        /// <returns>处理成功</returns>
        public bool updateEndTimeByMeDataMainId(String sqlConn, int meDataMainId, DateTime DateTime, int ADState)
        {
            string strCol =
                @"update MeDataDtl set [ADState] = @ADState, [EndTime]=@EndTime where [MeDataMainId] = @MeDataMainId";

            // The parameters follow the placeholder order because OleDb binds by position. Every
            // detail row of the record is updated, and true means at least one changed.
            OleDbParameter[] oleParas = { 
                new OleDbParameter("@ADState", OleDbType.SmallInt,2), 
                new OleDbParameter("@EndTime", OleDbType.Date), 
                new OleDbParameter("@MeDataMainId", OleDbType.Integer), 
            };

            oleParas[0].Value = ADState;
            oleParas[1].Value = DateTime;
            oleParas[2].Value = meDataMainId;

            if (ExecuteNonQuery(sqlConn, strCol, DB.ReadAndWrite, oleParas) > 0) { return true; }
            else { return false; }
        }
    }
}
