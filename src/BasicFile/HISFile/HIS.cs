/*
 * Decodes a binary history-record file held in the inherited _ReadByte buffer into per-channel
 * time-stamped values. fnParseFileContent runs four steps in a fixed order, and each step reads
 * what the one before produced. The step order is file header, fixed channel records, optional
 * channel extensions, then sample data. The header gives the channel count, the sample count, the
 * interval and the set window. The channel records give tags, units, ranges and extension offsets.
 * fnParseHISData combines all of this into one BlockData whose ChlData entries carry scaled
 * values. The results are kept in private fields and exposed through the properties at the end.
 */
using System;
using System.Linq;
using System.Text;

namespace BasicFile.HISFile
{
    /// <summary>
    /// 获取历史数据文件
    /// </summary>
    public class HIS : CBinaryFile
    {
        //基本属性
        private BlockData[] _BlockData;                             //数据块
        private int _HisDataType;                                   //历史数据原始数据类型
        /// <summary>
        /// Filled first because its ChlNum sizes both channel arrays, and its CfgLength, counts and
        /// times drive the data step.
        /// </summary>
        private HISFileHeader _FileHeader;                          //文件头
        /// <summary>
        /// Holds one entry per channel, in file order. fnParseChlInfo_EX and fnParseHISData index
        /// it with the same channel number.
        /// </summary>
        private HISFileChlInfo[] _FileChlInfo;                      //通道信息
        private HISFileChlInfo_EX[] _FileChlInfo_EX;                //通道信息扩展

        /// <summary>
        /// 解析文件
        /// </summary>
        /// <returns></returns>
        public override bool fnParseFileContent()
        {
            //获取文件头
            _FileHeader = new HISFileHeader();
            // Every later step depends on the header, so parsing stops at the first false. Fields
            // already assigned keep what they hold at that point.
            if (!fnParseFileHeader(ref _FileHeader, _ReadByte))
            {
                return false;
            }

            //获取通道数量
            uint ChlNum = _FileHeader.ChlNum;

            //获取通道信息
            _FileChlInfo = new HISFileChlInfo[ChlNum];
            // The arrays are allocated before parsing because the parsers fill them by index and
            // never resize them.
            if (!fnParseChlInfoHeader(ref _FileChlInfo, _ReadByte, _FileHeader))
            {
                return false;
            }

            //获取通道信息扩展
            _FileChlInfo_EX = new HISFileChlInfo_EX[ChlNum];
            // Must follow the channel records, since each extension is found only through that
            // channel's ChlEXCfgOffset.
            if (!fnParseChlInfo_EX(ref _FileChlInfo_EX, _FileChlInfo, _ReadByte))
            {
                return false;
            }

            //获取历史数据
            _BlockData = new BlockData[1];
            // Of the four steps, only this one returns false in the shown code: when the data
            // would run past the buffer, or when the set end sample precedes the set start. The
            // other steps report a short buffer by throwing.
            if (!fnParseHISData(ref _BlockData, _ReadByte, _FileHeader, _FileChlInfo, _FileChlInfo_EX))
            {
                return false;
            }

            // On success, BlockData holds exactly one block covering every channel.
            return true;
        }

