/*
 * Base class shared by the RBus request frames: it holds the target Meter, checks each reply and
 * offers helpers that build frames and decode reply values. A frame is the address, a function
 * code, a two-byte data length (low byte first), the data and a two-byte CRC; subclasses fill
 * _dataSend and then call PacketLength and AppendCRC. Check runs the CRC, address, function and
 * length tests on dataReceive. Its function test turns device exception codes 8 and 3 into the
 * _readHisDataFinished flag that subclasses read in ParsePrivateData. The scaling helpers map raw
 * counts linearly onto a channel's low-to-high range and differ in how many bytes they read and in
 * their full-scale count.
 */
using System;
using System.Linq;
using System.Text;
using System.Text;
using General;
using Assistant;
using Device;

namespace Protocol.Rbus
{
    public class RBusFrame : Frame
    {
        protected Meter _controler = null; //保存装置对象
        
        /// <summary>
        /// CheckCmdNum sets this when the device answers with exception code 8 or 3.
        /// </summary>
        protected bool _readHisDataFinished = false;

        public RBusFrame(CommDevice meter)
            : base(meter)
		{
            // The cast throws InvalidCastException if the CommDevice passed in is not a Meter.
            this._controler = (Meter)meter;
        }

        public Boolean readHisDataFinished
        {
            get { return this._readHisDataFinished; }
        }


        #region 异常应答帧解析
        protected void ParseException(byte fun, byte code)
        {
            // Clearing bit 7 recovers the requested function from the function byte of the
            // exception reply.
            string s = string.Format("命令号：[{0:X2}H]", fun & 0x7F);
            s += "  错误信息：";

            switch (code)
            {
                case 0: s += "没有该参数值！"; break;
                case 2: s += "接收到的命令长度与指令中的命令长度不一致！"; break;
                case 3: s += "通道号溢出！"; this._controler.ChlOut = 3; break;
                case 4: s += "无此命令！"; break;
                case 5: s += "数据错误(可能命令数据超限等)"; break;
                case 6: s += "从机无法执行该命令(可能内存出错)"; break;
                case 7: s += "外设错误(可能CF卡没有插，CF卡内无数据等)"; break;
                case 8: s += "历史数据读完！"; break;
                default: s += "未知错误！"; break;
            }
            Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "RBUS异常：" + s);
        }
        #endregion

        //数据帧格式
        public enum FRAME_INDEX : int
        {
            /// <summary>
            /// START and DEVICEADDR share an offset, as do DATA and EXCEPTION: an exception reply
            /// puts its code in the first data byte.
            /// </summary>
            START = 0,

            DEVICEADDR = 0,
            FUNCTION = 1,
            DATALEN = 2,
            DATA = 4,

            EXCEPTION = 4,
        } ;

        #region 检查CRC
        protected override bool Check()
		{
            bool ret = false;

            ret = base.CheckRBusCRC();

            // Each test is called before the && is evaluated, so every test runs and logs even
            // after an earlier one has failed.
            ret = this.CheckAddr() && ret;
            ret = this.CheckCmdNum() && ret;
            ret = this.CheckDataLen() && ret;

            return ret;
        }

