/*
 * Lists the serial port names the system reports and tests whether a given name is among them.
 */
using System.Collections.Generic;
using System.IO.Ports;

namespace Assistant
{
    /// <summary>
    /// 本机串口
    /// </summary>
    public class CommPara
    {
        /// <summary>
        /// 本机串口名称，键为序号
        /// </summary>
        public static Dictionary<int, string> getSerialPortNames()
        {
            Dictionary<int, string> ports = new Dictionary<int, string>();
            string[] names = SerialPort.GetPortNames();
            for (int i = 0; i < names.Length; i++)
            {
                // Keys run from 0 to n-1 in the order SerialPort.GetPortNames returns the names.
                ports.Add(i, names[i]);
            }
            return ports;
        }

        /// <summary>
        /// 串口是否存在于本机
        /// </summary>
        public static bool checkSerialPort(string portName)
        {
            // The system is queried again on each call, and the match is exact and case-sensitive.
            return getSerialPortNames().ContainsValue(portName);
        }
    }
}
