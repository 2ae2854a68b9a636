/*
 * Stores, changes, deletes and reads rows of the MeDataCfgDtl table, where each row has its own Id
 * and belongs to a group through MeDataCfgId. Each method takes a connection string, builds its
 * SQL text with OleDb parameters, and runs it through the ExecuteNonQuery, ExecuteScalar,
 * ExecuteDataset or ExecuteReader helpers called on this object. The class holds no state of its
 * own between calls, so any instance can serve any connection. Writes report success as "at least
 * one row affected". Add also reads back the largest Id right after its insert.
 */
using System;
using System.Data;
using System.Data.OleDb;

using Model.DB;
using Model.DB.MeterCfg;
using System.Data.SqlClient;

namespace Dal.Base.MeterCfg
{
	/// <summary>
	/// MeDataCfgDtl
	/// </summary>
	public abstract class DalMeDataCfgDtl : MeterCfgBase
	{
		public DalMeDataCfgDtl() : base() { }

		/// <summary>
		/// Passes the connection type straight to MeterCfgBase; the parameterless constructor
		/// leaves that choice to the base default.
		/// </summary>
		public DalMeDataCfgDtl(ESqlConnType eSqlConnType) : base(eSqlConnType) { }

		  		/// <summary>
		  		/// Builds a new Dal.MeterCfg.DalMeDataCfgDtl on every call; nothing is cached, so
		  		/// two calls never share an object.
		  		/// </summary>
		  		public static Dal.MeterCfg.DalMeDataCfgDtl Instance()
		{
			return  new Dal.MeterCfg.DalMeDataCfgDtl();
		}

		#region  BasicMethod

