/*
 * Writes timestamped log lines to Trace through a single shared instance. Each module method
 * passes its own switch from XMLConfig to one filter. The filter drops a line whose level exceeds
 * either that module switch or the global allLog switch. Each written line carries the time, the
 * thread name and id, the module, the level name and the text. A shared lock keeps lines from
 * different threads from interleaving.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace Assistant
{
    /// <summary>
    /// 分层日志。每条日志按模块(APP、DRIVER、COMM、COMMTHREAD、DUMP)和级别过滤，级别不高于
    /// XMLConfig.syslogPara 中该模块的开关值时写入 Trace。
    /// </summary>
    public class Syslog
    {
        /// <summary>
        /// 日志级别。数值与配置文件的分层开关一致：ZERO = 0, ERROR = 1, WARNING = 2, DEBUG = 3, INFO = 4；
        /// 其余名称是调用处使用的同级别别名。
        /// </summary>
        public enum LOG_LEVEL
        {
            /// <summary>
            /// Several names share each value, so level.ToString() in a log line may show any of
            /// the names for that value, not always the one the caller wrote.
            /// </summary>
            ZERO = 0,
            ERROR = 1,
            ERR = 1,
            FATAL = 1,
            FAILURE = 1,
            CRITICAL = 1,
            COMM_FRAME_CHKERROR = 1,
            WARNING = 2,
            WARN = 2,
            IMPORTANT = 2,
            NOTICE = 2,
            DEBUG = 3,
            LOG_LEVEL_DEBUG = 3,
            GENERAL = 3,
            NORMAL = 3,
            INFO = 4,
            Info = 4,
            STRESS = 4,
            DUMP_STRESS = 4,
            ALL = 4
        }

        private static Syslog _instance = null;
        private static readonly object _lock = new object();

        /// <summary>
        /// The instance is created on first access and then reused.
        /// </summary>
        public static Syslog Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Syslog();
                }
                return _instance;
            }
        }

        private Syslog()
        {
        }

        private void Log(string module, byte moduleLevel, LOG_LEVEL level, string log)
        {
            XMLConfig.SyslogPara para = XMLConfig.Instance.syslogPara;
            // A line is written only when its level is within both switches. For example, with
            // allLog 4 and appLog 2, WARNING (2) is written and DEBUG (3) is dropped.
            if ((int)level > para.allLog || (int)level > moduleLevel)
            {
                return;
            }
            // An unnamed thread has a null Name, which concatenates as an empty string, so only
            // the id in parentheses appears.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ")
                + Thread.CurrentThread.Name + "(" + Thread.CurrentThread.ManagedThreadId.ToString() + ") "
                + module + " " + level.ToString() + " " + log;
            lock (_lock)
            {
                Trace.WriteLine(line);
            }
        }

        public void AppLog(LOG_LEVEL level, string log)
        {
            Log("APP", XMLConfig.Instance.syslogPara.appLog, level, log);
        }

        public void DriverLog(LOG_LEVEL level, string log)
        {
            Log("DRIVER", XMLConfig.Instance.syslogPara.driverLog, level, log);
        }

        public void CommLog(LOG_LEVEL level, string log)
        {
            Log("COMM", XMLConfig.Instance.syslogPara.commLog, level, log);
        }

        public void CommThreadLog(LOG_LEVEL level, string log)
        {
            Log("COMMTHREAD", XMLConfig.Instance.syslogPara.commThreadLog, level, log);
        }

        public void DumpLog(LOG_LEVEL level, string log)
        {
            Log("DUMP", XMLConfig.Instance.syslogPara.dumpLog, level, log);
        }

        /// <summary>
        /// 记录调用位置(文件、行号、方法)
        /// </summary>
        public void DumpTraceInfo(StackTrace trace)
        {
            // Frame 0 is the innermost frame of the trace the caller built. Without debug symbols
            // the file name is null and the line number is 0.
            StackFrame frame = trace.GetFrame(0);
            if (frame != null)
            {
                // The entry goes through the DUMP module at DEBUG level, so it is filtered by
                // dumpLog as well as allLog.
                DumpLog(LOG_LEVEL.DEBUG, frame.GetFileName() + "(" + frame.GetFileLineNumber().ToString() + ") "
                    + (frame.GetMethod() == null ? "" : frame.GetMethod().Name));
            }
        }

        /// <summary>
        /// 在日志中插入 count 个空行
        /// </summary>
        public void InsertCrLf(int count)
        {
            // Blank lines skip the level filter entirely. They take the same lock so they stay
            // together, and a count of zero or less writes nothing.
            lock (_lock)
            {
                for (int i = 0; i < count; i++)
                {
                    Trace.WriteLine("");
                }
            }
        }
    }
}