        /// <summary>
        /// 文件头解析
        /// </summary>
        /// <param name="FileHeader"></param>
        private bool fnParseFileHeader(ref HISFileHeader FileHeader, byte[] bufRead)
        {
            // The header is a fixed 32-byte layout with these offsets: 0 channel count, 1
            // reserved, 2–3 config length, 4–9 start time, 10–13 raw interval, 14–17 record count,
            // 18 data type, 19 unit type, 20–25 set start, 26–31 set end.
            UInt32 iindex = 0;

            //CHL_NUM
            FileHeader.ChlNum = bufRead[iindex];
            iindex = iindex + 1;

            //保留
            FileHeader.BackUp1 = bufRead[iindex];
            iindex = iindex + 1;

            //配置数据长度
            FileHeader.CfgLength = BitConverter.ToUInt16(bufRead, (int)iindex);
            iindex = iindex + 2;

            //起始时间
            if (!fnParseTime(ref FileHeader.STTime, bufRead, iindex))
            {
                return false;
            }
            // fnParseTime takes the index by value, so the caller advances past the six time bytes
            // itself.
            iindex = iindex + 6;

            //记录间隔
            float ffactor = (float)0.0039062500;
            // The stored interval is an unsigned count scaled by 1/256. A raw value of 256 gives
            // 1.0 seconds, and a raw value of 64 gives 0.25 seconds.
            FileHeader.RecTimeInv = ((float)BitConverter.ToUInt32(bufRead, (int)iindex) * ffactor);
            iindex = iindex + 4;

            //记录点数
            FileHeader.ChlHisDataNum = BitConverter.ToUInt32(bufRead, (int)iindex);
            iindex = iindex + 4;

            //原始数据类型
            //0位原始数据类型无符号、1位原始数据类型带符号
            FileHeader.HisDataType = bufRead[iindex];
            // Selects the sample decoding formula in fnParseHISData: 0 means unsigned and any
            // other value means signed.
            iindex = iindex + 1;

            //单位类型
            //0任意用户单位：  1R5000归一化单位
            FileHeader.UnitType = bufRead[iindex];
            // fnParseChlInfoHeader passes this to GetUnit, where only the value 1 selects the
            // fixed unit table.
            iindex = iindex + 1;

            //设置区间起始采样时间
            if (!fnParseTime(ref FileHeader.SetSTTime, bufRead, iindex))
            {
                return false;
            }
            iindex = iindex + 6;

            //设置区间结束采样时时间
            if (!fnParseTime(ref FileHeader.SetENDTime, bufRead, iindex))
            {
                return false;
            }
            // The index now stands at 32, which is where the channel records begin.
            iindex = iindex + 6;

            return true;
        }

        public void UnitFn()
        {
        
        }

        /// <summary>
        /// 解析通道信息头
        /// </summary>
        /// <param name="FileChlInfo"></param>
        /// <param name="bufRead"></param>
        /// <returns></returns>
        private bool fnParseChlInfoHeader(ref HISFileChlInfo[] FileChlInfo, byte[] bufRead, HISFileHeader FileHeader)
        {
            int UnitType=FileHeader.UnitType;
            // Channel records start right after the 32-byte header.
            uint lOffSet = 32;

            //套筒点标志
            for (uint i = 0; i < FileChlInfo.GetLength(0); i++)
            {
                ASCIIEncoding asciiEncoding = new ASCIIEncoding();

                //标签
                FileChlInfo[i].ChlTag = TrimString(System.Text.Encoding.GetEncoding("GBK").GetString(bufRead, (int)lOffSet, 8));
                // The tag is 8 GBK bytes, cut at the first NUL by TrimString.
                lOffSet += 8;

                //单位
                string Unit="";
                // The unit occupies 8 bytes whatever the unit mode. In fixed mode only its first
                // byte is used.
                Unit = GetUnit(bufRead,(int)lOffSet, 8,UnitType);
                FileChlInfo[i].ChlUnit = Unit;
                lOffSet += 8;

                //通道上限
                FileChlInfo[i].ChlRangH = BitConverter.ToSingle(bufRead, (int)lOffSet);
                lOffSet += 4;

                //通道下限
                FileChlInfo[i].ChlRangL = BitConverter.ToSingle(bufRead, (int)lOffSet);
                lOffSet += 4;

                //小数点位数
                FileChlInfo[i].ChlPoint = bufRead[lOffSet];
                lOffSet++;

                //配置区扩展偏移 
                FileChlInfo[i].ChlEXCfgOffset = BitConverter.ToUInt16(bufRead, (int)lOffSet);
                // This is an absolute offset into the whole buffer, not relative to this record. A
                // value of 0 means the channel has no extension.
                lOffSet += 2;

                //备用
                FileChlInfo[i].BackUp = bufRead[lOffSet];
                // Each record is 8+8+4+4+1+2+1 = 28 bytes, so channel i starts at 32 + 28·i. For
                // example, channel 2 starts at offset 88.
                lOffSet++;
            }

            return true;
        }

