/*
 * Reads the range, decimal position and unit of every analog input in one reply, then the ranges
 * of the analog outputs. Each AI entry scales its limits into the controller's AIData, parses a
 * nine-byte unit field and may insert a detail row into the meter config database. AO entries only
 * update AOData. AIData and AOData must already be sized by ConfigReadFrame08, the reply's counts
 * must fit them, and LastChlNO and ConfigNum are set from what was parsed.
 */
using Assistant;
using Bll.MeterCfg;
using Device;
using General;
using ZedGraph;
using Model.DB;
using Model.DB.MeterCfg;
using System;
using System.Data;
using System.Text;
namespace Protocol.Rbus
{
    public class ConfigReadFrame62_22 : RBusFrame
    {
        /// <summary>
        /// The request is the receive address, function 0x62, two zero bytes and sub-function 0x22.
        /// Two bytes are left in the 7-byte buffer for the CRC.
        /// </summary>
        public ConfigReadFrame62_22(Meter meter) : base(meter)
        {
            int pos = 0;

            _dataSend = new byte[7];
            _dataSend[pos++] = (byte)((General.CommDevice)meter).viewModMeterInfo.RecAddress;
            _dataSend[pos++] = 0x62;
            _dataSend[pos++] = 0x00;
            _dataSend[pos++] = 0x00;
            _dataSend[pos++] = 0x22;
            PacketLength(_dataSend, pos + 2);
            AppendCRC(_dataSend, pos);
        }
        /// <summary>
        /// There is one rotator per frame instance, so channel colours keep advancing if the same
        /// frame parses several replies.
        /// </summary>
        ColorSymbolRotator cs = new ColorSymbolRotator();
        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            if (this._readHisDataFinished)
            {
                return true;
            }

            Model.DB.MeterCfg.ModMeDataCfgDtl modMeDataCfgDtl = new ModMeDataCfgDtl();
            ASCIIEncoding encoding = new ASCIIEncoding();
            UnicodeEncoding uniEncoding = new UnicodeEncoding();

