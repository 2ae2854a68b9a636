/*
 * Reads and updates the MulYConfig table. It has no insert or delete, and Update always writes the
 * row whose Id is 0, so the table is treated as one settings record. GetSelectList returns rows
 * through a composed SELECT.
 */
using System.Data;
using System.Data.OleDb;
using Dal.Base.HisCfg;
using Model.DB.HisCfg;
using Model.DB;

namespace Dal.Base.HisCfg
{
	/// <summary>
	/// Not abstract, unlike the sibling classes, though Instance still returns the Dal.HisCfg type.
	/// </summary>
	public class DalMulYConfig : HisCfgBase
	{
		#region 构造函数(必须要有一个）
		/// <summary>
		/// Base default construction only.
		/// </summary>
		public DalMulYConfig( ) : base()
        {
        }
		
		/// <summary>
		/// Forwards the connection type to HisCfgBase.
		/// </summary>
		public DalMulYConfig( ESqlConnType eSqlConnType ) : base( eSqlConnType )
        {
        }

		/// <summary>
		/// 获取实例的静态方法
		/// </summary>
		/// <returns></returns>
		public static Dal.HisCfg.DalMulYConfig Instance()
		{
			// Each call creates a new object.
			return new Dal.HisCfg.DalMulYConfig();
		}
		#endregion

		/// <summary>
		/// 更新函数
		/// </summary>
		/// <param name="sqlConn"></param>
		/// <param name="model"></param>
		/// <returns></returns>
		public virtual bool Update( string sqlConn, ModMulYConfig model )
		{
			//更新语句
			const string sqlStr = "update MulYConfig set [GridColor]=@GridColor,[BackColor]=@BackColor,[XGrid]=@XGrid,[ShowGrid]=@ShowGrid,[YGrid]=@YGrid where [Id]=0";
			// All five values bind as Integer, by position, in the order of the SET list; the
			// WHERE Id is fixed in the SQL, so no Id parameter exists.
			OleDbParameter[] parameterArray = new OleDbParameter[]
            {
                new OleDbParameter("@GridColor",OleDbType.Integer),
                new OleDbParameter("@BackColor",OleDbType.Integer),
                new OleDbParameter("@XGrid",OleDbType.Integer),
                new OleDbParameter("@ShowGrid",OleDbType.Integer),
                new OleDbParameter("@YGrid",OleDbType.Integer)
            };
			parameterArray[0].Value = model.GridColor;
			parameterArray[1].Value = model.BackColor;
			parameterArray[2].Value = model.XGrid;
			parameterArray[3].Value = model.ShowGrid;
			parameterArray[4].Value = model.YGrid;
			// False when no row with Id 0 exists, because nothing is inserted in that case.
			if ( ExecuteNonQuery( sqlConn, sqlStr, DB.ReadAndWrite, parameterArray ) > 0 )
            {
                return true;
            }
            else
            {
                return false;
            }
		}
		
		/// <summary>
		/// 得到数据
		/// </summary>
		/// <param name="sqlConn">Sql连接参数</param>
		/// <param name="top">0:获取所有; >0:获取指定的数目</param>
		/// <param name="col">选择的项,空或null表示所有项：*</param>
		/// <param name="where">选择的条件(不用加where字符,为空表示没条件)</param>
		/// <param name="orderby">排序的字段 (不用加orderby字符，为空表示不排序)</param>
		/// <returns></returns>
		public DataTable GetSelectList( string sqlConn,int top, string col, string where, string orderby )
		{
					
			//定义一个查询的sql语句
			string sqlQuery="";
			
			// Negative counts become 0, which adds no TOP.
			if ( top < 0 )
			{
				top=0;
			}
			if ( top > 0 )
			{
				sqlQuery=" top " + top.ToString();
			}	
			
			//判断选择项col是为空或“”
			if ( string.IsNullOrEmpty( col ) )
			{
				// Defaults to all columns.
				col="*";
			}
						//判断where是不是为空或“”
			if ( string.IsNullOrEmpty( where ) )
			{
				//如果是空就不用where
			}
			else
			{
				where=" where " + where;
			}
			//判断orderby是为空或“”
			if ( string.IsNullOrEmpty( orderby ) )
			{
				//如果为空不进行排序
			}
			else
			{
				// where and orderby must be keyword-free SQL fragments.
				orderby=" order by " + orderby;
			}
			
		      // Example: top=0 with all other arguments empty yields "select  * from MulYConfig
		      // ".
		      sqlQuery = string.Format("select {3} {0} from MulYConfig {1} {2}", col, where, orderby, sqlQuery);
			
			// Only the first DataSet table is returned.
			DataTable t = ExecuteDataset( sqlConn, sqlQuery ).Tables[0];
			
			return t;
		}
	}
}
