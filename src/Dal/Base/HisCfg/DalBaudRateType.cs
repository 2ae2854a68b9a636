/*
 * Reads and writes rows of the BaudRateType table through OleDb. Each method builds one SQL
 * statement, binds the model's fields as parameters and passes it to the inherited ExecuteScalar,
 * ExecuteNonQuery, ExecuteReader or ExecuteDataset helpers. The caller passes the connection
 * string on every call, so an instance keeps no state between calls beyond the connection type
 * chosen when it was built. Write methods report success as more than zero affected rows. GetModel
 * maps one row back into a ModBaudRateType, and GetSelectList assembles a query from optional TOP,
 * column, filter and ordering pieces.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Model.DB;
using Model.DB.HisCfg;
namespace Dal.Base.HisCfg
{
    /// <summary>
    /// 数据访问类:BaudRateType
    /// </summary>
    public abstract class DalBaudRateType : HisCfgBase
    {
        #region 构造
        /// <summary>
        /// With no argument, the HisCfgBase default constructor runs, so the instance is bound to
        /// ESqlConnType.HisCfg.
        /// </summary>
        public DalBaudRateType()
        {
        }
        /// <param name="eSqlConnType">[BaseData/MeterCfg/HisCfg]对应数据库</param>
        public DalBaudRateType(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        #endregion

        /// <summary>
        /// 新建实例
        /// </summary>
        public static Dal.HisCfg.DalBaudRateType Instance()
        {
            // Returns the concrete Dal.HisCfg.DalBaudRateType, built with its parameterless
            // constructor, because this class is abstract and cannot be created directly.
            return new Dal.HisCfg.DalBaudRateType();
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual int Add(string sqlConn, ModBaudRateType model)
        {
            // The trailing select returns the identity of the new row as a scalar in the same
            // batch, so ExecuteScalar yields the new Id.
            string strSql = "insert into BaudRateType ([LanguageId],[TypeId],[BaudRateName])values(@LanguageId,@TypeId,@BaudRateName);select SCOPE_IDENTITY() as InsertId";
            // OleDb binds parameters by position, not by name, so this array must list them in the
            // same order as the placeholders in the SQL text.
            OleDbParameter[] myInParm = {
				new OleDbParameter("@LanguageId", OleDbType.Integer,4),
				new OleDbParameter("@TypeId", OleDbType.Integer,4),
				new OleDbParameter("@BaudRateName", OleDbType.VarChar,100)};
            myInParm[0].Value = model.LanguageId;
            myInParm[1].Value = model.TypeId;
            myInParm[2].Value = model.BaudRateName;

            // A null scalar result maps to 0; any other result is turned into an int by its string
            // form.
            object obj = ExecuteScalar(sqlConn, strSql, DB.ReadAndWrite, myInParm);
            if (obj == null)
            {
                return 0;
            }
            return int.Parse(obj.ToString());
        }
        /// <summary>
        /// 增加一条数据，不返回自增列
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, ModBaudRateType model)
        {
            string strSql = "insert into BaudRateType ([LanguageId],[TypeId],[BaudRateName])values(@LanguageId,@TypeId,@BaudRateName)";
            OleDbParameter[] myInParm = {
				new OleDbParameter("@LanguageId", OleDbType.Integer,4),
				new OleDbParameter("@TypeId", OleDbType.Integer,4),
				new OleDbParameter("@BaudRateName", OleDbType.VarChar,100)};
            myInParm[0].Value = model.LanguageId;
            myInParm[1].Value = model.TypeId;
            myInParm[2].Value = model.BaudRateName;

            // Succeeds only if the insert reports at least one affected row.
            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, myInParm) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string sqlConn, ModBaudRateType model)
        {
            // Id is the last placeholder in the SQL, so it is also last in the parameter array,
            // keeping the positional binding aligned.
            string strSql = "update BaudRateType set [LanguageId] = @LanguageId ,[TypeId] = @TypeId ,[BaudRateName] = @BaudRateName  where [Id]=@Id";
            OleDbParameter[] myInParm = {
				new OleDbParameter("@LanguageId", OleDbType.Integer,4),
				new OleDbParameter("@TypeId", OleDbType.Integer,4),
				new OleDbParameter("@BaudRateName", OleDbType.VarChar,100),
				new OleDbParameter("@Id", OleDbType.Integer,4)};
            myInParm[0].Value = model.LanguageId;
            myInParm[1].Value = model.TypeId;
            myInParm[2].Value = model.BaudRateName;
            myInParm[3].Value = model.Id;

            // Returns false when no row has the given Id, because zero rows are then affected.
            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, myInParm) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 更新某一列
        /// </summary>
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // fieldName goes into the SQL text as the column name, while the new value and the Id
            // are bound as parameters.
            string strSql = string.Format("update BaudRateType set {0} = @SetValue where [Id]=@Id", fieldName);
            OleDbParameter[] myInParm = {
				new OleDbParameter("@SetValue", OleDbType.Integer,1),
				new OleDbParameter("@Id", OleDbType.Integer,4)};
            myInParm[0].Value = setValue;
            myInParm[1].Value = id;

            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, myInParm) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(string sqlConn, int id)
        {
            // Returns true only when a row with this Id existed and was removed.
            string strSql = "delete from BaudRateType where [Id]=@Id";
            OleDbParameter[] myInParm = {
				new OleDbParameter("@Id", OleDbType.Integer)};
            myInParm[0].Value = id;

            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, myInParm) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual ModBaudRateType GetModel(string sqlConn, int id)
        {
            string strSql = "select * from BaudRateType where [Id]=@Id";
            OleDbParameter[] myInParm = {
				new OleDbParameter("@Id", OleDbType.Integer)};
            myInParm[0].Value = id;

            // The using block disposes the reader even if the mapping below throws.
            using (OleDbDataReader dataReader = ExecuteReader(sqlConn, strSql, myInParm))
            {
                ModBaudRateType model = null;

                // Only the first row is read; if the query returns nothing, model stays null and
                // the caller gets null.
                if (dataReader.Read())
                {
                    model = new ModBaudRateType();

                    // Null Id, LanguageId or TypeId columns are skipped, so those properties keep
                    // the defaults of a new ModBaudRateType.
                    if (dataReader["Id"] != DBNull.Value)
                        model.Id = int.Parse(dataReader["Id"].ToString());
                    if (dataReader["LanguageId"] != DBNull.Value)
                        model.LanguageId = int.Parse(dataReader["LanguageId"].ToString());
                    if (dataReader["TypeId"] != DBNull.Value)
                        model.TypeId = int.Parse(dataReader["TypeId"].ToString());
                    // BaudRateName has no null check; a DBNull value turns into an empty string
                    // through ToString.
                    model.BaudRateName = dataReader["BaudRateName"].ToString();

                }
                dataReader.Close();
                return model;
            }
        }

        #region 扩展方法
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
            // Negative counts are clamped to 0, and 0 means no TOP clause at all.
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
            // Example: top 5, col null, where "TypeId=1" and orderby "Id desc" produce "select
            // top 5 * from BaudRateType  where TypeId=1  order by Id desc"; the extra spaces do no
            // harm.
            string sql = string.Format("select {3} {0} from BaudRateType {1} {2}", col, where, orderby, topStr);
            DataTable dt = ExecuteDataset(sqlConn, sql).Tables[0];
            return dt;
        }
        #endregion
    }
}
