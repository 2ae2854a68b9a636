/*
 * Provides list, load, insert and delete access to the QueryCondition table. Each saved row
 * records a name, a save time and the current project, location, rectangle, time range, text and
 * form number. GetSelectList builds a query from optional pieces and returns a DataTable. GetModel
 * maps one row by Id into a ModQueryCondition. Add and Delete pass bound parameters to the
 * inherited execute helpers and report the scalar result or whether rows were affected. The class
 * is not abstract, but Instance returns the Dal.MeterCfg type.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Model.DB;
using Model.DB.MeterCfg;
using Assistant;

namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// ModQueryCondition数据访问基类
    /// </summary>
    public class DalQueryCondition : MeterCfgBase
    {
        #region 构造
        public DalQueryCondition()
        { }
        public DalQueryCondition(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        { }
        #endregion

        /// <summary>
        /// 新建实例
        /// </summary>
        public static Dal.MeterCfg.DalQuerycondition Instance()
        {
            // Creates the Dal.MeterCfg type with its parameterless constructor, which leaves the
            // connection type to the base default.
            return new Dal.MeterCfg.DalQuerycondition();
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="top">查询条数，小于等于0时不使用该筛选，为全部条件</param>
        /// <param name="col">查询列，为null时，表示为*(全部列)</param>
        /// <param name="where">筛选条件</param>
        /// <param name="orderby">排序</param>
        /// <returns>返回一个DataTable对象</returns>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            string topStr = "";
            // A negative top becomes 0, and 0 leaves out the TOP clause so that all rows are
            // returned.
            if (top < 0)
            {
                top = 0;
            }
            if (top > 0)
            {
                topStr = " top " + top.ToString();
            }
            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }
            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }
            // Example: top 0, col "SaveName", empty where and orderby "SaveTime" give "select
            // SaveName from QueryCondition   order by SaveTime".
            string sql = string.Format("select {3} {0} from QueryCondition {1} {2}", col, where, orderby, topStr);
            DataTable dt = ExecuteDataset(sqlConn, sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual ModQueryCondition GetModel(string sqlConn, int id)
        {
            string strSql = "select * from QueryCondition where [Id]=@Id";
            OleDbParameter[] myInParm = {
				new OleDbParameter("@Id", OleDbType.Integer)};
            myInParm[0].Value = id;

            // The reader is disposed by the using block whether the mapping below succeeds or
            // throws.
            using (OleDbDataReader dataReader = ExecuteReader(sqlConn, strSql, myInParm))
            {
                ModQueryCondition model = null;

                // Only the first matching row is read; with no match, null is returned.
                if (dataReader.Read())
                {
                    model = new ModQueryCondition();


                    // The Id is parsed as a 16-bit value before widening to int, so ids outside
                    // -32768..32767 throw OverflowException.
                    if (dataReader["Id"] != DBNull.Value)
                        model.Id = (int)short.Parse(dataReader["Id"].ToString());
                    // Text columns have no null check; DBNull becomes an empty string through
                    // ToString.
                    model.SaveName = dataReader["SaveName"].ToString();
                    model.SaveTime = dataReader["SaveTime"].ToString();
                    model.CurrentProject = dataReader["CurrentProject"].ToString();
                    model.CurrentProLocation = dataReader["CurrentProLocation"].ToString();
                    model.CurrentRect = dataReader["CurrentRect"].ToString();
                    model.CurrentStartTime = dataReader["CurrentStartTime"].ToString();
                    model.CurrentEndTime = dataReader["CurrentEndTime"].ToString();
                    model.CurrentText = dataReader["CurrentText"].ToString();
                    // CurrentForms is parsed with no null check, so a null or non-numeric value
                    // throws FormatException.
                    model.CurrentForms = int.Parse(dataReader["CurrentForms"].ToString());
                }
                dataReader.Close();
                return model;
            }
        }

        /// <summary>
        /// 添加一条数据
        /// </summary>
        public virtual int Add(string sqlConn, ModQueryCondition model)
        {
            // The nine placeholders appear in the same order as the parameter array below, which
            // OleDb needs because it binds by position.
            string strSql = "insert into  QueryCondition ([SaveName],[SaveTime],[CurrentProject],[CurrentProLocation],[CurrentRect],[CurrentStartTime],[CurrentEndTime],[CurrentText],[CurrentForms])values(@SaveName,@SaveTime,@CurrentProject,@CurrentProLocation,@CurrentRect,@CurrentStartTime,@CurrentEndTime,@CurrentText,@CurrentForms)";
            OleDbParameter[] myInParm = {
				new OleDbParameter("@SaveName", OleDbType.VarChar),
				new OleDbParameter("@SaveTime", OleDbType.VarChar),
				new OleDbParameter("@CurrentProject", OleDbType.VarChar),
				new OleDbParameter("@CurrentProLocation", OleDbType.VarChar),
				new OleDbParameter("@CurrentRect", OleDbType.VarChar),
				new OleDbParameter("@CurrentStartTime", OleDbType.VarChar),
				new OleDbParameter("@CurrentEndTime", OleDbType.VarChar),
				new OleDbParameter("@CurrentText", OleDbType.VarChar),
				new OleDbParameter("@CurrentForms", OleDbType.Integer)};
            myInParm[0].Value = model.SaveName;
            myInParm[1].Value = model.SaveTime;
            myInParm[2].Value = model.CurrentProject;
            myInParm[3].Value = model.CurrentProLocation;
            myInParm[4].Value = model.CurrentRect;
            myInParm[5].Value = model.CurrentStartTime;
            myInParm[6].Value = model.CurrentEndTime;
            myInParm[7].Value = model.CurrentText;
            myInParm[8].Value = model.CurrentForms;

            // Returns 0 when the scalar result is null, otherwise the integer value of that
            // result.
            object obj = ExecuteScalar(sqlConn, strSql, DB.ReadAndWrite, myInParm);
            if (obj == null)
            {
                return 0;
            }
            return int.Parse(obj.ToString());
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(string sqlConn, int id)
        {
            string strSql = "delete from QueryCondition where [Id]=@Id";
            OleDbParameter[] myInParm = {
				new OleDbParameter("@Id", OleDbType.Integer)};
            myInParm[0].Value = id;

            // True only when a row with this Id existed and was removed.
            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, myInParm) > 0)
                return true;
            else
                return false;
        }
    }
}
