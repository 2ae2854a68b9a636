/*
 * Sends datagrams to one fixed host and port through a single UdpClient and receives replies on a
 * background thread. Each SendData sets _sendEvt and starts the thread if it is not running. The
 * thread waits up to a second for that event, and after a send it does one blocking Receive and
 * raises OnReceiveData. Close and the finalizer set _exit and close the client, and the loop
 * returns the next time it checks _exit.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Assistant;
namespace Comm.Media
{
    [Serializable]
    public class UDPMedia : CommMediaImpl
    {
        private string _ip;
        private int _port;
        private UdpClient _udpClient = null;

        protected bool _exit = false;
        protected Thread _CommThread = null;
        /// <summary>
        /// Starts signaled, so the thread's first pass receives at once; several sends made before
        /// the thread wakes collapse into a single receive, because the event is reset before
        /// receiving.
        /// </summary>
        protected ManualResetEvent _sendEvt = new ManualResetEvent(true);

        public UDPMedia(string ip, int port)
        {
            try
            {
                _ip = ip;
                _port = port;
                // A failure here is only logged, leaving _udpClient null, so later SendData calls
                // try to create it again.
                _udpClient = new UdpClient(ip,port);
            }
            catch
            {
                Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.WARNING, "网卡发生错误或异常");
            }
        }

        ~UDPMedia()
        {
            _exit = true;
            if (_udpClient != null)
            {
                _udpClient.Close();
                _udpClient = null;
            }
        }

        public string ip { get { return _ip; } }
        public int port { get { return _port; } }

        /// <summary>
        /// The thread is a background thread, so it does not keep the process alive on its own.
        /// </summary>
        private bool CreateUDPReceiveThread()
        {
            _CommThread = new Thread(UDPReceiveThread);
            _CommThread.Name = "UDPReceiveThread";
            _CommThread.IsBackground = true;
            _CommThread.Start();
            _exit = false;

            return true;
        }

        /// <summary>
        /// Closing the client makes a pending Receive throw, which leaves data null; the loop then
        /// sees _exit and returns.
        /// </summary>
        public override bool Close()
        {
            Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.WARNING, "Close :_exit = true");
            _exit = true;
            if (_udpClient != null)
            {
                _udpClient.Close();
                _udpClient = null;
            }

            return true;
        }

        /// <summary>
        /// Recreates the client if Close cleared it; exceptions from Send are not caught here, and
        /// any call that returns reports true.
        /// </summary>
        public override bool SendData(byte[] data)
        {
            if (_udpClient == null)
            {
                _udpClient = new UdpClient(_ip, _port);
            }
            _udpClient.Send(data, data.Length);
            Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.WARNING, "以太网发送数据(UDP:" + _ip + ")：" + Util.ByteArrayToHexString(data));
            _sendEvt.Set();

            // The receive thread starts on the first send, and a new one is created whenever the
            // previous thread has ended.
            if (_CommThread == null || !_CommThread.IsAlive)
            {
                CreateUDPReceiveThread();
            }

            return true;
        }

        private void UDPReceiveThread()
        {
            int timeout = 0;
            while (true)
            {
                if (_exit)
                {
                    Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.WARNING, "UDPReceiveThread Exit");
                    return;
                }

                // Wakes on a send or after one second; the 100 ms sleep at the end of each pass
                // also paces the loop.
                bool hasSend = _sendEvt.WaitOne(1000);
                if (hasSend)
                {
                    timeout = 0;
                    _sendEvt.Reset();

                    //Retrieve the Ip Ipaddress
                    IPAddress[] addressList = Dns.GetHostAddresses(_ip);
                    // The endpoint is only a ref slot for Receive, which replaces it with the
                    // endpoint the datagram came from.
                    IPEndPoint ep = new IPEndPoint(addressList[0], _port);
                    byte[] data = null;
                    try
                    {
                        // Blocks with no timeout until a datagram arrives; on an exception data
                        // stays null and is neither logged nor passed to listeners.
                        data = _udpClient.Receive(ref ep);
                    }
                    catch
                    {
                    }

                    if (data != null)
                    {
                        Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.WARNING, "以太网接收数据(UDP:" + _ip + ")：" + Util.ByteArrayToHexString(data));

                        OnReceiveData(this, new ReciveDataEventArgs(data));
                    }
                }

                if (timeout++ > 5)
                {
                    Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.WARNING, "UDPReceiveThread self exit");
                }

                Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.ALL, "UDPReceiveThread tick");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Returns true for any host and port without sending anything.
        /// </summary>
        public override bool TestConnect(string host, int port)
        {
            return true;
        }

    }
}
