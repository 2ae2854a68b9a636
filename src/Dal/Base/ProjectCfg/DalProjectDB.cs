/*
 * Maps rows of the ProjectDB table to ModProjectDB objects and back through OLE DB, following the
 * same pattern as DalProCompMain. Each method receives the connection string, builds SQL text plus
 * a positional parameter array, and calls an inherited Execute helper; writes pass
 * DB.ReadAndWrite. The three time fields are stored and read as text rather than dates, so no date
 * conversion happens in either direction. The table column ModbusSTAdrressID is paired with the
 * model property ModbusSTAddressID, and each side keeps its own spelling. GetSelectList assembles
 * a query from fragments the caller supplies.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Model.DB.ProjectCfg;

namespace Dal.Base.ProjectCfg
{
    /// <summary>
    /// Callers obtain a concrete object through Instance(). The virtual CRUD members are the ones
    /// Dal.ProjectCfg.DalProjectDB may override, while UpdateBitField and GetSelectList are not
    /// virtual.
    /// </summary>
    abstract public class DalProjectDB : ProjectCfgBase
    {
        #region - Public Method -
        /// <summary>
        /// Leaves the choice of connection type to ProjectCfgBase's parameterless constructor.
        /// </summary>
        public DalProjectDB()
        { }

        /// <summary>
        /// Passes the connection type unchanged to ProjectCfgBase.
        /// </summary>
        public DalProjectDB(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        { }

        /// <summary>
        /// Returns a new object on every call; nothing is cached or shared between callers.
        /// </summary>
        public static Dal.ProjectCfg.DalProjectDB Instance()
        {
            return new Dal.ProjectCfg.DalProjectDB();
        }

        /// <summary>
        /// Inserts one row and returns the scalar the command yields, parsed as an int, or 0 when
        /// it yields null. Unlike DalProCompMain.Add, this SQL has no trailing select max(id), so
        /// the result is only what ExecuteScalar returns for a bare insert.
        /// </summary>
        public virtual int Add(string sqlConn, ModProjectDB model)
        {
            string strsql = "insert into ProjectDB ([ProjectMainId],[DBName],[DBDiscPath],[DBAbsPath],[DBKey],[DBType],[DBCreateTime],[CreateTime],[ModifyTime],[DBState],[ModbusSTAdrressID])values(@ProjectMainId,@DBName,@DBDiscPath,@DBAbsPath,@DBKey,@DBType,@DBCreateTime,@CreateTime,@ModifyTime,@DBState,@ModbusSTAdrressID)";

            // The order of this array must match the order of the placeholders in the SQL, because
            // OLE DB binds by position. DBCreateTime, CreateTime and ModifyTime are VarChar values
            // of up to 50 characters, so the model carries them as text.
            OleDbParameter[] param = new OleDbParameter[11]{
				new OleDbParameter("@ProjectMainId", OleDbType.Integer,4),
				new OleDbParameter("@DBName", OleDbType.VarChar),
				new OleDbParameter("@DBDiscPath", OleDbType.VarChar,200),
				new OleDbParameter("@DBAbsPath", OleDbType.VarChar),
				new OleDbParameter("@DBKey", OleDbType.VarChar,100),
				new OleDbParameter("@DBType", OleDbType.SmallInt,2),
				new OleDbParameter("@DBCreateTime", OleDbType.VarChar,50),
				new OleDbParameter("@CreateTime", OleDbType.VarChar,50),
				new OleDbParameter("@ModifyTime", OleDbType.VarChar,50),
				new OleDbParameter("@DBState", OleDbType.SmallInt,2),
				new OleDbParameter("@ModbusSTAdrressID",OleDbType.Integer,4)
			};
            param[0].Value = model.ProjectMainId;
            param[1].Value = model.DBName;
            param[2].Value = model.DBDiscPath;
            param[3].Value = model.DBAbsPath;
            param[4].Value = model.DBKey;
            param[5].Value = model.DBType;
            param[6].Value = model.DBCreateTime;
            param[7].Value = model.CreateTime;
            param[8].Value = model.ModifyTime;
            param[9].Value = model.DBState;
            // The value goes to the column spelled ModbusSTAdrressID in the SQL. The SQL text must
            // keep the table's spelling even though the model property is spelled
            // ModbusSTAddressID.
            param[10].Value = model.ModbusSTAddressID;

            object obj = this.ExecuteScalar(sqlConn, strsql, DB.ReadAndWrite, param);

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
        /// Runs the same insert as Add, but reports only whether at least one row was written, as
        /// true or false.
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, ModProjectDB model)
        {
            string strsql = "insert into ProjectDB ([ProjectMainId],[DBName],[DBDiscPath],[DBAbsPath],[DBKey],[DBType],[DBCreateTime],[CreateTime],[ModifyTime],[DBState],[ModbusSTAdrressID])values(@ProjectMainId,@DBName,@DBDiscPath,@DBAbsPath,@DBKey,@DBType,@DBCreateTime,@CreateTime,@ModifyTime,@DBState,@ModbusSTAdrressID)";

            OleDbParameter[] param = new OleDbParameter[11]{
				new OleDbParameter("@ProjectMainId", OleDbType.Integer,4),
				new OleDbParameter("@DBName", OleDbType.VarChar,100),
				new OleDbParameter("@DBDiscPath", OleDbType.VarChar,200),
				new OleDbParameter("@DBAbsPath", OleDbType.VarChar,-1),				
				new OleDbParameter("@DBKey", OleDbType.VarChar,100),				
				new OleDbParameter("@DBType", OleDbType.SmallInt,2),
				new OleDbParameter("@DBCreateTime", OleDbType.VarChar,50),
				new OleDbParameter("@CreateTime", OleDbType.VarChar,50),
				new OleDbParameter("@ModifyTime", OleDbType.VarChar,50),
				new OleDbParameter("@DBState", OleDbType.SmallInt,2),
				new OleDbParameter("@ModbusSTAdrressID",OleDbType.Integer,4)
			};
            param[0].Value = model.ProjectMainId;
            param[1].Value = model.DBName;
            param[2].Value = model.DBDiscPath;
            param[3].Value = model.DBAbsPath;
            param[4].Value = model.DBKey;
            param[5].Value = model.DBType;
            param[6].Value = model.DBCreateTime;
            param[7].Value = model.CreateTime;
            param[8].Value = model.ModifyTime;
            param[9].Value = model.DBState;
            param[10].Value = model.ModbusSTAddressID;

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
        /// Overwrites all eleven data columns, CreateTime included, of the row whose Id equals
        /// model.Id, so a partly filled model blanks or resets the columns it leaves unset. An Id
        /// that matches no row returns false.
        /// </summary>
        public virtual bool Update(string sqlConn, ModProjectDB model)
        {
            string strsql = "update ProjectDB set [ProjectMainId] = @ProjectMainId ,[DBName] = @DBName ,[DBDiscPath] = @DBDiscPath,[DBAbsPath] = @DBAbsPath, [DBKey] = @DBKey ,[DBType] = @DBType ,[DBCreateTime] = @DBCreateTime ,[CreateTime] = @CreateTime ,[ModifyTime] = @ModifyTime ,[DBState] = @DBState ,[ModbusSTAdrressID] = @ModbusSTAdrressID where [Id]=@Id";

            // @Id is the twelfth and last parameter because the where clause comes after the set
            // list; the positions must line up with the SQL text.
            OleDbParameter[] param = new OleDbParameter[12]{
				new OleDbParameter("@ProjectMainId", OleDbType.Integer,4),
				new OleDbParameter("@DBName", OleDbType.VarChar,100),
				new OleDbParameter("@DBDiscPath",OleDbType.VarChar,200),
                new OleDbParameter("@DBAbsPath",OleDbType.VarChar,-1),
				new OleDbParameter("@DBKey", OleDbType.VarChar,100),
				new OleDbParameter("@DBType", OleDbType.SmallInt,2),
				new OleDbParameter("@DBCreateTime", OleDbType.VarChar,50),
				new OleDbParameter("@CreateTime", OleDbType.VarChar,50),
				new OleDbParameter("@ModifyTime", OleDbType.VarChar,50),
				new OleDbParameter("@DBState", OleDbType.SmallInt,2),
				new OleDbParameter("@ModbusSTAdrressID", OleDbType.Integer,4),
				new OleDbParameter("@Id", OleDbType.Integer,4)
			};
            param[0].Value = model.ProjectMainId;
            param[1].Value = model.DBName;
            param[2].Value = model.DBDiscPath;
            param[3].Value = model.DBAbsPath;
            param[4].Value = model.DBKey;
            param[5].Value = model.DBType;
            param[6].Value = model.DBCreateTime;
            param[7].Value = model.CreateTime;
            param[8].Value = model.ModifyTime;
            param[9].Value = model.DBState;
            param[10].Value = model.ModbusSTAddressID;
            param[11].Value = model.Id;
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
        /// 按指定bit字段，更新布尔值
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="fieldName"></param>
        /// <param name="setValue"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // fieldName is inserted into the statement text as given, so it must name an existing
            // ProjectDB column. The bool value and the Id are the only parameters, and the bool is
            // bound as an Integer.
            string strsql = string.Format("update ProjectDB set {0} = @SetValue where [Id]=@Id", fieldName);
            OleDbParameter[] param = new OleDbParameter[2]{
				new OleDbParameter("@SetValue", OleDbType.Integer,1),
				new OleDbParameter("@Id", OleDbType.Integer,4)
			};
            param[0].Value = setValue;
            param[1].Value = id;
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
        /// Deletes the row with the given Id. Returns true only when a row was removed, so a
        /// repeated call with the same Id returns false.
        /// </summary>
        public virtual bool Delete(string sqlConn, int id)
        {
            string strsql = "delete from ProjectDB where [id]=@Id";

            OleDbParameter[] param = new OleDbParameter[1]{
				new OleDbParameter("@Id", OleDbType.Integer,4) 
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
        /// Reads the first row that matches the Id into a new model, or returns null when no row
        /// matches.
        /// </summary>
        public virtual ModProjectDB GetModel(string sqlConn, int id)
        {
            string strsql = "select * from ProjectDB where [Id]=@Id";

            OleDbParameter[] param = new OleDbParameter[1]{
				new OleDbParameter("@Id", OleDbType.Integer) 
			};
            param[0].Value = id;
            using (OleDbDataReader reader = this.ExecuteReader(sqlConn, strsql, param))
            {
                ModProjectDB model = null;

                if (reader.Read())
                {
                    model = new ModProjectDB();
                    // The numeric columns are copied only when not DBNull and parsed from their
                    // text form, so a null column leaves the model's default value.
                    if (reader["Id"] != DBNull.Value)
                    {
                        model.Id = int.Parse(reader["Id"].ToString());
                    }
                    if (reader["ProjectMainId"] != DBNull.Value)
                    {
                        model.ProjectMainId = int.Parse(reader["ProjectMainId"].ToString());
                    }
                    // These four text columns skip the DBNull check, so a null DBName, DBDiscPath,
                    // DBAbsPath or DBKey becomes an empty string rather than null.
                    model.DBName = reader["DBName"].ToString();
                    model.DBDiscPath = reader["DBDiscPath"].ToString();
                    model.DBAbsPath = reader["DBAbsPath"].ToString();
                    model.DBKey = reader["DBKey"].ToString();
                    if (reader["DBType"] != DBNull.Value)
                    {
                        model.DBType = short.Parse(reader["DBType"].ToString());
                    }
                    // The time columns are copied as their stored text with no date parsing,
                    // matching the VarChar parameters used on write.
                    if (reader["DBCreateTime"] != DBNull.Value)
                    {
                        model.DBCreateTime = reader["DBCreateTime"].ToString();
                    }
                    if (reader["CreateTime"] != DBNull.Value)
                    {
                        model.CreateTime = reader["CreateTime"].ToString();
                    }
                    if (reader["ModifyTime"] != DBNull.Value)
                    {
                        model.ModifyTime = reader["ModifyTime"].ToString();
                    }
                    if (reader["DBState"] != DBNull.Value)
                    {
                        model.DBState = short.Parse(reader["DBState"].ToString());
                    }
                    // The column name in the reader must use the table's spelling,
                    // ModbusSTAdrressID, even though the property is ModbusSTAddressID.
                    if (reader["ModbusSTAdrressID"] != DBNull.Value)
                    {
                        model.ModbusSTAddressID = int.Parse(reader["ModbusSTAdrressID"].ToString());
                    }
                }
                reader.Close();

                return model;
            }
        }

        /// <summary>
        /// 查询内容
        /// </summary>
        /// <param name="top">0 无限制</param>
        /// <param name="col">col为空则查询所有字段</param>
        /// <param name="where">where 不带 where 关键字; where为空则不判断条件</param>
        /// <param name="orderby">order by 不带 order by</param>
        /// <returns></returns>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            string topStr = "";
            // A negative top is treated like 0, which means no row limit.
            if (top < 0) { top = 0; }
            if (top > 0)
            {
                topStr = " top " + top.ToString();
            }
            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            // The where and order by keywords are added only for non-empty fragments, so callers
            // pass just the condition or the sort text.
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }
            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }
            // Example: top=5, col="Id,DBName", where="ProjectMainId=3" and orderby="" give "select
            // top 5 Id,DBName from ProjectDB  where ProjectMainId=3 ". The empty orderby leaves
            // only a trailing space.
            string strsql = string.Format("select {3} {0} from ProjectDB {1} {2}", col, where, orderby, topStr);
            // Only the first table of the result set is returned to the caller.
            DataTable dt = this.ExecuteDataset(sqlConn, strsql).Tables[0];
            return dt;
        }

        #endregion - Public Method -
    }
}