        /// <summary>
        /// 通道扩展信息解析
        /// </summary>
        /// <param name="FileChlInfo_EX"></param>
        /// <param name="FileChlInfo"></param>
        /// <param name="bufRead"></param>
        /// <returns></returns>
        private bool fnParseChlInfo_EX(ref HISFileChlInfo_EX[] FileChlInfo_EX, HISFileChlInfo[] FileChlInfo, byte[] bufRead)
        {
            uint i;
            uint lOffSet;

            for (i = 0; i < FileChlInfo_EX.GetLength(0); i++)
            {
                lOffSet = FileChlInfo[i].ChlEXCfgOffset;
                // Channels with offset 0 keep a default entry, so their ChlDes, and later
                // ChlData.Des, stays null.
                if (lOffSet != 0)
                {
                    // The extension layout is a 2-byte length, a 2-byte next offset, a 32-byte
                    // description and 1 backup byte.
                    FileChlInfo_EX[i].Length = BitConverter.ToUInt16(bufRead, (int)lOffSet);
                    lOffSet = lOffSet + 2;

                    // The next offset is only stored. Just the one block at ChlEXCfgOffset is read
                    // per channel.
                    FileChlInfo_EX[i].NextOffSet_EX = BitConverter.ToUInt16(bufRead, (int)lOffSet);
                    lOffSet = lOffSet + 2;


                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    // The description is 32 GBK bytes, cut at the first NUL.
                    FileChlInfo_EX[i].ChlDes = TrimString(System.Text.Encoding.GetEncoding("GBK").GetString(bufRead, (int)lOffSet, 32));
                    lOffSet = lOffSet + 32;

                    FileChlInfo_EX[i].Backup = bufRead[lOffSet];
                }
            }

            return true;
        }

        /// <summary>
        /// 解析时间结构体
        /// </summary>
        /// <param name="HisTime"></param>
        /// <param name="bufRead"></param>
        /// <param name="Index"></param>
        /// <returns></returns>
        private bool fnParseTime(ref Time HisTime, byte[] bufRead, UInt32 Index)
        {
            // Reads six consecutive bytes: year, month, day, hour, minute, second. The year byte
            // is later added to 2000. This always returns true.
            HisTime.year = bufRead[Index];
            Index = Index + 1;

            HisTime.month = bufRead[Index];
            Index = Index + 1;

            HisTime.day = bufRead[Index];
            Index = Index + 1;

            HisTime.hour = bufRead[Index];
            Index = Index + 1;

            HisTime.minue = bufRead[Index];
            Index = Index + 1;

            HisTime.second = bufRead[Index];

            return true;
        }

