/*
 * Starts the application as a single instance, using a named mutex to detect a running copy. A
 * second launch with exactly one file argument finds the running window by its title and passes
 * that path over with a WM_COPYDATA message, then exits. Under Mono the handoff goes through
 * MainForm.SendToRunning instead. The first instance clears temporary project records and the
 * temporary project folder, rejoins its arguments into MainForm.XcfFilePath and runs MainForm.
 */
using System; 
using System.Windows.Forms; 
using System.IO; 
using Bll;
using Assistant;
using Model.DB;
using Model.DB.HisCfg;
using System.Threading; 
using System.Runtime.InteropServices;


namespace ObdaVik.WinForm 
{ 
    static class Program 
    {

        /// <summary>
        /// 主程序的多线程标识
        /// </summary>
        public static Mutex Run;

        /// <summary>
        /// Sequential layout is needed so the structure matches what SendMessage expects for
        /// WM_COPYDATA.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd,int Msg,int wParam, ref COPYDATASTRUCT lParam);

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary> 
        /// 应用程序的主入口点。 
        /// </summary> 
        [STAThread]
        static void Main(string[] args)
        {
            bool PRun;
            // PRun is true only if this call created the named mutex "HIS"; false means another
            // process already holds it open.
            Run = new Mutex(true, "HIS", out PRun);
            // Under Mono the mutex is seen only inside its own process and user32 is absent: a
            // running window is found, and given the file, through MainForm.SendToRunning.
            if (Type.GetType("Mono.Runtime") != null && MainForm.SendToRunning(System.Environment.GetCommandLineArgs()))
            {
                return;
            }
            if (!PRun)
            {
                string[] strargs = System.Environment.GetCommandLineArgs();
                // GetCommandLineArgs puts the executable path at index 0, so a length of 2 means
                // one file argument.
                if (strargs.Length == 2)
                {
                    int rPHandle = FindWindow(null, "ObdaVik 7.4");
                    if (rPHandle != 0)
                    {
                        COPYDATASTRUCT cds;
                        cds.dwData = (IntPtr)100;
                        cds.lpData = strargs[1];
                        // The byte count is set to two per character: a 10-character path gives
                        // 20.
                        cds.cbData = strargs[1].Length * 2;
 
 // 0x4A is WM_COPYDATA.
 SendMessage(rPHandle , 0x4A , 0 , ref cds );
                    }
                }
            }
            else
            {
                #region //当程序启动时获取当前计算机信息，给应用程序参数数据赋初值，并将当前程序路径录入数据库
                AppPara m_AppPara = new AppPara();//定义应用程序参数对象
                ModAppPath modAppPath = new ModAppPath();
                modAppPath.AppPath = m_AppPara.DirectoryPath;
                modAppPath.AppState = STATE.ENABLE;
                modAppPath.LanguageId = 0;


                // Releasing ownership does not remove the mutex; the static field keeps it open,
                // so later launches still see it as existing.
                Program.Run.ReleaseMutex();
                ((Bll.Base.ProjectCfg.BllProjectMain)Bll.ProjectCfg.BllProjectMain.Instance()).DeleteTempro(HIS_DB.GetHisSqlConn(), STATE.TEMP_PR0);
                if (System.IO.Directory.Exists(m_AppPara.DirectoryPath + HIS_DB.DEF_PROJECT_TEMP_PATH))
                {
                    System.IO.Directory.Delete(m_AppPara.DirectoryPath + HIS_DB.DEF_PROJECT_TEMP_PATH, true);
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Args split at spaces are rejoined: "C:\My" and "File.xcf" become "C:\My
                // File.xcf".
                if (args != null && args.Length > 0)
                {
                    string Path = "";
                    for (int i = 0; i < args.Length; i++)
                    {
                        Path += " " + args[i];
                    }
                    MainForm.XcfFilePath = Path.Trim();
                }

                Application.Run(new MainForm());
                #endregion
            }
        } 
    } 
}
