/*
 * Wraps a SerialPort as a CommMediaImpl that writes byte frames and raises complete received
 * frames through OnReceiveData. Open attaches the port's DataReceived and ErrorReceived handlers
 * and opens the port, and SendData calls Open first if the port is closed. SendCommand instead
 * does a blocking write-then-poll exchange. ReceiveEventFlag is shared between the send paths and
 * DataReceived: while it is set, the handler returns without reading, so the blocking caller gets
 * the bytes. Each constructed instance is recorded in a static dictionary keyed by port name.
 */
using Assistant;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;



namespace Comm.Media
{
    [Serializable]
    /// <summary>
    /// Provides serial port media.
    /// </summary>
    public class SerialMedia : CommMediaImpl
    {
        private SerialPort _port;
        public event SerialErrorReceivedEventHandler Error;
        /// <summary>
        /// Registry keyed by port name. Only the first instance built for a name is stored, and
        /// later instances with the same name neither replace it nor get added.
        /// </summary>
        public static Dictionary<string, SerialMedia> Dict = new Dictionary<string, SerialMedia>();
        /// <summary>
        /// Upper bound in milliseconds on how long DataReceived keeps collecting one frame before
        /// it gives up without raising it.
        /// </summary>
        private int _waitAllDataReceivedTimeout = 5000;
        /// <summary>
        /// DataReceived treats a frame as complete once this many consecutive empty 10 ms polls
        /// have been exceeded. With 6, that takes seven empty polls, roughly 70 ms of silence.
        /// </summary>
        private int _waitAllDataReceivedTimes = 6;

        /// <summary>
        /// While true, DataReceived returns early after its initial sleep, leaving the incoming
        /// bytes in the buffer for whichever send path set the flag.
        /// </summary>
        public bool ReceiveEventFlag = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialMedia"/> class.
        /// </summary>
        /// <param name="sPortName">Name of the port.</param>
        /// <param name="baudrate">The baudrate.</param>
        /// <param name="parity">The parity.</param>
        /// <param name="dataBits">The data bits.</param>
        /// <param name="stopBits">The stop bits.</param>
        public SerialMedia(String sPortName, int baudrate, Parity parity, int dataBits, StopBits stopBits)
        {
            _port = new SerialPort(sPortName, baudrate, parity, dataBits, stopBits);
            if (!Dict.ContainsKey(sPortName))
            {
                Dict.Add(sPortName, this);
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="SerialMedia"/> class.
        /// </summary>
        ~SerialMedia()
        {
            if (_port.IsOpen) { _port.Close(); }

        }
        /// <summary>
        /// Registers the event.
        /// </summary>
        private void RegisterEvent()
        {
            // 注册接收数据处理事件
            _port.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
            _port.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorEvent);
        }

        /// <summary>
        /// Uns the register event.
        /// </summary>
        private void UnRegisterEvent()
        {
            // Removing a freshly built delegate still detaches the earlier one, because delegate
            // equality compares target and method. Removing one that was never added has no
            // effect.
            _port.DataReceived -= new SerialDataReceivedEventHandler(DataReceived);
            _port.ErrorReceived -= new SerialErrorReceivedEventHandler(ErrorEvent);
        }

        public int waitAllDataReceivedTimeout
        {
            set { _waitAllDataReceivedTimeout = value; }
            get { return _waitAllDataReceivedTimeout; }
        }

        public int waitAllDataReceivedTimes
        {
            set { _waitAllDataReceivedTimes = value; }
            get { return _waitAllDataReceivedTimes; }
        }

        /// <summary>
        /// Sends the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public override bool SendData(byte[] data)
        {
            if (SerialPort.GetPortNames().Length == 0)
            {
                _port.Dispose();
            }
            if (!_port.IsOpen)
            {
                try
                {
                    // Open also attaches the event handlers, so a frame sent through this path
                    // will have its reply delivered by DataReceived.
                    if (Open())
                    {

                        ReceiveEventFlag = true;
                        // Clearing both buffers before writing drops stale output and leftover
                        // input, so any bytes read afterwards follow this frame.
                        _port.DiscardOutBuffer();
                        _port.DiscardInBuffer();
                        Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.DEBUG,
                            "串口" + _port.PortName + "发送数据：" + Util.ByteArrayToHexString(data));
                        _port.Write(data, 0, data.Length);
                        ReceiveEventFlag = false;

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Open catches its own exceptions, so this handler covers failures from
                    // discarding buffers or writing, and reports them as false.
                    Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.FAILURE, "打开串口出错：" + ex.Message);
                    return false;
                }
            }
            else
            {

                ReceiveEventFlag = true;
                _port.DiscardOutBuffer();
                _port.DiscardInBuffer();
                Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.DEBUG,
                    "串口 " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + _port.PortName + "发送数据：" + Util.ByteArrayToHexString(data));
                _port.Write(data, 0, data.Length);
                ReceiveEventFlag = false;
                return true;

            }
        }

