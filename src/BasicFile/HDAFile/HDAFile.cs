/*
 * Parses an in-memory HDAT binary buffer into a header, per-channel descriptors, index entries and
 * decoded, time-stamped samples. fnParseFileContent drives the pass. The header supplies the
 * offsets and counts that size every array. Then come, in that order, the channel records, an
 * optional UTF-16 extension block, the index table and last the sample area. Each step returns
 * false on failure and leaves a message in _Clew, and results live in fields exposed by
 * properties. The sample area holds one fixed-length byte row per channel, and each index entry
 * consumes the next run of 2-byte samples from every row, becoming a BlockData with scaled values
 * and timestamps.
 */
using System;
using Assistant;
using BasicFile;

namespace BasicFile.HDAFile
{
    /// <summary>
    /// Holds the parsed pieces of one HDAT file. Every array field is allocated before its parse
    /// step runs, so after a failed parse the fields may be null or only partly filled.
    /// </summary>
    public class HDA : CBinaryFile
    {
        /// <summary>
        /// 模拟量数据数组
        /// </summary>
        private BlockData[] _BlockData;

        /// <summary>
        /// 历史数据中的模拟量的数据类型
        /// </summary>
        private int _HisDataType;

        /// <summary>
        /// HDA文件的头信息
        /// </summary>
        private HDAFileHeader _FileHeader;

        /// <summary>
        /// HDA文件中的通道信息块
        /// </summary>
        private HDAChlInfoHeader[] _FileChlInfoHeader;

        /// <summary>
        /// HDA文件中通道信息的扩展信息块
        /// </summary>
        private HDAChlInfoHeader_EX[] _FileChlInfoHeader_EX;

        /// <summary>
        /// HDA文件中的索引信息块
        /// </summary>
        private HDAIndexInfoHeader[] _FileIndexInfoHeader;



