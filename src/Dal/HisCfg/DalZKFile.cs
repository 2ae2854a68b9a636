/*
 * Checks whether a file path is already recorded in the ZKFile table.
 */
using System;
using System.Linq;
using Dal.Base;
using Dal.Base.HisCfg;
using System.Data.OleDb;

namespace Dal.HisCfg
{
    public class DalZKFile : Dal.Base.HisCfg.DalZKFile
    {
        public DalZKFile(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalZKFile()
            : base()
        {
        }

        /// <summary>
        /// 检查数据库中是否有已存在的路径
        /// </summary>
        /// <param name="sqlcon">数据库连接字符串</param>
        /// <param name="Filepath">文件路径</param>
        /// <returns>存在返回true，不存在返回false</returns>

        public bool isCheckZKFileExist(string sqlcon, string Filepath)
        {

            string strCol = @"select count(*) from ZKFile where [ZKFilePath]=@ZKFilePath";

            OleDbParameter[] oleParas = { new OleDbParameter("@ZKFilePath", OleDbType.VarChar) };
            oleParas[0].Value = Filepath;

            // count(*) yields one row even when nothing matches, so the scalar always holds a
            // number. Any count above zero, including several duplicate rows for one path, means
            // the path is already stored.
            if (Int32.Parse(ExecuteScalar(sqlcon, strCol, DB.ReadAndWrite, oleParas).ToString()) > 0)
            {
                return true;
            }
            else
                return false;
        }
    }
}
