/*
 * Maps meter configuration rows of the MeterInfo table to and from ModMeterInfo objects, using the
 * query helpers inherited from MeterCfgBase and a connection string passed into every call. Add
 * and AddNoReturn insert the same 21 columns. Add then asks a new instance for the highest Id and
 * returns it. Update and GetModel find a row by MeterName, while UpdateBitField and Delete find it
 * by Id. OleDb binds parameters by position, so each parameter array repeats the column order of
 * its SQL text, and each model property is copied into the matching index.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using Model.DB.MeterCfg;
using Dal.Base.MeterCfg;

namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// 数据访问类:DalMeterInfo
    /// </summary>
    public abstract class DalMeterInfo : MeterCfgBase
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public DalMeterInfo()
        { }
        /// <summary>
        /// Passes the connection type on to the MeterCfgBase constructor. The parameterless
        /// constructor relies on the base class's parameterless one.
        /// </summary>
        public DalMeterInfo(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        /// <summary>
        /// 返回对象实体
        /// </summary>
        public static Dal.MeterCfg.DalMeterInfo Instance()
        {
            // Every call returns a new object built with the parameterless constructor. Add uses
            // this to get a fresh object for its Id lookup.
            return new Dal.MeterCfg.DalMeterInfo();
        }

        #endregion  构造函数

        #region  ExtensionMethod
        /// <summary>
        /// 增加一条数据，返回插入的ID
        /// </summary>
        public virtual int Add(string sqlConn, Model.DB.MeterCfg.ModMeterInfo model)
        {
            // The column order here fixes the index of every parameter below. A column added to
            // this list needs its placeholder, its parameter and its Value assignment at the same
            // position, or values land in the wrong columns.
            string sql = "insert into MeterInfo ([MeterName],[RecInfoId],[CommRednyId],[RecAddress],[CommPortNoId],[BaudRateId],[ParityId],[DataBitsId],[StopBitId],[IPAddress],[RBusPort],[ModbusPort],[DelayTime],[RealDataDelay],[DefSample],[ReSendTime],[CreateTime],[ModifyTime],[MeterState],[CommTypeId],[ChNumber])"
                        + "values(@MeterName,@RecInfoId,@CommRednyId,@RecAddress,@CommPortNoId,@BaudRateId,@ParityId,@DataBitsId,@StopBitId,@IPAddress,@RBusPort,@ModbusPort,@DelayTime,@RealDataDelay,@DefSample,@ReSendTime,@CreateTime,@ModifyTime,@MeterState,@CommTypeId,@ChNumber)";
            // The length argument matters only for the VarChar parameters. For fixed-width types
            // such as Integer and Date it does not change the value that is sent.
            OleDbParameter[] paras = new OleDbParameter[]
            {
                new OleDbParameter("@MeterName",OleDbType.VarChar,100),new OleDbParameter("@RecInfoId",OleDbType.Integer,2),new OleDbParameter("@CommRednyId",OleDbType.Integer,2),new OleDbParameter("@RecAddress",OleDbType.Integer,2),new OleDbParameter("@CommPortNoId",OleDbType.Integer,4),new OleDbParameter("@BaudRateId",OleDbType.Integer,2),new OleDbParameter("@ParityId",OleDbType.Integer,2),new OleDbParameter("@DataBitsId",OleDbType.Integer,2),new OleDbParameter("@StopBitId",OleDbType.Integer,2),new OleDbParameter("@IPAddress",OleDbType.VarChar,50),new OleDbParameter("@RBusPort",OleDbType.VarChar,100),new OleDbParameter("@ModbusPort",OleDbType.Integer,4),new OleDbParameter("@DelayTime",OleDbType.Integer,2),new OleDbParameter("@RealDataDelay",OleDbType.Integer,2),new OleDbParameter("@DefSample",OleDbType.Integer,4),new OleDbParameter("@ReSendTime",OleDbType.Integer,2),new OleDbParameter("@CreateTime",OleDbType.Date),new OleDbParameter("@ModifyTime",OleDbType.Date),new OleDbParameter("@MeterState",OleDbType.Integer,2),new OleDbParameter("@CommTypeId",OleDbType.Integer,2),new OleDbParameter("@ChNumber",OleDbType.Integer,2)}
            ;
            // Each index lines up with the array above. For example, paras[9] is IPAddress,
            // paras[16] and paras[17] are the two dates, and paras[20] is ChNumber, the last
            // placeholder.
            paras[0].Value = model.MeterName;
            paras[1].Value = model.RecInfoId;
            paras[2].Value = model.CommRednyId;
            paras[3].Value = model.RecAddress;
            paras[4].Value = model.CommPortNoId;
            paras[5].Value = model.BaudRateId;
            paras[6].Value = model.ParityId;
            paras[7].Value = model.DataBitsId;
            paras[8].Value = model.StopBitId;
            paras[9].Value = model.IPAddress;
            paras[10].Value = model.RBusPort;
            paras[11].Value = model.ModbusPort;
            paras[12].Value = model.DelayTime;
            paras[13].Value = model.RealDataDelay;
            paras[14].Value = model.DefSample;
            paras[15].Value = model.ReSendTime;
            paras[16].Value = model.CreateTime;
            paras[17].Value = model.ModifyTime;
            paras[18].Value = model.MeterState;
            paras[19].Value = model.CommTypeId;
            paras[20].Value = model.ChNumber;
         
            // A count of zero or below returns 0 at once, and no Id lookup is made. Callers must
            // therefore read 0 as "nothing inserted" and never as a real Id.
            if (ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, paras) <= 0)
            {
                return 0;
            }
            // The row just inserted has the highest id.
            return Instance().GetMaxID(sqlConn);
        }

        /// <summary>
        /// 增加一条数据。(不返回插入的ID)
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, Model.DB.MeterCfg.ModMeterInfo model)
        {
            // This is the same statement as Add. If the column set of MeterInfo changes, both need
            // the same change, because the order of the placeholders drives the binding.
            string sql = "insert into MeterInfo ([MeterName],[RecInfoId],[CommRednyId],[RecAddress],[CommPortNoId],[BaudRateId],[ParityId],[DataBitsId],[StopBitId],[IPAddress],[RBusPort],[ModbusPort],[DelayTime],[RealDataDelay],[DefSample],[ReSendTime],[CreateTime],[ModifyTime],[MeterState],[CommTypeId],[ChNumber])"
                           + "values(@MeterName,@RecInfoId,@CommRednyId,@RecAddress,@CommPortNoId,@BaudRateId,@ParityId,@DataBitsId,@StopBitId,@IPAddress,@RBusPort,@ModbusPort,@DelayTime,@RealDataDelay,@DefSample,@ReSendTime,@CreateTime,@ModifyTime,@MeterState,@CommTypeId,@ChNumber)";
            // The entries are laid out one per line here, but the index, name and type of each one
            // are the same as in Add.
            OleDbParameter[] paraArray = new OleDbParameter[]
            {
                new OleDbParameter("@MeterName",OleDbType.VarChar,100),
                    new OleDbParameter("@RecInfoId",OleDbType.Integer,2),
                    new OleDbParameter("@CommRednyId",OleDbType.Integer,2),
                    new OleDbParameter("@RecAddress",OleDbType.Integer,2),
                    new OleDbParameter("@CommPortNoId",OleDbType.Integer,4),
                    new OleDbParameter("@BaudRateId",OleDbType.Integer,2),
                    new OleDbParameter("@ParityId",OleDbType.Integer,2),
                    new OleDbParameter("@DataBitsId",OleDbType.Integer,2),
                    new OleDbParameter("@StopBitId",OleDbType.Integer,2),
                    new OleDbParameter("@IPAddress",OleDbType.VarChar,50),
                    new OleDbParameter("@RBusPort",OleDbType.VarChar,100),
                    new OleDbParameter("@ModbusPort",OleDbType.Integer,4),
                    new OleDbParameter("@DelayTime",OleDbType.Integer,2),
                    new OleDbParameter("@RealDataDelay",OleDbType.Integer,2),
                    new OleDbParameter("@DefSample",OleDbType.Integer,4),
                    new OleDbParameter("@ReSendTime",OleDbType.Integer,2),
                    new OleDbParameter("@CreateTime",OleDbType.Date),
                    new OleDbParameter("@ModifyTime",OleDbType.Date),
                    new OleDbParameter("@MeterState",OleDbType.Integer,2),
                    new OleDbParameter("@CommTypeId",OleDbType.Integer,2),
                    new OleDbParameter("@ChNumber",OleDbType.Integer,2)
                                 
            };

            // The assignments follow the array order exactly. If two lines were swapped, each
            // value would be written into the other's column rather than raise an error, as long
            // as the types still convert.
            paraArray[0].Value = model.MeterName;
            paraArray[1].Value = model.RecInfoId;
            paraArray[2].Value = model.CommRednyId;
            paraArray[3].Value = model.RecAddress;
            paraArray[4].Value = model.CommPortNoId;
            paraArray[5].Value = model.BaudRateId;
            paraArray[6].Value = model.ParityId;
            paraArray[7].Value = model.DataBitsId;
            paraArray[8].Value = model.StopBitId;
            paraArray[9].Value = model.IPAddress;
            paraArray[10].Value = model.RBusPort;
            paraArray[11].Value = model.ModbusPort;
            paraArray[12].Value = model.DelayTime;
            paraArray[13].Value = model.RealDataDelay;
            paraArray[14].Value = model.DefSample;
            paraArray[15].Value = model.ReSendTime;
            paraArray[16].Value = model.CreateTime;
            paraArray[17].Value = model.ModifyTime;
            paraArray[18].Value = model.MeterState;
            paraArray[19].Value = model.CommTypeId;
            paraArray[20].Value = model.ChNumber;
           
            // Only a success flag comes back, so no Id lookup follows this insert.
            if (ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, paraArray)>0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(string sqlConn, Model.DB.MeterCfg.ModMeterInfo model)
        {
            // The row is found by MeterName, and the same value is written back, so this statement
            // cannot rename a meter and never touches Id. If several rows share the name, all of
            // them receive the same values.
            string sql = @"update MeterInfo set [MeterName] = @MeterName ,
[RecInfoId] = @RecInfoId ,[CommRednyId] = @CommRednyId ,[RecAddress] = @RecAddress ,
[CommPortNoId] = @CommPortNoId ,[BaudRateId] = @BaudRateId ,[ParityId] = @ParityId ,
[DataBitsId] = @DataBitsId ,[StopBitId] = @StopBitId ,[IPAddress] = @IPAddress ,[RBusPort] = @RBusPort ,
[ModbusPort] = @ModbusPort ,[DelayTime] = @DelayTime ,[RealDataDelay] = @RealDataDelay ,[DefSample] = @DefSample ,
[ReSendTime] = @ReSendTime ,[CreateTime] = @CreateTime ,[ModifyTime] = @ModifyTime ,
[MeterState] = @MeterState ,[CommTypeId]=@CommTypeId ,[ChNumber]=@ChNumber where  [MeterName] = @MeterName";
            // The array holds 22 entries: 21 for the SET list and one for the WHERE clause.
            // Because binding is positional, repeating the @MeterName name causes no clash, and
            // the last entry is the one the WHERE clause reads.
            OleDbParameter[] paraArray = new OleDbParameter[]
            {
                new OleDbParameter("@MeterName",OleDbType.VarChar,100),
                    new OleDbParameter("@RecInfoId",OleDbType.Integer,2),
                    new OleDbParameter("@CommRednyId",OleDbType.Integer,2),
                    new OleDbParameter("@RecAddress",OleDbType.Integer,2),
                    new OleDbParameter("@CommPortNoId",OleDbType.Integer,4),
                    new OleDbParameter("@BaudRateId",OleDbType.Integer,2),
                    new OleDbParameter("@ParityId",OleDbType.Integer,2),
                    new OleDbParameter("@DataBitsId",OleDbType.Integer,2),
                    new OleDbParameter("@StopBitId",OleDbType.Integer,2),
                    new OleDbParameter("@IPAddress",OleDbType.VarChar,50),
                    new OleDbParameter("@RBusPort",OleDbType.VarChar),
                    new OleDbParameter("@ModbusPort",OleDbType.Integer),
                    new OleDbParameter("@DelayTime",OleDbType.Integer,2),
                    new OleDbParameter("@RealDataDelay",OleDbType.Integer,2),
                    new OleDbParameter("@DefSample",OleDbType.Integer,4),
                    new OleDbParameter("@ReSendTime",OleDbType.Integer,2),
                    new OleDbParameter("@CreateTime",OleDbType.Date),
                    new OleDbParameter("@ModifyTime",OleDbType.Date),
                    new OleDbParameter("@MeterState",OleDbType.Integer,2),
                    new OleDbParameter("@CommTypeId",OleDbType.Integer,2),
                    new OleDbParameter("@ChNumber",OleDbType.Integer,2),
                    new OleDbParameter("@MeterName",OleDbType.VarChar,100)
                                 
            };
            
            paraArray[0].Value = model.MeterName;
            paraArray[1].Value = model.RecInfoId;
            paraArray[2].Value = model.CommRednyId;
            paraArray[3].Value = model.RecAddress;
            paraArray[4].Value = model.CommPortNoId;
            paraArray[5].Value = model.BaudRateId;
            paraArray[6].Value = model.ParityId;
            paraArray[7].Value = model.DataBitsId;
            paraArray[8].Value = model.StopBitId;
            paraArray[9].Value = model.IPAddress;
            paraArray[10].Value = model.RBusPort;
            paraArray[11].Value = model.ModbusPort;
            paraArray[12].Value = model.DelayTime;
            paraArray[13].Value = model.RealDataDelay;
            paraArray[14].Value = model.DefSample;
            paraArray[15].Value = model.ReSendTime;
            paraArray[16].Value = model.CreateTime;
            paraArray[17].Value = model.ModifyTime;
            paraArray[18].Value = model.MeterState;
            paraArray[19].Value = model.CommTypeId;
            paraArray[20].Value = model.ChNumber;           
            // Index 21 feeds the WHERE clause, so it gets the same MeterName as index 0 and the
            // update targets the row being described.
            paraArray[21].Value = model.MeterName;
            // Returns false when no row carries that name.
            if (ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, paraArray) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateBitField(string sqlConn,string fieldName,bool setValue,int id)
        {
            // A column name cannot be a parameter, so it is spliced into the SQL text after
            // surrounding spaces and outer brackets are removed; for example "[MeterState]"
            // becomes "MeterState".
            string column = (fieldName ?? "").Trim().Trim('[', ']');
            // Any character other than a letter, digit or underscore, or an empty or null name,
            // makes the method return false without running SQL.
            if (column.Length == 0 || !column.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
            {
                return false;
            }
            // The checked name is put back inside brackets, as in: update MeterInfo set
            // [MeterState] = @SetValue where [Id]=@Id.
            string sql = string.Format("update MeterInfo set [{0}] = @SetValue",column)
                            + " where [Id]=@Id";
            OleDbParameter[] paraArray = new OleDbParameter[]
            {
                new OleDbParameter("@SetValue",OleDbType.Integer,1),
               new OleDbParameter("@Id",OleDbType.Integer,4)
                                 
            };
            paraArray[0].Value = setValue;
            paraArray[1].Value = id;
            // False also results when no row has the given id, and so does a rejected name.
            if (ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, paraArray) > 0)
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
        public virtual bool Delete(string sqlConn,int id)
        {
            // Deletes only the row with that Id. An unknown Id affects no row and returns false.
            string sql = "delete from MeterInfo where [Id]=@Id";
            OleDbParameter[] paraArray = new OleDbParameter[]
            {
                new OleDbParameter("@Id",OleDbType.Integer)

            };
            paraArray[0].Value = id;
            if (ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, paraArray) > 0)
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
        public virtual ModMeterInfo GetModel(string sqlConn,string Dbname)
        {
            // The lookup is by MeterName even though the argument is called Dbname. Only the first
            // matching row is read, and null comes back when none matches.
            string sql = "select * from MeterInfo where [MeterName]=@MeterName";
            OleDbParameter[] paraArray = new OleDbParameter[]
            {
                new OleDbParameter("@MeterName",OleDbType.VarChar)

            };
            paraArray[0].Value = Dbname;

            // The using block disposes the reader even if a parse below throws.
            using (OleDbDataReader dr = ExecuteReader(sqlConn, sql, paraArray))
            {
                ModMeterInfo model = null;
                if (dr.Read())
                {
                    model = new ModMeterInfo();
                    // Each nullable column is copied only when it is not DBNull, so a null column
                    // leaves the model property at its default instead of failing to parse.
                    if (dr["Id"] != System.DBNull.Value)
                        model.Id = (int)short.Parse(dr["Id"].ToString());
                    // MeterName, and IPAddress further down, are read without a DBNull check.
                    // DBNull.ToString() returns an empty string, so a null column becomes ""
                    // rather than null.
                    model.MeterName = dr["MeterName"].ToString();
                    if (dr["RecInfoId"] != System.DBNull.Value)
                    {
                        // Values are converted through text, with ToString and then Parse. Any
                        // column read through short.Parse must hold a value from -32768 to 32767,
                        // or the call throws and no model is returned.
                        model.RecInfoId = (int)short.Parse( dr["RecInfoId"].ToString());
                    }
                    if (dr["CommRednyId"] != System.DBNull.Value)
                    {
                                            
                        model.CommRednyId = short.Parse(dr["CommRednyId"].ToString());
                    }
                    if (dr["RecAddress"] != System.DBNull.Value)
                    {
                                            
                        model.RecAddress = short.Parse(dr["RecAddress"].ToString());
                    }
                    if (dr["CommPortNoId"] != System.DBNull.Value)
                    {
                                            
                        // CommPortNoId, ModbusPort, DefSample, CommTypeId and ChNumber are parsed
                        // with int.Parse, so they accept the full 32-bit range.
                        model.CommPortNoId = int.Parse(dr["CommPortNoId"].ToString());
                    }
                    if (dr["BaudRateId"] != System.DBNull.Value)
                    {
                                            
                        model.BaudRateId = short.Parse(dr["BaudRateId"].ToString());
                    }
                    if (dr["ParityId"] != System.DBNull.Value)
                    {
                                            
                        model.ParityId = short.Parse(dr["ParityId"].ToString());
                    }
                    if (dr["DataBitsId"] != System.DBNull.Value)
                    {
                                            
                        model.DataBitsId = short.Parse(dr["DataBitsId"].ToString());
                    }
                    if (dr["StopBitId"] != System.DBNull.Value)
                    {
                        model.StopBitId = (int)short.Parse(dr["StopBitId"].ToString());
                    }
                    model.IPAddress = dr["IPAddress"].ToString();
                    if (dr["RBusPort"] != System.DBNull.Value)
                    {
                                            
                        model.RBusPort = dr["RBusPort"].ToString();
                    }
                    if (dr["ModbusPort"] != System.DBNull.Value)
                    {
                                            
                        model.ModbusPort = int.Parse(dr["ModbusPort"].ToString());
                    }
                    if (dr["DelayTime"] != System.DBNull.Value)
                    {
                                            
                        model.DelayTime = short.Parse(dr["DelayTime"].ToString());
                    }
                    if (dr["RealDataDelay"] != System.DBNull.Value)
                    {
                                            
                        model.RealDataDelay = short.Parse(dr["RealDataDelay"].ToString());
                    }
                    if (dr["DefSample"] != System.DBNull.Value)
                    {
                                            
                        model.DefSample = int.Parse(dr["DefSample"].ToString());
                    }
                    if (dr["ReSendTime"] != System.DBNull.Value)
                    {
                                            
                        model.ReSendTime = short.Parse(dr["ReSendTime"].ToString());
                    }
                    if (dr["CreateTime"] != System.DBNull.Value)
                    {
                        // CreateTime and ModifyTime are stored on the model as text, in the form
                        // produced by the value's ToString. For a date, that form follows the
                        // current culture's format.
                        model.CreateTime = (dr["CreateTime"].ToString());
                    }
                    if (dr["ModifyTime"] != System.DBNull.Value)
                    {
                        model.ModifyTime = (dr["ModifyTime"].ToString());
                    }
                    if (dr["MeterState"] != System.DBNull.Value)
                    {
                                            
                        model.MeterState = short.Parse(dr["MeterState"].ToString());
                    }
                    if (dr["CommTypeId"] != System.DBNull.Value)
                    {
                        model.CommTypeId= int.Parse( dr["CommTypeId"].ToString());
                    }
                    if (dr["ChNumber"] != System.DBNull.Value)
                    {
                        model.ChNumber = int.Parse(dr["ChNumber"].ToString());
                    }
                    
         
                }
                dr.Close();
                return model;
            }

        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Data.DataTable GetSelectList(string sqlConn, int top, string col, string @where, string orderby)
        {
            string topStr = "";
            // A negative top counts as zero, and zero means no row limit. Only a positive top,
            // such as 10, produces " top 10".
            if (top < 0)
            {
                top = 0;
            }
            if (top > 0)
            {
                topStr = " top " + top.ToString();
            }
            // A null or empty column list becomes "*".
            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            // Callers pass the bare condition and the bare sort list, and the WHERE and ORDER BY
            // keywords are added here only when text is present.
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }
           
            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

            // {3} is placed first so that TOP directly follows select. For example, top 3, col
            // "MeterName", where "MeterState=1" and orderby "Id" give: select top 3 MeterName from
            // MeterInfo where MeterState=1 order by Id.
            string strSql = string.Format("select {3} {0} from MeterInfo {1} {2}", col, where, orderby,topStr);

            // Only the first table of the returned DataSet is returned to the caller.
            DataTable dt = ExecuteDataset(sqlConn, strSql).Tables[0];

            return dt;
        }
       

        #endregion  ExtensionMethod
    }
}
