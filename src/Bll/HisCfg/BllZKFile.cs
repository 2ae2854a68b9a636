/*
 * Adds a check for whether a given file path exists, forwarded to the inherited dal. Instance
 * creates one BllZKFile on first use and returns that same object afterwards.
 */
using System.Data.OleDb;
using Dal;

namespace Bll.HisCfg
{
    /// <summary>
    /// 业务逻辑类于BllZKFile 的摘要说明。
    /// </summary>
    public class BllZKFile : Base.HisCfg.BllZKFile
    {
        //建议采用单例模式获取BLL类（也可以直接new，但不建议）
        private static BllZKFile bllZKFile;
		public BllZKFile()
		{
		}
        public static BllZKFile Instance()
        {
            if (bllZKFile == null)
            {
                bllZKFile = new BllZKFile();
            }
            return bllZKFile;
        }
        public bool isCheckZKFileExist(string sqlcon, string Filepath)
        {
            // Passes sqlcon and Filepath unchanged, so the dal decides how the path is matched.
            return dal.isCheckZKFileExist(sqlcon, Filepath);
        }
    }
}
