namespace Model.DB
{
    /// <summary>
    /// Holds file names, relative paths and global state flags shared by the whole application. The
    /// *_PATH constants begin with a backslash and are meant to be appended to a folder path that
    /// has no trailing backslash.
    /// </summary>
    public class HIS_DB
    {

        /// <summary>
        /// 配置数据库Access名称
        /// </summary>
        public static    string  HIS_CONFIG = "HisConfig.mdb";
        /// <summary>
        /// 工程数据库Access名称
        /// </summary>
        public static    string PROJECT_CONFIG = "ProjectConfig.mdb";
        /// <summary>
        /// 设备组态数据Access名称
        /// </summary>
        public static    string METER_CONFIG = "MeterConfig.mdb";
        /// <summary>
        /// 设备数据存储Access名称
        /// </summary>
        public static string METER_DB = "MeterDB.mdb"; 

        /// <summary>
        /// 配置数据库Access名称路径
        /// </summary>
        public static    string  HIS_CONFIG_PATH = "\\HisConfig.mdb";
        /// <summary>
        /// 工程数据库Access名称路径
        /// </summary>
        public static    string PROJECT_CONFIG_PATH = "\\ProjectConfig.mdb";
        /// <summary>
        /// 设备组态数据Access名称路径
        /// </summary>
        public static    string METER_CONFIG_PATH = "\\MeterConfig.mdb";
        /// <summary>
        /// 设备数据存储Access名称路径
        /// </summary>
        public static string METER_DB_PATH = "\\MeterDB.mdb";
        /// <summary>
        /// Access存储数据的模板文件
        /// </summary>
        public static string DB_TP_FILE = "AccessDB";
        /// <summary>
        /// Access存储数据的模板文件路径
        /// </summary>
        public static string DB_TP_PATH = "\\AccessDB";

        /// <summary>
        /// 默认的工程文件名称
        /// </summary>
        public static string DEF_PROJECT_FILE = "Project";
        /// <summary>
        /// 默认的工程文件夹路径
        /// </summary>
        public static string DEF_PROJECT_PATH = "\\Project";


        /// <summary>
        /// 默认的工程临时文件名称
        /// </summary>
        public static string DEF_PROJECT_TEMP_FILE = "ProjectTemp";
        /// <summary>
        /// 默认的工程临时文件夹路径
        /// </summary>
        public static string DEF_PROJECT_TEMP_PATH = "\\ProjectTemp";

        /// <summary>
        /// 默认的工程开启记录文件的路径
        /// </summary>
        public static string SHM_PROJECT_TEMP_PATH = "\\ProjectTemp.shm";
        /// <summary>
        /// Relative folder for HDGF files, appended to a base folder.
        /// </summary>
        public static string HDGF_TEMP_PATH ="\\HDGF";

        /// <summary>
        /// 默认的设备组态临时后缀文件名称
        /// </summary>
        public static string METER_CODE = "Meter";
        /// <summary>
        /// 默认的设备组态临时后缀文件路径
        /// </summary>
        public static string DEF_SHJ_METER_PATH = "\\Meter.shj";

        /// <summary>
        /// Base name for the temporary meter data store.
        /// </summary>
        public static string METER_DB_TEMP_CODE = "MeterDBTemp";
        /// <summary>
        /// 设备数据存储
        /// </summary>
        public static string METER_DB_CODE = "MeterDB";

        /// <summary>
        /// Base name for the real-time meter data store.
        /// </summary>
        public static string RT_METER_DB_CODE = "RTMeterDB";

        /// <summary>
        /// 记录的帧开关是否打开了
        /// </summary>
        public static bool RTFrameState = false;

        /// <summary>
        /// 是否正在增加记录状态中
        /// </summary>
        public  static bool AddState =  false;

        /// <summary>
        /// 是否正在加载数据中
        /// </summary>
        public static bool  DataState = false;

        /// <summary>
        /// 表头
        /// </summary>
        public static string  TABLE_HEAD_CODE ="Tbl";

        /// <summary>
        /// Relative folder for device images, appended to the startup path by GetDevImgPath.
        /// </summary>
        public static string DEV_IMG_FILE = "\\DevImg";
        /// <summary>
        /// The Jet 4.0 provider opens only .mdb files and is available only to 32-bit processes.
        /// </summary>
        public static string ACCESS_DB_DEFCONN = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";

        /// <summary>
        /// 获取设备图片
        /// </summary>
        public static string GetDevImgPath(string  ImgName)
        {
            // This rewrites the shared static field itself, so the drive-root trim happens at most
            // once and also applies to every later caller.
            if (HIS_CONFIG_STRATUP_PATH.ToString().Length > 3)
            {

            }
            else
                HIS_CONFIG_STRATUP_PATH = HIS_CONFIG_STRATUP_PATH.Substring(0, 2);
            // With a startup path of "C:\App" and an image name "a.png", the result is
            // "C:\App\DevImg\a.png". Image.FromFile hands the path to GDI+ as it is, which under
            // Mono takes only '/' (MONO_IOMAP does not reach it), so the system's separator is used.
            return (HIS_CONFIG_STRATUP_PATH+DEV_IMG_FILE+"\\"+ImgName).Replace('\\', System.IO.Path.DirectorySeparatorChar);
            
        }
        public static string SHM_FILE = "\\icon\\shm.ico";
        public static string SHJ_FILE = "\\icon\\shj.ico";
        public static string HDA_FILE = "\\icon\\HDA.ico";
        public static string HIS_FILE = "\\icon\\HIS.ico";
       

        /// <summary>
        /// Evaluated once, when the type is initialised.
        /// </summary>
        public static string HIS_CONFIG_STRATUP_PATH = System.Windows.Forms.Application.StartupPath;

         /// <summary>
         /// Returns the connection string for HisConfig.mdb in the AccessDB folder under the
         /// startup path.
         /// </summary>
         public static string GetHisSqlConn()
        {
            if (HIS_CONFIG_STRATUP_PATH.ToString().Length > 3)
            {

            }
            else
                HIS_CONFIG_STRATUP_PATH = HIS_CONFIG_STRATUP_PATH.Substring(0, 2);

           return  ACCESS_DB_DEFCONN + HIS_CONFIG_STRATUP_PATH + DB_TP_PATH + HIS_CONFIG_PATH;
        }

        /// <summary>
        /// Only prepends the provider prefix; the argument must be a full path to a file, despite
        /// the parameter name.
        /// </summary>
        public static string GetSqlConn(string dbFileName)
        {
           return ACCESS_DB_DEFCONN+dbFileName;
        }

        //读取数据是通过九个或者是十二个  0 九个：1 十六个：2
         public static int ReadType = 2;
    }
}