        /// <summary>
        /// 获取历史数据
        /// </summary>
        /// <param name="BlockData"></param>
        /// <param name="bufRead"></param>
        /// <returns></returns>
        private bool fnParseHISData(ref BlockData[] BlockData, byte[] bufRead, HISFileHeader FileHeader, HISFileChlInfo[] ChlInfoHeader, HISFileChlInfo_EX[] ChlInfoHeader_EX)
        {
            UInt32 HISDataOffSet=0;

            // Sample data starts at CfgLength rounded up to a multiple of 512. For example, 512
            // stays 512 and 600 becomes 1024.
            if (FileHeader.CfgLength % 512 == 0)
            {
                HISDataOffSet = FileHeader.CfgLength;
            }
            else
            {
                HISDataOffSet = (uint)(FileHeader.CfgLength / 512 + 1) * 512u;
            }

            int HisDataType = FileHeader.HisDataType;
            UInt32 ChlHisDataNum = FileHeader.ChlHisDataNum;

            //每个通道的数据按512字节对齐，所有通道的数据须在文件范围内
            ulong ChlDataSpan = (ulong)ChlHisDataNum * 2;
            // Each channel's data is ChlHisDataNum × 2 bytes, padded to a 512-byte stride. For
            // example, 300 records give a 600-byte span and a 1024-byte stride.
            ulong ChlDataStride = (ChlDataSpan % 512 == 0) ? ChlDataSpan : (ChlDataSpan / 512 + 1) * 512;
            // The last channel's span must end within the buffer. With a data start of 1024, 2
            // channels and 300 records, the requirement is 1024 + 1024 + 600 = 2648 bytes. The
            // unsigned 64-bit arithmetic keeps the sum from wrapping.
            if (FileHeader.ChlNum > 0 && (ulong)HISDataOffSet + (ulong)(FileHeader.ChlNum - 1) * ChlDataStride + ChlDataSpan > (ulong)bufRead.Length)
            {
                return false;
            }

            //时间
            DateTime STTime = new DateTime(FileHeader.STTime.year + 2000, (int)FileHeader.STTime.month, (int)FileHeader.STTime.day, (int)FileHeader.STTime.hour, (int)FileHeader.STTime.minue, (int)FileHeader.STTime.second, 0);
            DateTime SetSTTime = new DateTime();

            // An all-zero set-start time means no window start, so the block begins at the file's
            // start time.
            if (FileHeader.SetSTTime.year == 0 && FileHeader.SetSTTime.month == 0 && FileHeader.SetSTTime.day == 0 && FileHeader.SetSTTime.hour == 0 && FileHeader.SetSTTime.minue == 0 && FileHeader.SetSTTime.second == 0)
            {
                SetSTTime = DateTime.MinValue;
                BlockData[0].StTime = STTime;//从文件开始时间到结束
            }
            else
            {
                // A set start makes the block begin there. The matching sample index is searched
                // for in the loop below.
                SetSTTime = new DateTime(FileHeader.SetSTTime.year + 2000, (int)FileHeader.SetSTTime.month, (int)FileHeader.SetSTTime.day, (int)FileHeader.SetSTTime.hour, (int)FileHeader.SetSTTime.minue, (int)FileHeader.SetSTTime.second, 0);
                BlockData[0].StTime = SetSTTime;//从设置开始时间到结束
            }

            DateTime SetENDTime;
            if (FileHeader.SetENDTime.year == 0 && FileHeader.SetENDTime.month == 0 && FileHeader.SetENDTime.day == 0 && FileHeader.SetENDTime.hour == 0 && FileHeader.SetENDTime.minue == 0 && FileHeader.SetENDTime.second == 0)
            {
                SetENDTime = DateTime.MinValue;
                // With no set end, the block ends at start + interval × count. For example, a 1 s
                // interval and 3600 records give one hour, which is one interval past the last
                // sample's time.
                BlockData[0].EndTime = STTime.AddSeconds(FileHeader.RecTimeInv * FileHeader.ChlHisDataNum);//从结束时间到文件开始时间
            }
            else
            {
                SetENDTime = new DateTime(FileHeader.SetENDTime.year + 2000, (int)FileHeader.SetENDTime.month, (int)FileHeader.SetENDTime.day, (int)FileHeader.SetENDTime.hour, (int)FileHeader.SetENDTime.minue, (int)FileHeader.SetENDTime.second, 0);
                BlockData[0].EndTime = SetENDTime;//从结束时间到设置时间
            }

            uint SetSTNum = 0;
            // The default window covers every sample. These indices are overwritten only when a
            // set time matches a sample time exactly.
            uint SetENDNum = ChlHisDataNum - 1; 

            float TimeInv = FileHeader.RecTimeInv;
            uint ChlNum = FileHeader.ChlNum;
            ChlData[] chldata = new ChlData[ChlNum];
            // Channels are laid out one after another from HISDataOffSet, which advances by the
            // stride at the end of each pass.
            for (UInt32 i = 0; i < ChlNum; i++) // 通道数
            {
                float RangH = ChlInfoHeader[i].ChlRangH;
                float RangL = ChlInfoHeader[i].ChlRangL;

                chldata[i].Tag = ChlInfoHeader[i].ChlTag;
                chldata[i].Unit = ChlInfoHeader[i].ChlUnit;
                chldata[i].Des = ChlInfoHeader_EX[i].ChlDes;
                chldata[i].RangH = RangH;
                chldata[i].RangL = RangL;

                //记录数
                HISData[] hisdata = new HISData[ChlHisDataNum];//记录数
                HISData[] outData;
                for (UInt32 j = 0; j < FileHeader.ChlHisDataNum; j++) // 记录数
                {
                    UInt32 slice = HISDataOffSet;
                    // Sample times are always counted from the file start time STTime, not from
                    // the set start.
                    hisdata[j].Time = STTime.AddSeconds(TimeInv * j);
                    // The window indices are found only while decoding channel 0, then reused for
                    // every channel. A set time that falls between samples leaves the default
                    // index in place.
                    if (i == 0)
                    {
                        if (SetSTTime != DateTime.MinValue)
                        {
                            if (DateTime.Compare(hisdata[j].Time, SetSTTime) == 0)
                            {
                                SetSTNum = j;
                            }
                        }

                        if (SetENDTime != DateTime.MinValue)
                        {
                            if (DateTime.Compare(hisdata[j].Time, SetENDTime) == 0)
                            {
                                SetENDNum = j;
                            }
                        }

                    }

                    Byte[] srcByte = new Byte[2]; 
                    // Sample j of this channel sits at HISDataOffSet + 2·j. The bounds check above
                    // keeps these reads inside the buffer.
                    srcByte[0] = bufRead[slice + j * 2]; 
                    srcByte[1] = bufRead[slice + j * 2 + 1];
                    ushort srcUn = BitConverter.ToUInt16(srcByte, 0);
                    // The same two bytes are read both as unsigned and as signed, in the platform
                    // byte order of BitConverter. The data type decides which one is used.
                    short srcSn = BitConverter.ToInt16(srcByte, 0);
                    if (HisDataType == 0)
                    {
                        // Maps 0..65535 linearly onto RangL..RangH. With range 0..100, a raw value
                        // of 32768 gives about 50.0008.
                        hisdata[j].Value = (float)srcUn * (RangH - RangL) / (float)65535 + RangL;
                    }
                    else
                    {
                        // Maps −30000..30000 onto RangL..RangH. With range 0..100, a raw value of
                        // 0 gives 50 and −30000 gives 0.
                        hisdata[j].Value = (float)(srcSn + 30000) * (RangH - RangL) / (float)60000 + RangL;
                    }
                    slice = slice + 2;

                }

                // If a matched end index falls before the start index, the whole parse fails.
                if (SetENDNum < SetSTNum)
                {
                    return false;
                }
                outData = new HISData[SetENDNum - SetSTNum + 1];
                // Keeps samples SetSTNum through SetENDNum inclusive. For example, indices 10 and
                // 19 keep 10 samples.
                Array.Copy(hisdata, SetSTNum, outData, 0, outData.Length);

                chldata[i].HisData = outData;

                //，套数据按512字节对齐
                if (ChlHisDataNum * 2 % 512 == 0)
                {
                    // Moves to the next channel using the same 512-byte stride the bounds check
                    // assumed.
                    HISDataOffSet += ChlHisDataNum * 2;
                }
                else
                {
                    HISDataOffSet += (ChlHisDataNum * 2 / 512 + 1) * 512;
                }
            }
            // Stores all channels in the single block whose StTime and EndTime were set above.
            BlockData[0].ChlData = chldata;

            return true;
        }

        
        /// <summary>
        /// 去掉字符串多余的"\0"
        /// </summary>
        /// <param name="Input"></param>
        /// <returns></returns>
        private string TrimString(string Input)
        {
            // Keeps only the text before the first NUL. "AB\0\0" becomes "AB", and input without a
            // NUL is returned unchanged.
            if (Input.Contains("\0"))
            {
                Input = Input.Substring(0, Input.IndexOf("\0"));
            }
            return Input;
        }

