/*
 * Maps rows of the MeDataCfgMain table to and from ModMeDataCfgMain objects. Each method builds
 * its own OLE DB command and runs it through an inherited helper: ExecuteScalar, ExecuteNonQuery,
 * ExecuteReader or ExecuteDataset. Every method takes the connection string as its first argument
 * and keeps no state between calls, so the methods can be called in any order. The insert and
 * update methods bind the same twenty model properties in one fixed order. The read methods turn
 * columns back into typed properties, a DataTable or an integer key.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Model.DB.MeterCfg;
using Dal.MeterCfg;
namespace Dal.Base.MeterCfg
{
	/// <summary>
	/// MeDataCfgMain数据库基础操作类。
	/// </summary>
	public abstract class DalMeDataCfgMain : MeterCfgBase
	{
        /// <summary>
        /// Leaves the connection choice to the base class's parameterless constructor.
        /// </summary>
        public DalMeDataCfgMain()
        {

        }
        /// <summary>
        /// Hands eSqlConnType straight to the base constructor; this class stores nothing of its
        /// own.
        /// </summary>
        public DalMeDataCfgMain(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {

        }
		/// <summary>
		/// Builds a new object of the concrete Dal.MeterCfg class on every call, so no instance is
		/// shared or cached between callers. The return type is that derived class, so callers
		/// reach its overrides of the virtual methods below.
		/// </summary>
		public static Dal.MeterCfg.DalMeDataCfgMain Instance()
		{
            return new Dal.MeterCfg.DalMeDataCfgMain();
		}
		#region 基本方法 生成类文件
        /// <summary>
        /// 增加一条记录. 返回创建的主键
        /// </summary>
        public virtual int Add(string sqlConn,ModMeDataCfgMain model){
            //创建行
            string Sql="insert into MeDataCfgMain ([Desc],[IntervalTime],[IntervalTimeTypeId],[DataFormId],[HisDataLenId],[PrintComPortId],[CodeFormId],[NumAI],[NumAO],[NumDI],[NumDO],[NumContr],[NumMath],[CollectCycle],[RefCycle],[ScreenPro],[CodeForm],[CreateTime],[ModifyTime],[MeterState])values(@Desc,@IntervalTime,@IntervalTimeTypeId,@DataFormId,@HisDataLenId,@PrintComPortId,@CodeFormId,@NumAI,@NumAO,@NumDI,@NumDO,@NumContr,@NumMath,@CollectCycle,@RefCycle,@ScreenPro,@CodeForm,@CreateTime,@ModifyTime,@MeterState)";
            // For text commands OLE DB binds parameters by position, not by name. This array must
            // therefore list the parameters in the same order as their placeholders in the insert
            // statement above. The declared types and sizes (VarChar of 200 for Desc, two-byte
            // SmallInt for most counts) shape the values sent to the column.
            OleDbParameter[] Parameter ={
new OleDbParameter("@Desc",OleDbType.VarChar,200),
new OleDbParameter("@IntervalTime",OleDbType.Integer,4),
new OleDbParameter("@IntervalTimeTypeId",OleDbType.Integer,4),
new OleDbParameter("@DataFormId",OleDbType.SmallInt,2),
new OleDbParameter("@HisDataLenId",OleDbType.SmallInt,2),
new OleDbParameter("@PrintComPortId",OleDbType.SmallInt,2),
new OleDbParameter("@CodeFormId",OleDbType.SmallInt,2),
new OleDbParameter("@NumAI",OleDbType.SmallInt,2),
new OleDbParameter("@NumAO",OleDbType.SmallInt,2),
new OleDbParameter("@NumDI",OleDbType.SmallInt,2),
new OleDbParameter("@NumDO",OleDbType.SmallInt,2),
new OleDbParameter("@NumContr",OleDbType.SmallInt,2),
new OleDbParameter("@NumMath",OleDbType.SmallInt,2),
new OleDbParameter("@CollectCycle",OleDbType.SmallInt,2),
new OleDbParameter("@RefCycle",OleDbType.Integer,4),
new OleDbParameter("@ScreenPro",OleDbType.SmallInt,2),
new OleDbParameter("@CodeForm",OleDbType.SmallInt,2),
new OleDbParameter("@CreateTime",OleDbType.Date),
new OleDbParameter("@ModifyTime",OleDbType.Date),
new OleDbParameter("@MeterState",OleDbType.SmallInt,2)};
            // Indexes 0 to 19 follow the array order above. A new column has to be added to the
            // SQL text, the parameter array and these assignments, all at the same position, or
            // values land in the wrong columns.
            Parameter[0].Value = model.Desc;
            Parameter[1].Value = model.IntervalTime;
            Parameter[2].Value = model.IntervalTimeTypeId;
            Parameter[3].Value = model.DataFormId;
            Parameter[4].Value = model.HisDataLenId;
            Parameter[5].Value = model.PrintComPortId;
            Parameter[6].Value = model.CodeFormId;
            Parameter[7].Value = model.NumAI;
            Parameter[8].Value = model.NumAO;
            Parameter[9].Value = model.NumDI;
            Parameter[10].Value = model.NumDO;
            Parameter[11].Value = model.NumContr;
            Parameter[12].Value = model.NumMath;
            Parameter[13].Value = model.CollectCycle;
            Parameter[14].Value = model.RefCycle;
            Parameter[15].Value = model.ScreenPro;
            Parameter[16].Value = model.CodeForm;
            Parameter[17].Value = model.CreateTime;
            Parameter[18].Value = model.ModifyTime;
            Parameter[19].Value = model.MeterState;
            // A null result from ExecuteScalar gives 0. Any other result is turned into a string
            // and parsed as an int, so a result of 17 becomes "17" and then 17, and a non-numeric
            // result throws FormatException.
            object oId = ExecuteScalar(sqlConn, Sql, DB.ReadAndWrite, Parameter);
            if (oId == null)
            {
                return 0;
            }
            else
            {
                 return int.Parse(oId.ToString());
            }
        }
        /// <summary>
        /// 增加一条记录. 不返回创建的主键
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn,ModMeDataCfgMain model)
        {
            //创建行
            string Sql="insert into MeDataCfgMain ([Desc],[IntervalTime],[IntervalTimeTypeId],[DataFormId],[HisDataLenId],[PrintComPortId],[CodeFormId],[NumAI],[NumAO],[NumDI],[NumDO],[NumContr],[NumMath],[CollectCycle],[RefCycle],[ScreenPro],[CodeForm],[CreateTime],[ModifyTime],[MeterState])values(@Desc,@IntervalTime,@IntervalTimeTypeId,@DataFormId,@HisDataLenId,@PrintComPortId,@CodeFormId,@NumAI,@NumAO,@NumDI,@NumDO,@NumContr,@NumMath,@CollectCycle,@RefCycle,@ScreenPro,@CodeForm,@CreateTime,@ModifyTime,@MeterState)";
            // Uses the same statement and positional binding as Add. Only the way the outcome is
            // reported differs: an affected-row count instead of a scalar.
            OleDbParameter[] Parameter ={
new OleDbParameter("@Desc",OleDbType.VarChar,200),
new OleDbParameter("@IntervalTime",OleDbType.Integer,4),
new OleDbParameter("@IntervalTimeTypeId",OleDbType.Integer,4),
new OleDbParameter("@DataFormId",OleDbType.SmallInt,2),
new OleDbParameter("@HisDataLenId",OleDbType.SmallInt,2),
new OleDbParameter("@PrintComPortId",OleDbType.SmallInt,2),
new OleDbParameter("@CodeFormId",OleDbType.SmallInt,2),
new OleDbParameter("@NumAI",OleDbType.SmallInt,2),
new OleDbParameter("@NumAO",OleDbType.SmallInt,2),
new OleDbParameter("@NumDI",OleDbType.SmallInt,2),
new OleDbParameter("@NumDO",OleDbType.SmallInt,2),
new OleDbParameter("@NumContr",OleDbType.SmallInt,2),
new OleDbParameter("@NumMath",OleDbType.SmallInt,2),
new OleDbParameter("@CollectCycle",OleDbType.SmallInt,2),
new OleDbParameter("@RefCycle",OleDbType.Integer,4),
new OleDbParameter("@ScreenPro",OleDbType.SmallInt,2),
new OleDbParameter("@CodeForm",OleDbType.SmallInt,2),
new OleDbParameter("@CreateTime",OleDbType.Date),
new OleDbParameter("@ModifyTime",OleDbType.Date),
new OleDbParameter("@MeterState",OleDbType.SmallInt,2)};
            Parameter[0].Value = model.Desc;
            Parameter[1].Value = model.IntervalTime;
            Parameter[2].Value = model.IntervalTimeTypeId;
            Parameter[3].Value = model.DataFormId;
            Parameter[4].Value = model.HisDataLenId;
            Parameter[5].Value = model.PrintComPortId;
            Parameter[6].Value = model.CodeFormId;
            Parameter[7].Value = model.NumAI;
            Parameter[8].Value = model.NumAO;
            Parameter[9].Value = model.NumDI;
            Parameter[10].Value = model.NumDO;
            Parameter[11].Value = model.NumContr;
            Parameter[12].Value = model.NumMath;
            Parameter[13].Value = model.CollectCycle;
            Parameter[14].Value = model.RefCycle;
            Parameter[15].Value = model.ScreenPro;
            Parameter[16].Value = model.CodeForm;
            Parameter[17].Value = model.CreateTime;
            Parameter[18].Value = model.ModifyTime;
            Parameter[19].Value = model.MeterState;
            // Any positive affected-row count gives true; a count of zero gives false rather than
            // an exception.
            if (ExecuteNonQuery(sqlConn, Sql, DB.ReadAndWrite, Parameter) > 0)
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
        public virtual bool Update(string sqlConn, ModMeDataCfgMain model)
        {
            // Overwrites all twenty data columns, including CreateTime. A caller that wants to
            // keep the stored creation time must load it into the model first, as GetModel does.
            // Rows are matched by Id.
            string Sql="update MeDataCfgMain set [Desc] = @Desc ,[IntervalTime] = @IntervalTime ,[IntervalTimeTypeId] = @IntervalTimeTypeId ,[DataFormId] = @DataFormId ,[HisDataLenId] = @HisDataLenId ,[PrintComPortId] = @PrintComPortId ,[CodeFormId] = @CodeFormId ,[NumAI] = @NumAI ,[NumAO] = @NumAO ,[NumDI] = @NumDI ,[NumDO] = @NumDO ,[NumContr] = @NumContr ,[NumMath] = @NumMath ,[CollectCycle] = @CollectCycle ,[RefCycle] = @RefCycle ,[ScreenPro] = @ScreenPro ,[CodeForm] = @CodeForm ,[CreateTime] = @CreateTime ,[ModifyTime] = @ModifyTime ,[MeterState] = @MeterState  where [Id]=@Id";
            // @Id comes last because its placeholder is the last one in the statement, in the
            // where clause; positional binding needs that order.
            OleDbParameter[] Parameter ={
new OleDbParameter("@Desc",OleDbType.VarChar,200),
new OleDbParameter("@IntervalTime",OleDbType.Integer,4),
new OleDbParameter("@IntervalTimeTypeId",OleDbType.Integer,4),
new OleDbParameter("@DataFormId",OleDbType.SmallInt,2),
new OleDbParameter("@HisDataLenId",OleDbType.SmallInt,2),
new OleDbParameter("@PrintComPortId",OleDbType.SmallInt,2),
new OleDbParameter("@CodeFormId",OleDbType.SmallInt,2),
new OleDbParameter("@NumAI",OleDbType.SmallInt,2),
new OleDbParameter("@NumAO",OleDbType.SmallInt,2),
new OleDbParameter("@NumDI",OleDbType.SmallInt,2),
new OleDbParameter("@NumDO",OleDbType.SmallInt,2),
new OleDbParameter("@NumContr",OleDbType.SmallInt,2),
new OleDbParameter("@NumMath",OleDbType.SmallInt,2),
new OleDbParameter("@CollectCycle",OleDbType.SmallInt,2),
new OleDbParameter("@RefCycle",OleDbType.Integer,4),
new OleDbParameter("@ScreenPro",OleDbType.SmallInt,2),
new OleDbParameter("@CodeForm",OleDbType.SmallInt,2),
new OleDbParameter("@CreateTime",OleDbType.Date),
new OleDbParameter("@ModifyTime",OleDbType.Date),
new OleDbParameter("@MeterState",OleDbType.SmallInt,2),
new OleDbParameter("@Id",OleDbType.SmallInt,2)};
            Parameter[0].Value = model.Desc;
            Parameter[1].Value = model.IntervalTime;
            Parameter[2].Value = model.IntervalTimeTypeId;
            Parameter[3].Value = model.DataFormId;
            Parameter[4].Value = model.HisDataLenId;
            Parameter[5].Value = model.PrintComPortId;
            Parameter[6].Value = model.CodeFormId;
            Parameter[7].Value = model.NumAI;
            Parameter[8].Value = model.NumAO;
            Parameter[9].Value = model.NumDI;
            Parameter[10].Value = model.NumDO;
            Parameter[11].Value = model.NumContr;
            Parameter[12].Value = model.NumMath;
            Parameter[13].Value = model.CollectCycle;
            Parameter[14].Value = model.RefCycle;
            Parameter[15].Value = model.ScreenPro;
            Parameter[16].Value = model.CodeForm;
            Parameter[17].Value = model.CreateTime;
            Parameter[18].Value = model.ModifyTime;
            Parameter[19].Value = model.MeterState;
            // The key goes into the final slot, matching the where clause.
            Parameter[20].Value = model.Id;
            // Returns false when no row has this Id, so a missing record is reported through the
            // return value, not an exception.
            if (ExecuteNonQuery(sqlConn, Sql, DB.ReadAndWrite, Parameter) > 0)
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
        public virtual bool UpdateByDesc(string sqlConn, ModMeDataCfgMain model)
        {
            // Same column list as Update, but rows are selected by their Desc value instead of Id.
            // Every row whose Desc equals the value is rewritten, and the method still returns
            // true when more than one row matched.
            string Sql="update MeDataCfgMain set [Desc] = @Desc ,[IntervalTime] = @IntervalTime ,[IntervalTimeTypeId] = @IntervalTimeTypeId ,[DataFormId] = @DataFormId ,[HisDataLenId] = @HisDataLenId ,[PrintComPortId] = @PrintComPortId ,[CodeFormId] = @CodeFormId ,[NumAI] = @NumAI ,[NumAO] = @NumAO ,[NumDI] = @NumDI ,[NumDO] = @NumDO ,[NumContr] = @NumContr ,[NumMath] = @NumMath ,[CollectCycle] = @CollectCycle ,[RefCycle] = @RefCycle ,[ScreenPro] = @ScreenPro ,[CodeForm] = @CodeForm ,[CreateTime] = @CreateTime ,[ModifyTime] = @ModifyTime ,[MeterState] = @MeterState  where [Desc]=@WhereDesc";
            // @WhereDesc is declared as VarWChar with no size, unlike @Desc above it; it fills
            // only the where clause.
            OleDbParameter[] Parameter ={
new OleDbParameter("@Desc",OleDbType.VarChar,200),
new OleDbParameter("@IntervalTime",OleDbType.Integer,4),
new OleDbParameter("@IntervalTimeTypeId",OleDbType.Integer,4),
new OleDbParameter("@DataFormId",OleDbType.SmallInt,2),
new OleDbParameter("@HisDataLenId",OleDbType.SmallInt,2),
new OleDbParameter("@PrintComPortId",OleDbType.SmallInt,2),
new OleDbParameter("@CodeFormId",OleDbType.SmallInt,2),
new OleDbParameter("@NumAI",OleDbType.SmallInt,2),
new OleDbParameter("@NumAO",OleDbType.SmallInt,2),
new OleDbParameter("@NumDI",OleDbType.SmallInt,2),
new OleDbParameter("@NumDO",OleDbType.SmallInt,2),
new OleDbParameter("@NumContr",OleDbType.SmallInt,2),
new OleDbParameter("@NumMath",OleDbType.SmallInt,2),
new OleDbParameter("@CollectCycle",OleDbType.SmallInt,2),
new OleDbParameter("@RefCycle",OleDbType.Integer,4),
new OleDbParameter("@ScreenPro",OleDbType.SmallInt,2),
new OleDbParameter("@CodeForm",OleDbType.SmallInt,2),
new OleDbParameter("@CreateTime",OleDbType.Date),
new OleDbParameter("@ModifyTime",OleDbType.Date),
new OleDbParameter("@MeterState",OleDbType.SmallInt,2),
new OleDbParameter("@WhereDesc",OleDbType.VarWChar)};
            Parameter[0].Value = model.Desc;
            Parameter[1].Value = model.IntervalTime;
            Parameter[2].Value = model.IntervalTimeTypeId;
            Parameter[3].Value = model.DataFormId;
            Parameter[4].Value = model.HisDataLenId;
            Parameter[5].Value = model.PrintComPortId;
            Parameter[6].Value = model.CodeFormId;
            Parameter[7].Value = model.NumAI;
            Parameter[8].Value = model.NumAO;
            Parameter[9].Value = model.NumDI;
            Parameter[10].Value = model.NumDO;
            Parameter[11].Value = model.NumContr;
            Parameter[12].Value = model.NumMath;
            Parameter[13].Value = model.CollectCycle;
            Parameter[14].Value = model.RefCycle;
            Parameter[15].Value = model.ScreenPro;
            Parameter[16].Value = model.CodeForm;
            Parameter[17].Value = model.CreateTime;
            Parameter[18].Value = model.ModifyTime;
            Parameter[19].Value = model.MeterState;
            // The where value is the same Desc that is written into the row. A null Desc is
            // replaced with an empty string, so such a call matches rows holding an empty string
            // and never rows whose Desc is NULL.
            Parameter[20].Value = model.Desc ?? "";
            if (ExecuteNonQuery(sqlConn, Sql, DB.ReadAndWrite, Parameter) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条记录中某个字段的布尔值
        /// </summary>
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // A column name cannot be a parameter, so fieldName is put into the statement text
            // exactly as the caller gives it, including any brackets. Only the value and the key
            // travel as parameters.
            string Sql = string.Format("update MeDataCfgMain set {0} = @SetValue where [Id]=@Id", fieldName);
            // The value parameter is declared as Integer with size 1, although the method takes a
            // bool.
            OleDbParameter[] Parameter ={
                                            new OleDbParameter("@SetValue",OleDbType.Integer,1),
                                            new OleDbParameter("@Id",OleDbType.Integer,4)
                                        };
            // The bool is assigned as it is; the provider converts it to the declared Integer type
            // when the command runs.
            Parameter[0].Value = setValue;
            Parameter[1].Value = id;
            // True only when a row with the given id exists and was written.
            if (ExecuteNonQuery(sqlConn, Sql, DB.ReadAndWrite, Parameter) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        ///<summary>
        /// 删除一条记录
        ///</summary>
        public virtual bool Delete(string sqlConn, int id)
        {
            // Removes by primary key alone; no dependent rows are touched here.
            string Sql="delete from MeDataCfgMain where [Id]=@Id";
            OleDbParameter[] Parameter ={
                    new OleDbParameter("@Id",OleDbType.Integer)};
            Parameter[0].Value = id;
            // An id that matches nothing gives false.
            if (ExecuteNonQuery(sqlConn, Sql, DB.ReadAndWrite, Parameter) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 得到一个实体对象 根据字段的返回值
        /// </summary>
        public virtual ModMeDataCfgMain GetModel(string sqlConn, int id)
        {
            // Selecting every column lets the reader below fetch each field by name, so column
            // order in the table does not matter here.
            string Sql = "", SelectCol = "*";
            Sql = "select " + SelectCol + " from MeDataCfgMain where [Id]=@Id";
            OleDbParameter[] Parameter ={
                    new OleDbParameter("@Id",OleDbType.Integer)};
            Parameter[0].Value = id;
            // The using block disposes the reader even when one of the parse calls below throws.
            using (OleDbDataReader reader = ExecuteReader(sqlConn, Sql, Parameter))
            {
                // Stays null when no row has the id, so callers must check for null before using
                // the result.
                ModMeDataCfgMain model = null;
                // Only the first row is read; a second row with the same id would be ignored.
                if (reader.Read())
                {
                    model = new ModMeDataCfgMain();
                    // Each column is checked for DBNull before it is parsed. A NULL column leaves
                    // that property at whatever value a new ModMeDataCfgMain holds.
                    if (!(reader["Id"] == System.DBNull.Value))
                    {
                        // The value is turned into a string and parsed as a short, so a stored
                        // value outside -32768 to 32767 throws OverflowException.
                        model.Id = short.Parse(reader["Id"].ToString());
                    }
                    // Desc is the one column copied without a DBNull check; its string form is
                    // stored as it is.
                    model.Desc = reader["Desc"].ToString();
                    if (!(reader["IntervalTime"] == System.DBNull.Value))
                    {
                        // IntervalTime and IntervalTimeTypeId are parsed as int, matching the
                        // Integer parameters used when writing them.
                        model.IntervalTime = int.Parse(reader["IntervalTime"].ToString());
                    }
                    if (!(reader["IntervalTimeTypeId"] == System.DBNull.Value))
                    {
                        model.IntervalTimeTypeId = int.Parse(reader["IntervalTimeTypeId"].ToString());
                    }
                    if (!(reader["DataFormId"] == System.DBNull.Value))
                    {
                        model.DataFormId = short.Parse(reader["DataFormId"].ToString());
                    }
                    if (!(reader["HisDataLenId"] == System.DBNull.Value))
                    {
                        model.HisDataLenId = short.Parse(reader["HisDataLenId"].ToString());
                    }
                    if (!(reader["PrintComPortId"] == System.DBNull.Value))
                    {
                        model.PrintComPortId = short.Parse(reader["PrintComPortId"].ToString());
                    }
                    if (!(reader["CodeFormId"] == System.DBNull.Value))
                    {
                        model.CodeFormId = short.Parse(reader["CodeFormId"].ToString());
                    }
                    if (!(reader["NumAI"] == System.DBNull.Value))
                    {
                        model.NumAI = short.Parse(reader["NumAI"].ToString());
                    }
                    if (!(reader["NumAO"] == System.DBNull.Value))
                    {
                        model.NumAO = short.Parse(reader["NumAO"].ToString());
                    }
                    if (!(reader["NumDI"] == System.DBNull.Value))
                    {
                        model.NumDI = short.Parse(reader["NumDI"].ToString());
                    }
                    if (!(reader["NumDO"] == System.DBNull.Value))
                    {
                        model.NumDO = short.Parse(reader["NumDO"].ToString());
                    }
                    if (!(reader["NumContr"] == System.DBNull.Value))
                    {
                        model.NumContr = short.Parse(reader["NumContr"].ToString());
                    }
                    if (!(reader["NumMath"] == System.DBNull.Value))
                    {
                        model.NumMath = short.Parse(reader["NumMath"].ToString());
                    }
                    if (!(reader["CollectCycle"] == System.DBNull.Value))
                    {
                        model.CollectCycle = short.Parse(reader["CollectCycle"].ToString());
                    }
                    if (!(reader["RefCycle"] == System.DBNull.Value))
                    {
                        // RefCycle is the other int column; the neighbouring counts and ids are
                        // all parsed as short.
                        model.RefCycle = int.Parse(reader["RefCycle"].ToString());
                    }
                    if (!(reader["ScreenPro"] == System.DBNull.Value))
                    {
                        model.ScreenPro = short.Parse(reader["ScreenPro"].ToString());
                    }
                    if (!(reader["CodeForm"] == System.DBNull.Value))
                    {
                        model.CodeForm = short.Parse(reader["CodeForm"].ToString());
                    }
                    if (!(reader["CreateTime"] == System.DBNull.Value))
                    {
                        // The date goes through ToString and then DateTime.Parse, so both steps
                        // use the current culture's date format.
                        model.CreateTime = DateTime.Parse(reader["CreateTime"].ToString());
                    }
                    if (!(reader["ModifyTime"] == System.DBNull.Value))
                    {
                        model.ModifyTime = DateTime.Parse(reader["ModifyTime"].ToString());
                    }
                    if (!(reader["MeterState"] == System.DBNull.Value))
                    {
                        model.MeterState = short.Parse(reader["MeterState"].ToString());
                    }
                }
                // Closes before returning; the using block then disposes the reader as well.
                reader.Close();
                return model;
            }
        }
        /// <summary>
        /// 获取符合条件的合法记录
        /// </summary>
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            // A negative top is clamped to 0, and 0 means no top clause, so every matching row is
            // returned.
            string StrTop = "";
            if (top < 0)
            {
                top = 0;
            }
            if (top > 0)
            {
                StrTop = " top " + top.ToString();
            }
            // An empty or null column list falls back to selecting every column.
            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            // where and orderby come without their keywords; the keywords are added here only when
            // text was given.
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }
            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }
            // The placeholder order is deliberate: {3} is the top clause, so it comes right after
            // select. For example, top 5, an empty col, where "NumAI>0" and orderby "Id" give
            // "select  top 5 * from MeDataCfgMain  where NumAI>0  order by Id".
            string Sql = string.Format("select {3} {0} from MeDataCfgMain {1} {2}",
                                col, where, orderby, StrTop);
            // Only the first table of the returned DataSet is kept, since the statement produces
            // one result set.
            DataTable dt = ExecuteDataset(sqlConn, Sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 根据模型获取其记录ID
        /// </summary>
        public int GetID(string sqlConn, ModMeDataCfgMain model)
        {
            // Looks the key up by Desc, so it only finds a row whose Desc matches the model
            // exactly.
            string Sql = "select ID from MeDataCfgMain where [Desc]=@Desc";
            OleDbParameter[] Parameter ={
                    new OleDbParameter("@Desc",OleDbType.VarWChar)};
            // A null Desc is sent as an empty string, the same rule UpdateByDesc uses.
            Parameter[0].Value = model.Desc ?? "";
            object objId = ExecuteScalar(sqlConn, Sql, DB.ReadAndWrite, Parameter);
            // Both a null result and DBNull give 0, so callers can read 0 as "no matching record".
            if (objId == null || objId == System.DBNull.Value)
            {
                return 0;
            }
            // Any other result is turned into a string and parsed as an int.
            return int.Parse(objId.ToString());
        }
		#endregion
    }
}
