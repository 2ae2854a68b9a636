/*
 * Writes timestamped, module-tagged log lines to a per-run file under the startup folder, echoes
 * them into a registered text box, and passes each bare message on to Syslog at level ZERO. The
 * single instance opens its file on first access to Instance. CommLog, AppLog and DriverLog each
 * go through AllLog, which formats the line, appends it to the file under a lock and, if a box is
 * registered, hands it to OnSaveSyslog, which moves onto the box's UI thread before UILog edits
 * the control.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace Assistant
{
    public class SysEvent
    {
        /// <summary>
        /// For a drive root such as "C:\" (length 3) only "C:" is kept, so appending "\syslog\"
        /// yields "C:\syslog\" rather than a doubled backslash.
        /// </summary>
        private string DirStartup()
        {
            string path = Application.StartupPath;
            if (!(path.ToString().Length > 3))
            {
                path = path.Substring(0, 2);
            }

            return path;
        }

        public enum LOG_MODULE
        {
            COMM = 0,
            APP = 1,
            DRIVER = 2
        }

        static private SysEvent _instance;

        /// <summary>
        /// Each run gets a new file named "&lt;ProductName&gt; yyyy-MM-dd HH-mm-ss.evt", with
        /// hyphens in the time because colons are not allowed in Windows file names; FileShare.Read
        /// lets other programs read the log while it is open. On failure the message is shown and
        /// rethrown, so Instance throws, _instance stays null and the next access tries again.
        /// </summary>
        private SysEvent()
        {
            try
            {
                string path = DirStartup() + "\\syslog\\";
                bool isExists = System.IO.Directory.Exists(path);
                if (!isExists)
                {
                    Directory.CreateDirectory(path);
                }

                string file = path 
                    + Application.ProductName +" "
                    + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") 
                    + ".evt";

                _fs = new FileStream(file, FileMode.Append
                    , FileAccess.Write, FileShare.Read);
            }
            catch (Exception ex)
            {
		        MessageBox.Show(ex.Message);
                throw;
            }
        }
        ~SysEvent()
        {
            if (_fs != null)
            {
                _fs.Close();
            }
        }

        //保存待写入文件的内容
        private FileStream _fs = null;
        //保存传入的控件
        private TextBoxBase _textBox = null;

        public delegate void OnSyslogHandler(String log);
    
        public static SysEvent Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SysEvent();
                }
                return _instance;
            }
            
        }

        public void RegisterUIControl(TextBoxBase textBox)
        {
            _textBox = textBox;
        }

        private int _maxLen = 100;
        public int maxUILines
        {
            set { _maxLen = value; }
        }

        /// <summary>
        /// The lock on the stream keeps lines from different threads from interleaving;
        /// Encoding.Default is the system ANSI code page, and the trailing CRLF plus Flush put each
        /// entry on disk as a complete line before returning.
        /// </summary>
        private void WriteLog(String log)
        {
            if (_fs != null)
            {
                //lock保证任何时候只有一个线程进来
                lock (_fs)      
                {
                    byte[] bytes = System.Text.Encoding.Default.GetBytes(log);
                    if (_fs != null)
                    {
                        _fs.Write(bytes, 0, bytes.Length);
                    }

                    log = "\r\n";
                    bytes = System.Text.Encoding.Default.GetBytes(log);
                    if (_fs != null)
                    {
                        _fs.Write(bytes, 0, bytes.Length);
                    }

                    if (_fs != null)
                    {
                        _fs.Flush();
                    }
                }
            }
        }

        private void AllLog(LOG_MODULE mod, String log)
        {
            string modStr = ModuleToString(mod); 
            log = modStr + log;

            // The finished line reads "yyyy-MM-dd HH:mm:ss Name(id) MODULE message", e.g. "...
            // Worker(7) APP started"; an unnamed thread contributes an empty name, giving just
            // "(7) ".
            string threadID = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ")
                + Thread.CurrentThread.Name
                + "(" + Thread.CurrentThread.ManagedThreadId.ToString() + ") ";
            log = threadID + log;

            WriteLog(log); //SAVE TO新建日志文件

            if (_textBox != null)
            {
                OnSaveSyslog(log);
            }
        }

        /// <summary>
        /// Called off the UI thread, it queues a call to itself onto the box's thread with
        /// BeginInvoke; that queued call sees InvokeRequired false and runs UILog. Failures go
        /// straight to Syslog, not to this class's AppLog, which would lead back here.
        /// </summary>
        private void OnSaveSyslog(String log)
        {
            OnSyslogHandler handler = new OnSyslogHandler(this.OnSaveSyslog);
            if ((_textBox != null) && (_textBox.InvokeRequired))
            {
                try
                {
                    _textBox.BeginInvoke(handler, new object[] { log });
                }
                catch (Exception ex)
                {
                    Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ZERO
                        , ex.Message);
                }
            }
            else
            {
                try
                {
                    UILog(log);
                }
                catch (Exception ex)
                {
                    Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ZERO
                        , ex.Message);
                }	
            }	
            // Every call that reaches this point, on the UI thread or not, pauses its caller for
            // 10 ms.
            Thread.Sleep(10);
        }

        private void UILog(String msg)  //放到UI 条目
        {
            try
            {
                if (_textBox == null || _textBox.IsDisposed)
                {
                    return;
                }

                // ReadOnly is lifted only while the text is changed and set back once the new
                // entry is scrolled into view.
                _textBox.ReadOnly = false;

                //文本行数超过上限时删除前一半内容
                if (_textBox.Lines.Length > _maxLen)     
                {
                    // With the default limit of 100, a box holding 101 lines has everything before
                    // line index 50 selected and deleted, leaving 51 lines before the new entry is
                    // added.
                    _textBox.SelectionStart = 0;
                    _textBox.SelectionLength
                        = _textBox.GetFirstCharIndexFromLine(_maxLen / 2);
                    _textBox.SelectedText = "";
                }
                
                int pos = _textBox.TextLength;
                _textBox.SelectionStart = pos;

                // The separator is written only when text already exists, so the first entry has
                // no leading blank line.
                if (_textBox.Text != "")
                {
                    _textBox.SelectedText = "\r\n";
                }
                _textBox.SelectedText = msg;//文本框赋值
                _textBox.ScrollToCaret();//文本框滚动

                _textBox.ReadOnly = true;
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ZERO,ex.Message);
                return;
            }
        }

        /// <summary>
        /// 将mod数值转换为相应得文字
        /// </summary>
        private string ModuleToString(LOG_MODULE mod)
        {
            string strModule;
            switch (mod)
            {
                case LOG_MODULE.APP:
                    strModule = "APP ";
                    break;
                case LOG_MODULE.DRIVER:
                    strModule = "DRIVER ";
                    break;
                case LOG_MODULE.COMM:
                    strModule = "COMM ";
                    break;
                default:
                    strModule = "NoModule ";
                    break;
            }
            return strModule;
        }

        /// <summary>
        /// Each public entry point records the formatted line here and forwards the bare message,
        /// without timestamp or tag, to the matching Syslog method at level ZERO.
        /// </summary>
        public void CommLog(String log)
        {
            AllLog(LOG_MODULE.COMM, log);
            Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ZERO, log);
        }

        public void AppLog(String log)
        {
            AllLog(LOG_MODULE.APP, log);
            Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ZERO,log);
        }

        public void DriverLog(String log)
        {
            AllLog(LOG_MODULE.DRIVER, log);
            Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.ZERO, log);
        }
    }
}
