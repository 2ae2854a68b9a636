/*
 * Holds the program's runtime paths and language settings, built around the application's startup
 * folder. The constructor fixes _DirectoryPath once and derives HisConfigSqlConn from it through
 * HIS_DB. The path getters rebuild their strings from _DirectoryPath and the HIS_DB suffixes on
 * every read, so they change only if those static suffixes are reassigned.
 */
namespace Model.DB
{
    /// <summary>
    /// 程序运行时需要的参数类,每个用户都存储在Windows公共的地方
    /// </summary>
    public class AppPara
    {
        
        /// <summary>
        /// 语言字符串
        /// </summary>
        private string _Language = string.Empty;

        /// <summary>
        /// Starts at 0, which is neither 1 nor 2 as listed on LangType, until a caller sets it.
        /// </summary>
        private int _LangType = 0;

        /// <summary>
        /// HIS配置数据源
        /// </summary>
        private string _HisConfigSqlConn = string.Empty;

        /// <summary>
        /// 路径为 程序路径+软件名称
        /// </summary>
        private string _DirectoryPath = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AppPara()
        {
            _DirectoryPath = System.Windows.Forms.Application.StartupPath;
            // A startup path of three characters or fewer, such as the drive root "C:\", is cut to
            // "C:". Every appended suffix begins with a backslash, so this keeps the separator
            // from being doubled.
            if (System.Windows.Forms.Application.StartupPath.ToString().Length > 3)
            {

            }
            else
                _DirectoryPath=_DirectoryPath.Substring(0,2);

            // Built once here and not refreshed later. For "C:\App" it gives the Jet OLE DB prefix
            // from ACCESS_DB_DEFCONN followed by "C:\App\AccessDB\HisConfig.mdb". The setter can
            // replace it afterwards.
            _HisConfigSqlConn = HIS_DB.GetSqlConn(_DirectoryPath) + HIS_DB.DB_TP_PATH + HIS_DB.HIS_CONFIG_PATH;
        }

        /// <summary>
        /// 获取软件所在的路径
        /// </summary>
        public string DirectoryPath
        {
            get
            {
                return _DirectoryPath;
            }
        }

        /// <summary>
        /// 语言字符串
        /// </summary>
        public string Language
        {
            get
            {
                return _Language;
            }
            set
            {
                _Language = value;
            }
        }

        /// <summary>
        /// 语言类型 1中文 2英文
        /// </summary>
        public int LangType
        {
            get
            {
                return _LangType;
            }
            set
            {
                _LangType = value;
            }
        }
        /// <summary>
        /// HIS配置数据源
        /// </summary>
        public string HisConfigSqlConn
        {
            get
            {
                return _HisConfigSqlConn;
            }
            set
            {
                _HisConfigSqlConn = value;
            }

        }

        /// <summary>
        /// 获取默认的工程文件的路径
        /// </summary>
        public string DefProjectPath
        {
            get
            {
                return     _DirectoryPath + HIS_DB.DEF_PROJECT_PATH;
            }
        }

        /// <summary>
        /// 获取Access数据库的默认模板文件路径
        /// </summary>
        public string DefDBTemplatePath
        {
            get
            {
                return _DirectoryPath + HIS_DB.DB_TP_PATH;
            }


        }

        /// <summary>
        /// 获取工程配置文件模板的路径
        /// </summary>
        public string DefProjectConfigDBPath
        {
            get
            {
                // Goes through DefDBTemplatePath, so for "C:\App" it yields
                // "C:\App\AccessDB\ProjectConfig.mdb".
                return DefDBTemplatePath + HIS_DB.PROJECT_CONFIG_PATH;

            }
        }

        /// <summary>
        /// 获取设备配置文件模板的路径
        /// </summary>
        public string DefMeterConfigDBPath
        {
            get
            {
                return DefDBTemplatePath + HIS_DB.METER_CONFIG_PATH;
            }
        }


        /// <summary>
        /// 获取默认工程临时文件目录路径
        /// </summary>
        public string DefProjectTempPath
        {
            get
            {
                return   _DirectoryPath + HIS_DB.DEF_PROJECT_TEMP_PATH;

            }
        }
    }
}
