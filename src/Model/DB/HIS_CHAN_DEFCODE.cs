/*
 * Holds fixed string keys for channel attributes as public static fields.
 */
namespace Model.DB
{
    /// <summary>
    /// 默认格式的设置管理
    /// </summary>
    public class HIS_CHAN_DEFCODE
    {
        /// <summary>
        /// HIS私有属性
        /// </summary>
       public static string HIS_CHL= "HIS";
       /// <summary>
       /// These fields are not readonly, so an assignment anywhere changes them for the whole
       /// process.
       /// </summary>
       public static string TAG_CHL= "Tag_Chl";
       public static string UNIT_CHL = "Unit_Chl";
       public static string DESC_CHL= "Desc_Chl";
       public static string USER_CHL= "User_Chl";
       public static string DESON_CHL= "DesON_Chl";
       public static string DESOFF_CHL= "DesOFF_Chl";
      
     
    }
}