        /// <summary>
        /// 获取单位字符
        /// </summary>
        /// <param name="bufData"></param>
        /// <param name="Index"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private string GetUnit(byte[] bufData, int Index, int len, int mode)
        {
            string Unit = "";

            // In fixed mode, the first unit byte is an index into GetFixUnit's table, and the
            // other seven bytes are ignored.
            if (mode == 1)
            {
                Unit = GetFixUnit(bufData[Index]);
            }
            else
            {
                for (int i = Index; i < Index + len; i++)
                {
                    // A byte above 128 starts a two-byte character. A byte equal to 128 takes the
                    // single-byte ASCII path.
                    if (bufData[i] > 128)
                    {
                        if (bufData[i] == 0xAD)
                        {
                            // After a 0xAD lead byte, the values 168–174 map to the symbols in
                            // GetR5000Unit. Any other trail byte is decoded as GBK.
                            switch (bufData[i + 1])
                            {
                                case 168:
                                case 169:
                                case 170:
                                case 171:
                                case 172:
                                case 173:
                                case 174:
                                    Unit = Unit + GetR5000Unit(bufData[i + 1]);
                                    break;
                                default:
                                    Unit = Unit + System.Text.Encoding.GetEncoding("GBK").GetString(bufData, i, 2);
                                    Unit = TrimString(Unit);
                                    break;
                            }
                        }
                        else
                        {
                            // TrimString after each append drops any character cut at a NUL. Later
                            // bytes are still appended.
                            Unit = Unit + System.Text.Encoding.GetEncoding("GBK").GetString(bufData, i, 2);
                            Unit = TrimString(Unit);
                        }
                        // Skips the trail byte already consumed with the lead byte.
                        i++;
                    }
                    else
                    {
                        // A NUL byte appends "\0", and the trim then removes it. For example, "mA"
                        // followed by six NULs yields "mA".
                        Unit = Unit + System.Text.Encoding.GetEncoding("ASCII").GetString(bufData, i, 1);
                        Unit = TrimString(Unit); 
                    }
                }
            }

            return Unit;
        }

