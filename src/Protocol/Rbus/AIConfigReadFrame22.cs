/*
 * Requests the configuration of one analog input channel. From the reply it derives the channel's
 * tag, unit, description, decimal position and range limits. The constructor builds a short
 * request addressed to the meter's receive address. ParsePrivateData then walks the reply by fixed
 * offsets, resolves tags and units through the tables in XMLConfig, and scales the raw limits by
 * the decimal position. The scaled limits go into the controller's history-channel info and its
 * AIData entry, and a detail row is inserted into the meter config database while LastChlNO,
 * State, ConfigState and ConfigNum show the channel as still pending.
 */
using General;
using System;
using System.Linq;
using System.Text;
using System.Data;
using Model.DB;
using Model.DB.MeterCfg;
using Assistant;
using Bll.MeterCfg;
using ZedGraph;

namespace Protocol.Rbus
{
    public class AIConfigReadFrame22 : RBusFrame
    {
        /// <summary>
        /// The request is the receive address, function 0x22, three fixed bytes and the channel
        /// number cut to one byte. Six bytes are filled, so the 8-byte buffer leaves two bytes for
        /// the CRC written from pos 6.
        /// </summary>
        public AIConfigReadFrame22(Device.Meter meter, int chl) :base(meter)
        {
            // NumAI on the controller's shared config main record is overwritten with 1 here,
            // before any reply is seen.
            meter.controlerInfo.modMeDataCfgMain.NumAI = 1;

            int pos = 0;

            _dataSend = new byte[8];
            _dataSend[pos++] = (byte)((CommDevice)meter).viewModMeterInfo.RecAddress;
            _dataSend[pos++] = 0x22;
            _dataSend[pos++] = 0x02;
            _dataSend[pos++] = 0x00;
            _dataSend[pos++] = 0x01;
            _dataSend[pos++] = (byte)chl;

            AppendCRC(_dataSend, pos);
        }
        ColorSymbolRotator cs = new ColorSymbolRotator();
        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            // Once history data reading is flagged as finished, replies are accepted without
            // touching any state.
            if (this._readHisDataFinished)
            {
                return true;
            }

            string unitName = null;
            Model.DB.MeterCfg.ModMeDataCfgDtl modMeDataCfgDtl = new ModMeDataCfgDtl();
            ASCIIEncoding encoding = new ASCIIEncoding();