        /// <summary>
        /// Opens this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Open()
        {
            if (SerialPort.GetPortNames().Length == 0)
            {
                _port.Dispose();
            }
            try
            {
                // Affects only explicit Read calls. DataReceived reads only what BytesToRead
                // reports, so it does not block on this timeout.
                _port.ReadTimeout = 3000;
                // Detaching before attaching means calling Open repeatedly never leaves duplicate
                // handlers, which would read and raise each frame more than once.
                UnRegisterEvent();
                RegisterEvent();
                if (!_port.IsOpen)
                {
                    _port.Open();
                }
                return true;

            }
            catch (Exception ex)
            {
                Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.FAILURE, "打开" + _port.PortName + "串口失败：" + ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Close()
        {
            UnRegisterEvent();
            _port.Close();
            return true;
        }

        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="SendData">The send data.</param>
        /// <param name="ReceiveData">The receive data.</param>
        /// <param name="Overtime">The overtime.</param>
        /// <returns></returns>
        public int SendCommand(byte[] SendData, ref byte[] ReceiveData, int Overtime)
        {
            // Unlike SendData, this path does not open a closed port. It returns -1 instead.
            if (_port.IsOpen)
            {
                // The flag stays set for the whole exchange, so a DataReceived triggered by the
                // reply does not consume the bytes this method waits for.
                ReceiveEventFlag = true;
                _port.DiscardInBuffer();
                _port.Write(SendData, 0, SendData.Length);
                int i = 0, length = 0;
                // Overtime counts loop iterations, each sleeping at least 1 ms. Polling stops
                // early once the full expected length is buffered.
                while (i++ < Overtime)
                {
                    if (_port.BytesToRead >= ReceiveData.Length) { break; }
                    Thread.Sleep(1);
                }
                // Reads only if the whole expected length has arrived, otherwise returning 0. For
                // example, with an 8-byte ReceiveData and 5 bytes buffered at timeout, it returns
                // 0, leaves ReceiveData untouched, and leaves the 5 bytes in the input buffer.
                if (_port.BytesToRead >= ReceiveData.Length) length = _port.Read(ReceiveData, 0, ReceiveData.Length);
                ReceiveEventFlag = false;
                return length;
            }
            else return -1;
        }

        /// <summary>
        /// Errors the event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SerialErrorReceivedEventArgs"/> instance containing the event data.</param>
        public void ErrorEvent(object sender, SerialErrorReceivedEventArgs e)
        {
            // Passes the port's original sender and arguments on to subscribers of Error, doing
            // nothing if there are none.
            if (Error != null) Error(sender, e);
        }



        /// <summary>
        /// Datas the received.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SerialDataReceivedEventArgs"/> instance containing the event data.</param>
        public void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (SerialPort.GetPortNames().Length == 0)
            {
                _port.Dispose();
            }
            else
            {

                // 1200bps的，休眠20秒再接收回应
                if (_port.BaudRate == 1200)
                {
                    Thread.Sleep(20000);
                }
                else
                {
                    Thread.Sleep(20);
                }

                if (ReceiveEventFlag)
                {
                    return;
                }
                if (!IsOpen())
                {
                    Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.FAILURE, "串口" + _port.PortName + "尚未打开，无法接收数据 ");
                    return;
                }

                // A frame is limited to 1024 bytes. Bytes are appended at iReceiveBufferIndex
                // across polls.
                byte[] tempBuffer = new byte[1024];
                int iReceiveBufferIndex = 0;// 收包累计计数器
                int iWaitTime = 0;// 等待次数计数器
                DateTime timeSaveCurrentTime = System.DateTime.Now;
                while (true)
                {
                    // 判断超时退出
                    TimeSpan ts = DateTime.Now - timeSaveCurrentTime;
                    // On timeout the handler returns without raising anything, and the bytes
                    // collected so far are discarded.
                    if (ts.TotalMilliseconds > waitAllDataReceivedTimeout)
                    {
                        Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.WARNING, "接收数据超时" + ts.TotalMilliseconds.ToString());
                        return;
                    }

                    // 判断收包完成
                    if (iWaitTime > _waitAllDataReceivedTimes)
                    {
                        break;
                    }

                    // If the port closes mid-frame, iWaitTime stops advancing, so the loop can
                    // only end through the timeout above.
                    if (_port.IsOpen)
                    {
                        if (_port.BytesToRead > 0)
                        {
                            int iReadCount = 0;
                            // Overflow abandons the frame silently. For example, with 1000 bytes
                            // collected and 30 pending, 1030 exceeds 1024, so the handler returns
                            // and raises nothing.
                            if (iReceiveBufferIndex + _port.BytesToRead > tempBuffer.Length)
                            {
                                return;
                            }
                            iReadCount = _port.Read(tempBuffer, iReceiveBufferIndex, _port.BytesToRead);
                            iReceiveBufferIndex = iReceiveBufferIndex + iReadCount;
                            // Resetting the counter measures the quiet window from the most recent
                            // bytes rather than from the start.
                            iWaitTime = 0;
                        }
                        else
                        {
                            iWaitTime++;
                        }
                    }
                    Thread.Sleep(10);
                }

                // 复制缓冲
                byte[] receiveBytes = new byte[iReceiveBufferIndex];
                // Only the filled part of the buffer is copied. If no bytes arrived before the
                // quiet window ended, a zero-length array is raised.
                Util.CopyByte(receiveBytes, 0, tempBuffer, 0, iReceiveBufferIndex);
                Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.DEBUG, "串口" + _port.PortName + "接收数据： " + Util.ByteArrayToHexString(receiveBytes));
                // Subscribers receive exactly the bytes gathered for this frame, on the thread
                // that ran this handler.
                OnReceiveData(this, new ReciveDataEventArgs(receiveBytes));
            }
        }

        /// <summary>
        /// Determines whether this instance is open.
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            return _port.IsOpen;
        }

        /// <summary>
        /// Ignores host and port and always reports success.
        /// </summary>
        public override bool TestConnect(string host, int port)
        {
            return true;
        }

    }
}
