namespace Assistant
{
    /// <summary>
    /// 压缩文件
    /// </summary>
    public class ZIP_FILE
    {
        /// <summary>
        /// 压缩文件后缀
        /// </summary>
        public static string ZIP = ".zip";
    }

}