            // Reply layout starts with byte 0 command, byte 1 sub-command, bytes 2–3 address and
            // byte 4 the requested channel. Byte 5 is the channel index actually reported, and it
            // drives everything below.
            int pos = 0;
            int command = data[pos++];
            int subCmd = data[pos++];
            int Addr = BitConverter.ToInt16(data, pos);
            pos += 2;
            int ReadChNo = data[pos++];
            int ChNo = data[pos++];
            // AIData is allocated by ConfigReadFrame08 from the AI count. A missing array or a
            // channel index past its end rejects the reply.
            if (this._controler.AIData == null || ChNo >= this._controler.AIData.Length)
            {
                return false;
            }
            string chlTag = string.Empty;
            // R3000 and R4000 send the eight tag bytes at offsets 6–13 as codes. Each code is
            // looked up in dtR3000TagCode and the fourth column is appended, and code 0x25 is
            // preceded by a space. Other series send the tag as GBK text.
            if (this._controler.generalInfo.seriesDesc + this._controler.generalInfo.typeDesc == "R3000" || this._controler.generalInfo.seriesDesc + this._controler.generalInfo.typeDesc == "R4000")
            {
                for (int i = pos; i < pos + 8; ++i)
                {
                    if (i >= ((pos) + 8)) break;
                    if (i < pos) continue;
                    DataRow[] r3000Tag = General.XMLConfig.Instance.dtR3000TagCode.Select("TagCode=" + data[i].ToString());
                    if (data[i] == 0x25)
                    {
                        chlTag += " "; 
                    }
                    chlTag += r3000Tag[0].ItemArray[3].ToString();
                }
            }
            else
            {
                chlTag = Encoding.GetEncoding("GBK").GetString(data, pos, 8);
            }
            // The tag is cut at the first NUL, so zero padding is dropped. An all-NUL tag becomes
            // empty and gets the default tag further down.
            if (chlTag.Contains("\0"))
            {
                chlTag = chlTag.Substring(0, chlTag.IndexOf("\0"));
            }
            // After the tag, byte 14 is read into scaleH and byte 15 is the decimal position. Byte
            // 16 is skipped, bytes 17 and 18 are unit codes, and pos stays on byte 18.
            pos = pos + 8;
            int scaleH = data[pos++];
            int dotPos = data[pos++];
            pos++;
            int unitCode1 = data[pos++];
            int unitCode2 = data[pos];
            // A unit code of 0xFF means the unit is spelled out in bytes 19–27. Any other value is
            // a code looked up in dtUnitInfo by byte 18, taking the fourth column.
            if (data[(pos)] == 0xFF)
            {
                pos += 1;
                for (int i = pos; i < pos + 9; )
                {                    
                    if (i >= ((pos) + 9)) break;
                    if (i < pos) continue;
                    // Bytes 129–254 start a two-byte GBK character and advance i by 2, while lower
                    // bytes are single ASCII characters. The loop stops once i reaches pos + 9.
                    if (data[i] <= 254 && data[i] >= 129)
                    {
                        // A lead byte of 0xAD followed by one of the seven listed trail bytes is a
                        // unit symbol taken from dtR5000UnitInfo. With any other trail byte the
                        // pair adds nothing to the name.
                        if (data[i] == 0xAD)
                        {
                            if (data[i + 1] == 168 || data[i + 1] == 169 || data[i + 1] == 174 || data[i + 1] == 172 || data[i + 1] == 171 || data[i + 1] == 170 || data[i + 1] == 173)
                            {
                                DataRow[] r5000Unit = General.XMLConfig.Instance.dtR5000UnitInfo.Select("UnitCode=" + data[i + 1].ToString());
                                unitName = unitName + r5000Unit[0].ItemArray[3].ToString();
                                i += 2;
                            }
                            else
                            {
                                i += 2;
                            }
                        }
                        else
                        {
                            unitName = unitName + Encoding.GetEncoding("GBK").GetString(data, i, 2);
                            // Truncating at each NUL keeps padding out of the name, e.g. "mA"
                            // followed by zero bytes stays "mA".
                            if (unitName.Contains("\0"))
                            {
                                unitName = unitName.Substring(0, unitName.IndexOf("\0"));
                            }
                            i += 2;
                        }
                    }
                    else
                    {
                        unitName = unitName + encoding.GetString(data, i, 1);
                        if (unitName.Contains("\0"))
                        {
                            unitName = unitName.Substring(0, unitName.IndexOf("\0"));
                        }
                        i++;
                    }
                }
                if (unitName.Contains("\0"))
                {
                    unitName = unitName.Substring(0, unitName.IndexOf("\0"));
                }
            }
            else
            {
                DataRow[] dr = General.XMLConfig.Instance.dtUnitInfo.Select("UnitCode=" + data[18].ToString());
                unitName = dr[0].ItemArray[3].ToString();
            }
            // Default limits are signed 16-bit values at offsets 28 and 30. The two branches below
            // may replace them.
            int recLow = BitConverter.ToInt16(data, 28);
            int recHigh = BitConverter.ToInt16(data, 30);
            // The description length sits at byte 141 and the text starts at 142. Requiring 143 +
            // length bytes also guarantees the flag byte that follows the text.
            int chlDescLen = data[141];
            if (143 + chlDescLen > data.Length)
            {
                return false;
            }
            String chlDesc = encoding.GetString(data, 142, chlDescLen);
            // The description is stored as GBK text, truncated at the first NUL.
            chlDesc = Encoding.GetEncoding("GBK").GetString(data, 142, chlDescLen);
            if (chlDesc.Contains("\0"))
            {
                chlDesc = chlDesc.Substring(0, chlDesc.IndexOf("\0"));
            }
            // A nonzero flag after the description means 32-bit limits follow it. For example,
            // with a 4-byte description the low limit is read at 147 and the high limit at 151.
            int retransMinusFlag = data[142 + chlDescLen];
            if (retransMinusFlag != 0)
            {
                if (143 + chlDescLen + 8 > data.Length)
                {
                    return false;
                }
                recLow = BitConverter.ToInt32(data, 143 + chlDescLen);
                recHigh = BitConverter.ToInt32(data, 143 + chlDescLen + 4);
            }
            // R1000, C1000 and F1000 meters whose byte 96 is nonzero read 16-bit limits at 129 +
            // length and 131 + length, and the decimal position at byte 133. These take precedence
            // over both earlier sources.
            if (((CommDevice)this._controler).viewModMeterInfo.MeterName == "R1000" || ((CommDevice)this._controler).viewModMeterInfo.MeterName == "C1000" || ((CommDevice)this._controler).viewModMeterInfo.MeterName == "F1000")
            {
                if (data[96] != 0)
                {
                    recLow = BitConverter.ToInt16(data, 129 + chlDescLen);
                    recHigh = BitConverter.ToInt16(data, 129 + chlDescLen + 2);
                    dotPos = data[133];
                }
            }

            // Cuts the database name plus four more characters off MeterDBPath, then appends
            // HIS_DB.METER_CONFIG. For example, a 30-character path with a 10-character name keeps
            // its first 16 characters.
            string path = _controler.controlerInfo.MeterDBPath.Substring(0, _controler.controlerInfo.MeterDBPath.Length - (_controler.controlerInfo.MeterDBName.Length + 4));

