using System;
using System.Diagnostics;
using System.IO;

namespace Assistant
{
    /// <summary>
    /// 采集程序的进程名。实时与历史采集由同一程序(&lt;app&gt;\Velmeto RT)按启动参数 RT 或 HIS 完成。
    /// </summary>
    public class StartExe
    {
        public static string RTexe = "Velmeto RT";

        public static string HISEXE = "Velmeto RT";

        /// <summary>
        /// Whether p is the acquisition program (RTexe or HISEXE). Under Mono a managed program's
        /// process is named after the runtime (mono-sgen), so for those the name is that of the
        /// program file the runtime runs: the first argument of /proc/&lt;pid&gt;/cmdline after the
        /// runtime's own options, without its folder and ".exe".
        /// </summary>
        public static bool IsAcquisition(Process p)
        {
            string name;
            try
            {
                name = p.ProcessName;
            }
            catch (InvalidOperationException)
            {
                // The process has exited since the list was taken.
                return false;
            }
            if (name.StartsWith("mono") && File.Exists("/proc/" + p.Id + "/cmdline"))
            {
                try
                {
                    string[] argv = File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0');
                    for (int i = 1; i < argv.Length; i++)
                    {
                        if (!argv[i].StartsWith("-"))
                        {
                            name = argv[i].Substring(argv[i].LastIndexOfAny(new[] { '/', '\\' }) + 1);
                            if (name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                            {
                                name = name.Substring(0, name.Length - 4);
                            }
                            break;
                        }
                    }
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            return name == HISEXE || name == RTexe;
        }
    }
}
