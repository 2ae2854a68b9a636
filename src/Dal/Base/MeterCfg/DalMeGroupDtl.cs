/*
 * Reads and writes MeGroupDtl rows, each holding a set of channel columns plus the GroupMainId,
 * FileId and MeDataCfgId that place it. Listing works from caller-supplied column, filter and sort
 * text, and deletion clears a whole group by GroupMainId. Updates locate one row by all three ids
 * together, while inserts write every column, including a MeGroupDataId. All statements go through
 * the helpers inherited from MeterCfgBase with a caller-supplied connection string. Parameter
 * arrays are filled in placeholder order because OleDb binds them by position, and no state is
 * held between calls.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Model.DB.MeterCfg;

namespace Dal.Base.MeterCfg
{
    /// <summary>
    /// Abstract base for MeGroupDtl access; Instance returns the concrete
    /// Dal.MeterCfg.DalMeGroupDtl, which may override the virtual members.
    /// </summary>
    public abstract class DalMeGroupDtl : MeterCfgBase
    {
        public DalMeGroupDtl()
        {

        }

        /// <summary>
        /// Passes the connection kind to MeterCfgBase; the parameterless constructor relies on
        /// MeterCfgBase's parameterless one.
        /// </summary>
        public DalMeGroupDtl(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {

        }

        /// <summary>
        /// A new concrete object is created on every call; nothing is shared.
        /// </summary>
        public static Dal.MeterCfg.DalMeGroupDtl Instance()
        {
            return new Dal.MeterCfg.DalMeGroupDtl();
        }

        #region ExtensionMethod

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
            // A negative top is clamped to 0, and 0 leaves out TOP, so all matching rows are
            // returned.
            if (top < 0) { top = 0; }
            if (top > 0)
            {
                strTop = " top " + top.ToString();
            }
            if (string.IsNullOrEmpty(col))
            {
                col = "*";
            }
            // where and orderby are inserted as raw SQL after their keywords; null or empty drops
            // the clause.
            if (!string.IsNullOrEmpty(where))
            {
                where = " where " + where;
            }
            if (!string.IsNullOrEmpty(orderby))
            {
                orderby = " order by " + orderby;
            }

            // Example: top 10, col empty, where "GroupMainId=3", orderby "HisChlNum" gives select
            // top 10 * from  MeGroupDtl  where GroupMainId=3  order by HisChlNum.
            string strSql1 = string.Format("select {3} {0} from  MeGroupDtl {1} {2}",
                                           col, where, orderby, strTop);

            // Only the first table of the dataset is returned.
            DataTable tb = ExecuteDataset(sqlConn, strSql1).Tables[0];
            return tb;
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public virtual bool Delete(string sqlConn, int id)
        {

            // The id is compared with GroupMainId, not with a row Id, so one call removes every
            // detail row of that group and returns true when at least one row was removed.
            string strSql = "delete from MeGroupDtl where [GroupMainId]=@Id";

            OleDbParameter[] parameters = {
					new OleDbParameter("@Id", OleDbType.Integer)};

            parameters[0].Value = id;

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
        /// Overwrites one row's settings, located by GroupMainId, FileId and MeDataCfgId together;
        /// returns false when no row has that combination.
        /// </summary>
        public virtual bool UpdateCfg(string sqlConn, ModMeGroupDtl model)
        {
            // The three key columns also appear in the SET list with the same values used in the
            // WHERE clause, so they are rewritten unchanged and the matched row keeps its place.
            string strSql = @"update  MeGroupDtl set [HisChlNum]=@HisChlNum,[RlyChlName]=@RlyChlName,[Tag]=@Tag,[Decimals]=@Decimal,[AISample]=@AISample,[Unit]=@Unit,[ChlRangeL]=@ChlRangeL,[ChlRangeH]=@ChlRangeH,";
            strSql += "[ChlDesc]=@ChlDesc,[ChlUserInfo]=@ChlUserInfo,[ChlColor]=@ChlColor,[Check]=@Check,[RecPath]=@RecPath,[TimeSpan]=@TimeSpan,[StrDate]=@StrDate,[FileName]=@FileName,[RecName]=@RecName,[FileId]=@FileId,[MeDataCfgId]=@MeDataCfgId,[GroupMainId]=@GroupMainId where GroupMainId=@GroupMainId and  [FileId]=@FileId and [MeDataCfgId]=@MeDataCfgId";

            // Because OleDb binds by position, this array lists the 20 SET values in statement
            // order, followed by the three WHERE values in their own order (GroupMainId, FileId,
            // MeDataCfgId); that is why those three names each appear twice.
            OleDbParameter[] parameters = {
					new OleDbParameter("@HisChlNum", OleDbType.Integer),
				
					new OleDbParameter("@RlyChlName", OleDbType.VarChar,200),
					new OleDbParameter("@Tag", OleDbType.VarChar),
					new OleDbParameter("@Decimal", OleDbType.Integer),
					new OleDbParameter("@AISample", OleDbType.Integer,100),
					new OleDbParameter("@Unit",OleDbType.VarChar,200),
					new OleDbParameter("@ChlRangeL", OleDbType.Integer),
					new OleDbParameter("@ChlRangeH", OleDbType.Integer),
					new OleDbParameter("@ChlDesc", OleDbType.VarChar,200),
					new OleDbParameter("@ChlUserInfo", OleDbType.VarChar,200),
					new OleDbParameter("@ChlColor", OleDbType.VarChar),
					new OleDbParameter("@Check", OleDbType.Integer),
					new OleDbParameter("@RecPath", OleDbType.VarChar),
					new OleDbParameter("@TimeSpan", OleDbType.Integer),
					new OleDbParameter("@StrDate", OleDbType.Date),
					new OleDbParameter("@FileName", OleDbType.VarChar),
					new OleDbParameter("@RecName", OleDbType.VarChar),
					new OleDbParameter("@FileId", OleDbType.Integer),
					new OleDbParameter("@MeDataCfgId", OleDbType.Integer),
					new OleDbParameter("@GroupMainId", OleDbType.Integer),
					new OleDbParameter("@GroupMainId", OleDbType.Integer),
					new OleDbParameter("@FileId", OleDbType.Integer),
					new OleDbParameter("@MeDataCfgId", OleDbType.Integer)};
             

                    parameters[0].Value = model.HisChlNum;
                    parameters[1].Value = model.RlyChlName;
                    parameters[2].Value = model.Tag;
                    parameters[3].Value =  model.Decimals;
                    parameters[4].Value = model.AISample;
                    parameters[5].Value = model.Unit;
                    parameters[6].Value = model.ChlRangeL;
                    parameters[7].Value = model.ChlRangeH;
                    parameters[8].Value = model.ChlDesc;
                    parameters[9].Value = model.ChlUserInfo;
                    parameters[10].Value = model.ChlColor;
                    parameters[11].Value = model.Check;
                    parameters[12].Value = model.RectPath;
                    parameters[13].Value = model.TimeSpan;
                    // @StrDate is filled from StartTime and @RecPath from RectPath; the model
                    // names differ from the column names.
                    parameters[14].Value = model.StartTime;
                    parameters[15].Value = model.FileName;
                    parameters[16].Value = model.RecName;
                    parameters[17].Value = model.FileID;
                    parameters[18].Value = model.MeDataCfgId;
                    // Indices 17 to 19 feed the SET list and 20 to 22 feed the WHERE clause; they
                    // take the same model values but in a different order.
                    parameters[19].Value = model.GroupMainId;
                    parameters[20].Value = model.GroupMainId;
                    parameters[21].Value = model.FileID;
                    parameters[22].Value = model.MeDataCfgId;
                   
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
        /// 增加一条记录
        /// </summary>
        public virtual int Add(string sqlConn, ModMeGroupDtl model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("insert into MeGroupDtl (");
            // Twenty-one columns are inserted, the last being MeGroupDataId, which is filled from
            // MeGroupDataMainID.
            strSql.Append("[HisChlNum],[RlyChlName],[Tag],[Decimals],[AISample],[Unit],[ChlRangeL],[ChlRangeH],[ChlDesc],[ChlUserInfo],[ChlColor],[Check],[RecPath],[TimeSpan],[StrDate],[FileName],[RecName],[FileId],[MeDataCfgId],[GroupMainId],[MeGroupDataId])");
            strSql.Append(" values (");
            strSql.Append("@HisChlNum,@RlyChlName,@Tag,@Decimal,@AISample,@Unit,@ChlRangeL,@ChlRangeH,@ChlDesc,@ChlUserInfo,@ChlColor,@Check,@RecPath,@TimeSpan,@StrDate,@FileName,@RecName,@FileId,@MeDataCfgId,@GroupMainId,@MeGroupDataId)");

            // Position, not the name string, decides which placeholder each parameter fills, so
            // this list must follow the column order above even where a name differs from its
            // placeholder.
            OleDbParameter[] parameters = {
					new OleDbParameter("@HisChlNum", OleDbType.Integer),
				
					new OleDbParameter("@RlyChlName", OleDbType.VarChar,200),
					new OleDbParameter("@Tag", OleDbType.VarChar),
					new OleDbParameter("@Decimals", OleDbType.Integer),
					new OleDbParameter("@AISample", OleDbType.Integer,100),
					new OleDbParameter("@Unit",OleDbType.VarChar,200),
					new OleDbParameter("@ChlRangeL", OleDbType.Integer),
					new OleDbParameter("@ChlRangeH", OleDbType.Integer),
					new OleDbParameter("@ChlDesc", OleDbType.VarChar,200),
					new OleDbParameter("@ChlUserInfo", OleDbType.VarChar,200),
					new OleDbParameter("@ChlColor", OleDbType.VarChar),
					new OleDbParameter("@Check", OleDbType.Integer),
					new OleDbParameter("@RecPath", OleDbType.VarChar),
					new OleDbParameter("@TimeSpan", OleDbType.Integer),
					new OleDbParameter("@StrDate", OleDbType.Date),
					new OleDbParameter("@FileName", OleDbType.VarChar),
					new OleDbParameter("@RecName", OleDbType.VarChar),
					new OleDbParameter("@FileId", OleDbType.Integer),
					new OleDbParameter("@MeDataCfgId", OleDbType.Integer),
					new OleDbParameter("@GroupMainId", OleDbType.Integer),
					new OleDbParameter("@MeGroupDataId", OleDbType.Integer)};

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
                    parameters[11].Value = model.Check;
                    parameters[12].Value = model.RectPath;
                    parameters[13].Value = model.TimeSpan;
                    parameters[14].Value = model.StartTime;
                    parameters[15].Value = model.FileName;
                    parameters[16].Value = model.RecName;
                    parameters[17].Value = model.FileID;
                    parameters[18].Value = model.MeDataCfgId;
                    parameters[19].Value = model.GroupMainId;
                    parameters[20].Value = model.MeGroupDataMainID;

            // The statement ends without an identity select, so the result is whatever
            // ExecuteScalar yields for a bare insert; a null result returns 0, otherwise its text
            // is parsed as an int.
            object obj = ExecuteScalar(sqlConn, strSql.ToString(), DB.ReadAndWrite, parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }

        #endregion  ExtensionMethod

    }
}