            // Database channel numbers are one-based, so reported index 0 is stored as channel 1
            // and its fallback names end in 1.
            modMeDataCfgDtl.HisChlNum = ChNo + 1;
            modMeDataCfgDtl.RlyChlName = HIS_CHAN_DEFCODE.HIS_CHL + modMeDataCfgDtl.HisChlNum;
            modMeDataCfgDtl.Tag = chlTag;
            if (modMeDataCfgDtl.Tag.Length == 0)
            {
                modMeDataCfgDtl.Tag = HIS_CHAN_DEFCODE.TAG_CHL + modMeDataCfgDtl.HisChlNum;
            }
            modMeDataCfgDtl.Unit = unitName;
            if (modMeDataCfgDtl.Unit.Length == 0)
            {
                modMeDataCfgDtl.Unit =HIS_CHAN_DEFCODE.UNIT_CHL + modMeDataCfgDtl.HisChlNum;
            }
            this._controler.controlerHISData.GetHISChanInfo(ChNo).ChlLowLimit = recLow;
            this._controler.controlerHISData.GetHISChanInfo(ChNo).ChlHighLimit = recHigh;
            this._controler.controlerHISData.GetHISChanInfo(ChNo).DotPos = dotPos;
            // Each limit ends up as the raw value divided by 10^dotPos, e.g. recLow 1234 with
            // dotPos 2 becomes 12.34.
            this._controler.controlerHISData.GetHISChanInfo(ChNo).ChlLowLimit = (float)((float)(recLow / Math.Pow(10, dotPos)));
            this._controler.controlerHISData.GetHISChanInfo(ChNo).ChlHighLimit = (float)((float)(recHigh / Math.Pow(10, dotPos)));
            if (this._controler.AIData[ChNo] != null)
            {
                this._controler.AIData[ChNo].LowLimit = recLow;//矫正数据
                this._controler.AIData[ChNo].HighLimit = recHigh;
                this._controler.AIData[ChNo].DecimalPoint = dotPos;
                this._controler.AIData[ChNo].LowLimit = (float)((float)(recLow / Math.Pow(10, dotPos)));
                this._controler.AIData[ChNo].HighLimit = (float)((float)(recHigh / Math.Pow(10, dotPos)));
            }
            modMeDataCfgDtl.ChlRangeL = (float)((float)(recLow / Math.Pow(10, dotPos)));
            // Formatting with dotPos decimals and parsing back removes float widening noise. For
            // example, 12.34f widens to about 12.3400001 and "f2" restores 12.34.
            modMeDataCfgDtl.ChlRangeL = Convert.ToDouble(modMeDataCfgDtl.ChlRangeL.ToString("f" + dotPos.ToString()));
            modMeDataCfgDtl.ChlRangeH = (float)((float)(recHigh / Math.Pow(10, dotPos)));
            modMeDataCfgDtl.ChlRangeH = Convert.ToDouble(modMeDataCfgDtl.ChlRangeH.ToString("f" + dotPos.ToString()));
            modMeDataCfgDtl.Decimals = dotPos;
            modMeDataCfgDtl.ChlDesc = chlDesc;
            if (modMeDataCfgDtl.ChlDesc.Length == 0)
            {
                modMeDataCfgDtl.ChlDesc = HIS_CHAN_DEFCODE.DESC_CHL + modMeDataCfgDtl.HisChlNum;
            }
            modMeDataCfgDtl.ChlUserInfo = HIS_CHAN_DEFCODE.USER_CHL + modMeDataCfgDtl.HisChlNum;
            modMeDataCfgDtl.ChlDescNO = HIS_CHAN_DEFCODE.DESON_CHL + modMeDataCfgDtl.HisChlNum;
            modMeDataCfgDtl.ChlDescOFF = HIS_CHAN_DEFCODE.DESOFF_CHL + modMeDataCfgDtl.HisChlNum;
            modMeDataCfgDtl.ChlType = 0;
            modMeDataCfgDtl.Check = 1;
            int temp = ChNo;
            // temp is ChNo modulo 8, so channel index 13 uses colour 5 and the first eight colours
            // repeat.
            while (temp >= 8)
            {
                temp -= 8;
            }
            modMeDataCfgDtl.ChlColor = ColorSymbolRotator.COLORS[temp].ToArgb().ToString();
            // The detail row is tied to the highest config main ID, which is the row
            // ConfigReadFrame08Comm inserts before it reads that ID.
            modMeDataCfgDtl.MeDataCfgId = BllMeDataCfgMain.Instance().GetMaxID(HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG));
            // A row is written only for the first channel or for channels up to LastChlNO, and
            // only until State or ConfigState is set. Comparing ConfigNum with ChNo + 1 keeps a
            // repeated reply for the same channel from inserting a second row.
            if ((this._controler.LastChlNO >= ChNo || ChNo == 0) && !_controler.State && !this._controler.ConfigState)
            {
                if (this._controler.ConfigNum != ChNo + 1)
                {
                    if (!(Bll.MeterCfg.BllMeDataCfgDtl.Instance() as Bll.Base.MeterCfg.BllMeDataCfgDtl).AddNoReturn(HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG), modMeDataCfgDtl))
                    {
                        return false;
                    }
                }
                // State is set when channel LastChlNO is parsed, and ConfigState when the last AI
                // channel is. Either one stops further inserts through the test above.
                if (_controler.LastChlNO == ChNo)
                {
                    this._controler.State = true;
                }
                if (ChNo == this._controler.generalInfo.numAI - 1)
                {
                    this._controler.ConfigState = true;
                }
                this._controler.ConfigNum = ChNo + 1;
            }
            return true;
        }
    }
}