        /// <summary>
        /// 归一化单位与特殊字符转换
        /// </summary>
        /// <param name="Tag"></param>
        /// <returns></returns>
        private string GetR5000Unit(byte Tag)
        {
            string Unit="";

            // Covers 0xA8–0xAE. Any other byte returns an empty string.
            switch (Tag)
            {
                case 0xA8:
                    Unit = "m³";
                    break;
                case 0xA9:
                    Unit = "㎡";
                    break;
                case 0xAE:
                    Unit = "Ω";
                    break;
                case 0xAC:
                    Unit = "℃";
                    break;
                case 0xAB:
                    Unit = "℉";
                    break;
                case 0xAA:
                    Unit = "H2";
                    break;
                case 0xAD:
                    Unit = "·";
                    break;
            }

            return Unit;
        }

        /// <summary>
        /// 固定单位转化
        /// </summary>
        /// <param name="Tag"></param>
        /// <returns></returns>
        private string GetFixUnit(byte Tag)
        {
            // The 90-entry table is rebuilt on every call. Index 21, for example, yields "kPa".
            string[] UnitFix = new string[90];
            UnitFix[0] = "m³/h";
            UnitFix[1] = "km³/h";
            UnitFix[2] = "Nm³/h";
            UnitFix[3] = "L/h";
            UnitFix[4] = "kg/h";
            UnitFix[5] = "t/h";
            UnitFix[6] = "m³/min";
            UnitFix[7] = "km³/min";
            UnitFix[8] = "Nm³/min";
            UnitFix[9] = "L/min";
            UnitFix[10] = "kg/min";
            UnitFix[11] = "t/min";
            UnitFix[12] = "m³/s";
            UnitFix[13] = "km³/s";
            UnitFix[14] = "Nm³/s";
            UnitFix[15] = "L/s";
            UnitFix[16] = "kg/s";
            UnitFix[17] = "t/s";
            UnitFix[18] = "℃";
            UnitFix[19] = "℉";
            UnitFix[20] = "Pa";
            UnitFix[21] = "kPa";
            UnitFix[22] = "Mpa";
            UnitFix[23] = "kgf/cm²";
            UnitFix[24] = "mmH2O";
            UnitFix[25] = "mH2O";
            UnitFix[26] = "mmHg";
            UnitFix[27] = "mHg";
            UnitFix[28] = "mbar";
            UnitFix[29] = "bar";
            UnitFix[30] = "atm";
            UnitFix[31] = "µm";
            UnitFix[32] = "mm";
            UnitFix[33] = "cm";
            UnitFix[34] = "m";
            UnitFix[35] = "km";
            UnitFix[36] = "mL";
            UnitFix[37] = "L";
            UnitFix[38] = "kL";
            UnitFix[39] = "mm³";
            UnitFix[40] = "cm³";
            UnitFix[41] = "m³";
            UnitFix[42] = "g";
            UnitFix[43] = "kg";
            UnitFix[44] = "t";
            UnitFix[45] = "%";
            UnitFix[46] = "‰";
            UnitFix[47] = "ppm";
            UnitFix[48] = "N";
            UnitFix[49] = "Nm";
            UnitFix[50] = "kJ/h";
            UnitFix[51] = "MJ/h";
            UnitFix[52] = "GJ/h";
            UnitFix[53] = "kJ";
            UnitFix[54] = "MJ";
            UnitFix[55] = "GJ";
            UnitFix[56] = "r/min";
            UnitFix[57] = "rpm";
            UnitFix[58] = "mV";
            UnitFix[59] = "V";
            UnitFix[60] = "kV";
            UnitFix[61] = "mA";
            UnitFix[62] = "A";
            UnitFix[63] = "kA";
            UnitFix[64] = "W";
            UnitFix[65] = "kW";
            UnitFix[66] = "MW";
            UnitFix[67] = "W.h";
            UnitFix[68] = "kW.h";
            UnitFix[69] = "Hz";
            UnitFix[70] = "kHz";
            UnitFix[71] = "MHz";
            UnitFix[72] = "RH";
            UnitFix[73] = "PH";
            UnitFix[74] = "µg/kg";
            UnitFix[75] = "µg/L";
            UnitFix[76] = "NTU";
            UnitFix[77] = "µs/cm";
            UnitFix[78] = "ms/cm";
            UnitFix[79] = "MΩcm";
            UnitFix[80] = "mg/L";
            UnitFix[81] = "g/L";
            UnitFix[82] = "kg/m³";
            UnitFix[83] = "kcal/m³";
            UnitFix[84] = "m/min";
            UnitFix[85] = "m/s";
            UnitFix[86] = "ppmO2";
            UnitFix[87] = "ppmH2";
            UnitFix[88] = "%O2";
            UnitFix[89] = "%LEL";

            // Indices above 89 return an empty string instead of throwing.
            if (Tag > 89 || Tag < 0)
            {
                return "";
            }
            else
            {
                return UnitFix[Tag];
            }
        }