		///<summary>
		/// 增加一条数据
		///</summary>
		public virtual int  Add(string sqlConn, Model.DB.MeterCfg.ModMeDataCfgDtl model)
		{			
			// Id is left out of the column list, so the database must assign it. That generated
			// value is what the Max(Id) query below reads back.
			string sql = "insert into MeDataCfgDtl (";
			sql += "[MeDataCfgId],[HisChlNum],[RlyChlName],[Tag],[Decimals],[AISample],[Unit],[ChlRangeL],[ChlRangeH],[ChlDesc],[ChlUserInfo],[ChlColor],[ChlDescNO],[ChlDescOFF],[ChlType],[Check])";
			sql += "values(";
			sql += "@MeDataCfgId,@HisChlNum,@RlyChlName,@Tag,@Decimals,@AISample,@Unit,@ChlRangeL,@ChlRangeH,@ChlDesc,@ChlUserInfo,@ChlColor,@ChlDescNO,@ChlDescOFF,@ChlType,@Check)";
			// OleDb binds parameters by position, not by name, so this array must follow the
			// placeholder order in the VALUES list exactly. The Value lines below fill it by index
			// 0 to 15 in the same order.
			OleDbParameter[]  parameters = {
					new OleDbParameter("@MeDataCfgId", OleDbType.Integer),
					new OleDbParameter("@HisChlNum", OleDbType.SmallInt,2),
					new OleDbParameter("@RlyChlName", OleDbType.VarChar,50),
					new OleDbParameter("@Tag", OleDbType.VarChar,100),
					new OleDbParameter("@Decimals", OleDbType.SmallInt,2),
					new OleDbParameter("@AISample", OleDbType.Integer,4),
					new OleDbParameter("@Unit", OleDbType.VarChar,50),
					new OleDbParameter("@ChlRangeL", OleDbType.Double),
					new OleDbParameter("@ChlRangeH", OleDbType.Double),
					new OleDbParameter("@ChlDesc", OleDbType.VarChar,100),
					new OleDbParameter("@ChlUserInfo", OleDbType.VarChar,100),
					new OleDbParameter("@ChlColor", OleDbType.VarChar,50),
					new OleDbParameter("@ChlDescNO", OleDbType.VarChar,50),
					new OleDbParameter("@ChlDescOFF", OleDbType.VarChar,50),
					new OleDbParameter("@ChlType", OleDbType.Integer,4),
					new OleDbParameter("@Check", OleDbType.SmallInt,2)};

			parameters[0].Value = model.MeDataCfgId;
			parameters[1].Value = model.HisChlNum;
			parameters[2].Value = model.RlyChlName;
			parameters[3].Value = model.Tag;
			parameters[4].Value = model.Decimals;
			parameters[5].Value = model.AISample;
			parameters[6].Value = model.Unit;
			parameters[7].Value = model.ChlRangeL;
			parameters[8].Value = model.ChlRangeH;
			parameters[9].Value = model.ChlDesc;
			parameters[10].Value = model.ChlUserInfo;
			parameters[11].Value = model.ChlColor;
			parameters[12].Value = model.ChlDescNO;
			parameters[13].Value = model.ChlDescOFF;
			parameters[14].Value = model.ChlType;
			parameters[15].Value = model.Check;
			
			// There are three outcomes: the new largest Id when the insert touched a row, -1 if
			// the Max query returns no row, and 0 when the insert affected nothing.
			if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parameters) > 0)
			{
				// The value is the highest Id in the whole table, read on a separate command after
				// the insert, not an Id returned by the insert itself.
				DataTable dtRes = this.ExecuteDataset(sqlConn, "select Max(Id) from MeDataCfgDtl").Tables[0];
				if (dtRes.Rows.Count > 0)
					return int.Parse(dtRes.Rows[0][0].ToString());
				else
					return -1;
			}
			else
			{
				return 0;
			}
		}

		///<summary>
		/// 增加一条数据
		///</summary>
        public virtual bool AddNoReturn(string sqlConn, Model.DB.MeterCfg.ModMeDataCfgDtl model)
        {
            // Runs the same insert as Add but skips the Max(Id) read. It returns true when at
            // least one row was inserted.
            string sql = "insert into MeDataCfgDtl (";
            sql += "[MeDataCfgId],[HisChlNum],[RlyChlName],[Tag],[Decimals],[AISample],[Unit],[ChlRangeL],[ChlRangeH],[ChlDesc],[ChlUserInfo],[ChlColor],[ChlDescNO],[ChlDescOFF],[ChlType],[Check])";
            sql += "values(";
            sql += "@MeDataCfgId,@HisChlNum,@RlyChlName,@Tag,@Decimals,@AISample,@Unit,@ChlRangeL,@ChlRangeH,@ChlDesc,@ChlUserInfo,@ChlColor,@ChlDescNO,@ChlDescOFF,@ChlType,@Check)";
            OleDbParameter[] parameters = {
					new OleDbParameter("@MeDataCfgId", OleDbType.Integer),
					new OleDbParameter("@HisChlNum", OleDbType.SmallInt,2),
					new OleDbParameter("@RlyChlName", OleDbType.VarChar,50),
					new OleDbParameter("@Tag", OleDbType.VarChar,100),
					new OleDbParameter("@Decimals", OleDbType.SmallInt,2),
					new OleDbParameter("@AISample", OleDbType.Integer,4),
					new OleDbParameter("@Unit", OleDbType.VarChar,50),
					new OleDbParameter("@ChlRangeL", OleDbType.Double),
					new OleDbParameter("@ChlRangeH", OleDbType.Double),
					new OleDbParameter("@ChlDesc", OleDbType.VarChar,100),
					new OleDbParameter("@ChlUserInfo", OleDbType.VarChar,100),
					new OleDbParameter("@ChlColor", OleDbType.VarChar,50),
					new OleDbParameter("@ChlDescNO", OleDbType.VarChar,50),
					new OleDbParameter("@ChlDescOFF", OleDbType.VarChar,50),
					new OleDbParameter("@ChlType", OleDbType.Integer,4),
					new OleDbParameter("@Check", OleDbType.SmallInt,2)};

            parameters[0].Value = model.MeDataCfgId;
            parameters[1].Value = model.HisChlNum;
            parameters[2].Value = model.RlyChlName;
            parameters[3].Value = model.Tag;
            parameters[4].Value = model.Decimals;
            parameters[5].Value = model.AISample;
            parameters[6].Value = model.Unit;
            parameters[7].Value = model.ChlRangeL;
            parameters[8].Value = model.ChlRangeH;
            parameters[9].Value = model.ChlDesc;
            parameters[10].Value = model.ChlUserInfo;
            parameters[11].Value = model.ChlColor;
            parameters[12].Value = model.ChlDescNO;
            parameters[13].Value = model.ChlDescOFF;
            parameters[14].Value = model.ChlType;
            parameters[15].Value = model.Check;

            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;

            }
            else
            {
                return false;
            }
        }

        ///<summary>
        /// 修改一条数据
        ///</summary>
        public virtual bool Update(string sqlConn, Model.DB.MeterCfg.ModMeDataCfgDtl model)
        {
            // Rows are matched on both Id and MeDataCfgId. For example, model.Id=7 with
            // model.MeDataCfgId=3 only updates row 7 if it still belongs to group 3, and
            // MeDataCfgId itself is never changed.
            string sql = "update MeDataCfgDtl set ";
            sql += "[HisChlNum] = @HisChlNum ,[RlyChlName] = @RlyChlName ,[Tag] = @Tag ,[Decimals] = @Decimals, [AISample] = @AISample ,[Unit] = @Unit ,[ChlRangeL] = @ChlRangeL ,[ChlRangeH] = @ChlRangeH ,[ChlDesc] = @ChlDesc ,[ChlUserInfo] = @ChlUserInfo ,[ChlColor] = @ChlColor ,[ChlDescNO] = @ChlDescNO, [ChlDescOFF] = @ChlDescOFF, [ChlType] = @ChlType, [Check] = @Check  where [Id]=@Id and [MeDataCfgId]=@MeDataCfgId";
            // The order is positional: 15 SET values first, then @Id, then @MeDataCfgId, mirroring
            // the order of the placeholders in the SQL text above.
            OleDbParameter[] parameters = {
					new OleDbParameter("@HisChlNum", OleDbType.SmallInt,2),
					new OleDbParameter("@RlyChlName", OleDbType.VarChar,50),
					new OleDbParameter("@Tag", OleDbType.VarChar,100),
					new OleDbParameter("@Decimals", OleDbType.SmallInt,2),
					new OleDbParameter("@AISample", OleDbType.Integer,4),
					new OleDbParameter("@Unit", OleDbType.VarChar,50),
					new OleDbParameter("@ChlRangeL", OleDbType.Double),
					new OleDbParameter("@ChlRangeH", OleDbType.Double),
					new OleDbParameter("@ChlDesc", OleDbType.VarChar,100),
					new OleDbParameter("@ChlUserInfo", OleDbType.VarChar,100),
					new OleDbParameter("@ChlColor", OleDbType.VarChar,50),
                    new OleDbParameter("@ChlDescNO", OleDbType.VarChar, 50),
                    new OleDbParameter("@ChlDescOFF", OleDbType.VarChar, 50),
                    new OleDbParameter("@ChlType", OleDbType.Integer, 4),
                    new OleDbParameter("@Check", OleDbType.SmallInt, 2),
					new OleDbParameter("@Id", OleDbType.Integer,4),
					new OleDbParameter("@MeDataCfgId", OleDbType.Integer,4)};

            parameters[0].Value = model.HisChlNum;
            parameters[1].Value = model.RlyChlName;
            parameters[2].Value = model.Tag;
            parameters[3].Value = model.Decimals;
            parameters[4].Value = model.AISample;
            parameters[5].Value = model.Unit;
            parameters[6].Value = model.ChlRangeL;
            parameters[7].Value = model.ChlRangeH;
            parameters[8].Value = model.ChlDesc;
            parameters[9].Value = model.ChlUserInfo;
            parameters[10].Value = model.ChlColor;
            parameters[11].Value = model.ChlDescNO;
            parameters[12].Value = model.ChlDescOFF;
            parameters[13].Value = model.ChlType;
            parameters[14].Value = model.Check;
            parameters[15].Value = model.Id;
            parameters[16].Value = model.MeDataCfgId;

            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获得区间点数
        /// </summary>
        /// <param name="viewMod"></param>
        /// <returns></returns>
        public virtual int GetCfgNumber(ViewMeDataMain viewMod)
        {
            // Counts the rows of one group: the id passed is MeDataCfgMainId from the view model,
            // matched against the MeDataCfgId column.
            string sql = "select count(id) from MeDataCfgDtl where MeDataCfgId=@MeDataCfgId";

            OleDbParameter[] parameters = {
					new OleDbParameter("@MeDataCfgId", OleDbType.Integer,4)};
            // viewMod must really be a ModMeDataMain, otherwise this cast throws
            // InvalidCastException.
            parameters[0].Value = ((ModMeDataMain)viewMod).MeDataCfgMainId;

            // The connection string is not passed in. It is built as HIS_DB.ACCESS_DB_DEFCONN
            // followed by the model's ProPath and HIS_DB.METER_CONFIG_PATH, so the count runs
            // against that project's meter configuration database.
            return (int)this.ExecuteScalar(
                HIS_DB.ACCESS_DB_DEFCONN + ((ModMeDataMain)viewMod).ProPath + HIS_DB.METER_CONFIG_PATH, sql, DB.ReadAndWrite, parameters);
        }

        ///<summary>
        /// 修改一条数据
        ///</summary>
        public virtual bool UpdateByHisChl(string sqlConn, Model.DB.MeterCfg.ModMeDataCfgDtl model)
        {
            string sql = "update MeDataCfgDtl set ";
            // Rows are matched by HisChlNum and MeDataCfgId, with both written into the SQL text
            // from the model. Because the same HisChlNum is also the SET value, that column keeps
            // its value, and Id plays no part in the match.
            sql += "[HisChlNum] = @HisChlNum ,[RlyChlName] = @RlyChlName ,[Tag] = @Tag ,[Decimals] = @Decimals, [AISample] = @AISample ,[Unit] = @Unit ,[ChlRangeL] = @ChlRangeL ,[ChlRangeH] = @ChlRangeH ,[ChlDesc] = @ChlDesc ,[ChlUserInfo] = @ChlUserInfo ,[ChlColor] = @ChlColor ,[ChlDescNO] = @ChlDescNO, [ChlDescOFF] = @ChlDescOFF, [ChlType] = @ChlType, [Check] = @Check  where [HisChlNum]=" + model.HisChlNum.ToString() + " and [MeDataCfgId]=" + model.MeDataCfgId.ToString();
            // The array has the same layout as in Update, so its first 15 entries line up with the
            // SET placeholders in the same order.
            OleDbParameter[] parameters = {
					new OleDbParameter("@HisChlNum", OleDbType.SmallInt,2),
					new OleDbParameter("@RlyChlName", OleDbType.VarChar,50),
					new OleDbParameter("@Tag", OleDbType.VarChar,100),
					new OleDbParameter("@Decimals", OleDbType.SmallInt,2),
					new OleDbParameter("@AISample", OleDbType.Integer,4),
					new OleDbParameter("@Unit", OleDbType.VarChar,50),
					new OleDbParameter("@ChlRangeL", OleDbType.Double),
					new OleDbParameter("@ChlRangeH", OleDbType.Double),
					new OleDbParameter("@ChlDesc", OleDbType.VarChar,100),
					new OleDbParameter("@ChlUserInfo", OleDbType.VarChar,100),
					new OleDbParameter("@ChlColor", OleDbType.VarChar,50),
                    new OleDbParameter("@ChlDescNO", OleDbType.VarChar, 50),
                    new OleDbParameter("@ChlDescOFF", OleDbType.VarChar, 50),
                    new OleDbParameter("@ChlType", OleDbType.Integer, 4),
                    new OleDbParameter("@Check", OleDbType.SmallInt, 2),
					new OleDbParameter("@Id", OleDbType.Integer,4),
					new OleDbParameter("@MeDataCfgId", OleDbType.Integer,4)};

            parameters[0].Value = model.HisChlNum;
            parameters[1].Value = model.RlyChlName;
            parameters[2].Value = model.Tag;
            parameters[3].Value = model.Decimals;
            parameters[4].Value = model.AISample;
            parameters[5].Value = model.Unit;
            parameters[6].Value = model.ChlRangeL;
            parameters[7].Value = model.ChlRangeH;
            parameters[8].Value = model.ChlDesc;
            parameters[9].Value = model.ChlUserInfo;
            parameters[10].Value = model.ChlColor;
            parameters[11].Value = model.ChlDescNO;
            parameters[12].Value = model.ChlDescOFF;
            parameters[13].Value = model.ChlType;
            parameters[14].Value = model.Check;
            parameters[15].Value = model.Id;
            parameters[16].Value = model.MeDataCfgId;

            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 设置位域类型属性
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="fieldName"></param>
        /// <param name="setValue"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateBitField(string sqlConn, string fieldName, bool setValue, int id)
        {
            // A null or empty column name is refused with false before any SQL is built.
            if (string.IsNullOrEmpty(fieldName))
                return false;
            // The column name is placed into the SQL text rather than bound as a parameter, so
            // each character is checked first. Only letters, digits, '_' and square brackets are
            // accepted. For example, "[Check]" passes, while "Check = 1" fails at the space.
            foreach (char ch in fieldName)
            {
                if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '[' && ch != ']')
                    return false;
            }

            // After the name check, only the new value and the row Id go in as parameters.
            string sql = string.Format("update MeDataCfgDtl set {0} = @SetValue where [Id]=@Id", fieldName);
            OleDbParameter[] parameters = {
					new OleDbParameter("@SetValue", OleDbType.Integer,1),
					new OleDbParameter("@Id", OleDbType.Integer,4)};

            // The bool is put into an Integer parameter, so the column gets the provider's numeric
            // form of true or false.
            parameters[0].Value = setValue;
            parameters[1].Value = id;

            if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parameters) > 0)
            {
                return true;

            }
            else
            {
                return false;
            }
        }

		///<summary>
		/// 删除一条数据
		///</summary>
		public virtual bool  Delete(string sqlConn, int id)
		{
			
			// The WHERE clause compares MeDataCfgId, not Id, so one call removes every row of the
			// group whose MeDataCfgId equals id. The result is true if at least one row went away.
			string sql = "delete from MeDataCfgDtl where [MeDataCfgId]=@Id";
	OleDbParameter[]  parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)};
			parameters[0].Value = id;

			if (this.ExecuteNonQuery(sqlConn, sql, DB.ReadAndWrite, parameters) > 0)
			{
				return true;

			}
			else
			{
				return false;
			}
		}

		///<summary>
		/// 得到一个对象实体
		///</summary>
		public virtual Model.DB.MeterCfg.ModMeDataCfgDtl GetModel(string sqlConn, int id)
		{			
			string sql = "select * from MeDataCfgDtl where [Id]=@Id";
			OleDbParameter[]  parameters = {new OleDbParameter("@Id", OleDbType.Integer)};
			parameters[0].Value = id;
			// The using block closes the reader even if parsing a column throws.
			using(OleDbDataReader dataReader = this.ExecuteReader(sqlConn, sql, parameters))
		    {
				// If no row has this Id, the method returns null, so callers must check for it.
				Model.DB.MeterCfg.ModMeDataCfgDtl  model = null;
				if(dataReader.Read())
				{
					model = new Model.DB.MeterCfg.ModMeDataCfgDtl(); 
					// Numeric columns are only parsed when they are not DBNull. Otherwise the
					// model property keeps its default value.
					if(dataReader["Id"]!=System.DBNull.Value) 
						model.Id=int.Parse(dataReader["Id"].ToString());
					// Short-typed columns such as HisChlNum, Decimals and Check go through
					// short.Parse before widening to int, so stored text outside the short range
					// throws.
					if(dataReader["HisChlNum"]!=System.DBNull.Value) 
						model.HisChlNum=(int)short.Parse(dataReader["HisChlNum"].ToString());
					// Text columns are copied with ToString without a DBNull check, so a null in
					// the database becomes an empty string in the model.
					model.RlyChlName=dataReader["RlyChlName"].ToString();
					model.Tag=dataReader["Tag"].ToString();
					if(dataReader["Decimals"]!=System.DBNull.Value) 
						model.Decimals=(int)short.Parse(dataReader["Decimals"].ToString());
					if(dataReader["AISample"]!=System.DBNull.Value) 
						model.AISample=int.Parse(dataReader["AISample"].ToString());
					model.Unit=dataReader["Unit"].ToString();
					if(dataReader["ChlRangeL"]!=System.DBNull.Value) 
						model.ChlRangeL=double.Parse(dataReader["ChlRangeL"].ToString());
					if(dataReader["ChlRangeH"]!=System.DBNull.Value) 
						model.ChlRangeH=double.Parse(dataReader["ChlRangeH"].ToString());
					model.ChlDesc=dataReader["ChlDesc"].ToString();
					model.ChlUserInfo=dataReader["ChlUserInfo"].ToString();
					model.ChlColor=dataReader["ChlColor"].ToString();
					model.ChlDescNO = dataReader["ChlDescNO"].ToString();
					model.ChlDescOFF = dataReader["ChlDescOFF"].ToString();
					if (dataReader["ChlType"] != System.DBNull.Value)
						model.ChlType = int.Parse(dataReader["ChlType"].ToString());

					if (dataReader["Check"] != System.DBNull.Value)
						model.Check = (int)short.Parse(dataReader["Check"].ToString());
				}
				// Closing here is redundant with the using block, but it is harmless.
				dataReader.Close();
				return model;
			}
		}

		///<summary>
		/// 获得数据列表
		///</summary>
		///<param name="top">前N条</param>
		///<param name="col">指定字段</param>
		///<param name="where">条件，如 where a=b</param>
		///<param name="orderby">排序，如 order by a desc</param>
		public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
		{
			// Builds an ad-hoc SELECT; col, where and orderby are placed into the SQL text as
			// given, with no parameters.
			string top_str="";
			// A negative top is clamped to 0, and 0 means no TOP clause, so every matching row is
			// returned.
			if(top<0) top=0;
			if(top>0) top_str=" top " + top.ToString();
			if(string.IsNullOrEmpty(col)) col="*";
			// The keywords " where " and " order by " are added here, so callers pass only the
			// condition and the sort list, not the keywords.
			if(!string.IsNullOrEmpty(where)) where=" where " + where;
			if(!string.IsNullOrEmpty(orderby)) orderby=" order by " + orderby;
			// Placeholder {3} puts TOP before the column list. For example, top=5, col="Id,Tag",
			// where="MeDataCfgId=3" gives "select  top 5 Id,Tag from MeDataCfgDtl  where
			// MeDataCfgId=3 ".
			string sql=string.Format("select {3} {0} from MeDataCfgDtl {1} {2}",col,where,orderby,top_str);
			// Returns the first table of the result set; an empty table means no matching rows.
			DataTable dt= this.ExecuteDataset(sqlConn, sql).Tables[0];
			return dt;
		}

		#endregion  BasicMethod
	}
}
