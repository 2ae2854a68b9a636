/*
 * Reads and writes rows of the MeDataTag table, each tied to a parent record through MeDataMainId
 * and holding a label, a time text, a display flag, and start and end points. Writes fill
 * OleDbParameter arrays from a ModMeDataTag in placeholder order. They report their outcome
 * through the affected row count returned by the inherited ExecuteNonQuery helper. Reads return
 * either one ModMeDataTag from a data reader or a DataTable built from caller-supplied column,
 * filter and sort text. Every call takes its own connection string and keeps no state, so calls
 * need no fixed order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Text.RegularExpressions;
using Model.DB.MeterCfg;

namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// Abstract base for MeDataTag access; Instance supplies the concrete
    /// Dal.MeterCfg.DalMeDataTag, which may override the virtual members.
    /// </summary>
    public abstract class DalMeDataTag :MeterCfgBase
    {
        public DalMeDataTag()
        {

        }

        /// <summary>
        /// Hands the connection kind to MeterCfgBase; the parameterless constructor uses
        /// MeterCfgBase's parameterless one.
        /// </summary>
        public DalMeDataTag(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {

        }

        /// <summary>
        /// Each call builds a new concrete object with its parameterless constructor; nothing is
        /// cached.
        /// </summary>
        public static Dal.MeterCfg.DalMeDataTag Instance()
        {
            return new Dal.MeterCfg.DalMeDataTag();
        }

        #region  BasicMethod

        /// <summary>
        /// 增加一条记录
        /// </summary>
        public virtual int Add(string sqlConn, ModMeDataTag model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("insert into MeDataTag (");
            strSql.Append("[MeDataMainId],[TagInfo],[TagTime],[IsShowValue],[StartCount],[endCount])");
            strSql.Append("values (");
            // The statement has no identity select, so nothing but a row count comes back from
            // running it.
            strSql.Append("@MeDataMainId,@TagInfo,@TagTime,@IsShowValue,@StartCount,@endCount)");

            // OleDb binds parameters by position, so this order must match the placeholder order
            // in the VALUES list.
            OleDbParameter[] parameters = {
					new OleDbParameter("@MeDataMainId", OleDbType.Integer,4),//零序或突变量数据
					new OleDbParameter("@TagInfo", OleDbType.VarChar,100),//标记名称
					new OleDbParameter("@TagTime", OleDbType.VarChar,50),//标记时间
					new OleDbParameter("@IsShowValue", OleDbType.SmallInt,2),//是否显示在列表中的值
                    new OleDbParameter("@StartCount", OleDbType.Integer),//起始点
					new OleDbParameter("@endCount", OleDbType.Integer)};//结束点


            parameters[0].Value = model.MeDataMainId;
            parameters[1].Value = model.TagInfo;
            parameters[2].Value = model.TagTime;
            parameters[3].Value = model.IsShowValue;
            parameters[4].Value = model.StartCount;
            parameters[5].Value = model.EndCount;
           
            // The value is the affected row count from ExecuteNonQuery, so a successful single
            // insert returns 1, not the new Id; 0 comes back only when the result is null.
            object obj = ExecuteNonQuery(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters);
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
        /// 增加一条记录，不返回新增纪录的值
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, ModMeDataTag model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into MeDataTag (");
            strSql.Append("[MeDataMainId],[TagInfo],[TagTime],[IsShowValue],[StartCount],[endCount])");
            strSql.Append("values (");
            strSql.Append("@MeDataMainId,@TagInfo,@TagTime,@IsShowValue,@StartCount,@endCount)");

            OleDbParameter[] parameters = {
					new OleDbParameter("@MeDataMainId", OleDbType.Integer,4),//零序或突变量数据
					new OleDbParameter("@TagInfo", OleDbType.VarChar,100),//标记名称
					new OleDbParameter("@TagTime", OleDbType.VarChar,50),//标记时间
					new OleDbParameter("@IsShowValue", OleDbType.SmallInt,2),//是否显示在列表中的值
                    new OleDbParameter("@StartCount", OleDbType.Integer),//起始点
					new OleDbParameter("@endCount", OleDbType.Integer)};//结束点


            parameters[0].Value = model.MeDataMainId;
            parameters[1].Value = model.TagInfo;
            parameters[2].Value = model.TagTime;
            parameters[3].Value = model.IsShowValue;
            parameters[4].Value = model.StartCount;
            parameters[5].Value = model.EndCount;
          
            // True when the insert affected at least one row.
            if (ExecuteNonQuery(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update(string sqlConn, ModMeDataTag model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update MeDataTag set ");
            strSql.Append("[MeDataMainId] = @MeDataMainId ,");
            strSql.Append("[TagInfo] = @TagInfo ,");
            strSql.Append("[TagTime] = @TagTime ,");
            // Only the parent id, label, time and display flag are rewritten; StartCount and
            // endCount keep their stored values.
            strSql.Append("[IsShowValue] = @IsShowValue ");
            strSql.Append(" where [Id]=@Id");


            // @Id is last to match its place after the SET list under positional binding.
            OleDbParameter[] parameters = {
					new OleDbParameter("@MeDataMainId", OleDbType.Integer,4),//零序或突变量数据
					new OleDbParameter("@TagInfo", OleDbType.VarChar,100),//标记名称
					new OleDbParameter("@TagTime", OleDbType.VarChar,50),//标记时间
					new OleDbParameter("@IsShowValue", OleDbType.SmallInt,2),//是否显示在列表中的值
					new OleDbParameter("@Id", OleDbType.Integer,4)};//Id


            parameters[0].Value = model.MeDataMainId;
            parameters[1].Value = model.TagInfo;
            parameters[2].Value = model.TagTime;
            parameters[3].Value = model.IsShowValue;
            parameters[4].Value = model.Id;
           
            // False when no row has that Id, since nothing is affected.
            if (ExecuteNonQuery(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets one column of the row with the given Id to the flag; when the name is empty or is
        /// not a single identifier, false is returned and no database call is made.
        /// </summary>
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // The column name must go into the SQL text because identifiers cannot be parameters;
            // the pattern allows one word with optional brackets, such as "IsShowValue" or
            // "[IsShowValue]", and refuses anything with spaces, operators or separators.
            if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, @"^\[?\w+\]?$"))
            {
                return false;
            }

            string strSql = string.Format("update MeDataTag set {0} = @SetValue where [Id]=@Id", fieldName);

            OleDbParameter[] parameters = {
					new OleDbParameter("@SetValue", OleDbType.Integer,1),
					new OleDbParameter("@Id", OleDbType.Integer,4)};//Id

            parameters[0].Value = setValue;
            parameters[1].Value = id;

            if (ExecuteNonQuery(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public virtual bool Delete(string sqlConn, int id, int MeDataMainId)
        {

            // Both keys must match, so an Id that belongs to another MeDataMainId deletes nothing
            // and the method returns false.
            string strSql = @"delete from MeDataTag where [Id]=@Id and [MeDataMainId]=@MeDataMainId";

            // Parameters follow the order of Id, then MeDataMainId, as they appear in the WHERE
            // clause.
            OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer),
					new OleDbParameter("@MeDataMainId", OleDbType.Integer)};

            parameters[0].Value = id;
            parameters[1].Value = MeDataMainId;

            if (ExecuteNonQuery(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters) > 0)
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
        public virtual ModMeDataTag GetModel(string sqlConn, int id)
        {

            string strSql = "select * from MeDataTag where [Id]=@Id";
            OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)};
            parameters[0].Value = id;

            // The using block disposes the reader even if parsing fails; only the first row is
            // read, and null comes back when the Id is absent.
            using (OleDbDataReader rd = ExecuteReader(sqlConn, strSql, parameters))
            {
                ModMeDataTag model = null;
                if (rd.Read())
                {
                    model = new ModMeDataTag();
                    if (rd["Id"] != DBNull.Value)
                        model.Id = int.Parse(rd["Id"].ToString());
                    if (rd["MeDataMainId"] != DBNull.Value)
                        model.MeDataMainId = int.Parse(rd["MeDataMainId"].ToString());
                    // TagInfo is copied without a NULL check, so a NULL becomes an empty string,
                    // while TagTime stays at the model's initial value when NULL.
                    model.TagInfo = rd["TagInfo"].ToString();
                    if (rd["TagTime"] != DBNull.Value)
                        model.TagTime = rd["TagTime"].ToString();
                    // StartCount and endCount are not read here, so a model from GetModel does not
                    // carry the stored start and end points.
                    if (rd["IsShowValue"] != DBNull.Value)
                        model.IsShowValue = short.Parse(rd["IsShowValue"].ToString());
                }
                rd.Close();
                return model;
            }
        }
        #endregion  BasicMethod

        #region  ExtensionMethod

        /// <summary>
        /// 得到一个DataTable对象集合
        /// </summary>
        /// <param name="top">取值数量</param>
        /// <param name="col">选择列</param>
        /// <param name="where">条件</param>
        /// <param name="orderby">排序</param>
        /// <returns></returns>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {

            string strTop = "";
            // A negative top is clamped to 0, and 0 omits TOP, so every matching row is returned.
            if (top < 0) { top = 0; }
            if (top > 0)
            {
                strTop = " top " + top.ToString();
            }
            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            // where and orderby go into the statement as raw SQL after their keywords; null or
            // empty skips the clause.
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }
            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

            // Example: top 0, col "Id,TagInfo", where "MeDataMainId=7" and an empty orderby give
            // select  Id,TagInfo from MeDataTag  where MeDataMainId=7, with no TOP or ORDER BY.
            string strSql1 = string.Format("select {3} {0} from MeDataTag {1} {2}",
                                           col, where, orderby, strTop);

            // Only the first table of the returned dataset is used.
            DataTable tb = ExecuteDataset(sqlConn, strSql1).Tables[0];
            return tb;
        }

        #endregion ExtensionMethod
    }
}