        /// <summary>
        /// 解析文件内容
        /// </summary>
        /// <returns></returns>
        public override bool fnParseFileContent()
        {
            //清空文件头信息
            _FileHeader = new HDAFileHeader();

            //解析文件中的文件头信息
            if (!fnParseFileHeader(ref _FileHeader, this._ReadByte))
            {
                return false;               
            }
            
            // ChNum was checked to be at least 1 in the header parse, so this array is never empty
            // and channel 0, tested just below, always exists.
            _FileChlInfoHeader = new HDAChlInfoHeader[_FileHeader.ChNum];
            //解析文件中 的通道信息
            if (!fnParseChlInfoHeader(ref _FileChlInfoHeader, this._ReadByte, this._FileHeader))
            {
                return false;
            }

            // The extension array is allocated even when its block is not read; its entries then
            // keep null strings.
            _FileChlInfoHeader_EX = new HDAChlInfoHeader_EX[_FileHeader.ChNum];
            //解析通道头部中的Unicode的扩展信息
            if (_FileChlInfoHeader[0].ExType == 1)
            {
                // Only channel 0's flag decides whether the UTF-16 block is read. fnParseHISData
                // later chooses per channel by each channel's own ExType, reading these entries
                // for any nonzero flag.
                if (!fnParseChlInfoHeader_EX(ref _FileChlInfoHeader_EX, this._ReadByte, this._FileHeader))
                {
                    return false;
                }
            }

            // IndexNum is at least 1, and the header check already keeps 16 bytes per entry inside
            // the buffer.
            this._FileIndexInfoHeader = new HDAIndexInfoHeader[this._FileHeader.IndexNum];
            //解析文件中的索引信息
            if (!ParseChlIndexInfo(ref this._FileIndexInfoHeader, this._ReadByte, this._FileHeader))
            {
                return false;
            }

            // One BlockData per index entry. They must be filled in index order because each
            // block's samples start where the previous block's ended.
            this._BlockData = new BlockData[(int)this._FileHeader.IndexNum];

            //解析文件中的历史数据
            if (!this.fnParseHISData(ref this._BlockData, _ReadByte, _FileHeader, _FileChlInfoHeader, _FileChlInfoHeader_EX, _FileIndexInfoHeader))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 解析文件头信息
        /// </summary>
        /// <param name="FileHeader"></param>
        /// <param name="bufRead"></param>
        /// <returns></returns>
        private bool fnParseFileHeader(ref HDAFileHeader FileHeader, byte[] bufRead)
        {
            // Offsets and sizes below must exceed 53. The fields read here span 56 bytes: 20 bytes
            // of tag, size and offsets, two 8-byte times, then five 4-byte values. A buffer of 54
            // or 55 bytes therefore throws in BitConverter and is caught as a parse failure.
            int HeaderLen = 53;
            if (bufRead.Length <= HeaderLen)
            {
                return false;
            }

            int index = 0;

            try
            {
                System.Text.ASCIIEncoding ASCII = new System.Text.ASCIIEncoding();
                //1、获取文件类型
                FileHeader.FileTypeTag = ASCII.GetString(bufRead, index, 4);
                // The four tag bytes must match exactly; ASCII decoding turns any byte above 0x7F
                // into '?', so such a tag fails here.
                if (FileHeader.FileTypeTag != "HDAT")
                {
                    _Clew = "当前文件" + this.FilePath + "的文件标志出错，不为“HDAT”！标志为" + FileHeader.FileTypeTag;
                    return false;
                }
                index += 4;

                //2、文件字节大小
                FileHeader.FileByteNum = BitConverter.ToUInt32(bufRead, index);
                // Every size and offset must point past the header area, and a value equal to 53
                // is rejected too.
                if (FileHeader.FileByteNum <= HeaderLen)
                {
                    _Clew = "当前文件" + this.FilePath + "的文件字节大小出错！";
                    return false;
                }
                index += 4;

                //3、文件通道信息的偏移量
                FileHeader.FileChlInfoOffset = BitConverter.ToUInt32(bufRead, index);
                if (FileHeader.FileChlInfoOffset <= HeaderLen)
                {
                    _Clew = "当前文件" + this.FilePath + "通道信息偏移量出错！";
                    return false;
                }
                index += 4;

                //4、文件索引信息偏移量
                FileHeader.FileIndexInfoOffset = BitConverter.ToUInt32(bufRead, index);
                if (FileHeader.FileIndexInfoOffset <= HeaderLen)
                {
                    _Clew = "当前文件" + this.FilePath + "索引信息的偏移量出错！";
                    return false;
                }
                index += 4;

                //5、历史数据偏移量
                FileHeader.HISDataOffset = BitConverter.ToUInt32(bufRead, index);
                if (FileHeader.HISDataOffset <= HeaderLen)
                {
                    _Clew = "当前文件" + this.FilePath + "索引信息的偏移量出错！";
                    return false;
                }
                index += 4;
                //5、历史数据的起始时间
                FileHeader.StartTime = ParseDateTime(bufRead, index);
                // ParseDateTime reports an unparsable time as DateTime.MinValue, so that value is
                // the failure test.
                if (FileHeader.StartTime == DateTime.MinValue)
                {
                    _Clew = "当前文件" + this.FilePath + "历史数据的起始时间出错！";
                    return false;
                }
                // Each packed time occupies 8 bytes; ParseDateTime describes the layout.
                index += 8;

                //6、历史数据的结束时间
                FileHeader.EndTime = ParseDateTime(bufRead, index);
                if (FileHeader.EndTime == DateTime.MinValue)
                {
                    _Clew = "当前文件" + this.FilePath + "历史数据的结束时间出错！";
                    return false;
                }
                index += 8;

                //7、通道的个数
                FileHeader.ChNum = BitConverter.ToUInt32(bufRead, index);
                // Zero channels or zero index entries are rejected, so later code can index
                // element 0 and allocate non-empty arrays.
                if (FileHeader.ChNum < 1)
                {
                    _Clew = "当前文件" + this.FilePath + "历史数据的通道数出错！";
                    return false;
                }
                index += 4;

                //8、索引的个数
                FileHeader.IndexNum = BitConverter.ToUInt32(bufRead, index);
                if (FileHeader.IndexNum < 1)
                {
                    _Clew = "当前文件" + this.FilePath + "索引数出错！";
                    return false;
                }
                index += 4;

                //9、历史数据的个数
                FileHeader.HISDataNum = BitConverter.ToUInt32(bufRead, index);
                // HISDataNum and HISDataType are stored without checks. The type is later copied
                // into every channel, where 0 selects unsigned scaling and any other value signed
                // scaling.
                index += 4;

                //10、模拟量数据的类型
                FileHeader.HISDataType = BitConverter.ToInt32(bufRead, index);
                index += 4;

                //11、数据块的字节大小
                FileHeader.ChlDataLength = BitConverter.ToUInt32(bufRead, index);

                //通道信息块必须位于文件内容之内（每个通道64字节）
                if ((long)FileHeader.FileChlInfoOffset + 64L * FileHeader.ChNum > bufRead.Length)
                {
                    // Reached when the 64-byte channel records overrun the buffer. Example:
                    // channel offset 56 with 3 channels needs at least 56 + 192 = 248 bytes.
                    _Clew = "当前文件" + this.FilePath + "历史数据的通道数出错！";
                    return false;
                }

                //索引信息块必须位于文件内容之内（每个索引16字节）
                if ((long)FileHeader.FileIndexInfoOffset + 16L * FileHeader.IndexNum > bufRead.Length)
                {
                    // Reached when the 16-byte index entries overrun the buffer. Example: index
                    // offset 300 with 10 entries needs at least 460 bytes.
                    _Clew = "当前文件" + this.FilePath + "索引数出错！";
                    return false;
                }

                //历史数据块必须位于文件内容之内
                if ((long)FileHeader.HISDataOffset + (long)FileHeader.ChNum * FileHeader.ChlDataLength > bufRead.Length)
                {
                    // Reached when the channel rows overrun the buffer. Example: sample offset
                    // 1000, 4 channels and 400-byte rows need at least 2600 bytes.
                    _Clew = "当前文件" + this.FilePath + "数据块的字节大小出错！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a read past the end of a short buffer, becomes a false
                // result with the message in _Clew.
                _Clew = "解析当前文件" + this.FilePath + "的文件头信息异常！异常情况为：" + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 解析文件中的通道信息
        /// </summary>
        /// <param name="ChlInfoHeader"></param>
        /// <param name="bufRead"></param>
        /// <param name="FileHeader"></param>
        /// <returns></returns>
        private bool fnParseChlInfoHeader(ref HDAChlInfoHeader[] ChlInfoHeader, byte[] bufRead, HDAFileHeader FileHeader)
        {
            // Records are read back to back from the channel offset, 64 bytes each. The layout is
            // an 8-byte tag, four 1-byte fields, 8 unit bytes, two 4-byte floats, two 16-byte
            // descriptions and 4 reserved bytes. The header check keeps all ChNum records inside
            // the buffer.
            int index = (int)FileHeader.FileChlInfoOffset;
            for (int i = 0; i < ChlInfoHeader.GetLength(0); i++)
            {
                System.Text.ASCIIEncoding ASCII = new System.Text.ASCIIEncoding();

                //1、模拟量通道标志
                ChlInfoHeader[i].ChlTag = ASCII.GetString(bufRead, index, 8);
                index += 8;

                //2、通道类型
                ChlInfoHeader[i].ChlType = bufRead[index];
                index++;

                //3、单位类型
                ChlInfoHeader[i].ChlUnitType = bufRead[index];
                index++;

                //4、通道点数
                ChlInfoHeader[i].ChlPoint = bufRead[index];
                index++;

                //5、通道的扩展标志
                ChlInfoHeader[i].ExType = bufRead[index];
                index++;

                // The unit type picks how the 8 unit bytes are decoded. Type 1 leaves ChlUnit null
                // here, so a Unicode unit is only available from the extension block.
                switch (ChlInfoHeader[i].ChlUnitType)
                {
                    case 0:
                        {
                            //6、单位
                            ChlInfoHeader[i].ChlUnit = GetOld3000Unit(bufRead, index, 8);
                        }
                        break;
                    case 1:
                        {
                            //单位中存放Unicode
                        }
                        break;
                    default:
                        {
                            // An unknown unit type is recorded in _Clew but does not stop the
                            // parse; the method still returns true with an empty unit.
                            _Clew = "解析当前文件" + this.FilePath + "的通道信息异常！异常情况为：第" + (i + 1).ToString() + "通道单位类型标志错误！";
                            ChlInfoHeader[i].ChlUnit = "";
                        }
                        break;
                }

                // The index moves past the 8 unit bytes whatever the unit type, keeping the
                // 64-byte layout aligned. The range floats that follow are read in the platform's
                // byte order.
                index += 8;

                //7、上满度
                ChlInfoHeader[i].ChlRangeH = BitConverter.ToSingle(bufRead, index);
                index += 4;

                //8、下满度
                ChlInfoHeader[i].ChlRangeL = BitConverter.ToSingle(bufRead, index);
                index += 4;

                //9、开量描述
                ChlInfoHeader[i].ChlDesOn = ASCII.GetString(bufRead, index, 16);
                index += 16;

                //10、关量描述
                ChlInfoHeader[i].ChlDesOff = ASCII.GetString(bufRead, index, 16);
                index += 16;

                ChlInfoHeader[i].Reserved = new byte[4];
                Util.CopyByte(ChlInfoHeader[i].Reserved, 0, bufRead, index, 4);
                index += 4;

            }

            return true;
        }

        /// <summary>
        /// 解析通道头部中的Unicode的扩展信息
        /// </summary>
        /// <param name="ChlInfoHeader_EX"></param>
        /// <param name="bufRead"></param>
        /// <param name="FileHeader"></param>
        /// <returns></returns>
        private bool fnParseChlInfoHeader_EX(ref HDAChlInfoHeader_EX[] ChlInfoHeader_EX, byte[] bufRead, HDAFileHeader FileHeader)
        {
            try
            {
                // The extension block starts right after the base channel records (64 × ChNum
                // bytes) and holds 64 bytes per channel. That is four UTF-16 little-endian strings
                // of 16 bytes, 8 characters each, with NUL padding kept.
                int index = (int)FileHeader.FileChlInfoOffset + 64 * (int)FileHeader.ChNum;

                for (int i = 0; i < FileHeader.ChNum; i++)
                {
                    System.Text.UnicodeEncoding unicode = new System.Text.UnicodeEncoding();
                    //通道标志
                    ChlInfoHeader_EX[i].ChlTag_Unicode = unicode.GetString(bufRead, index, 16);
                    index += 16;

                    //通道单位
                    ChlInfoHeader_EX[i].ChlUnit_Unicode = unicode.GetString(bufRead, index, 16);
                    index += 16;

                    //开量描述
                    ChlInfoHeader_EX[i].ChlDesOn_Unicode = unicode.GetString(bufRead, index, 16);
                    index += 16;

                    //关量描述
                    ChlInfoHeader_EX[i].ChlDesOff_Unicode = unicode.GetString(bufRead, index, 16);
                    index += 16;
                }
            }
            catch (Exception)
            {
                // A read past the end of the buffer lands here, since the header check did not
                // cover this block.
                _Clew = "解析文件通道信息头中的扩展信息异常出错！";
                return false;
            }

            return true;
        }

        /// <summary>
        /// 解析3000系统的单位信息
        /// </summary>
        /// <param name="bufData"></param>
        /// <param name="Index"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private string GetOld3000Unit(byte[] bufData, int Index, int len)
        {
            // Decodes 8 bytes into a unit string one byte at a time. Bytes 0x7F to 0x85 map to
            // fixed characters, and every other byte goes through ASCII decoding.
            System.Text.ASCIIEncoding ASCII = new System.Text.ASCIIEncoding();
            string sTemp = "";
            for (int i = Index; i < Index + len; i++)
            {
                switch (bufData[i])
                {
                    case 0x7f:
                        sTemp = sTemp + System.Convert.ToChar(179).ToString();  //"³"；
                        break;
                    case 0x80:
                        sTemp = sTemp + System.Convert.ToChar(178).ToString();  //"²"；
                        break;
                    case 0x85:
                        sTemp += "。";
                        break;
                    case 0x81:
                        sTemp += "2";
                        break;
                    case 0x83:
                        sTemp += "µ";
                        break;
                    case 0x82:
                        sTemp += "°";
                        break;
                    case 0x84:
                        sTemp += "Ω";
                        break;
                    default:
                        sTemp = sTemp + ASCII.GetString(bufData, i, 1);
                        break;
                }

                // After each byte, everything from the first NUL on is cut. The loop keeps going,
                // so a later non-NUL byte is appended after the cut. Example: 'k','g',0,0 gives
                // "kg", while 'm',0,'A' gives "mA".
                if (sTemp.Contains("\0"))
                {
                    sTemp = sTemp.Substring(0, sTemp.IndexOf("\0"));
                }
            }
            return sTemp;
        }

        /// <summary>
        /// 解析文件中的索引表
        /// </summary>
        /// <param name="FileIndexInfoHeader"></param>
        /// <param name="bufRead"></param>
        /// <param name="FileHeader"></param>
        /// <returns></returns>
        private bool ParseChlIndexInfo(ref HDAIndexInfoHeader[] FileIndexInfoHeader, byte[] bufRead, HDAFileHeader FileHeader)
        {
            try
            {
                //1、索引表的偏移量
                int index = (int)FileHeader.FileIndexInfoOffset;
                // Each entry is 16 bytes: an 8-byte end time, a 4-byte sample count, a time-unit
                // byte, an interval multiplier byte and two reserved bytes.
                for (int i = 0; i < FileIndexInfoHeader.GetLength(0); i++)
                {
                    FileIndexInfoHeader[i].IndexEndDate = ParseDateTime(bufRead, index);
                    // A bad end time stops the whole index parse, and the message carries the
                    // entry's zero-based number.
                    if (FileIndexInfoHeader[i].IndexEndDate == DateTime.MinValue)
                    {
                        _Clew = "当前文件索引块：" + i.ToString() + "的结束时间出错！";
                        return false;
                    }
                    index += 8;

                    FileIndexInfoHeader[i].HISDataNum = BitConverter.ToUInt32(bufRead, index);
                    index += 4;

                    // The unit byte selects milliseconds per unit. A value outside 0 to 3 leaves
                    // it 0, which makes the interval 0, so every sample in that block gets the
                    // block's end time.
                    double type = 0;
                    switch (bufRead[index])
                    {
                        case 0://1/8秒
                            type = 0.125 * 1000;
                            break;
                        case 1://秒
                            type = 1 * 1000;
                            break;
                        case 2://分钟
                            type = 60 * 1000;
                            break;
                        case 3://小时
                            type = 60 * 60 * 1000;
                            break;
                    }
                    index++;
                    int interval = (int)bufRead[index];
                    index++;

                    // Example: unit 1 with multiplier 5 gives 1000 × 5 = 5000 ms, and unit 0 with
                    // multiplier 4 gives 125 × 4 = 500 ms.
                    FileIndexInfoHeader[i].HISDataInterval = type * interval;

                    FileIndexInfoHeader[i].Reserve1 = bufRead[index];
                    index++;

                    FileIndexInfoHeader[i].Reserve2 = bufRead[index];
                    index++;
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 解析文件中的历史数据
        /// </summary>
        /// <param name="BlockData"></param>
        /// <param name="bufRead"></param>
        /// <param name="FileHeader"></param>
        /// <param name="ChlInfoHeader"></param>
        /// <param name="ChlInfoHeader_EX"></param>
        /// <param name="FileIndexInfoHeader"></param>
        /// <returns></returns>
        private bool fnParseHISData(ref BlockData[] BlockData, byte[] bufRead, HDAFileHeader FileHeader, HDAChlInfoHeader[] ChlInfoHeader, HDAChlInfoHeader_EX[] ChlInfoHeader_EX, HDAIndexInfoHeader[] FileIndexInfoHeader)
        {
            // The header check guarantees that HISDataOffset plus ChNum × ChlDataLength bytes lie
            // in the buffer, so the row copy below stays in bounds.
            int index = (int)FileHeader.HISDataOffset;

            uint ChNum = FileHeader.ChNum;
            uint Length = FileHeader.ChlDataLength;
            uint IndexNum = FileHeader.IndexNum;

            // Row i is the ChlDataLength bytes starting at HISDataOffset + i × ChlDataLength. The
            // rows are copied into a 2-D array so samples can be addressed by channel and
            // position.
            byte[,] bufData = new byte[ChNum, Length];

            //根据通道数量读入历史数据到数组中
            for (int i = 0; i < ChNum; i++)
            {
                for (int j = 0; j < Length; j++)
                {
                    bufData[i, j] = bufRead[index];
                    index++;
                }
            }

            // LastPoint counts samples already taken by earlier index blocks. Every channel row is
            // read from the same position, so blocks must be processed in index order.
            uint LastPoint = 0;

            //解析每一个索引块中的数据
            for (int i = 0; i < IndexNum; i++)
            {
                //索引块中的历史数据个数
                uint HISDataNum = FileIndexInfoHeader[i].HISDataNum;

                //历史数据间的时间间隔
                double HISDataInterval = FileIndexInfoHeader[i].HISDataInterval;

                //索引表中记录的当前块的结束时间
                DateTime IndexEndDate = FileIndexInfoHeader[i].IndexEndDate;

                // The block's start is back-computed from its end time. Example: end 10:00:10,
                // interval 1000 ms and 11 samples give 10:00:00, and sample k is then stamped
                // start + k × interval.
                DateTime StartTime = IndexEndDate.AddMilliseconds(-HISDataInterval * (HISDataNum - 1));

                //当前模拟量块中历史数据的个数
                uint BlockDataNum = FileIndexInfoHeader[i].HISDataNum;

                //每个数据占2字节，累计数据不能超出数据块的字节大小
                if (2L * ((long)LastPoint + BlockDataNum) > Length)
                {
                    // Reached when the samples so far plus this block need more bytes than a row
                    // holds. Example: a 200-byte row holds 100 samples, so blocks of 60 and 40 fit
                    // and any further sample fails.
                    _Clew = "当前文件索引块：" + i.ToString() + "的历史数据个数出错！";
                    return false;
                }

                //索引块中的每一个通道的信息
                ChlData[] En_ChlData = new ChlData[ChNum];

                // Each block gets its own ChlData array with the channel metadata copied in, so a
                // block can be used without the header arrays.
                BlockData[i].EndTime = IndexEndDate;
                BlockData[i].StTime = StartTime;
                BlockData[i].HISDataInterval = HISDataInterval;

                for (int j = 0; j < ChNum; j++)
                {
                    int ChlType = ChlInfoHeader[j].ChlType;
                    string Tag, Unit, DesOn, DesOff;
                    // A channel whose own ExType is 0 takes the ASCII strings. Any other value
                    // takes the UTF-16 strings, which stay null when the extension block was not
                    // read.
                    if (ChlInfoHeader[j].ExType == 0)
                    {
                        Tag = ChlInfoHeader[j].ChlTag;
                        Unit = ChlInfoHeader[j].ChlUnit;
                        DesOn = ChlInfoHeader[j].ChlDesOn;
                        DesOff = ChlInfoHeader[j].ChlDesOff;
                    }
                    else
                    {
                        Tag = ChlInfoHeader_EX[j].ChlTag_Unicode;
                        Unit = ChlInfoHeader_EX[j].ChlUnit_Unicode;
                        DesOn = ChlInfoHeader_EX[j].ChlDesOn_Unicode;
                        DesOff = ChlInfoHeader_EX[j].ChlDesOff_Unicode;
                    }

                    float RangH = ChlInfoHeader[j].ChlRangeH;
                    float RangL = ChlInfoHeader[j].ChlRangeL;
                    // The file-wide data type from the header is copied into every channel of
                    // every block.
                    int DataType = FileHeader.HISDataType;
                    En_ChlData[j].ChlType = ChlType;
                    En_ChlData[j].Tag = Tag;
                    En_ChlData[j].Unit = Unit;
                    En_ChlData[j].DesOn = DesOn;
                    En_ChlData[j].DesOff = DesOff;
                    En_ChlData[j].RangH = RangH;
                    En_ChlData[j].RangL = RangL;
                    En_ChlData[j].DataType = DataType;


                    //申请当前块的空间
                    HISData[] hisData = new HISData[BlockDataNum];

                    //解析当前块的模拟量数据
                    for (uint k = 0; k < BlockDataNum; k++)
                    {
                        //获取子数组
                        byte[] result = new byte[2];
                        // Sample k of this block sits at byte 2 × (k + LastPoint) of the channel's
                        // row. Its two bytes are decoded in the platform's byte order, both as
                        // unsigned and as signed.
                        result[0] = bufData[j, 2 * (k + LastPoint)];
                        result[1] = bufData[j, 2 * (k + LastPoint) + 1];

                        ushort usdata = BitConverter.ToUInt16(result, 0);
                        short sdata = BitConverter.ToInt16(result, 0);

                        // Channel type 0 is scaled into the channel range, and any other type is
                        // reduced to 0 or 1.
                        if (ChlType == 0)
                        {
                            hisData[k].Time = StartTime.AddMilliseconds(HISDataInterval * k);

                            if (DataType == 0)
                            {
                                // Unsigned raw 0 maps linearly to RangL and 65535 to RangH.
                                // Example: range 0 to 100 with raw 32768 gives about 50.0008.
                                hisData[k].Value = usdata * (RangH - RangL) / 65535 + RangL;
                            }
                            else
                            {
                                // Signed raw −30000 maps to RangL and 30000 to RangH, and values
                                // beyond that span extrapolate past the range. Example: range −10
                                // to 10 with raw 15000 gives 45000 × 20 / 60000 − 10 = 5.
                                hisData[k].Value = (sdata + 30000) * (RangH - RangL) / 60000 + RangL;
                            }

                        }
                        else
                        {
                            hisData[k].Time = StartTime.AddMilliseconds(HISDataInterval * k);

                            if (DataType == 0)
                            {
                                // Unsigned raw must be above 32768 to read as 1; 32768 itself and
                                // anything below give 0.
                                if (usdata > 32768)
                                {
                                    hisData[k].Value = 1;
                                }
                                else
                                {
                                    hisData[k].Value = 0;
                                }
                            }
                            else
                            {
                                // Signed raw above 0 reads as 1, while zero and negatives give 0.
                                if (sdata > 0)
                                {
                                    hisData[k].Value = 1;
                                }
                                else
                                {
                                    hisData[k].Value = 0;
                                }
                            }
                        }
                    }

                    En_ChlData[j].HisData = hisData;
                }

                BlockData[i].ChlData = En_ChlData;

                // Advancing past this block's samples makes the next index block read the
                // following positions in every row.
                LastPoint += BlockDataNum;
            }

            return true;
        }

        /// <summary>
        /// 解析时间
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public DateTime ParseDateTime(byte[] data, int index)
        {
            try
            {
                // A packed time is 8 bytes: a 2-byte year, then single bytes for day, month,
                // minute, hour, eighths of a second and second, in that order. Example: minute 30,
                // hour 8, eighths 4 and second 20 give 08:30:20.500.
                int year = BitConverter.ToInt16(data, index);
                index += 2;
                int day = (int)data[index++];
                int month = (int)data[index++];
                int minuter = (int)data[index++];
                int hour = (int)data[index++];
                // Each eighth is 125 ms, so 0 to 7 cover one second; 8 or more gives 1000 ms or
                // more, and the constructor throws.
                int milsecond = (int)data[index++] * 125;
                int second = (int)data[index++];

                DateTime dt = new DateTime(year, month, day, hour, minuter, second, milsecond);
                return dt;
            }
            catch (Exception)
            {
                // Any out-of-range field makes the DateTime constructor throw, which is reported
                // as MinValue; callers treat that value as failure.
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// 历史数据中的模拟量的数据类型
        /// </summary>
        public int HisDataType
        {
            get { return _HisDataType; }
            set { _HisDataType = value; }
        }

        /// <summary>
        /// 模拟量数据数组
        /// </summary>
        public BlockData[] BlockData
        {
            // Filled by fnParseFileContent with one entry per index entry, in file order.
            get { return _BlockData; }
            set { _BlockData = value; }
        }

        /// <summary>
        /// HDA文件的头信息
        /// </summary>
        public HDAFileHeader FileHeader
        {
            get { return _FileHeader; }
            set { _FileHeader = value; }
        }

        /// <summary>
        /// HDA文件中的通道信息块
        /// </summary>
        public HDAChlInfoHeader[] FileChlInfoHeader
        {
            get { return _FileChlInfoHeader; }
            set { _FileChlInfoHeader = value; }
        }

        /// <summary>
        /// HDA文件中通道信息的扩展信息块
        /// </summary>
        public HDAChlInfoHeader_EX[] FileChlInfoHeader_EX
        {
            get { return _FileChlInfoHeader_EX; }
            set { _FileChlInfoHeader_EX = value; }
        }

        /// <summary>
        /// HDA文件中的索引信息块
        /// </summary>
        public HDAIndexInfoHeader[] FileIndexInfoHeader
        {
            get { return _FileIndexInfoHeader; }
            set { _FileIndexInfoHeader = value; }
        }

        /// <summary>
        /// 解析时出现的错误信息
        /// </summary>
        public string Clew
        {
            // Exposes the message the parse methods leave in _Clew. An unknown unit type also sets
            // it even when the parse succeeds.
            get { return _Clew; }
            set { _Clew = value; }
        }
    }




    /// <summary>
    /// 每个索引块的存储结构
    /// </summary>
    public struct BlockData
    {
        /// <summary>
        /// 块中的起始时间值
        /// </summary>
        public DateTime StTime;

        /// <summary>
        /// 块中的结束时间
        /// </summary>
        public DateTime EndTime;

        /// <summary>
        /// 块中的时间间隔
        /// </summary>
        public double HISDataInterval;

        /// <summary>
        /// 数据块中的通道
        /// </summary>
        public ChlData[] ChlData;
    }

    /// <summary>
    /// 通道信息
    /// </summary>
    public struct ChlData
    {
        /// <summary>
        /// 通道类型
        /// </summary>
        public int ChlType;

        /// <summary>
        /// 通道标志
        /// </summary>
        public string Tag;

        /// <summary>
        /// 通道单位
        /// </summary>
        public string Unit;

        /// <summary>
        /// 通道描述
        /// </summary>
        public string Des;

        /// <summary>
        /// 开量描述
        /// </summary>
        public string DesOn;

        /// <summary>
        /// 关量描述
        /// </summary>
        public string DesOff;

        /// <summary>
        /// 上满度
        /// </summary>
        public float RangH;

        /// <summary>
        /// 下满度
        /// </summary>
        public float RangL;

        /// <summary>
        /// 模拟量的数据类型
        /// </summary>
        public int DataType;

        /// <summary>
        /// 历史数据
        /// </summary>
        public HISData[] HisData;
    }


    /// <summary>
    /// 通道信息
    /// </summary>
    public struct HDAChlInfoHeader
    {
        /// <summary>
        /// 通道标志
        /// </summary>
        public string ChlTag;

        /// <summary>
        /// 通道类型
        /// </summary>
        public int ChlType;

        /// <summary>
        /// 单位类型
        /// </summary>
        public int ChlUnitType;

        /// <summary>
        /// 通道点数
        /// </summary>
        public uint ChlPoint;

        /// <summary>
        /// 通道的扩展标志
        /// </summary>
        public int ExType;

        /// <summary>
        /// 通道单位
        /// </summary>
        public string ChlUnit;

        /// <summary>
        /// 上满度
        /// </summary>
        public float ChlRangeH;

        /// <summary>
        /// 下满度
        /// </summary>
        public float ChlRangeL;

        /// <summary>
        /// 开量描述
        /// </summary>
        public string ChlDesOn;

        /// <summary>
        /// 关量描述
        /// </summary>
        public string ChlDesOff;

        /// <summary>
        /// 预留
        /// </summary>
        public byte[] Reserved;
    }

    /// <summary>
    /// 文件通道信息的扩展信息
    /// </summary>
    public struct HDAChlInfoHeader_EX
    {
        /// <summary>
        /// Unicode的扩展通道信息集
        /// </summary>
        public string ChlTag_Unicode;

        /// <summary>
        /// Unicode的扩展通道单位集
        /// </summary>
        public string ChlUnit_Unicode;

        /// <summary>
        /// Unicode的扩展通道开量信息集
        /// </summary>
        public string ChlDesOn_Unicode;

        /// <summary>
        /// Unicode的扩展通道关量信息集
        /// </summary>
        public string ChlDesOff_Unicode;
    }

    /// <summary>
    /// HDA文件的头信息
    /// </summary>
    public struct HDAFileHeader
    {
        /// <summary>
        /// HDA文件的文件类型标志 “HDAT”
        /// </summary>
        public string FileTypeTag;

        /// <summary>
        /// 文件的字节大小
        /// </summary>
        public uint FileByteNum;

        /// <summary>
        /// 通道信息块的偏移量（距离开头的字节数，下同）
        /// </summary>
        public uint FileChlInfoOffset;

        /// <summary>
        /// 索引信息块的偏移量
        /// </summary>
        public uint FileIndexInfoOffset;

        /// <summary>
        /// 历史数据块的偏移量
        /// </summary>
        public uint HISDataOffset;

        /// <summary>
        /// 当前文件中的模拟量的起始时间（这两个时间由卡迪菲历史库中的回放起始时间、结束时间确定）。
        /// </summary>
        public DateTime StartTime;

        /// <summary>
        /// 当前文件中的模拟量的结束时间
        /// </summary>
        public DateTime EndTime;

        /// <summary>
        /// 通道总数
        /// </summary>
        public UInt32 ChNum;

        /// <summary>
        /// 模拟量索引数
        /// </summary>
        public UInt32 IndexNum;

        /// <summary>
        /// 历史数据记录数
        /// </summary>
        public UInt32 HISDataNum;

        /// <summary>
        /// 历史数据中的模拟量的数据类型（0无符号整数 1有符号整数）
        /// </summary>
        public int HISDataType;

        /// <summary>
        /// 通道类型字节数*所有通道个数
        /// </summary>
        public uint ChlDataLength;
    }


    /// <summary>
    /// 索引信息块
    /// </summary>
    public struct HDAIndexInfoHeader
    {
        /// <summary>
        /// 当前数据的最后一条数据的时间。
        /// </summary>
        public DateTime IndexEndDate;

        /// <summary>
        /// 每个模拟量的记录数
        /// </summary>
        public uint HISDataNum;

        /// <summary>
        /// 采样时间间隔（毫秒）。时间类型 0 1/8秒  1 秒  2 分钟  3 小时
        /// </summary>
        public double HISDataInterval;

        /// <summary>
        /// 预留
        /// </summary>
        public byte Reserve1;

        /// <summary>
        /// 预留
        /// </summary>
        public byte Reserve2;
    }

    /// <summary>
    /// 历史数据的存储结构
    /// </summary>
    public struct HISData
    {
        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime Time;

        /// <summary>
        /// 记录的值
        /// </summary>
        public float Value;
    }
}
