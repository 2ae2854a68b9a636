/*
 * Holds one lazily created shared instance and a set of virtual communication-thread controls.
 * Start, stop, resume and pause each report success here without doing any work, so derived
 * managers supply the real behaviour.
 */
namespace Manager
{
    public class CommManager
    {
        #region Singleton
        private static CommManager _instance;
        public static CommManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CommManager();
                }
                return _instance;
            }
        }
        #endregion

        #region Virtual Methods
        /// <summary>
        /// 启动通信线程
        /// </summary>
        public virtual bool StartComm()
        {
            return true;
        }

        public virtual bool StopComm()
        {
            return true;
        }

        public virtual bool ResumeComm()
        {
            return true;
        }
        public virtual bool PauseComm()
        {
            return true;
        }
        #endregion
        #region Property
        /// <summary>
        /// A plain auto-property with no checks; derived managers may override it to report their
        /// own thread state.
        /// </summary>
        public virtual  CommProc.COMM_THREAD_STATE commThreadState { get; set; }
        #endregion
    }
}
