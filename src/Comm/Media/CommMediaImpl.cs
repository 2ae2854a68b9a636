/*
 * Base class for communication media, in which Init, Open and Close succeed by default and
 * subclasses must supply sending and connection testing. Received data is logged as hex and then
 * passed to ReceiveDataEvent subscribers, while sent data is only logged. Dispose closes the
 * medium once.
 */
using System;
using Assistant;

namespace Comm.Media
{
    /// <summary>
    /// 通讯媒介的抽象基类
    /// </summary>
    [Serializable]
    public abstract class CommMediaImpl : ICommMedia, IDisposable
    {
        #region ICommMedia Members

        public virtual bool Init(object para)
        {

            return true;
        }

        public virtual bool Open()
        {
            return true;
        }

        public virtual bool Close()
        {
            return true;
        }

        public abstract bool SendData(byte[] data);

        public abstract bool TestConnect(string host, int port);

        public event ReceiveDataEventHandle ReceiveDataEvent;

        /// <summary>
        /// Writes the outgoing bytes as hex to the debug log; unlike OnReceiveData it raises no
        /// event.
        /// </summary>
        protected virtual void OnSendData(object sender, ReciveDataEventArgs e)
        {
            Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.DEBUG, sender.ToString() + "发送数据：" + Util.ByteArrayToHexString(e.Data));
        }

        protected virtual void OnReceiveData(object sender, ReciveDataEventArgs e)
        {
            Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.DEBUG, sender.ToString() + "接收数据：" + Util.ByteArrayToHexString(e.Data));

            // The null check skips raising the event when no handler is subscribed.
            if (ReceiveDataEvent != null)
                ReceiveDataEvent(sender, e);
        }
        #endregion

        #region IDisposable Members
        private bool disposed = false; //是否已调用释放方法

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // The flag is set first, so a second Dispose call returns without closing again.
                this.disposed = true;

                if (disposing)
                {
                    // Only the disposing=true path closes the medium.
                    this.Close();

                    GC.SuppressFinalize(this);
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }
        #endregion
    }
}
