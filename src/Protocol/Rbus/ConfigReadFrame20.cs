/*
 * Reads the meter's communication and recording settings into the controller's generalConfig. The
 * reply is walked by fixed offsets. Raw codes for link type, baud rate and break handling are kept
 * in fields and translated through the three properties, while cycles arrive as counts of 0.125 s.
 * The meter description is decoded according to generalInfo.codeFormDesc, so the code form must
 * already be known when this reply is parsed.
 */
using System;
using System.Text;
using Device;

namespace Protocol.Rbus
{
    public class ConfigReadFrame20 : RBusFrame
    {
        /// <summary>
        /// Raw codes from the last parsed reply. The public properties translate commType, baudrate
        /// and bjDeal, and the other values are copied after scaling.
        /// </summary>
        private int commType;
        private int baudrate;
        private int bjDeal;
        private int recordInterval;
        private int alarmTime;
        private int ctrlCycle;
        private int recordCycle;
        private int screenProStartTime;
        private int screenProEndReason;
        private int screenProStart;

        public ConfigReadFrame20(Meter meter)
            : base(meter)
        {
            int pos = 0;

            _dataSend = new byte[6];
            _dataSend[pos++] = (byte)((General.CommDevice)meter).viewModMeterInfo.RecAddress;
            _dataSend[pos++] = 0x20;
            _dataSend[pos++] = 0x00;
            _dataSend[pos++] = 0x00;

            AppendCRC(_dataSend, pos);
        }

        /// <summary>
        /// Offsets are 4–7 IP, 8–17 description, 18–20 config ID and 21 link type. Then come 22
        /// baud code, 23 break handling, 24 record interval, 25 alarm time, 26–27 control cycle and
        /// 28–29 record cycle. Last are 30–31 screen protection start time, 32 end reason and 33
        /// start flag.
        /// </summary>
        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            int pos = 0;
            int command = data[pos++];
            int subCmd = data[pos++];
            int Addr = BitConverter.ToInt16(data, pos);
            pos += 2;
            // The IP is stored as four hex pairs joined by hyphens, the form that
            // BitConverter.ToString produces.
            _controler.generalConfig.IP = BitConverter.ToString(data, pos, 4); pos += 4;
            // Ten bytes are always consumed, even for an unknown code form, so the later offsets
            // stay fixed. Decoded as UNICODE they give five characters.
            switch (_controler.generalInfo.codeFormDesc)
            {
                case "GBK＋ASCII":
                    _controler.generalConfig.meterDesc = Encoding.GetEncoding("GBK").GetString(data, pos, 10); pos += 10; break;
                case "ASCII":
                    _controler.generalConfig.meterDesc = Encoding.ASCII.GetString(data, pos, 10); pos += 10; break;
                case "UNICODE":
                    _controler.generalConfig.meterDesc = Encoding.Unicode.GetString(data, pos, 10); pos += 10; break;
                default:
                    pos += 10; break;
            }

            string configID = RBusFrame.ConvertToBCD(GetByte(data, pos));
            pos += 3;
            commType = data[pos++];
            baudrate = data[pos++];
            bjDeal = data[pos++];
            recordInterval = data[pos++];
            alarmTime = data[pos++];
            ctrlCycle = BitConverter.ToUInt16(data, pos);
            pos += 2;
            recordCycle = BitConverter.ToUInt16(data, pos);
            pos += 2;
            screenProStartTime = BitConverter.ToUInt16(data, pos);
            pos += 2;
            screenProEndReason = data[pos++];
            screenProStart = data[pos++];
            _controler.generalConfig.configID = configID;
            _controler.generalConfig.commType = CommType;
            _controler.generalConfig.baudrate = Baudrate;
            _controler.generalConfig.bjDeal = BJDeal;
            _controler.generalConfig.recordInterval = recordInterval;
            // 0xFF and 0xFFFF mean not set, which leaves the earlier value in generalConfig. Other
            // counts are scaled by 0.125 s, so alarmTime 16 gives 2 s.
            if (alarmTime != 0xFF)
            {
                _controler.generalConfig.alarmTime = alarmTime * 0.125;
            }
            if (ctrlCycle != 0xFFFF)
            {
                _controler.generalConfig.ctrlCycle = ctrlCycle * 0.125;
            }
            if (recordCycle != 0xFFFF)
            {
                _controler.generalConfig.recordCycle = recordCycle * 0.125;
            }
            _controler.generalConfig.screenProStartTime = screenProStartTime * 0.125;
            _controler.generalConfig.screenProEndReason = screenProEndReason;
            _controler.generalConfig.screenProStart = screenProStart;
            return true;
        }

        /// <summary>
        /// Maps the baud code to bits per second. Codes outside 0–6 give 0.
        /// </summary>
        public int Baudrate
        {
            get
            {
                switch (baudrate)
                {
                    case 0: return 1200;
                    case 1: return 9600;
                    case 2: return 19200;
                    case 3: return 57600;
                    case 4: return 115200;
                    case 5: return 2400;
                    case 6: return 4800;
                    default: return 0;
                }
            }
        }
        /// <summary>
        /// Maps the link-type code to a label. Unlisted codes give a fallback label.
        /// </summary>
        public string CommType
        {
            get
            {
                switch (commType)
                {
                    case 0: return "232 port1";
                    case 1: return "232 port2";
                    case 2: return "485 port1";
                    case 3: return "485 port1";
                    case 4: return "Ethernet";
                    default: return "未知通讯类型";
                }
            }
        }
        /// <summary>
        /// Maps the break handling code to a label, with 0xFF having its own entry. Unlisted codes
        /// give a fallback label.
        /// </summary>
        public string BJDeal
        {
            get
            {
                switch (bjDeal)
                {
                    case 0: return "走向起点";
                    case 1: return "保持";
                    case 2: return "走向终点";
                    case 0xFF: return "各自设置";
                    default: return "未知断偶处理";
                }
            }
        }
    }
}
