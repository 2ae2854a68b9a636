/*
 * Sends byte arrays to one fixed host and port over TCP and raises OnReceiveData with whatever
 * comes back, connecting only when needed. When there is no connected client, SendData stores the
 * payload in _sendData and calls DoBeginConnect. That method starts an asynchronous connect.
 * ConnectCallback then keeps the client and calls SendData again, and this time the payload is
 * written. Each write starts one asynchronous read into the shared myReadBuffer. ReadCallBack
 * copies the bytes read and raises the event.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Assistant;
namespace Comm.Media
{
    [Serializable]
    public class EthernetMedia : CommMediaImpl
    {
        private string _ip;
        private int _port;
        /// <summary>
        /// Holds the payload given to SendData while there was no connection, so that
        /// ConnectCallback can send it once connected; a later call made before the connection is
        /// up replaces it.
        /// </summary>
        private byte[] _sendData;

        private TcpClient _tcpClient = null;
        /// <summary>
        /// Shared by every BeginRead, so one read delivers at most 1024 bytes; ReadCallBack copies
        /// only the bytes actually read before raising the event.
        /// </summary>
        private byte[] myReadBuffer = new byte[1024];
        private ManualResetEvent connectDone = new ManualResetEvent(false);

        public EthernetMedia(string ip, int port)
        {
            _ip = ip;
            _port = port;
        }

        ~EthernetMedia()
        {
            if (_tcpClient != null)
            {
                _tcpClient.Close();
                _tcpClient = null;
            }
        }

        public string ip { get { return _ip; } }
        public int port { get { return _port; } }

        /// <summary>
        /// Returns false only when the stream cannot write or cannot read, after closing and
        /// clearing the client so the next call reconnects; null data, caught exceptions and
        /// deferred sends all return true.
        /// </summary>
        public override bool SendData(byte[] data)
        {
            if (data == null)
            {
                Syslog.Instance.DumpTraceInfo(new StackTrace(new StackFrame(true)));
                Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.WARNING, "data为null，无法发送数据");
                return true;
            }

            try
            {
                if (_tcpClient != null && _tcpClient.Connected)
                {
                    NetworkStream stream = _tcpClient.GetStream();
                    if (stream.CanWrite)
                    {
                        stream.Write(data, 0, data.Length);
                    }
                    else
                    {
                        stream.Close();
                        _tcpClient.Close();
                        _tcpClient = null;
                        return false;
                    }
                    // The read is started only after a write, so each send arms exactly one
                    // asynchronous read; ReadCallBack does not start another one.
                    if (stream.CanRead)
                    {
                        stream.BeginRead(myReadBuffer, 0, myReadBuffer.Length, ReadCallBack, stream);
                    }
                    else
                    {
                        stream.Close();
                        _tcpClient.Close();
                        _tcpClient = null;
                        return false;
                    }

                    Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.WARNING, "以太网发送数据(TCP)：" + Util.ByteArrayToHexString(data));
                }
                else
                {
                    // The send finishes later in ConnectCallback, so returning true here does not
                    // mean the bytes have left.
                    _sendData = data;
                    DoBeginConnect(_ip, _port); //begin connect
                }
            }
            catch (Exception ex)
            {
                Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.WARNING, "异常：" + ex.Message);
                Syslog.Instance.DumpTraceInfo(new StackTrace(new StackFrame(true)));
                return true;
            }
            return true;
        }

        public void ReadCallBack(IAsyncResult ar)
        {
            NetworkStream stream = (NetworkStream)ar.AsyncState;
            int bytesRead;
            byte[] data;
            try
            {
                bytesRead = stream.EndRead(ar);
            }
            catch (Exception ex)
            {
                Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.ERR, ex.Message);
                return;
            }

            // Zero bytes means the peer closed the connection; no event is raised and no further
            // read is started.
            if (bytesRead < 1)
            {
                // if no bytes were read server has close.  
            }
            else
            {
                data = new byte[bytesRead];
                Util.CopyByte(data, 0, myReadBuffer, 0, bytesRead);

                Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.WARNING, "以太网接收数据(TCP)：" + Util.ByteArrayToHexString(data));

                OnReceiveData(this, new ReciveDataEventArgs(data));
            }
        }

        /// <summary>
        /// Only the first resolved address is tried; when the host is an IP literal, that address
        /// is the literal itself.
        /// </summary>
        public void DoBeginConnect(string host, int port)
        {
            TcpClient client = new TcpClient(AddressFamily.InterNetwork);
            IPAddress[] addressList = Dns.GetHostAddresses(host);

            connectDone.Reset();
            Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.WARNING, "Establishing connection to " + addressList[0].ToString());

            client.BeginConnect(addressList[0], port, ConnectCallback, client);
        }

        public void ConnectCallback(IAsyncResult ar)
        {
            TcpClient client = (TcpClient)ar.AsyncState;
            if (client.Connected)
            {
                connectDone.Set();
                Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.WARNING, "Connection established");
                // The client is stored before SendData runs so that SendData takes the write
                // branch instead of starting another connect.
                _tcpClient = client;
                SendData(_sendData);
            }
            else
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERR, "无法建立以太网连接，IP：" + _ip + " Port：" + _port.ToString());
            }

            // Complete the BeginConnect() asynchronous call by calling EndConnect() method on the TcpClient object.
            try
            {
                // Ends the asynchronous operation; exceptions from a failed connect are swallowed
                // because the failure was already logged above.
                client.EndConnect(ar);
            }
            catch { }
        }

        /// <summary>
        /// Makes a blocking connect to the given host and port, trying each resolved address in
        /// turn, then closes the client at once; it never uses or changes _tcpClient.
        /// </summary>
        public override bool TestConnect(string host, int port)
        {
            TcpClient client = new TcpClient(AddressFamily.InterNetwork);
            IPAddress[] addressList = Dns.GetHostAddresses(host);

            connectDone.Reset();

            try
            {
                client.Connect(addressList, port);
            }
            catch
            {
                if (client != null)
                {
                    client.Close();
                    client = null;
                }

                return false;
            }
            if (client != null)
            {
                client.Close();
                client = null;
            }

            return true;
        }

    }
}
