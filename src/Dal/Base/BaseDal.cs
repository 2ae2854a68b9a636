using System.Data;
using System.Data.OleDb;

namespace Dal.Base
{
    /// <summary>
    /// 数据访问基类: runs SQL through OleDb on the connection string given with each call.
    /// </summary>
    public abstract class BaseDal
    {
        /// <summary>
        /// 连接session会话的类型
        /// </summary>
        protected readonly ESqlConnType eSqlConnType;

        /// <summary>
        /// 构造函数-连接类型
        /// </summary>
        /// <param name="eSqlConnType">[BaseData/MeterCfg/HisCfg]对应数据库</param>
        protected BaseDal(ESqlConnType eSqlConnType)
        {
            this.eSqlConnType = eSqlConnType;
        }

        /// <summary>
        /// Builds a command on the connection with the parameters in the order given; a null array
        /// adds none.
        /// </summary>
        private static OleDbCommand CreateCommand(OleDbConnection conn, string sql, OleDbParameter[] parameters)
        {
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            if (parameters != null)
            {
                foreach (OleDbParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
            return cmd;
        }

        /// <summary>
        /// Runs a statement and returns the number of rows affected.
        /// </summary>
        protected int ExecuteNonQuery(string sqlConn, string sql, DB db, params OleDbParameter[] parameters)
        {
            using (OleDbConnection conn = new OleDbConnection(sqlConn))
            using (OleDbCommand cmd = CreateCommand(conn, sql, parameters))
            {
                conn.Open();
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>
        /// Runs a query and returns the first column of the first row as the provider gives it,
        /// or null when there is no row.
        /// </summary>
        protected object ExecuteScalar(string sqlConn, string sql, DB db, params OleDbParameter[] parameters)
        {
            using (OleDbConnection conn = new OleDbConnection(sqlConn))
            using (OleDbCommand cmd = CreateCommand(conn, sql, parameters))
            {
                conn.Open();
                object obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return obj;
            }
        }

        /// <summary>
        /// Runs a query and returns an open reader; closing the reader closes its connection.
        /// Returns null when the query fails.
        /// </summary>
        protected OleDbDataReader ExecuteReader(string sqlConn, string sql, params OleDbParameter[] parameters)
        {
            OleDbConnection conn = new OleDbConnection(sqlConn);
            try
            {
                OleDbCommand cmd = CreateCommand(conn, sql, parameters);
                conn.Open();
                OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch (System.Exception)
            {
                conn.Close();
                return null;
            }
        }

        /// <summary>
        /// Runs a query and returns its rows as Tables[0] of a new DataSet, never null.
        /// </summary>
        protected DataSet ExecuteDataset(string sqlConn, string sql, params OleDbParameter[] parameters)
        {
            using (OleDbConnection conn = new OleDbConnection(sqlConn))
            using (OleDbCommand cmd = CreateCommand(conn, sql, parameters))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                cmd.Parameters.Clear();
                return ds;
            }
        }
    }
}
