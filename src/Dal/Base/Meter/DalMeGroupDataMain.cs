/*
 * Provides data access for the MeGroupDataMain table. It can read the largest Id, delete rows by
 * GroupMainId, insert a full row from a ModMeGroupDataMain, and run selects built from
 * caller-supplied fragments that return a DataTable. Each method takes the connection string from
 * its caller and works through the inherited ExecuteDataset and ExecuteNonQuery helpers, using
 * DB.ReadAndWrite for writes. The class declares no fields, so its calls share nothing and can run
 * in any order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data;
using Dal.Base.MeterCfg;
using Model.DB.Meter;

namespace Dal.Base.Meter
{
    /// <summary>
    /// 数据数据组主记录
    /// </summary>
    public abstract class DalMeGroupDataMain : Dal.Base.MeterCfg.MeterCfgBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DalMeGroupDataMain() { }

        // <summary>
        /// 构造函数-连接类型
        /// </summary>
        /// <param name="eSqlConnType"></param>
        public DalMeGroupDataMain(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {

        }

        /// <summary>
        /// 获得计量设备数据组实例
        /// </summary>
        /// <returns></returns>
        public static Dal.MeterCfg.DalMeGroupDataMain Instance()
        {
            // Builds a new Dal.MeterCfg.DalMeGroupDataMain on each call; nothing is cached, so two
            // calls give two separate objects.
            return new Dal.MeterCfg.DalMeGroupDataMain();
        }

     

        /// <summary>
        /// 取得最大的主键ID
        /// </summary>
        public virtual int GetMaxID(String sqlConn)
        {
            String strSql = "select Max(Id) from MeGroupDataMain";
            // MAX over an empty table still returns one row, but its single cell is DBNull. That
            // is why the DBNull test, not the row count, is what leads to the -1 result.
            DataTable dt = ExecuteDataset(sqlConn, strSql).Tables[0];
            if (dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value)
            {
                // The value is read through its string form, so a MAX of 42 comes back as "42" and
                // is parsed to 42.
                return int.Parse(dt.Rows[0][0].ToString());
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(String sqlConn, int id)
        {
            // Rows are matched on GroupMainId, not on the Id column that GetMaxID reads, so every
            // row whose GroupMainId equals id is removed.
            String strSql = "delete from MeGroupDataMain where [GroupMainId]=@Id";
            OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)			};
            parameters[0].Value = id;

            // Returns true when at least one row was removed; an id with no matching row gives
            // false rather than an exception.
            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <returns>  </returns>
        public virtual bool Add(String sqlConn, ModMeGroupDataMain model)
        {
            String strSql = "insert into MeGroupDataMain (";
            strSql += "[GroupMainId],[MeDataMainId],[RecordName],[SchBeginTime],[SchEndTime],[MeDataCfgMainId],[ProPath],[RecName],[DBAbsPath],[TableName],[IntervalTime],[IntervalTimeTypeId])";
            strSql += "values (";
            strSql += "@GroupMainId,@MeDataMainId,@RecordName,@SchBeginTime,@SchEndTime,@MeDataCfgMainId,@ProPath,@RecName,@DBAbsPath,@TableName,@IntervalTime,@IntervalTimeTypeId)";
            // OLE DB binds these by position, so the array order must follow the placeholder order
            // in the VALUES list: twelve parameters for twelve columns.
            OleDbParameter[] parameters = {
					new OleDbParameter("@GroupMainId", OleDbType.VarChar),
					new OleDbParameter("@MeDataMainId", OleDbType.Integer),
					new OleDbParameter("@RecordName", OleDbType.VarChar),
					new OleDbParameter("@SchBeginTime", OleDbType.DBTimeStamp),
					new OleDbParameter("@SchEndTime", OleDbType.DBTimeStamp),
					new OleDbParameter("@MeDataCfgMainId", OleDbType.Integer),
					new OleDbParameter("@ProPath", OleDbType.VarChar),
					new OleDbParameter("@RecName", OleDbType.VarChar),
					new OleDbParameter("@DBAbsPath", OleDbType.VarChar),
					new OleDbParameter("@TableName", OleDbType.VarChar),
					new OleDbParameter("@IntervalTime",OleDbType.Integer),
					new OleDbParameter("@IntervalTimeTypeId",OleDbType.Integer)};
            parameters[0].Value = model.GroupMainId;
            parameters[1].Value = model.MeDataMainId;
            parameters[2].Value = model.RecordName;
            parameters[3].Value = model.SchBeginTime;
            parameters[4].Value = model.SchEndTime;
            parameters[5].Value = model.MeDataCfgMainId;
            parameters[6].Value = model.ProPath;
            parameters[7].Value = model.RecName;
            parameters[8].Value = model.DBAbsPath;
            parameters[9].Value = model.TableName;
            parameters[10].Value = model.IntervalTime;
            parameters[11].Value = model.IntervalTimeTypeId;


            object obj = ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, parameters);
            if (obj == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 得到数据按Sql语句
        /// </summary>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            string strTop = "";
            // A negative top is clamped to zero, and zero adds no TOP clause, so -5 and 0 both
            // return every matching row.
            if (top < 0) top = 0;
            if (top > 0) strTop = " top " + top.ToString();

            if (string.IsNullOrEmpty(col))
                col = "*";

            if (!string.IsNullOrEmpty(where))
                where = " where " + where;

            if (!string.IsNullOrEmpty(orderby))
                orderby = " order by " + orderby;

            // With top 10, col null, where "Id>3" and orderby "Id desc", this yields "select  top
            // 10 * from MeGroupDataMain  where Id>3  order by Id desc". The where and orderby
            // values go in as raw SQL text after their keywords are prefixed.
            string strSql = string.Format("select {3} {0} from MeGroupDataMain {1} {2}", col, where, orderby, strTop);
            DataTable dt = new DataTable();
            //打开连接读取
            dt = ExecuteDataset(sqlConn, strSql).Tables[0];
            return dt;
        }
    }
}