        #region 检查地址是否对应
        protected bool CheckAddr()
        {
            if (this._dataSend[(int)FRAME_INDEX.DEVICEADDR] != this.dataReceive[(int)FRAME_INDEX.DEVICEADDR])
            {
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "返回帧数据地址不对！");
                return false;
            }
            else
                return true;
        }
        #endregion

        #region 检查命令号是否一致
        protected bool CheckCmdNum()
        {
            byte cmd = this.dataReceive[(int)FRAME_INDEX.FUNCTION];

            // Example: sent 0x18, received 0x98 with code 8 means the history is finished and the
            // reply is accepted; received 0x98 with code 5 is logged and rejected.
            if (this._dataSend[(int)FRAME_INDEX.FUNCTION] != this.dataReceive[(int)FRAME_INDEX.FUNCTION])
            {
                if ((cmd & 0x80) == 0x80)
                {
                    byte e = this.dataReceive[(int)FRAME_INDEX.EXCEPTION];
                    if (e == 0x08)
                    {
                        this._readHisDataFinished = true;
                        return true;
                    }
                    if (e == 0x03)
                    {
                        _controler.ChlOut = 3;
                        this._readHisDataFinished = true;
                        return true;
                    }
                    this.ParseException(cmd, e);
                    return false;
                }
            }
            else
                return true;
            // A function byte that differs without bit 7 set is rejected and nothing is logged.
            return false;
        }
        #endregion

        #region 检查数据长度是否匹配
        protected bool CheckDataLen()
        {
            // BitConverter reads the length in machine byte order, which matches PacketLength's
            // low-byte-first layout on little-endian hosts.
            int nLen = BitConverter.ToUInt16(this.dataReceive, (int)FRAME_INDEX.DATALEN);

            // The six bytes of overhead are the address, the function, two length bytes and two
            // CRC bytes.
            if ((nLen + 6) != this.dataReceive.Length)
            {
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "返回帧数据不对，返回的数据长度校验不对！");
                return false;
            }
            else
                return true;
        }
        #endregion
        #endregion   

        protected Byte[] GetFloatByte(float value)
        {
            Byte[] hFloat = new Byte[4];
            hFloat = BitConverter.GetBytes(value);
            Util.RevertByte(hFloat, 0);
            return hFloat;
        }

        /// <summary>
        /// lenSend is the whole frame length including the CRC. It is also stored as _lenSend, so
        /// call this only once the frame size is final.
        /// </summary>
        protected void PacketLength(Byte[] data, int lenSend)
        {
            int nLen = lenSend - 4 -2;       // 数据格式长度 = 帧长度 - 地址域(1) - 功能码(1) -长度(2) - CS(2)
            data[2] = (Byte)(nLen);
            data[3] = (Byte)(nLen >> 8);
            this._lenSend = (uint)lenSend;
        }

        protected void AppendCRC(Byte[] data, int len)
        {
            // The CRC covers bytes 0 to len−1 and is written to data[len] and data[len+1], so the
            // buffer needs len+2 bytes and the length bytes must already be set. RBusCRC keeps its
            // result in the static CRCResult, which is read straight after the calculation.
            RBusCRC.DoCRC(data, len);
            data[len] = RBusCRC.CRCResult[0];
            data[len + 1] = RBusCRC.CRCResult[1];
        }

        /// <summary>
        /// 专为R7500通讯设置的读取字符竄的方法
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="index">开始取值位</param>
        /// <param name="len">最大长度</param>
        /// <returns>字符竄</returns>
        protected string GetString(byte[] data, int index, int len)
        {
            int userlen = 0;
            userlen = 0;
            // The loop scans UTF-16 code units two bytes at a time until it finds a 0x0000 unit or
            // reaches len bytes. For example, len 6 over 'A',0,'B',0,0,0 stops at 4 and gives
            // "AB".
            while (userlen < len)
            {
                if (data[index + userlen] == 0 && data[index + userlen + 1] == 0)
                {
                    break;
                }
                userlen += 2;
            }
            // With an odd len the step can pass it (len 5 ends at 6), so the count is clamped back
            // to len.
            if (userlen > len)
            {
                userlen = len;
            }
            string tes = System.Text.Encoding.Unicode.GetString(data, index, userlen);
            return tes;
        }

        protected TimeSpan GetRecSaveTime(byte recTimeType, byte timeSpan)
        {
            TimeSpan realRecSpaceTime;

            // Unit codes: 0 means 125 ms steps, 1 seconds, 2 minutes, 3 hours and anything else
            // seconds. For example, type 2 with span 5 gives five minutes.
            switch (recTimeType)
            {
                case 0:
                    realRecSpaceTime = new System.TimeSpan(0, 0, 0, 0, (125 * timeSpan));
                    break;
                case 1:
                    realRecSpaceTime = new System.TimeSpan(0, 0, 0, timeSpan, 0);
                    break;
                case 2:
                    realRecSpaceTime = new System.TimeSpan(0, 0, timeSpan, 0, 0);
                    break;
                case 3:
                    realRecSpaceTime = new System.TimeSpan(0, timeSpan, 0, 0, 0);
                    break;
                default:
                    realRecSpaceTime = new System.TimeSpan(0, 0, 0, timeSpan, 0);
                    break;
            }
            return realRecSpaceTime;
        }

        protected float CalcRealValue(byte[] data,int index,float ChlHighLimit,float ChlLowLimit)
        {
            // A signed raw value from −30000 to 30000 is shifted to 0..60000 and divided, giving 0
            // to 1 of the span. Raw 0 with limits 0 and 100 yields 50.
            float temp = BitConverter.ToInt16(data, index);
            temp = (temp + 30000) / 60000.0F;
            temp = (float)(temp * (ChlHighLimit - ChlLowLimit) + ChlLowLimit);
            return temp;
        }

        protected byte[] GetByte(byte[] data, int index)
        {
            // ISO-8859-1 maps each byte to one char and back, so the result equals
            // data[index..index+2]. An index within 3 bytes of the end makes Substring throw.
            string rawData = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(data);

            rawData = rawData.Substring(index, 3);

            byte[] temp = new byte[3];
            temp[0] = Convert.ToByte(rawData[0]);
            temp[1] = Convert.ToByte(rawData[1]);
            temp[2] = Convert.ToByte(rawData[2]);

            return temp;
        }

        /// <summary>
        /// 转换为代表 BCD 16 进制数字的字符串
        /// </summary>
        /// <param name="AData">要转换的数据</param>
        /// <returns></returns>
        public static string ConvertToBCD(byte[] AData)
        {
            try
            {
                StringBuilder temp = new StringBuilder(AData.Length * 2);
                foreach (byte currentByte in AData)
                {
                    // Each nibble is written as a decimal number, so 0x12 0x34 gives "1234". A
                    // nibble above 9 writes two digits, so 0x1A gives "110".
                    temp.Append((currentByte >> 4));
                    temp.Append((currentByte & 0xf));
                }
                return temp.ToString();
            }
            catch
            {
                // A null array lands here and yields null.
                return null;
            }
        }

        protected float CalcRealValueNew(byte[] data, int index, float ChlHighLimit, float ChlLowLimit)
        {
            // An unsigned value from 0 to 65535 maps onto the low-to-high range; 32768 with limits
            // 0 and 100 gives about 50.0.
            float temp = BitConverter.ToUInt16(data, index);
            temp = (float)(temp * (ChlHighLimit - ChlLowLimit) / 65535.0F + ChlLowLimit);
            return temp;
        }
        protected float CalcRealValue1(byte[] data, int index, float ChlHighLimit, float ChlLowLimit)
        {
            float temp ;
            // Only data[index] is read, placed in the high byte. On a little-endian host the count
            // is that byte × 256 (0 to 65280), scaled against 65535 as full scale.
            byte[] ss = new byte[2];
            ss[1] = data[index];
            ss[0] = 0;
            temp = BitConverter.ToUInt16(ss, 0);
            temp = (float)(temp * (ChlHighLimit - ChlLowLimit) / 65535.0F + ChlLowLimit);
            return temp;
        }
        protected float CalcRealValueR7(byte[] data, int index, float ChlHighLimit, float ChlLowLimit)
        {
            float temp;
            // The byte goes in the high byte as in CalcRealValue1, but the full scale is 60000;
            // byte 120 gives 30720/60000 = 0.512 of the span.
            byte[] ss = new byte[2];
            ss[1] = data[index];
            ss[0] = 0;
            temp = BitConverter.ToUInt16(ss, 0);
            temp = (float)(temp * (ChlHighLimit - ChlLowLimit) / 60000.0F + ChlLowLimit);
            return temp;
        }
        protected float CalcRealValue2(byte[] data, int index, float ChlHighLimit, float ChlLowLimit)
        {
            // One raw byte from 0 to 255 is scaled over the span, so 255 returns the high limit.
            float temp = data[index]; 
            temp = (float)(temp * (ChlHighLimit - ChlLowLimit) / 255.0F + ChlLowLimit);
            return temp;
        }

        #region
        protected override bool RemoveMagic(Byte[] data, out Byte[] dataOut)
        {
            // Reply bytes are passed through unchanged and the call always succeeds.
            dataOut = data;
            return true;
        }
        #endregion
    }
}
