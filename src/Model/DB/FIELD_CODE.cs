namespace Model.DB
{
    /// <summary>
    /// 数据库的列明管理类
    /// </summary>
    public class FIELD_CODE
    {
        /// <summary>
        /// ID
        /// </summary>
       public static string ID_TEMP = "ID";
       /// <summary>
       /// Time
       /// </summary>
       public static string TIME_TEMP="Time";


       /// <summary>
       /// ID
       /// </summary>
        public static string ID = "[ID]";
        /// <summary>
        /// Time
        /// </summary>
        public static string TIME = "[Time]";
        /// <summary>
        /// 数据部分的数据
        /// </summary>
       public static string DB = "Data";
       /// <summary>
       /// 实时数据中的数据列
       /// </summary>
       public static string DATA1 = "Data1";
    }
}
