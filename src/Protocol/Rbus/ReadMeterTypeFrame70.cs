/*
 * Asks the meter for its model and turns the answer into a display name. The constructor writes a
 * fixed 13-byte request. ParsePrivateData takes the model byte at offset 86 of the reply, and the
 * MeterTypeName getter maps that byte to a name, which is stored in the controller's meter info as
 * RecInfoName.
 */
using System;
using Device;
using General;

namespace Protocol.Rbus
{
    /// <summary>
    /// 读仪表类型
    /// </summary>   
    public class ReadMeterTypeFrame70 : RBusFrame
    {
        /// <summary>
        /// Written only by ParsePrivateData. While it is still 0, the name getter returns the
        /// default unknown-meter text.
        /// </summary>
        private int MeterTypeID;
       

        /// <summary>
        /// 读仪表类型
        /// </summary>
        public ReadMeterTypeFrame70(Meter meter)
            : base(meter)
        {
            int index = 0;

            // Apart from the address, every byte up to offset 10 is a constant, and the length
            // byte is written directly rather than through PacketLength.
            _dataSend = new byte[13];
            _dataSend[index++] = (byte)meter.viewModMeterInfo.RecAddress; //地址
            _dataSend[index++] = 0x70;
            _dataSend[index++] = 0x07;
            _dataSend[index++] = 0x00;
            _dataSend[index++] = 0x03;
            _dataSend[index++] = 0xCC;
            _dataSend[index++] = 0xCC;
            _dataSend[index++] = 0xCC;
            _dataSend[index++] = 0xCC;
            _dataSend[index++] = 0x5C;
            _dataSend[index++] = 0x00;

            // index is 11, so the CRC goes into offsets 11 and 12, the last two bytes of the
            // array.
            AppendCRC(_dataSend, index);
        }

        protected override bool ParsePrivateData(byte[] data, UInt32 len)
        {
            // Only offset 86 is read, so the reply must be at least 87 bytes or indexing throws.
            MeterTypeID = data[86]; //仪表类型
          
            // Reading the property right after storing the ID means the name always reflects this
            // reply.
            _controler.viewModMeterInfo.RecInfoName = MeterTypeName; //类型名称

            return true;
        }

        //获取仪表名称 常数
        public string MeterTypeName
        {
            get
            {
                string txt;
                // IDs 0x01 through 0x20 and 0x33 have entries. Anything from 0x21 to 0x32, or
                // above 0x33, reaches the default case.
                switch (MeterTypeID)
                {
                    case 0x01:
                        txt = "AR3000";
                        break;
                    case 0x02:
                        txt = "AR3500";
                        break;
                    case 0x03:
                        txt = "AR3100";
                        break;
                    case 0x04:
                        txt = "CPR3000";
                        break;
                    case 0x05:
                        txt = "C3100";
                        break;
                    case 0x06:
                        txt = "C3200";
                        break;
                    case 0x07:
                        txt = "CPC3200";
                        break;
                    case 0x08:
                        txt = "C3500";
                        break;
                    case 0x09:
                        txt = "CPC3500";
                        break;
                    case 0x0A:
                        txt = "C3600";
                        break;
                    case 0x0B:
                        txt = "C3900";
                        break;
                    case 0x0C:
                        txt = "E6500";
                        break;
                    case 0x0D:
                        txt = "U6";
                        break;
                    case 0x0E:
                        txt = "AR6000";
                        break;
                    case 0x0F:
                        txt = "C6000";
                        break;
                    case 0x10:
                        txt = "mR1500";
                        break;
                    case 0x11:
                        txt = "mF1500";
                        break;
                    case 0x12:
                        txt = "mC1500";
                        break;
                    case 0x13:
                        txt = "mD1500";
                        break;
                    case 0x14:
                        txt = "mR3300";
                        break;
                    case 0x15:
                        // 0x15 and 0x1A are listed but give an empty string, so RecInfoName is set
                        // empty instead of taking the default text.
                        txt = "";
                        break;
                    case 0x16:
                        txt = "R1000";
                        break;
                    case 0x17:
                        txt = "F1000";
                        break;
                    case 0x18:
                        txt = "C1000";
                        break;
                    case 0x19:
                        txt = "mR3600";
                        break;
                    case 0x1A:
                        txt = "";
                        break;
                    case 0x1B:
                        txt = "mML1503";
                        break;
                    case 0x1C:
                        txt = "SR1000";
                        break;
                    case 0x1D:
                        txt = "SR3000";
                        break;
                    case 0x1E:
                        txt = "AR7000";
                        break;
                    case 0x1F:
                        txt = "HRC6000";
                        break;
                    case 0x20:
                        txt = "C7000";
                        break;
                    case 0x33:
                        txt = "AR7500";
                        break;
                    // Any unlisted ID, including 0 before a reply has been parsed, gives the
                    // default unknown-meter text.
                    default:
                        txt = "未知仪表";
                        break;
                }
                return txt;
            }
        }

    }
}
