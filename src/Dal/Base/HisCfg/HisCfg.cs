/*
 * Sets HisCfgBase as the base for data access classes of the HisCfg database, with a default
 * constructor that fixes the connection type to HisCfg. DalAppPath uses that base to insert rows
 * into the AppPath table and to clear the whole table, passing the caller's connection string and
 * parameters to the inherited ExecuteNonQuery.
 */
using System.Data.OleDb;
using Model.DB;
using Model.DB.HisCfg;

namespace Dal.Base.HisCfg
{
    /// <summary>
    /// HisCfg数据库 数据访问类型基类
    /// </summary>
    public class HisCfgBase : BaseDal
    {
        #region 构造
        /// <summary>
        /// Subclasses whose parameterless constructors do not call base explicitly arrive here, so
        /// they all use ESqlConnType.HisCfg.
        /// </summary>
        public HisCfgBase()
            : base(ESqlConnType.HisCfg)
        {
        }
        /// <summary>
        /// Lets a subclass point at another database kind while still deriving from HisCfgBase.
        /// </summary>
        public HisCfgBase(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        #endregion
    }

    /// <summary>
    /// 数据访问类:AppPath
    /// </summary>
    public class DalAppPath : HisCfgBase
    {
        #region 构造
        public DalAppPath()
        {
        }
        /// <param name="eSqlConnType">[BaseData/MeterCfg/HisCfg]对应数据库</param>
        public DalAppPath(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }
        #endregion

        /// <summary>
        /// 新建实例
        /// </summary>
        public static Dal.HisCfg.DalAppPath Instance()
        {
            return new Dal.HisCfg.DalAppPath();
        }


        /// <summary>
        /// 增加一条数据，不返回自增列
        /// </summary>
        public virtual bool AddNoReturn(string sqlConn, ModAppPath model)
        {
            // The parameter array below must follow this column order, because OleDb binds by
            // position.
            string strSql = "insert into AppPath ([LanguageId],[AppPath],[AppState])values(@LanguageId,@AppPath,@AppState)";
            OleDbParameter[] myInParm = {
				new OleDbParameter("@LanguageId", OleDbType.Integer,4),
				new OleDbParameter("@AppPath", OleDbType.VarChar,100),
				new OleDbParameter("@AppState", OleDbType.Integer,4)};
            myInParm[0].Value = model.LanguageId;
            myInParm[1].Value = model.AppPath;
            myInParm[2].Value = model.AppState;

            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite, myInParm) > 0)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 删除所有数据
        /// </summary>
        public virtual bool Delete(string sqlConn)
        {
            // Removes every row with no filter; the method returns false when the table was
            // already empty, because zero rows are affected.
            string strSql = "delete from AppPath";

            if (ExecuteNonQuery(sqlConn, strSql, DB.ReadAndWrite) > 0)
                return true;
            else
                return false;
        }
    }
}
