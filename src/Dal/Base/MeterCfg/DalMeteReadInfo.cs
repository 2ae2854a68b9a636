/*
 * Updates and loads rows of the MeteReadInfo table, which holds a read start time, a read end time
 * and a record state per Id. Update binds the model's values as positional OleDb parameters and
 * reports whether any row changed. GetModel reads one row by Id into a ModMeteReadInfo. It returns
 * null both when no row exists and when reading or parsing the row throws, so callers cannot tell
 * those two cases apart.
 */
using System;
using System.Data.OleDb;
using Model.DB;
using Model.DB.Meter;

namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// 数据访问类:MeteReadInfo
    /// </summary>
    public abstract class DalMeteReadInfo : MeterCfgBase
    {
        #region 构造
        public DalMeteReadInfo()
        {
        }
        /// <param name="eSqlConnType">[BaseData/MeterCfg/HisCfg]对应数据库</param>
        public DalMeteReadInfo(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        #endregion

        /// <summary>
        /// 新建实例
        /// </summary>
        public static Dal.MeterCfg.DalMeteReadInfo Instance()
        {
            // Returns the concrete Dal.MeterCfg.DalMeteReadInfo, because this class is abstract.
            return new Dal.MeterCfg.DalMeteReadInfo();
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string sqlConn, ModMeteReadInfo model)
        {
            // Both times are stored and bound as text, not as date values, so the model's string
            // format is written as given.
            string strSql = "update MeteReadInfo set [ReadStartTime] = @ReadStartTime ,[ReadEndTime] = @ReadEndTime ,[RecState] = @RecState where [Id]=@Id";
            OleDbParameter[] myInParm = {
				new OleDbParameter("@ReadStartTime", OleDbType.VarChar),
				new OleDbParameter("@ReadEndTime", OleDbType.VarChar),
				new OleDbParameter("@RecState", OleDbType.Integer),
				new OleDbParameter("@Id", OleDbType.Integer)};
            myInParm[0].Value = model.ReadStartTime;
            myInParm[1].Value = model.ReadEndTime;
            myInParm[2].Value = model.RecState;
            myInParm[3].Value = model.Id;

            // Returns false when no row has the given Id.
            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, myInParm) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual ModMeteReadInfo GetModel(string sqlConn, int id)
        {
            string strSql = "select * from MeteReadInfo where [Id]=@Id";
            OleDbParameter[] myInParm = {
				new OleDbParameter("@Id", OleDbType.Integer)};
            myInParm[0].Value = id;

            using (OleDbDataReader dataReader = ExecuteReader(sqlConn, strSql, myInParm))
            {
                ModMeteReadInfo model = null;
                // The try covers only reading and parsing; an exception raised by ExecuteReader
                // itself happens before the try block and reaches the caller.
                try
                {
                    if (dataReader.Read())
                    {
                        model = new ModMeteReadInfo();
                        // Each column is copied only when it is not DBNull, so missing values
                        // leave the model's defaults in place.
                        if (dataReader["Id"] != DBNull.Value)
                            model.Id = int.Parse(dataReader["Id"].ToString());
                        if (dataReader["ReadEndTime"] != DBNull.Value)
                            model.ReadEndTime = dataReader["ReadEndTime"].ToString();
                        if (dataReader["ReadStartTime"] != DBNull.Value)
                            model.ReadStartTime = dataReader["ReadStartTime"].ToString();
                        if (dataReader["RecState"] != DBNull.Value)
                            model.RecState = int.Parse(dataReader["RecState"].ToString());
                    }
                    dataReader.Close();
                    return model;
                }
                catch (Exception)
                {
                    // Any failure while mapping the row is swallowed and reported as null, the
                    // same result as a missing row.
                    return null;
                }
            }
        }
    }
}
