/*
 * Extends the project-configuration data-access base classes with table-specific queries on an
 * Access (Jet) database. Each method takes the caller's connection string and runs through the
 * base ExecuteScalar, ExecuteNonQuery, ExecuteReader or ExecuteDataset helpers. The Modbus server
 * and read-real-task classes keep single-row settings, and write them to the row with Id 1. The
 * project-database class hands out Modbus station addresses from 1 to 64 and renumbers older
 * databases. The project-main class checks, inserts, deletes and updates rows by ShmKey, ShmPath
 * or Id. The other classes read lookup tables or history models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;

namespace Dal.ProjectCfg
{
    /// <summary>
    /// Adds existence checks, table creation and port access for ModbusServerConfig, on top of the
    /// base class's Add.
    /// </summary>
    public class DalModbusServerConfig : Dal.Base.ProjectCfg.DalModbusServerConfig
    {
        public DalModbusServerConfig(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalModbusServerConfig(){ }
            /// <summary>
            /// Reports the table as present only when the query succeeds and its first cell casts
            /// to an int above zero. A missing table, an empty table, or any failure in the query
            /// or the cast returns false through the else or the catch.
            /// </summary>
            public bool CheckTblIsExist(string sqlConn)
            {
                // The SELECT returns the whole table, but ExecuteScalar keeps only the first
                // column of the first row, which is Id in the schema CreateMeterDBTbl builds.
                string strWhere = "select * from ModbusServerConfig";
                try
                {
                    if ((int)ExecuteScalar(sqlConn, strWhere, Base.DB.ReadAndWrite) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (System.Exception ex)
                {
                    return false;
                }
            }

            /// <summary>
            /// Looks the name up in msysobjects, the Jet system catalog, so the table itself is not
            /// queried; a null name is bound as an empty string.
            /// </summary>
            public bool CheckTblIsExist(string sqlConn,string tblName)
            {
              
                string strWhere = "select count(*) from msysobjects where name=@Name ";
                OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@Name",OleDbType.VarChar)
                                   };

                parameters[0].Value = tblName ?? string.Empty;

                // This is the only call in this document that passes Base.DB.Read; the others pass
                // Base.DB.ReadAndWrite or no mode.
                if ((int)ExecuteScalar(sqlConn,strWhere, Base.DB.Read, parameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// 创建Modbus服务配置数据表并写入默认记录
            /// </summary>

            public bool CreateMeterDBTbl(String sqlConn)
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

                stringBuilder.Append("CREATE TABLE [ModbusServerConfig] ( Id AUTOINCREMENT, ProjectMainId Integer, ModbusServerIP varchar(50) NOT NULL, ModbusServerPort Integer )");
                // A CREATE TABLE affects no rows, so any non-negative result counts as success
                // here, not just a result above 0 as in the update methods.
                if(ExecuteNonQuery(sqlConn, stringBuilder.ToString(), Base.DB.ReadAndWrite)>=0)//操作成功
                {
                    Model.DB.ProjectCfg.ModModbusServerConfig model = new Model.DB.ProjectCfg.ModModbusServerConfig();
                    model.ModbusServerIP = "";
                    model.ModbusServerPort = 502;
                    // In a fresh table the seeded row takes the first AUTOINCREMENT value, which
                    // is the Id 1 that updateModbusServerPort targets; the result of Add is not
                    // checked.
                    Add(sqlConn,model);
                    return true;
                }
                else//操作失败
                {
                    return false;
                }
            }

            public int GetModbusServerPort(string sqlcon)
            {
                // There is no WHERE clause, so ExecuteScalar returns the port of the first row,
                // which is the only row in a table seeded by CreateMeterDBTbl; the cast needs a
                // non-null Int32.
                string sql = string.Format("select ModbusServerPort from ModbusServerConfig");
                return (int)(this.ExecuteScalar(sqlcon, sql, Base.DB.ReadAndWrite));
            }

            public bool updateModbusServerPort(string sqlConn, int ModbusServerPort)
            {
                // Only the row with Id 1 changes, so the method returns false when that row is
                // missing, even if other rows exist.
                string proSql = string.Format("update ModbusServerConfig set ModbusServerPort=@ModbusServerPort where Id=1");
                OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@ModbusServerPort",OleDbType.Integer)
                                   };

                parameters[0].Value = ModbusServerPort;

                if (this.ExecuteNonQuery(sqlConn, proSql, Base.DB.ReadAndWrite, parameters) > 0)//操作成功
                {
                    return true;
                }
                else//操作失败
                {
                    return false;
                }
            }
    }
    public class DalParaForm : Dal.Base.ProjectCfg.DalParaForm
    {
        public DalParaForm(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalParaForm() { }

        /// <summary>读取时间数字量信息</summary>
        ///<param name="sqlConn">连接字符串</param> 
        ///<return>DataTable对象</return> 
        public System.Data.DataTable GetTimeInfo(string sqlConn)
        {
            string sqlStr = "SELECT * FROM [TimeInfo] ";
            // ExecuteDataset's first table holds every row of TimeInfo. The unit-code and tag-code
            // readers below follow the same pattern and differ only in the table name.
            DataTable dtRtln = ExecuteDataset(sqlConn, sqlStr).Tables[0];
            return dtRtln;
        }

        /// <summary>读取电量点对应的单位及小数位信息</summary>
        ///<param name="sqlConn">连接字符串</param> 
        ///<return>DataTable对象</return> 
        public System.Data.DataTable GetUnitCode(string sqlConn)
        {
            string sqlStr = "SELECT * FROM [UnitCode] ";
            DataTable dtRtln = ExecuteDataset(sqlConn, sqlStr).Tables[0];
            return dtRtln;
        }

        /// <summary>读取C3000电表各参数对应的单位及小数位信息表内容</summary>
        ///<param name="sqlConn">连接字符串</param> 
        ///<return>DataTable对象</return> 
        public System.Data.DataTable GetC3000UnitCode(string sqlConn)
        {
            string sqlStr = "SELECT * FROM [C3000UnitCode] ";
            DataTable dtRtln = ExecuteDataset(sqlConn, sqlStr).Tables[0];
            return dtRtln;
        }

        /// <summary>读取R5000电表各参数对应的单位及小数位信息表内容</summary>
        ///<param name="sqlConn">连接字符串</param> 
        ///<return>DataTable对象</return> 
        public System.Data.DataTable GetR5000UnitCode(string sqlConn)
        {
            string sqlStr = "SELECT * FROM [R5000UnitCode] ";
            DataTable dtRtln = ExecuteDataset(sqlConn, sqlStr).Tables[0];
            return dtRtln;
        }

             /// <summary>读取R3000表中各标签代码说明</summary>
        ///<param name="sqlConn">连接字符串</param> 
        ///<return>DataTable对象</return> 
        public System.Data.DataTable GetR3000TagCode(string sqlConn)
        {
            // Reads the TagCode table, whatever the method name says.
            string sqlStr = "SELECT * FROM [TagCode] ";
            DataTable dtRtln = ExecuteDataset(sqlConn, sqlStr).Tables[0];
            return dtRtln;
        }

        /// <summary>读取指定数据库中的第一条记录中的时间</summary>
        ///<param name="sqlConn">连接字符串</param>
        ///<param name="meterDBName">电表数据库名称</param>
        ///<return>DataTable对象</return> 
        public System.Data.DataTable GetStartTime(string sqlConn, string meterDBName)
        {
            // The table name goes inside brackets with any ] doubled, so it stays one identifier.
            // With no ORDER BY, the row is whichever one the engine returns first. An empty table
            // gives a DataTable with no rows.
            string sqlStr = "select top 1 [Time] from [" + (meterDBName ?? string.Empty).Replace("]", "]]") + "] " ;
            DataTable dtRtln = ExecuteDataset(sqlConn, sqlStr).Tables[0];
            return dtRtln;
        }

        /// <summary>读取指定数据库中的最后一条记录中的时间</summary>
        ///<param name="sqlConn">连接字符串</param>
        ///<param name="meterDBName">电表数据库名称</param>
        ///<return>DataTable对象</return> 
        public System.Data.DataTable GetEndTime(string sqlConn, string meterDBName)
        {
            // Ordering by id descending makes the single returned row the one with the largest id.
            string sqlStr = "select top 1 [Time] from [" + (meterDBName ?? string.Empty).Replace("]", "]]") + "] Order By [id] Desc ";
            DataTable dtRtln = ExecuteDataset(sqlConn, sqlStr).Tables[0];
            return dtRtln;
        }
    }
    public class DalProCompDtl : Dal.Base.ProjectCfg.DalProCompDtl
    {
        public DalProCompDtl(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalProCompDtl() { }
    }
    public class DalProCompMain : Dal.Base.ProjectCfg.DalProCompMain
    {
        public DalProCompMain(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalProCompMain() { }
    }
    /// <summary>
    /// Holds queries on ProjectDB rows, which it finds by DBName, DBKey or Id.
    /// </summary>
    public class DalProjectDB : Dal.Base.ProjectCfg.DalProjectDB
    {
        public DalProjectDB(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { } 
        public DalProjectDB() { }

        #region ///参数
        /// <summary>
        /// 根据名称判断是否存在
        /// </summary>
        /// <param name="Conn">连接字符串</param>
        /// <param name="RecName">名称</param>
        /// <returns>存在返回true</returns>
        public virtual bool GetRecName(string Conn, string RecName)
        {
             string proSql = "select count([Id])  from ProjectDB where [DBName]=@DBName ";
             OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@DBName",OleDbType.VarChar)
                                   };

            parameters[0].Value = RecName;

            // Any count above zero gives true, so a name stored more than once also counts as
            // existing.
            if ((int)this.ExecuteScalar(Conn, proSql, Base.DB.ReadAndWrite, parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新记录名称的名称等信息
        /// </summary>
        /// <param name="Con">连接的字符串</param>
        /// <param name="MeterName">电表名称</param>
        /// <param name="DBDiscPath">相对路径</param>
        /// <param name="DBAbsPath">绝对路径</param>
        /// <param name="Id">记录Id</param>
        /// <returns>成功返回true</returns>
        public virtual bool updateProDBDBName(string Con,string MeterName,string DBDiscPath,string DBAbsPath, int Id)
        {
            // OleDb binds by position, so the array below must keep the placeholder order: name,
            // relative path, absolute path, then Id.
            string proSql = "update  ProjectDB  set [DBName]=@DBName,[DBDiscPath]=@DBDiscPath,[DBAbsPath]=@DBAbsPath where [Id]=@Id";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@DBName",OleDbType.VarChar),
                new OleDbParameter("@DBDiscPath",OleDbType.VarChar),
                new OleDbParameter("@DBAbsPath",OleDbType.VarChar),
                new OleDbParameter("@Id",OleDbType.Integer)
                                   };

            parameters[0].Value = MeterName;
            parameters[1].Value = DBDiscPath;
            parameters[2].Value = DBAbsPath;
            parameters[3].Value = Id;

            if (this.ExecuteNonQuery(Con, proSql, Base.DB.ReadAndWrite, parameters) >0)//操作成功
            {
                return true;
            }
            else//操作失败
            {
                return false;
            }
        }

        //修改电网状态
        public virtual bool updateProDBState(string Con, string DBName,int state)
        {
            // Every row with that DBName gets the new state; the result is true if at least one
            // row changed.
            string proSql = "update  ProjectDB  set [DBState]=@state where [DBName]=@DBName";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@state",OleDbType.Integer),
                new OleDbParameter("@DBName",OleDbType.VarChar)
                                   };

            parameters[0].Value = state;
            parameters[1].Value = DBName;

            if (this.ExecuteNonQuery(Con, proSql, Base.DB.ReadAndWrite, parameters) > 0)//操作成功
            {
                return true;
            }
            else//操作失败
            {
                return false;
            }
        }

        //修改Modbus地址
        public virtual bool updateProModbusAddress(string Con, string DBName, int AddressID)
        {
            // The address is stored as given. The 1..64 range is kept by GetAnPerfectAddressID and
            // InitModbusAddressIDs, not by this update.
            string proSql = "update  ProjectDB  set [ModbusSTAdrressID]=@AddressID where [DBName]=@DBName";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@AddressID",OleDbType.Integer),
                new OleDbParameter("@DBName",OleDbType.VarChar)
                                   };

            parameters[0].Value = AddressID;
            parameters[1].Value = DBName;

            if (this.ExecuteNonQuery(Con, proSql, Base.DB.ReadAndWrite, parameters) > 0)//操作成功
            {
                return true;
            }
            else//操作失败
            {
                return false;
            }
        }


        public virtual bool updateProDBID(string Conn,int ID)
        {
            // There is no WHERE clause, so every ProjectDB row gets the same ProjectMainId; true
            // means at least one row existed.
            string proSql = "update  ProjectDB  set [ProjectMainId]=@ID";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@ID",OleDbType.Integer)
                                   };
            parameters[0].Value = ID;

            if (this.ExecuteNonQuery(Conn, proSql, Base.DB.ReadAndWrite, parameters) > 0)//操作成功
            {
                return true;
            }
            else//操作失败
            {
                return false;
            }
        }

        public virtual bool DeleteByDBKey(string sqlConn, string dBKey)
        {
            // The key is bound as VarWChar, a Unicode string, unlike the VarChar name parameters
            // elsewhere in this class.
            string sqlStr = "delete from ProjectDB where [DBKey]=@DBKey";
            OleDbParameter[] paramSQL = new OleDbParameter[]{
                new OleDbParameter("@DBKey",OleDbType.VarWChar)
            };
            paramSQL[0].Value = dBKey;
            if (ExecuteNonQuery(sqlConn, sqlStr, Base.DB.ReadAndWrite, paramSQL) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //获取一个可用的Modbus地址
        public virtual int GetAnPerfectAddressID(string sqlConn)
        {
            // Only positive addresses are read, largest first, so listMdbusStAddress[0] holds the
            // current maximum.
            string sqlStr = "select [ModbusSTAdrressID] from ProjectDB where ModbusSTAdrressID > 0 order by ModbusSTAdrressID desc";
            List<int> listMdbusStAddress = new List<int>();

            using (OleDbDataReader dataRead = ExecuteReader(sqlConn, sqlStr))
            {
                // A null reader (a failed query) and a query with no rows both return 1, the first
                // address. The list is indexed only after at least one row has been added.
                if (dataRead != null && dataRead.HasRows)
                {
                    while (dataRead.Read())
                    {
                        // A NULL address would be recorded as 0, but the WHERE clause keeps only
                        // values above zero.
                        int addressId = 0;
                        if (dataRead["ModbusSTAdrressID"] != DBNull.Value)
                        {
                            addressId = int.Parse(dataRead["ModbusSTAdrressID"].ToString());
                        }
                        listMdbusStAddress.Add(addressId);
                    }
                    dataRead.Close();
                }
                else if (dataRead != null && (!dataRead.HasRows))//操作成功但未有数据记录
                {
                    dataRead.Close();
                    return 1;
                }
                else if (dataRead == null)//操作失败
                {
                    return 1;
                }
            }

            int result = 0;
            // 64 is the largest station address; it matches the wrap point in
            // InitModbusAddressIDs.
            int maxValue = 64;

            //如果最大值为64，并且集合中的值为64，那么表示集合已经满了
            if (listMdbusStAddress[0] == maxValue && listMdbusStAddress.Count == maxValue)
            {
                result = 0;
            }
            else if (listMdbusStAddress[0] == maxValue && listMdbusStAddress.Count < maxValue)
            {
                // If 64 is used but there are fewer than 64 entries, there is a gap. The list is
                // reversed to ascending order, and the first index i whose value is not i+1 gives
                // the gap. Example: {64,3,2,1} becomes {1,2,3,64}; index 3 holds 64, not 4, so the
                // result is 4. The last element is 64 at an index below 63, so the loop always
                // finds a result.
                listMdbusStAddress.Reverse();//反转
                for (int i = 0; i < listMdbusStAddress.Count; i++)
                {
                    if (listMdbusStAddress[i] != i + 1)
                    {
                        result = i + 1;//结果为第一个不存在的值
                        break;
                    }
                }
            }
            else
            {
                // Below 64, the address after the largest is used and gaps are not searched: {5,3}
                // gives 6 and leaves 4 unused.
                result = listMdbusStAddress[0] + 1;
            }

            return result;
        }

        //判断字段是否存在
        public virtual bool IsExistField(string sqlConn, string FieldName)
        {
            // The column name comes from the caller and goes inside brackets with ] doubled;
            // selecting an unknown column makes the statement fail.
            string sqlStr = "select [" + (FieldName ?? string.Empty).Replace("]", "]]") + "] from ProjectDB ";

            using (OleDbDataReader dataRead = ExecuteReader(sqlConn, sqlStr))
            {
                // Existence depends only on whether ExecuteReader returned a reader; this class
                // treats a null reader as a failed query.
                if (dataRead == null)//操作失败
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        //处理旧数据库的地址AddressID
        public virtual bool InitModbusAddressIDs(string sqlConn)
        {
            string sqlStr = "select * from ProjectDB ";

            using (OleDbDataReader dataRead = ExecuteReader(sqlConn, sqlStr))
            {
                if (dataRead != null && dataRead.HasRows)
                {
                    // Addresses start at 1 and are given to rows in the order the reader returns
                    // them.
                    int AddressID = 1;
                    while (dataRead.Read())
                    {
                        string dBName = "";
                        if (dataRead["DBName"] != DBNull.Value)
                        {
                            dBName = dataRead["DBName"].ToString();
                        }
                        // Each update runs through its own ExecuteNonQuery call while the reader
                        // on ProjectDB is still open.
                        string proSql = "update  ProjectDB  set [ModbusSTAdrressID]=@AddressID where [DBName]=@DBName";
                        OleDbParameter[] parameters = new OleDbParameter[]{
                            new OleDbParameter("@AddressID",OleDbType.Integer),
                            new OleDbParameter("@DBName",OleDbType.VarChar)
                                               };

                        parameters[0].Value = AddressID;
                        parameters[1].Value = dBName;

                        // The counter moves on only when the update changed a row. A NULL DBName
                        // is bound as an empty string; if that matches no row, the next row gets
                        // the same address.
                        if (this.ExecuteNonQuery(sqlConn, proSql, Base.DB.ReadAndWrite, parameters) > 0)//操作成功
                        {
                            // After 64 the counter wraps back to 1, so the 65th updated row shares
                            // address 1 with the first.
                            if (AddressID >= 64)
                            {
                                AddressID = 1;
                            }
                            else
                            {
                                AddressID += 1;
                            }
                        }
                    }
                }
            }

            // Returns true in every case, including an empty table or a null reader, so the result
            // carries no status.
            return true;
        }
        #endregion
    }
    /// <summary>
    /// Finds project-main rows by ShmKey (with ShmPath) for existence checks and deletion, and by
    /// Id for updates.
    /// </summary>
    public class DalProjectMain : Dal.Base.ProjectCfg.DalProjectMain
    {
        public DalProjectMain(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalProjectMain() { }

        //是否存在记录
        public bool IsExsitRecord(string sqlConn, string id)
        {
            // Compares ShmKey, bound as a VarChar of size 16, with the id argument.
            string sql = string.Format("select Count(*) from ProjectMain  where [ShmKey]=@Id");
            OleDbParameter[] par = {
                                       new OleDbParameter("@Id",OleDbType.VarChar,16)
                                   };
            par[0].Value = id;
            if ((int)ExecuteScalar(sqlConn, sql, Base.DB.ReadAndWrite, par) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool BoolisExitDef(string sqlConn)
        {
            string sql = "";
            // The default-project state constant is concatenated into the SQL rather than bound;
            // the result is true when any row has that state.
            sql += "select count(id) from ProjectMain where [State]=" + Assistant.STATE.DEF_PRO + " ";
            if ((int)ExecuteScalar(sqlConn, sql, Base.DB.ReadAndWrite) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // The caller's column name goes inside brackets with ] doubled so it stays one
            // identifier; the bool value is passed through an Integer parameter.
            string proSql = string.Format("update ProjectMain set [{0}] = @SetValue where [Id]=@Id", (fieldName ?? string.Empty).Replace("]", "]]"));
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@SetValue",OleDbType.Integer,1),
                new OleDbParameter("@Id",OleDbType.Integer,4)
                                   };
            parameters[0].Value = setValue;
            parameters[1].Value = id;

            if (this.ExecuteNonQuery(sqlConn, proSql, Base.DB.ReadAndWrite, parameters) > 0)//操作成功
            {
                return true;
            }
            else//操作失败
            {
                return false;
            }
        }

        public virtual int AddProMainInfo(string sqlConn, Model.DB.ProjectCfg.ModProjectMain model)
        {
            // The ID comes from model.Id instead of being generated. The parameter array follows
            // the placeholder order, which OleDb needs because it binds by position.
            string proSql = "insert into ProjectMain ([ProName],[ShmPath],[ShmKey],[CreateTime],[ModifyTime],[State],[ID])" +
                                   "values(@ProName,@ShmPath,@ShmKey,@CreateTime,@ModifyTime,@State,@ID)";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@ProName",OleDbType.VarChar,100),
                new OleDbParameter("@ShmPath",OleDbType.VarChar,-1),
                new OleDbParameter("@ShmKey",OleDbType.VarChar,100),
                new OleDbParameter("@CreateTime",OleDbType.VarChar,50),
                new OleDbParameter("@ModifyTime",OleDbType.VarChar,50),
                new OleDbParameter("@State",OleDbType.Integer,2),
                new OleDbParameter("@ID",OleDbType.Integer)
                                   };

            parameters[0].Value = model.ProName;
            parameters[1].Value = model.ShmPath;
            parameters[2].Value = model.ShmKey;
            parameters[3].Value = model.CreateTime;
            parameters[4].Value = model.ModifyTime;
            parameters[5].Value = model.State;
            parameters[6].Value = model.Id;
            // The insert runs through ExecuteScalar; a null result maps to 0, and anything else is
            // parsed as an int.
            object result = ExecuteScalar(sqlConn, proSql, Base.DB.ReadAndWrite, parameters);
            if (result == null)
                return 0;
            else
                return int.Parse(result.ToString());
        }
        //删除
        public virtual bool DeleteByShmKey(string sqlConn, string shmKey)
        {
            // Deletes every row with that ShmKey; true when at least one row was removed.
            string proSql = "delete from ProjectMain where [ShmKey]=@shmKey";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@shmKey",OleDbType.VarChar)
                                   };
            parameters[0].Value = shmKey;
            if (this.ExecuteNonQuery(sqlConn, proSql, Base.DB.ReadAndWrite, parameters) > 0)//操作成功
            {
                return true;
            }
            else//操作失败
            {
                return false;
            }
        }

        //获取状态值大于未设置状态的数据集合
        public virtual List<Model.DB.ProjectCfg.ModProjectMain> getListByStateBigThanNotEnable(string sqlConn)
        {
            List<Model.DB.ProjectCfg.ModProjectMain> listModel = new List<Model.DB.ProjectCfg.ModProjectMain>();
            // Keeps rows whose State is greater than the not-enabled constant, ordered by ID; the
            // constant is concatenated into the SQL.
            string sql = "select * from ProjectMain where [State]>" + Assistant.STATE.NOT_ENABLE + " order by ID";

            using (OleDbDataReader dataRead = ExecuteReader(sqlConn, sql, null))
            {
                Model.DB.ProjectCfg.ModProjectMain model = null;
                while (dataRead.Read())
                {
                    model = new Model.DB.ProjectCfg.ModProjectMain();
                    if (dataRead["Id"] != DBNull.Value)
                    {
                        model.Id = int.Parse(dataRead["Id"].ToString());
                    }
                    // Text columns have no DBNull check, so a NULL becomes an empty string through
                    // ToString; numeric columns keep the model's default when NULL.
                    model.ProName = dataRead["ProName"].ToString();
                    model.ShmPath = dataRead["ShmPath"].ToString();
                    model.ShmKey = dataRead["ShmKey"].ToString();
                    if (dataRead["CreateTime"] != DBNull.Value)
                    {
                        model.CreateTime = dataRead["CreateTime"].ToString();
                    }
                    if (dataRead["ModifyTime"] != DBNull.Value)
                    {
                        model.ModifyTime = dataRead["ModifyTime"].ToString();
                    }
                    if (dataRead["State"] != DBNull.Value)
                    {
                        model.State = int.Parse(dataRead["State"].ToString());
                    }
                    // SelectState is filled here but not in GetTop1Model.
                    if (dataRead["SelectState"] != DBNull.Value)
                    {
                        model.SelectState = int.Parse(dataRead["SelectState"].ToString());
                    }

                    listModel.Add(model);
                }
                dataRead.Close();
                return listModel;
            }
        }

        public virtual int getCountByShmKeyAndShmPath(string sqlConn, string shmKey, string shmPath)
        {
            // OleDb binds by position, so the different case of @shmKey in the array has no
            // effect; what matters is the order, key then path, as in the SQL.
            string proSql = "select Count(*) from ProjectMain where [ShmKey]=@ShmKey and [ShmPath]=@ShmPath";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@shmKey",OleDbType.VarChar),
                new OleDbParameter("@ShmPath",OleDbType.VarChar)
                                   };
            parameters[0].Value = shmKey;
            parameters[1].Value = shmPath;
            return (int)ExecuteScalar(sqlConn, proSql, Base.DB.ReadAndWrite, parameters);
        }

        //根据ShmKey和ShmPath获取原记录集合ID
        public virtual int GetProId(string sqlConn, string shmKey, string shmPath)
        {
            // If several rows match, ExecuteScalar gives the first row's id; the cast needs a
            // boxed Int32, so a matching row is needed.
            string proSql = "select  id from ProjectMain where [ShmKey]=@ShmKey and [ShmPath]=@ShmPath";
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@shmKey",OleDbType.VarChar),
                new OleDbParameter("@ShmPath",OleDbType.VarChar)
                                   };
            parameters[0].Value = shmKey;
            parameters[1].Value = shmPath;
            return (int)ExecuteScalar(sqlConn, proSql, Base.DB.ReadAndWrite, parameters);
        }

        //获取数据表中最顶端的第一条记录
        public virtual bool GetTop1Model(string sqlConn, ref Model.DB.ProjectCfg.ModProjectMain model)
        {
            // Without ORDER BY, top 1 is the first row the engine returns.
            string sql = "select top 1 * from ProjectMain";
            using (OleDbDataReader dataRead = ExecuteReader(sqlConn, sql, null))
            {
                // Returns false only for a null reader; an empty table still returns true and
                // leaves the caller's model unchanged.
                if (dataRead == null)
                {
                    return false;
                }
                if (dataRead.Read())
                {
                    // Fields are written into the caller's object passed by ref, so that model
                    // must not be null.
                    if (dataRead["Id"] != DBNull.Value)
                    {
                        model.Id = int.Parse(dataRead["Id"].ToString());
                    }
                    model.ProName = dataRead["ProName"].ToString();
                    model.ShmPath = dataRead["ShmPath"].ToString();
                    model.ShmKey = dataRead["ShmKey"].ToString();
                    if (dataRead["CreateTime"] != DBNull.Value)
                    {
                        model.CreateTime = dataRead["CreateTime"].ToString();
                    }
                    if (dataRead["ModifyTime"] != DBNull.Value)
                    {
                        model.ModifyTime = dataRead["ModifyTime"].ToString();
                    }
                    if (dataRead["State"] != DBNull.Value)
                    {
                        model.State = int.Parse(dataRead["State"].ToString());
                    }
                }
                dataRead.Close();
                return true;
            }
        }

        //获取数据表中最大值的Id
        public virtual int GetMaxId(string sqlConn)
        {
            string sql = "select max(id) from ProjectMain";

            // Only a null scalar maps to 0; otherwise the text of the largest id is parsed.
            object obj = ExecuteScalar(sqlConn, sql, Base.DB.ReadAndWrite);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }

        //根据Id更新状态
        public virtual bool UpdateStateById(string sqlConn, int id, int state)
        {
            // Writes the state of one Id; false when no row has that Id.
            string proSql = "update ProjectMain set [State] = @State where [Id]=@Id";
            OleDbParameter[] parameters = new OleDbParameter[]{
                                    new OleDbParameter("@State",OleDbType.Integer,4),
                                    new OleDbParameter("@Id",OleDbType.Integer,4)
                                   };
            parameters[0].Value = state;
            parameters[1].Value = id;
            if (this.ExecuteNonQuery(sqlConn, proSql, Base.DB.ReadAndWrite, parameters) > 0)//操作成功
            {
                return true;
            }
            else//操作失败
            {
                return false;
            }
        }
    }
    public class DalProSchInfo : Dal.Base.ProjectCfg.DalProSchInfo
    {
        public DalProSchInfo(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalProSchInfo() { }
    }
    
    public class DalReadHis : Dal.Base.ProjectCfg.DalReadHis
    {
        public DalReadHis(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalReadHis() { }

        public List<Model.DB.ProjectCfg.ModReadHis> ListReadInfo(string Constrtemp, DataTable dtRec)
        {
            List<Model.DB.ProjectCfg.ModReadHis> ListAlm = new List<Model.DB.ProjectCfg.ModReadHis>();
            Model.DB.ProjectCfg.ModReadHis model = null;
            // A null table gives null, not an empty list.
            if (dtRec != null)
            {
                for (int i = 0; i < dtRec.Rows.Count; i++)
                {
                    // Each row's Id is loaded through the base class's Instance(), not through
                    // this object. The connection string is Constrtemp with
                    // Model.DB.HIS_DB.PROJECT_CONFIG_PATH appended.
                    model = Dal.Base.ProjectCfg.DalReadHis.Instance().GetModel(Constrtemp + Model.DB.HIS_DB.PROJECT_CONFIG_PATH, int.Parse(dtRec.Rows[i]["Id"].ToString()));
                    if (model == null)
                    {
                        // A missing record becomes a blank model, so the list keeps one entry per
                        // table row, in the same order.
                        model = new Model.DB.ProjectCfg.ModReadHis();
                    }
                    ListAlm.Add(model);
                }
                return ListAlm;
            }
            return null;
        }

        //是否存在记录
        public bool IsExsitRecord(string sqlConn, int id)
        {
            // Compares RecID with the integer id, which is bound as a VarChar of size 16.
            string sql = string.Format("select Count(*) from ReadHis  where [RecID]=@Id");
            OleDbParameter[] par = {
                                       new OleDbParameter("@Id",OleDbType.VarChar,16)
                                   };
            par[0].Value = id;
            if ((int)ExecuteScalar(sqlConn, sql, Base.DB.ReadAndWrite, par) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class DalReadRealTask : Dal.Base.ProjectCfg.DalReadRealTask
    {
        public DalReadRealTask(Dal.Base.ESqlConnType eSqlConnType)
            : base(eSqlConnType) { }
        public DalReadRealTask() { }


        public int GetReadRealInter(string sqlcon)
        {
            // Reads ReadRealVal from the first row of ReadRealTask; the cast needs a non-null
            // Int32.
            string sql = string.Format("select ReadRealVal from ReadRealTask");
            return (int)(this.ExecuteScalar(sqlcon, sql, Base.DB.ReadAndWrite));
        }

        public bool updateReadInter(string sqlConn, int interval)
        {
            // Only the row with Id 1 changes; false when that row does not exist.
            string proSql = string.Format("update ReadRealTask set ReadRealVal=@ReadRealVal where Id=1");
            OleDbParameter[] parameters = new OleDbParameter[]{
                new OleDbParameter("@ReadRealVal",OleDbType.Integer)
                                   };

            parameters[0].Value = interval;

            if (this.ExecuteNonQuery(sqlConn, proSql, Base.DB.ReadAndWrite, parameters) > 0)//操作成功
            {
                return true;
            }
            else//操作失败
            {
                return false;
            }
        }
    }
}