            int pos = 0;
            int command = data[pos++];
            int subCmd = data[pos++];
            int Addr = BitConverter.ToInt16(data, pos);
            pos += 2;
            int subCmd2 = data[pos++];
            // Byte 4 is the sub-function echo and byte 5 is the number of AI entries that follow.
            int haaNumber = data[pos++];
            if (this._controler.AIData == null || haaNumber > this._controler.AIData.Length)
            {
                return false;
            }
            for (int i = 0; i < haaNumber; i++)
            {
                // Each AI entry is 14 bytes: signed 16-bit low and high limits, a decimal position
                // byte and a nine-byte unit field.
                if (pos + 14 > data.Length)
                {
                    return false;
                }
                float recLowLimit = BitConverter.ToInt16(data, pos);
                pos += 2;
                float recHighLimit = BitConverter.ToInt16(data, pos);
                pos += 2;
                int aiPos = data[pos++];

                // A decimal position of 6 is handled apart: the raw integer is rounded to four
                // significant digits through "E3" formatting. For example, 12344 becomes
                // 1.234E+004 and then 12340, with no division.
                if (aiPos == 6)
                {
                    this._controler.AIData[i].LowLimit = float.Parse((long.Parse(Convert.ToString(recLowLimit))).ToString("E3"));
                    this._controler.AIData[i].HighLimit = float.Parse((long.Parse(Convert.ToString(recHighLimit))).ToString("E3"));
                    this._controler.AIData[i].DecimalPoint = 6;
                }
                else
                {
                    // Otherwise each limit is the raw value over 10^aiPos, e.g. 2500 with aiPos 1
                    // gives 250.
                    this._controler.AIData[i].LowLimit = (float)(recLowLimit / Math.Pow(10, aiPos));
                    this._controler.AIData[i].HighLimit = (float)(recHighLimit / Math.Pow(10, aiPos));
                    this._controler.AIData[i].DecimalPoint = aiPos;
                }
                string unitName = string.Empty;
                int k = pos;
                // Unit bytes run from k to k + 8. Bytes 0x7F–0x85 are one-byte codes looked up in
                // dtC3000UnitInfo, and other bytes are ASCII. Either way pos ends at k + 9, so the
                // next entry starts 14 bytes after this one.
                for (; pos <= k + 8; )
                {
                    if (pos < k)
                    {
                        continue;
                    }
                    if (data[pos] == 0x7F || data[pos] == 0x80 || data[pos] == 0x81 || data[pos] == 0x82 || data[pos] == 0x83 || data[pos] == 0x84 || data[pos] == 0x85)
                    {
                        DataRow[] r3000Unit = General.XMLConfig.Instance.dtC3000UnitInfo.Select("UnitCode=" + data[pos].ToString());
                        unitName = unitName + r3000Unit[0].ItemArray[3].ToString();
                        pos = pos + 1;
                    }
                    else
                    {
                        unitName = unitName + encoding.GetString(data, pos, 1);
                        if (unitName.Contains("\0"))
                        {
                            unitName = unitName.Substring(0, unitName.IndexOf("\0"));
                            // On a NUL the name is cut and pos is set to k + 9, which ends the
                            // loop.
                            pos = pos + k - pos + 8 + 1;
                            continue;
                        }
                        pos++;
                    }
                }
                string path = _controler.controlerInfo.MeterDBPath.Substring(0, _controler.controlerInfo.MeterDBPath.Length - (_controler.controlerInfo.MeterDBName.Length + 4));

                // The same detail object is refilled for every channel, with one-based channel
                // numbers. Tag and description always use the default names here.
                modMeDataCfgDtl.HisChlNum = i + 1;
                modMeDataCfgDtl.RlyChlName = HIS_CHAN_DEFCODE.HIS_CHL + modMeDataCfgDtl.HisChlNum;
                modMeDataCfgDtl.Tag = HIS_CHAN_DEFCODE.TAG_CHL + modMeDataCfgDtl.HisChlNum;

                modMeDataCfgDtl.Unit = unitName;
                if (modMeDataCfgDtl.Unit.Length == 0)
                {
                    modMeDataCfgDtl.Unit = Model.DB.HIS_CHAN_DEFCODE.UNIT_CHL + modMeDataCfgDtl.HisChlNum;
                }
                modMeDataCfgDtl.ChlDesc = Model.DB.HIS_CHAN_DEFCODE.DESC_CHL + modMeDataCfgDtl.HisChlNum;
                modMeDataCfgDtl.ChlRangeL = this._controler.AIData[i].LowLimit;
                // Rounds through text with aiPos decimals to drop float noise. When aiPos is 6
                // this formats with six decimals.
                modMeDataCfgDtl.ChlRangeL = Convert.ToDouble(modMeDataCfgDtl.ChlRangeL.ToString("f" + aiPos.ToString()));
                modMeDataCfgDtl.ChlRangeH = this._controler.AIData[i].HighLimit;
                modMeDataCfgDtl.ChlRangeH = Convert.ToDouble(modMeDataCfgDtl.ChlRangeH.ToString("f" + aiPos.ToString()));
                modMeDataCfgDtl.Decimals = aiPos;
                modMeDataCfgDtl.ChlUserInfo = Model.DB.HIS_CHAN_DEFCODE.USER_CHL + modMeDataCfgDtl.HisChlNum;
                modMeDataCfgDtl.ChlDescNO = Model.DB.HIS_CHAN_DEFCODE.DESON_CHL + modMeDataCfgDtl.HisChlNum;
                modMeDataCfgDtl.ChlDescOFF = Model.DB.HIS_CHAN_DEFCODE.DESOFF_CHL + modMeDataCfgDtl.HisChlNum;
                modMeDataCfgDtl.ChlType = 0;
                modMeDataCfgDtl.Check = 1;
                modMeDataCfgDtl.ChlColor = cs.NextColor.ToArgb().ToString();
                modMeDataCfgDtl.MeDataCfgId = BllMeDataCfgMain.Instance().GetMaxID(HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG));
                // A row is inserted only while ModReadHis.ReadState is 0 and the channel is within
                // the configured channel count. ConfigNum skips a channel already recorded, and it
                // advances for every entry regardless.
                if (_controler.ModReadHis.ReadState == 0 && ((General.CommDevice)_controler).viewModMeterInfo.ChNumber > i)
                {
                    if (_controler.ConfigNum != i + 1)
                    {
                        if (!(BllMeDataCfgDtl.Instance() as Bll.Base.MeterCfg.BllMeDataCfgDtl).AddNoReturn(HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG), modMeDataCfgDtl))
                        {
                            return false;
                        }
                    }
                }
                _controler.ConfigNum = i + 1;
            }
            // LastChlNO follows ModReadHis.ChNumber when history communication is enabled.
            // Otherwise it is the smaller of haaNumber and ChNumber, minus one.
            if (General.XMLConfig.Instance.controlerPara.HISCommEnable == 1)
            {
                _controler.LastChlNO = _controler.ModReadHis.ChNumber - 1;
            }
            else
            {
                if (haaNumber < ((General.CommDevice)_controler).viewModMeterInfo.ChNumber)
                {
                    _controler.LastChlNO = haaNumber - 1;
                }
                else
                {
                    _controler.LastChlNO = ((General.CommDevice)_controler).viewModMeterInfo.ChNumber - 1;
                }
            }
            if (pos >= data.Length)
            {
                return false;
            }
            // The AO count follows the AI entries, and a count of zero is accepted.
            int aonumber = data[pos++];
            if (this._controler.AOData == null || aonumber > this._controler.AOData.Length)
            {
                return false;
            }
            for (int i = 0; i < aonumber; i++)
            {
                // Each AO entry is 5 bytes: unsigned 16-bit low and high limits in tenths, so 200
                // gives 20.0, then one more byte.
                if (pos + 5 > data.Length)
                {
                    return false;
                }
                float recLowLimit = BitConverter.ToUInt16(data, pos);
                pos += 2;
                this._controler.AOData[i].LowLimit = recLowLimit / 10.0f;
                float recHighLimit = BitConverter.ToUInt16(data, pos);
                pos += 2;
                this._controler.AOData[i].HighLimit = recHighLimit / 10.0f;
                byte AOPos = data[pos++];
            }
            return true;
        }
    }
}
