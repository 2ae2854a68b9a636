/*
 * Reads and writes rows of the DataBitsType table (Id, LanguageId, TypeId, DataBitsName) by
 * building OleDb-parameterised SQL and handing it to the execute helpers inherited from
 * HisCfgBase. Every method takes the connection string as its first argument. Inserts, updates and
 * deletes report success as an affected-row count above zero, while Add returns the new identity.
 * GetModel turns one row into a ModDataBitsType or null, and GetSelectList assembles a query from
 * caller fragments and returns a DataTable.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.OleDb;

namespace Dal.Base.HisCfg
{
    /// <summary>
    /// 对表DataBitsType的操作类
    /// </summary>
    public abstract class DalDataBitsType : HisCfgBase
    {
        #region " 构造函数 "

        public DalDataBitsType() : base() { }

        /// <summary>
        /// The connection type is forwarded unchanged to HisCfgBase; the parameterless form relies
        /// on the base's parameterless constructor.
        /// </summary>
        public DalDataBitsType(ESqlConnType eSqlConnType) : base(eSqlConnType) { }

        #endregion

        #region " 实例化数据层 "

        /// <summary>
        /// 通过此方法实例化数据层，此处是直接访问数据库
        /// 访问webservice或remoting、序列化方式可以通过修改此方法实现
        /// </summary>
        public static Dal.HisCfg.DalDataBitsType Instance()
        {
            // Because this class is abstract, the factory builds a fresh
            // Dal.HisCfg.DalDataBitsType each time it is called.
            return new Dal.HisCfg.DalDataBitsType();
        }
        #endregion

        #region " 用于添加，修改，删除数据的基本方法 "

        #region " 已下划掉的不需要。需要就得自己去调用 "
        /// <summary>
        /// 添加一条新数据
        /// </summary>
        /// <param name="model">DataBitsType表实体类</param>
        public virtual int Add(string sqlConn,Model.DB.HisCfg.ModDataBitsType model)
        {
            // The appended SELECT SCOPE_IDENTITY() returns the identity generated by this INSERT
            // in the same batch, aliased InsertId.
            string sql = "insert into DataBitsType ([LanguageId],[TypeId],[DataBitsName])"
                    + "values(@LanguageId,@TypeId,@DataBitsName);select SCOPE_IDENTITY() as InsertId";
            // Parameters are bound by position under OleDb, so their order here must follow the
            // VALUES placeholders.
            OleDbParameter[] parm = new OleDbParameter[]{
					new OleDbParameter("@LanguageId",OleDbType.SmallInt,2),
					new OleDbParameter("@TypeId",OleDbType.SmallInt,2),
					new OleDbParameter("@DataBitsName",OleDbType.VarChar,100)};
            parm[0].Value = model.LanguageId;
            parm[1].Value = model.TypeId;
            parm[2].Value = model.DataBitsName;

            object iReturnId = this.ExecuteScalar(sqlConn, sql, DB.ReadAndWrite, parm);
            // A null scalar yields 0; otherwise the value is parsed from its text, so an identity
            // of 7 becomes "7" and then 7.
            if (iReturnId == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(iReturnId.ToString());
            }
        }
        /// <summary>
        /// 添加一条新数据 无返回自增长ID
        /// </summary>
        /// <param name="sqlConn">SqlConn</param>
        /// <param name="model">DataBitsType表实体类</param>
        public virtual bool AddNoReturn(string sqlConn,Model.DB.HisCfg.ModDataBitsType model)
        {
            string sql = "insert into DataBitsType ([LanguageId],[TypeId],[DataBitsName])"
                    + "values(@LanguageId,@TypeId,@DataBitsName)";
            OleDbParameter[] parm = new OleDbParameter[]{
					new OleDbParameter("@LanguageId",OleDbType.SmallInt,2),
					new OleDbParameter("@TypeId",OleDbType.SmallInt,2),
					new OleDbParameter("@DataBitsName",OleDbType.VarChar,100)};
            parm[0].Value = model.LanguageId;
            parm[1].Value = model.TypeId;
            parm[2].Value = model.DataBitsName;

            // True only when at least one row was written; a single insert normally reports 1.
            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parm) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条指定ID的数据
        /// </summary>
        /// <param name="sqlConn">SqlConn</param>
        /// <param name="model">DataBitsType表实体类</param>
        public virtual bool Update(string sqlConn,Model.DB.HisCfg.ModDataBitsType model)
        {
            // Every data column is replaced from the model, so fields the caller did not set are
            // written as they stand in the model.
            string sql = "update DataBitsType set [LanguageId] = @LanguageId ,[TypeId] = @TypeId ,[DataBitsName] = @DataBitsName " +
                    " where [Id]=@Id";
            OleDbParameter[] parm = new OleDbParameter[]{
					new OleDbParameter("@LanguageId",OleDbType.SmallInt,2),
					new OleDbParameter("@TypeId",OleDbType.SmallInt,2),
					new OleDbParameter("@DataBitsName",OleDbType.VarChar,100),
					new OleDbParameter("@Id",OleDbType.Integer,4)};
            parm[0].Value = model.LanguageId;
            parm[1].Value = model.TypeId;
            parm[2].Value = model.DataBitsName;
            // The key binds last, matching its place in the WHERE clause; if no row has that Id
            // the method returns false.
            parm[3].Value = model.Id;
            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parm) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新某字段为某bit值
        /// </summary>
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // fieldName is pasted into the statement text, so only a single word character run,
            // optionally in square brackets such as "Flag" or "[Flag]", is allowed; null or
            // anything else returns false with no database call.
            if (fieldName == null || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
            {
                return false;
            }
            string sql = string.Format("update DataBitsType set {0} = @SetValue where [Id]=@Id", fieldName);
            OleDbParameter[] parm = new OleDbParameter[]{
                    new OleDbParameter("@SetValue",OleDbType.Integer,1),
					new OleDbParameter("@Id",OleDbType.Integer,4)};
            parm[0].Value = setValue;
            // @Id comes after @SetValue because that is the order the placeholders appear.
            parm[1].Value = id;
            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parm) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 删除一条指定ID的数据
        /// </summary>
        /// <param name="sqlConn">SqlConn</param>
        /// <param name="id">主键</param>
        public virtual bool Delete(string sqlConn, int id)
        {
            string sql = "delete from DataBitsType where [Id]=@Id";
            OleDbParameter[] parm = new OleDbParameter[]{
					new OleDbParameter("@Id",OleDbType.Integer)};
            parm[0].Value = id;

            // Zero affected rows, such as for an Id that does not exist, gives false instead of an
            // exception.
            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parm) > 0)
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
        /// <param name="sqlConn">SqlConn</param>
        /// <param name="id">实体类ID</param>
        public virtual Model.DB.HisCfg.ModDataBitsType GetModel(string sqlConn,int id)
        {
            string sql = "select * from DataBitsType where [Id]=@Id";
            OleDbParameter[] parm = new OleDbParameter[]{
					new OleDbParameter("@Id",OleDbType.Integer)};
            parm[0].Value = id;

            using (OleDbDataReader odr = this.ExecuteReader(sqlConn, sql, parm))
            {
                // Remains null when the reader has no row, so callers must check for null before
                // use.
                Model.DB.HisCfg.ModDataBitsType model = null;
                if (odr.Read())
                {
                    model = new Model.DB.HisCfg.ModDataBitsType();
                    // Each numeric column is parsed from its text only if not NULL; otherwise the
                    // model keeps its default.
                    if (odr["Id"] != DBNull.Value)
                    {
                        model.Id = int.Parse(odr["Id"].ToString()); //ID
                    }
                    if (odr["LanguageId"] != DBNull.Value)
                    {
                        model.LanguageId = short.Parse(odr["LanguageId"].ToString()); //LanguageId
                    }
                    if (odr["TypeId"] != DBNull.Value)
                    {
                        model.TypeId = short.Parse(odr["TypeId"].ToString()); //TypeId
                    }
                    // DataBitsName is read without a NULL check since DBNull.ToString() returns an
                    // empty string.
                    model.DataBitsName = odr["DataBitsName"].ToString(); //DataBitsName
                }
                odr.Close();
                return model;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="sqlConn">SqlConn</param>
        /// <param name="top">选出TOP条数</param>
        /// <param name="col">选出列(不用填)</param>
        /// <param name="where">条件(不用填Where)</param>
        /// <param name="orderby">排序(不用填Order By)</param>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            string strTop = "";
            // Negative top values become 0, and 0 leaves out TOP, so the full filtered set comes
            // back.
            if (top < 0)
            {
                top = 0;
            }
            if (top > 0)
            {
                strTop = " top " + top.ToString();
            }
            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            // where and orderby arrive without their keywords and are inserted as raw SQL text
            // after these prefixes.
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }
            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

            // TOP sits in {3} before the columns: top 3, empty col, where "TypeId=2" and no
            // orderby give select  top 3 * from DataBitsType  where TypeId=2.
            string mySql = string.Format("select {3} {0} from DataBitsType {1} {2}", col, where, orderby, strTop);
            // One statement means one result set, so Tables[0] holds the rows.
            DataTable dt = this.ExecuteDataset(sqlConn, mySql).Tables[0];
            return dt;
        }

        #endregion
    }
}
