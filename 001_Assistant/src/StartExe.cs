namespace Assistant
{
    /// <summary>
    /// 采集程序的进程名。实时与历史采集由同一程序(&lt;app&gt;\Velmeto RT)按启动参数 RT 或 HIS 完成。
    /// </summary>
    public class StartExe
    {
        public static string RTexe = "Velmeto RT";

        public static string HISEXE = "Velmeto RT";
    }
}