        #region 属性

        /// <summary>
        /// 数据块
        /// </summary>
        public BlockData[] BlockData
        {
            get
            {
                // After a successful parse, this is the one-element array built by
                // fnParseFileContent.
                return _BlockData;
            }
            set
            {
                _BlockData = value;
            }
        }

        /// <summary>
        /// 历史数据类型
        /// </summary>
        public int HisDataType
        {
            get
            {
                return _HisDataType;
            }
            set
            {
                _HisDataType = value;
            }
        }

        /// <summary>
        /// 文件头
        /// </summary>
        public HISFileHeader FileHeader
        {
            get
            {
                return _FileHeader;
            }
            set
            {
                _FileHeader = value;
            }
        }

        /// <summary>
        /// 通道信息
        /// </summary>
        public HISFileChlInfo[] FileChlInfo
        {
            get
            {
                return _FileChlInfo;
            }
            set
            {
                _FileChlInfo = value;
            }
        }

        /// <summary>
        /// 通道信息扩展
        /// </summary>
        public HISFileChlInfo_EX[] FileChlInfo_EX
        {
            get
            {
                return _FileChlInfo_EX;
            }
            set
            {
                _FileChlInfo_EX = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// 数据块结构
    /// </summary>
    public struct BlockData
    {
        public DateTime StTime;                         //开始时间
        /// <summary>
        /// Either the set end time, or the start plus interval × record count when no set end is
        /// given.
        /// </summary>
        public DateTime EndTime;                        //结束时间
        public double HISDataInterval;                  //数据间隔
        public ChlData[] ChlData;                       //套数据
    }

    /// <summary>
    /// 通道数据结构
    /// </summary>
    public struct ChlData
    {
        public Int32 ChlType;                           //通道数据类型
        public string Tag;                              //通道标签
        public string Unit;                             //单位
        public string Des;                              //套说明
        public string DesOn;                            //1态开
        public string DesOff;                           //0态关
        public float RangH;                             //通道上限
        public float RangL;                             //通道下限
        public Int32 DataType;                          //历史数据类型0不带符号，1带符号
        /// <summary>
        /// Only the samples in the set window, each stamped from the file start time.
        /// </summary>
        public HISData[] HisData;                       //历史数据
    }

    /// <summary>
    /// 历史数据结构
    /// </summary>
    public struct HISData
    {
        public DateTime Time;                           //时间
        /// <summary>
        /// Already scaled into the channel's RangL..RangH range.
        /// </summary>
        public float Value;                             //数据
    }

    /// <summary>
    /// 文件头结构
    /// </summary>
    public struct HISFileHeader
    {
        /// <summary>
        /// One byte, so a file can describe at most 255 channels.
        /// </summary>
        public Byte ChlNum;                             //通道数，1个字节
        public Byte BackUp1;                            //保留
        /// <summary>
        /// The byte length of the configuration area. Rounded up to 512, it gives the start of the
        /// sample data.
        /// </summary>
        public ushort CfgLength;                        //配置数据长度，2个字节
        public Time STTime;                             //文件生成时间6字节，年、月、日、时、分、秒
        /// <summary>
        /// In seconds, already multiplied by 1/256 from the stored integer.
        /// </summary>
        public float RecTimeInv;                        //采样间隔
        /// <summary>
        /// The sample count of every channel. Each sample takes two bytes.
        /// </summary>
        public UInt32 ChlHisDataNum;                    //单个通道的记录数
        public Byte HisDataType;                        //原始历史数据类型 0：无符号 1：有符号
        public Byte UnitType;                           //单位类型 0: 用户定义单位 1:R5000归一化单位
        public Time SetSTTime;                          //设置区间起始采样时间
        public Time SetENDTime;                         //设置区间结束采样时间
        public HISFileChlInfo[] ChlInfo;                //通道信息
    }

    /// <summary>
    /// 通道信息
    /// </summary>
    public struct HISFileChlInfo
    {
        public string ChlTag;                           //通道的标志
        public string ChlUnit;                          //通道的单位
        public float ChlRangH;                          //通道上限
        public float ChlRangL;                          //通道下限
        public byte ChlPoint;                           //小数点位置
        /// <summary>
        /// An absolute offset into the file buffer. 0 means no extension.
        /// </summary>
        public ushort ChlEXCfgOffset;                   //配置区扩展偏移 如果为0 则无扩展
        public byte BackUp;                             //备用           
    }

    /// <summary>
    /// 通道信息扩展
    /// </summary>
    public struct HISFileChlInfo_EX
    {
        public ushort Length;                           //扩展数据长度
        /// <summary>
        /// Stored as read. The parser does not follow it.
        /// </summary>
        public ushort NextOffSet_EX;                    //下个扩展数据的偏移地址
        public string ChlDes;                           //套说明
        public byte Backup;                             //备用
    }

    /// <summary>
    /// 时间结构体
    /// </summary>
    public struct Time
    {
        /// <summary>
        /// An offset from 2000. All six fields at zero mean that the time is not set.
        /// </summary>
        public Byte year;                               //年
        public Byte month;                              //月
        public Byte day;                                //日 
        public Byte hour;                               //时
        public Byte minue;                              //分
        public Byte second;                             //秒
    }
}
