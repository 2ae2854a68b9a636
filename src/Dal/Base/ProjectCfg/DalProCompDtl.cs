/*
 * Data access for ProCompDtl rows through OleDb helpers inherited from ProjectCfgBase: add, add
 * without returning an id, update, delete and read one row by Id. The insert and update statements
 * share one parameter builder, GetParameters. OleDb binds parameters by position, so that
 * builder's order must match the column order in every statement that uses it. Update adds Id as a
 * seventh parameter to match the position of its where clause.
 */
using System;
using System.Data.OleDb;
using Model.DB.ProjectCfg;

namespace Dal.Base.ProjectCfg
{
    /// <summary>
    /// 组态方案明细基Dal
    /// </summary>
    abstract public class DalProCompDtl : ProjectCfgBase
    {
        #region - Public Method -
        public DalProCompDtl()
        { }

        public DalProCompDtl(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        { }

        /// <summary>
        /// 新建实例
        /// </summary>
        public static Dal.ProjectCfg.DalProCompDtl Instance()
        {
            // Creates the concrete subclass in Dal.ProjectCfg on each call; nothing is cached.
            return new Dal.ProjectCfg.DalProCompDtl();
        }

        /// <summary>
        /// 增加一条数据，返回最大Id
        /// </summary>
        public virtual int Add(string sqlConn, ModProCompDtl model)
        {
            // The insert is followed by a query for the largest Id, and that scalar becomes the
            // return value.
            string strsql = "insert into ProCompDtl ([ProCompMainId],[ProjectMainId],[MeDataMainId],[ChLNum],[BeginTime],[InfoState])values(@ProCompMainId,@ProjectMainId,@MeDataMainId,@ChLNum,@BeginTime,@InfoState);select max(id) from ProCompDtl";
            object obj = this.ExecuteScalar(sqlConn, strsql, DB.ReadAndWrite, GetParameters(model));
            // A null scalar is reported as 0.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // The scalar is turned into text and parsed, so any numeric type the provider
                // returns is accepted.
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// 增加一条数据，不返回自增列
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, ModProCompDtl model)
        {
            string strsql = "insert into ProCompDtl ([ProCompMainId],[ProjectMainId],[MeDataMainId],[ChLNum],[BeginTime],[InfoState])values(@ProCompMainId,@ProjectMainId,@MeDataMainId,@ChLNum,@BeginTime,@InfoState)";
            // Success means at least one row was affected.
            if (this.ExecuteNonQuery(sqlConn, strsql, DB.ReadAndWrite, GetParameters(model)) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据; the Id parameter comes last, as in the SQL.
        /// </summary>
        public virtual bool Update(string sqlConn, ModProCompDtl model)
        {
            string strsql = "update ProCompDtl set [ProCompMainId] = @ProCompMainId ,[ProjectMainId] = @ProjectMainId ,[MeDataMainId] = @MeDataMainId ,[ChLNum] = @ChLNum ,[BeginTime] = @BeginTime ,[InfoState] = @InfoState  where [Id]=@Id";
            OleDbParameter[] param = GetParameters(model);
            // Array.Resize keeps the six value parameters in order and appends an empty seventh
            // slot. For example, the @InfoState parameter stays at index 5 and @Id goes to index
            // 6, matching the order of the placeholders in the statement.
            Array.Resize(ref param, 7);
            param[6] = new OleDbParameter("@Id", OleDbType.Integer, 4);
            param[6].Value = model.Id;
            if (this.ExecuteNonQuery(sqlConn, strsql, DB.ReadAndWrite, param) > 0)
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
        public virtual bool Delete(string sqlConn, int id)
        {
            // Deleting an Id that does not exist affects no row and returns false.
            string strsql = "delete from ProCompDtl where [Id]=@Id";
            OleDbParameter[] param = new OleDbParameter[1]{
				new OleDbParameter("@Id", OleDbType.Integer)
			};
            param[0].Value = id;
            if (this.ExecuteNonQuery(sqlConn, strsql, DB.ReadAndWrite, param) > 0)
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
        public virtual ModProCompDtl GetModel(string sqlConn, int id)
        {
            // The Id parameter is bound with no size, because an Integer parameter does not need
            // one.
            string strsql = "select * from ProCompDtl where [Id]=@Id";
            OleDbParameter[] param = new OleDbParameter[1]{
				new OleDbParameter("@Id", OleDbType.Integer)
			};
            param[0].Value = id;
            // The using block disposes the reader even if a parse below throws.
            using (OleDbDataReader reader = this.ExecuteReader(sqlConn, strsql, param))
            {
                ModProCompDtl model = null;
                // A null reader and a missing row both give null, so callers cannot tell the two
                // cases apart.
                if (reader == null)
                {
                    return model;
                }
                if (reader.Read())
                {
                    model = new ModProCompDtl();
                    // Each column is read only when it is not DBNull, so a null column leaves the
                    // model's default value for that property.
                    if (reader["Id"] != DBNull.Value)
                    {
                        model.Id = int.Parse(reader["Id"].ToString());
                    }
                    if (reader["ProCompMainId"] != DBNull.Value)
                    {
                        model.ProCompMainId = int.Parse(reader["ProCompMainId"].ToString());
                    }
                    if (reader["ProjectMainId"] != DBNull.Value)
                    {
                        model.ProjectMainId = int.Parse(reader["ProjectMainId"].ToString());
                    }
                    if (reader["MeDataMainId"] != DBNull.Value)
                    {
                        model.MeDataMainId = int.Parse(reader["MeDataMainId"].ToString());
                    }
                    if (reader["ChLNum"] != DBNull.Value)
                    {
                        model.ChLNum = short.Parse(reader["ChLNum"].ToString());
                    }
                    if (reader["BeginTime"] != DBNull.Value)
                    {
                        // The date goes through ToString and DateTime.Parse, so it round-trips
                        // using the current culture's format.
                        model.BeginTime = DateTime.Parse(reader["BeginTime"].ToString());
                    }
                    if (reader["InfoState"] != DBNull.Value)
                    {
                        model.InfoState = short.Parse(reader["InfoState"].ToString());
                    }
                }
                reader.Close();

                return model;
            }
        }

        /// <summary>
        /// 按SQL中的列顺序生成新增/更新参数(不含Id)
        /// </summary>
        private static OleDbParameter[] GetParameters(ModProCompDtl model)
        {
            // The order here is the column order of both insert statements and the update's SET
            // clause. ChLNum and InfoState are SmallInt because the model holds them as short.
            OleDbParameter[] param = new OleDbParameter[6]{
				new OleDbParameter("@ProCompMainId", OleDbType.Integer,4),
				new OleDbParameter("@ProjectMainId", OleDbType.Integer,4),
				new OleDbParameter("@MeDataMainId", OleDbType.Integer,4),
				new OleDbParameter("@ChLNum", OleDbType.SmallInt,2),
				new OleDbParameter("@BeginTime", OleDbType.Date),
				new OleDbParameter("@InfoState", OleDbType.SmallInt,2)
			};
            param[0].Value = model.ProCompMainId;
            param[1].Value = model.ProjectMainId;
            param[2].Value = model.MeDataMainId;
            param[3].Value = model.ChLNum;
            param[4].Value = model.BeginTime;
            param[5].Value = model.InfoState;
            return param;
        }
        #endregion - Public Method -
    }
}
