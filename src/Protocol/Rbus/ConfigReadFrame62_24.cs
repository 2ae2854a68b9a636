/*
 * Builds a fixed eight-byte request for a meter's channel configuration and parses the reply into
 * the controller's analog-input list and the meter configuration database. The constructor fills
 * the request once. ParsePrivateData first walks a 12-byte header. For each channel it then reads
 * a type byte, an optional pair of 4-byte limits and a 26-byte name, and writes limits, decimals
 * and unit into _controler.AIData. A second pass turns AIData into one detail row per channel,
 * stores the rows in the config database in the meter's folder, and updates ConfigNum and
 * LastChlNO on the shared controller.
 */
using System;
using System.Linq;
using System.Text;
using Assistant;
using Model.DB;
using System.Windows.Forms;
using ZedGraph;

namespace Protocol.Rbus
{
    public class ConfigReadFrame62_24 : RBusFrame
    {
        /// <summary>
        /// Gives each stored channel the next colour in turn; the rotation carries on across
        /// replies parsed by the same frame instance.
        /// </summary>
        private ColorSymbolRotator cs = new ColorSymbolRotator();
        public ConfigReadFrame62_24(Device.Meter meter)
            : base(meter)
		{
            // Six bytes of body, then PacketLength is given index + 2 = 8, the whole frame, and
            // AppendCRC gets offset 6, leaving bytes 6 and 7 after the body.
            int index = 0;
            this._dataSend = new byte[8];
            // The receive address is truncated to a single byte.
            this._dataSend[index++] = (byte)meter.viewModMeterInfo.RecAddress;
            this._dataSend[index++] = 0x62;
            this._dataSend[index++] = 0;
            this._dataSend[index++] = 0;
            this._dataSend[index++] = 0x24;
            this._dataSend[index++] = 0;
            this.PacketLength(this._dataSend, index + 2);
            this.AppendCRC(this._dataSend, index);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            // Once history reading has finished, a reply is accepted without being parsed, so
            // neither AIData nor the database changes.
            if (this._readHisDataFinished)
            {
                return true;
            }
            // One detail object is refilled for every channel in the second loop and handed to the
            // database call each time.
            Model.DB.MeterCfg.ModMeDataCfgDtl mMeData = new Model.DB.MeterCfg.ModMeDataCfgDtl();
            UnicodeEncoding uniEncoding = new UnicodeEncoding();
            int index = 0;
            // The fixed header is 12 bytes; anything shorter is rejected before any field is read.
            if (data.Length < 12)
            {
                return false;
            }
            int nDataType = data[index++];
            int nGroupNum = data[index++];
            // Two-byte field read by BitConverter in the machine's byte order.
            int nAddr = System.BitConverter.ToInt16(data, index);
            index += 2;
            int nAIType = data[index++];
            int nBitPos = data[index++];
            int nMultiple = data[index++];
            int nScreenShow = data[index++];
            int nCurrentPoint = data[index++];
            int nChlNum = data[index++];
            int rsvd1 = (int)data[index++];
            int rsvd2 = (int)data[index++];
            float highLimit = 0, lowLimit = 0;
            int wType = 0;
            int DotNum = 0;
            // 读取通道名描述
            string strComment = string.Empty;
            // Channel i writes AIData[i], so a reply announcing more channels than the list holds
            // is rejected before anything is changed.
            if (nChlNum > this._controler.AIData.Count())
            {
                return false;
            }
            for (int i = 0; i < nChlNum; i++)
            {
                // Every read below is bounds-checked first; a truncated channel returns false with
                // the earlier channels already written to AIData.
                if (index + 2 > data.Length)
                {
                    return false;
                }
                int nType = (int)data[index++];
                int nRsvd = (int)data[index++];

                // The type byte packs the limit format in its high nibble and the decimal count in
                // its low nibble; 0x23 gives format 2 (two floats) and 3 decimals.
                wType = (nType >> 4) & 0x0f;
                DotNum = nType & 0x0f;
                // Only formats 0 to 2 carry limits; for any other format no limit bytes are
                // consumed, and highLimit and lowLimit keep the previous channel's values, or 0
                // for the first channel.
                if (wType <= 0x02 && index + 8 > data.Length)
                {
                    return false;
                }
                // Each limit takes a 4-byte slot; format 0 reads only the first two bytes of each
                // slot, as Int16.
                if (wType == 0x00)
                {
                    highLimit = System.BitConverter.ToInt16(data, index);
                    index += 4;
                    lowLimit = System.BitConverter.ToInt16(data, index);
                    index += 4;
                }
                else if (wType == 0x01)
                {
                    highLimit = System.BitConverter.ToInt32(data, index);
                    index += 4;
                    lowLimit = System.BitConverter.ToInt32(data, index);
                    index += 4;
                }
                else if (wType == 0x02)
                {
                    highLimit = System.BitConverter.ToSingle(data, index);
                    index += 4;
                    lowLimit = System.BitConverter.ToSingle(data, index);
                    index += 4;
                }
                // With 6 decimals the value is not scaled but rounded to four significant digits
                // through "E3" text: 123456 becomes "1.235E+005" and is read back as 123500.
                if (DotNum == 6)
                {
                    this._controler.AIData[i].LowLimit = float.Parse(Convert.ToInt64(Convert.ToString(highLimit)).ToString("E3"));//转化成科学技术法后保留小数点后三位
                    this._controler.AIData[i].HighLimit = float.Parse(Convert.ToInt64(Convert.ToString(lowLimit)).ToString("E3"));
                    this._controler.AIData[i].DecimalPoint = 6;
                }
                else
                {
                    // Otherwise the raw value is divided by 10^DotNum: a raw 12345 with 2 decimals
                    // becomes 123.45.
                    this._controler.AIData[i].LowLimit = (float)(highLimit / Math.Pow(10, DotNum));
                    this._controler.AIData[i].HighLimit = (float)(lowLimit / Math.Pow(10, DotNum));
                    this._controler.AIData[i].DecimalPoint = DotNum;
                }
                // The name field is 26 bytes of UTF-16, 13 characters.
                if (index + 26 > data.Length)
                {
                    return false;
                }
                strComment = uniEncoding.GetString(data, index, 26);
                index += 0x1A;
                // The text up to the first NUL becomes the unit; a name with no NUL leaves the
                // unit as it was.
                if (strComment.Contains("\0"))
                {
                    this._controler.AIData[i].Unit = strComment.Substring(0, strComment.IndexOf("\0"));
                }
            }
            // Cuts the database file name plus four more trailing characters off MeterDBPath,
            // leaving the folder that the meter config name is appended to.
            string sqliteDir = _controler.controlerInfo.MeterDBPath.Substring(0, _controler.controlerInfo.MeterDBPath.Length - (_controler.controlerInfo.MeterDBName.Length + 4));
            // Every row written below is tied to this one ID.
            int maxId = Bll.MeterCfg.BllMeDataCfgMain.Instance().GetMaxID(Model.DB.HIS_DB.GetSqlConn(sqliteDir + Model.DB.HIS_DB.METER_CONFIG));
            for (int i = 0; i < nChlNum; i++)
            {
                mMeData.HisChlNum = i + 1;
                mMeData.RlyChlName = HIS_CHAN_DEFCODE.HIS_CHL + mMeData.HisChlNum.ToString();
                mMeData.Tag = HIS_CHAN_DEFCODE.TAG_CHL + mMeData.HisChlNum.ToString();
                mMeData.Unit = this._controler.AIData[i].Unit;
                // An empty unit falls back to a numbered default, UNIT_CHL followed by "3" for the
                // third channel.
                if (mMeData.Unit.Length == 0)
                {
                    mMeData.Unit = HIS_CHAN_DEFCODE.UNIT_CHL + mMeData.HisChlNum.ToString();
                }
                mMeData.ChlDesc = HIS_CHAN_DEFCODE.DESC_CHL + mMeData.HisChlNum.ToString();
                mMeData.ChlRangeL = this._controler.AIData[i].LowLimit;
                // Rounds the limit through text to the channel's decimals: 12.3456 with
                // DecimalPoint 2 is formatted as "12.35" and read back as 12.35.
                mMeData.ChlRangeL = Convert.ToDouble(mMeData.ChlRangeL.ToString("f" + this._controler.AIData[i].DecimalPoint.ToString()));
                mMeData.ChlRangeH = this._controler.AIData[i].HighLimit;
                mMeData.ChlRangeH = Convert.ToDouble(mMeData.ChlRangeH.ToString("f" + this._controler.AIData[i].DecimalPoint.ToString()));
                mMeData.Decimals = this._controler.AIData[i].DecimalPoint;
                mMeData.ChlUserInfo = HIS_CHAN_DEFCODE.USER_CHL + mMeData.HisChlNum.ToString();
                mMeData.ChlDescNO = HIS_CHAN_DEFCODE.DESON_CHL + mMeData.HisChlNum.ToString();
                mMeData.ChlDescOFF = HIS_CHAN_DEFCODE.DESOFF_CHL + mMeData.HisChlNum.ToString();
                mMeData.ChlType = 0;
                mMeData.Check = 1;
                // The colour is stored as its ARGB integer written as decimal text.
                mMeData.ChlColor = this.cs.NextColor.ToArgb().ToString();
                mMeData.MeDataCfgId = maxId;
                // A row is written only while ModReadHis.ReadState is 0 and the channel lies
                // within the meter's ChNumber. With ChNumber 4 and 8 channels in the reply,
                // channels 5 to 8 update AIData but get no row.
                if (_controler.ModReadHis.ReadState == 0 && ((General.CommDevice)_controler).viewModMeterInfo.ChNumber > i)
                {
                    // ConfigNum holds the channel handled last, and within one call it equals i at
                    // step i. So this skip can only hit channel 1, and only when ConfigNum was 1
                    // on entry.
                    if (!(_controler.ConfigNum == (i + 1)))
                    {
                        // A failed insert returns false at once, with ConfigNum at the previous
                        // channel and LastChlNO unchanged.
                        if (!Bll.MeterCfg.BllMeDataCfgDtl.Instance().AddNoReturn(HIS_DB.GetSqlConn(sqliteDir + HIS_DB.METER_CONFIG), mMeData))
                        {
                            return false;
                        }
                    }
                }
                
                _controler.ConfigNum = i + 1;
            }
            // LastChlNO is zero-based. With history communication enabled it follows
            // ModReadHis.ChNumber; otherwise it is the smaller of the reply's channel count and
            // the meter's ChNumber, so 8 reported against 6 configured gives 5.
            if (General.XMLConfig.Instance.controlerPara.HISCommEnable == 1)
            {
                _controler.LastChlNO = _controler.ModReadHis.ChNumber - 1;
            }
            else
            {
                if (nChlNum < _controler.viewModMeterInfo.ChNumber)
                {
                    _controler.LastChlNO = nChlNum - 1;
                }
                else
                {
                    _controler.LastChlNO = _controler.viewModMeterInfo.ChNumber - 1;
                }
            }
            return true;
        }
    }
}
