/*
 * Asks a meter for its type over serial Modbus. The constructor builds a function 0x03 request for
 * one register at a fixed address, and ParsePrivateData reads the two reply bytes. The low byte is
 * mapped to a name through MeterTypeName. Depending on the controller configuration, either that
 * name or a variant picked by the high byte is written into the meter's RecInfoName.
 */
using General;
using XMLConfig = General.XMLConfig;
using Device;
using Assistant;
using Model.Meter;

namespace Protocol.Modbus
{
    /// <summary>
    /// 读AI帧,读仪表类型,单数据帧
    /// </summary>
    public class ReadAIFrame03 : ModbusFrame
    {
        /// <summary>
        /// Type ID from the last parsed reply. Until ParsePrivateData runs it is 0, which
        /// MeterTypeName maps to the unknown-meter text.
        /// </summary>
        private int MeterTypeID = 0;
        public ReadAIFrame03(Meter meter)
            : base(meter)
        {
            int _indexSend = 0;
            _dataSend = new byte[8];
            _dataSend[_indexSend++] = (byte)_controler.viewModMeterInfo.RecAddress;//设备地址
            _dataSend[_indexSend++] = 0x03;
            // Bytes 2 and 3 hold the register address and bytes 4 and 5 a register count of one.
            // AppendCRC then fills bytes 6 and 7 of the 8-byte buffer and selects serial mode.
            _dataSend[_indexSend++] = 0xFF;
            _dataSend[_indexSend++] = 0x01;
            _dataSend[_indexSend++] = 0x00;
            _dataSend[_indexSend++] = 0x01;
            AppendCRC(_dataSend, _indexSend);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            // In a serial reply, bytes 0 to 2 are address, function and byte count. The single
            // register's high byte is therefore data[3], and its low byte data[4] holds the type
            // ID.
            MeterTypeID = data[4];
            // With HISCommEnable equal to 2, every branch below stores the name from
            // MeterTypeName, whatever RecInfoName held before and even when the ID is unknown.
            if (XMLConfig.Instance.controlerPara.HISCommEnable == 2)
            {
                if (_controler.viewModMeterInfo.RecInfoName == null)
                {
                    _controler.viewModMeterInfo.RecInfoName = MeterTypeName;
                }
                else
                {
                    if (MeterTypeName == "U6-200")
                    {
                        _controler.viewModMeterInfo.RecInfoName = MeterTypeName;
                    }
                    else
                    {
                        _controler.viewModMeterInfo.RecInfoName = MeterTypeName;
                    }
                }
            }
            else
            {
                //特殊处理，通过高字节识别双/单通道  C60001 AR60001 U6-2001
                if (data[3] != 0)
                {
                    // In this branch, only a nonzero high byte changes anything, and only when
                    // RecInfoName already holds one of these three base names. Any other name, or
                    // a zero high byte, leaves RecInfoName as it was.
                    if (_controler.viewModMeterInfo.RecInfoName == "U6-200")
                    {
                        _controler.viewModMeterInfo.RecInfoName = "U6-2001";
                    }
                    else if (_controler.viewModMeterInfo.RecInfoName == "AR6000")
                    {
                        _controler.viewModMeterInfo.RecInfoName = "AR60001";
                    }
                    else if (_controler.viewModMeterInfo.RecInfoName == "C6000")
                    {
                        _controler.viewModMeterInfo.RecInfoName = "C60001";
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Maps MeterTypeID to a model name. IDs 0x15 and 0x1A give an empty string, and any ID not
        /// listed, such as 0x21 to 0x2F, gives the unknown-meter text, so the result is never null.
        /// </summary>
        public string MeterTypeName
        {
            get
            {
                string str = null;
                switch (MeterTypeID)
                {
                    case 0x01:
                        str = "AR3000";
                        break;
                    case 0x02:
                        str = "AR3500";
                        break;
                    case 0x03:
                        str = "AR3100";
                        break;
                    case 0x04:
                        str = "CPR3000";
						break;
					case 0x05:
						str = "C3100";
						break;
                    case 0x06:
                        str = "C3200";
                        break;
                    case 0x07:
                        str = "CPC3200";
                        break;
                    case 0x08:
                        str = "C3500";
                        break;
                    case 0x09:
                        str = "CPC3500";
                        break;
                    case 0x0A:
                        str = "C3600";
                        break;
                    case 0x0B:
                        str = "C3900";
                        break;
                    case 0x0C:
                        str = "E6500";
                        break;
                    case 0x0D:
                        str = "U6-200";
                        break;
                    case 0x0E:
                        str = "AR6000";
                        break;
                    case 0x0F:
                        str = "C6000";
                        break;
                    case 0x10:
                        str = "mR1500";
                        break;
                    case 0x11:
                        str = "mF1500";
                        break;
                    case 0x12:
                        str = "mC1500";
                        break;
                    case 0x13:
                        str = "mD1500";
                        break;
                    case 0x14:
                        str = "mR3300";
                        break;
                    case 0x15:
                        str = "";
                        break;
                    case 0x16:
                        str = "R1000";
                        break;
                    case 0x17:
                        str = "F1000";
                        break;
                    case 0x18:
                        str = "C1000";
                        break;
                    case 0x19:
                        str = "mR3600";
                        break;
                    case 0x1A:
                        str = "";
                        break;
                    case 0x1B:
                        str = "mML1503";
                        break;
                    case 0x1C:
                        str = "SR1000";
                        break;
                    case 0x1D:
                        str = "SR3000";
                        break;
                    case 0x1E:
                        str = "AR7000";
                        break;
                    case 0x1F:
                        str = "HRC6000";
                        break;
                    case 0x20:
                        str = "C7000";
                        break;
                    case 0x30:
                        str = "F1500";
                        break;
                    case 0x33:
                        str = "AR7500";
                        break;
                    default:
                        str = "未知仪表";
                        break;
                }
                return str;
            }
        }
    }
}
