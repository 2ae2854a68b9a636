/*
 * Reads and writes rows of the DBKey table, each holding a KeyCode and a CreateTime under an Id.
 * Inserts come in two forms: one also fetches the new identity value, and the other only reports
 * success. Updates, deletes and the single-row read all address a row by Id, and a generic select
 * builds its SQL from caller-supplied fragments. Every method works through the inherited Execute
 * helpers with the connection string it is given, so calls share no state.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Assistant;
using Model.DB.MeterCfg;

namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// 数据库KEY授权管理
    /// </summary>
    public abstract class DalDBKey : MeterCfgBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DalDBKey() { }

        // <summary>
        /// 构造函数-连接类型
        /// </summary>
        /// <param name="eSqlConnType"></param>
        public DalDBKey(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {

        }

        /// <summary>
        /// 获得计量设备数据库KEY授权管理实例
        /// </summary>
        /// <returns></returns>
        public static Dal.MeterCfg.DalDBKey Instance()
        {
            // Creates a new Dal.MeterCfg.DalDBKey on every call.
            return new Dal.MeterCfg.DalDBKey();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <returns>返回新插入记录的编号 </returns>
        public virtual int Add(String sqlConn, ModDBKey model)
        {
            String strSql = "insert into DBKey (";
            strSql += "[KeyCode],[CreateTime])";
            strSql += "values (";
            // The statement is a batch: the insert runs first, then SCOPE_IDENTITY returns the
            // identity value that insert created in the same scope. This trailing select supplies
            // the value ExecuteScalar reads.
            strSql += "@KeyCode,@CreateTime);select SCOPE_IDENTITY() as InsertId";
            OleDbParameter[] parameters = {
					new OleDbParameter("@KeyCode", OleDbType.VarChar,100),
					new OleDbParameter("@CreateTime", OleDbType.Date)};
            parameters[0].Value = model.KeyCode;
            parameters[1].Value = model.CreateTime;

            // A null result maps to 0; otherwise the scalar is read through its string form, so an
            // identity of 17 returns 17.
            Object obj = ExecuteScalar(sqlConn, strSql, DB.ReadAndWrite, parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <returns>  </returns>
        public virtual bool AddNoReturn(String sqlConn, ModDBKey model)
        {
            String strSql = "insert into DBKey (";
            strSql += "[KeyCode],[CreateTime])";
            strSql += "values (";
            strSql += "@KeyCode,@CreateTime)";
            OleDbParameter[] parameters = {
					new OleDbParameter("@KeyCode", OleDbType.VarChar,100),
					new OleDbParameter("@CreateTime", OleDbType.Date)};
            parameters[0].Value = model.KeyCode;
            parameters[1].Value = model.CreateTime;

            // Returns true when the insert affected at least one row, with no identity lookup,
            // unlike Add.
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
        /// 修改信息
        /// </summary>
        public virtual bool Update(String sqlConn, ModDBKey model)
        {
            String strSql = "update DBKey set ";
            strSql += "[KeyCode] = @KeyCode ,[CreateTime] = @CreateTime  ";
            strSql += " where [Id]=@Id";
            // Binding is positional, so the Id parameter comes last, like its placeholder in the SQL.
            OleDbParameter[] parameters = {
					new OleDbParameter("@KeyCode", OleDbType.VarChar,100),
					new OleDbParameter("@CreateTime", OleDbType.Date),
					new OleDbParameter("@Id", OleDbType.SmallInt,2)};
            parameters[0].Value = model.KeyCode;
            parameters[1].Value = model.CreateTime;
            // Id is bound as SmallInt, in line with GetModel, which reads Id into a short.
            parameters[2].Value = model.Id;

            // False means no row matched the given Id.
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
        /// 修改信息
        /// </summary>
        public bool UpdateBitField(String sqlConn, string fieldName, bool setValue, int id)
        {
            // fieldName is placed into the SQL text as given, so it must be a column of DBKey. For
            // example, a fieldName of F yields "update DBKey set F = @SetValue where [Id]=@Id".
            String strSql = string.Format("update DBKey set {0} = @SetValue where [Id]=@Id", fieldName);
            OleDbParameter[] parameters = {
					new OleDbParameter("@SetValue", OleDbType.Integer,1),//写类型，就是吧bool 变为int存储。
					new OleDbParameter("@Id", OleDbType.Integer,4)};
            parameters[0].Value = setValue;
            // Unlike Update, the Id here is bound as a 4-byte Integer.
            parameters[1].Value = id;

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
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(String sqlConn, int id)
        {
            String strSql = "delete from DBKey where [Id]=@Id";
            OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)			};
            parameters[0].Value = id;

            // Returns true only when a row with that Id was removed.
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
        /// 得到一个对象实体
        /// </summary>
        public virtual ModDBKey GetModel(String sqlConn, int id)
        {
            String strSql = "select * from DBKey where [Id]=@Id";
            OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)			};
            parameters[0].Value = id;

            // The using block disposes the reader even if mapping throws; the explicit Close
            // further down just closes it earlier, before the model is returned.
            using (OleDbDataReader sdr = ExecuteReader(sqlConn, strSql, parameters))
            {
                ModDBKey model = null;
                // Only the first row is read; when no row matches, model stays null and null is
                // returned.
                if (sdr.Read())
                {
                    model = new ModDBKey();
                    if (sdr["Id"] != DBNull.Value)
                    {
                        model.Id = short.Parse(sdr["Id"].ToString());
                    }
                    // KeyCode has no DBNull test, so a null column becomes an empty string through
                    // ToString. A null CreateTime, by contrast, leaves the model's default value
                    // in place.
                    model.KeyCode = sdr["KeyCode"].ToString();
                    if (sdr["CreateTime"] != DBNull.Value)
                    {
                        model.CreateTime = DateTime.Parse(sdr["CreateTime"].ToString());
                    }
                }
                sdr.Close();
                return model;
            }
        }



        /// <summary>
        /// 得到数据按Sql语句
        /// </summary>
        public DataTable GetSelectList(String sqlConn, int top, string col, string where, string orderby)
        {
            string strTop = "";
            // top 0 or below adds no TOP, an empty col selects *, and empty where or orderby
            // strings add no clause at all.
            if (top < 0) top = 0;
            if (top > 0) strTop = " top " + top.ToString();

            if (string.IsNullOrEmpty(col))
                col = "*";

            if (!string.IsNullOrEmpty(where))
                where = " where " + where;

            if (!string.IsNullOrEmpty(orderby))
                orderby = " order by " + orderby;

            // Callers pass bare conditions such as "Id > 5" and "CreateTime desc"; the where and
            // order by keywords are added above, and the text is used unchanged.
            string strSql = string.Format("select {3} {0} from DBKey {1} {2}", col, where, orderby, strTop);
            DataTable dt = new DataTable();
            //打开连接读取
            dt = ExecuteDataset(sqlConn, strSql).Tables[0];
            return dt;
        }
    }
}
