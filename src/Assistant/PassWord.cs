namespace Assistant
{
    /// <summary>
    /// Access 数据库的密码及连接串中的密码部分
    /// </summary>
    public class PassWord
    {
        public static string PWordValue = "DB_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// 接在 HIS_DB.GetSqlConn(路径) 之后
        /// </summary>
        public static string Constr = ";Jet OLEDB:Database Password=" + PWordValue;
    }
}
