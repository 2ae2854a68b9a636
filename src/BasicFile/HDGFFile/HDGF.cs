/*
 * Reads a binary historical-data file in one pass, turning its header, index table and per-block
 * headers into DataHeader values. It then pages through each block's record area and writes the
 * records to a database through ADODB. The caller must call BeginRead first, then
 * ParseDataHeaderItem on each DataHeader it will use, then ParsePage once per chunk number. The
 * caller carries dataTime between ParsePage calls so timestamps continue across chunks. Parsed
 * rows are buffered in the block's shared DataTable and flushed in batches, and an optional
 * progress event reports 0 to 100 while pages are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.ComponentModel;  //取枚举Description
using ADODB;
using Model.DB;
using Bll.MeterCfg;
using Assistant;

namespace BasicFile.HDGFFile
{
    /// <summary>
    /// Holds the file header and block list filled by BeginRead, plus progress state that ParsePage
    /// resets on each call.
    /// </summary>
    public class HDGF : Disposable
    {
        /// <summary>
        /// HDGF模块进度解析事件
        /// </summary>
        /// <param name="value"></param> 0～100
        public delegate void ProgressDelegate(string value);

        /// <summary>
        /// Base page cap per chunk; GetMaxSingleGroupPages scales it by how many record groups fit
        /// into MAX_GROUP_COUNT.
        /// </summary>
        public readonly int MAX_SINGLE_GROUP_PAGES = 10000;  //读取单个组的最大页数
        public readonly int MAX_GROUP_COUNT = 8;  //记录组的最大数量 

        private string _ReadPath;
        private string _WritePath;
        private FileHeader _fHeader;
        private List<DataHeader> _DataHeaderList = new List<DataHeader>();
        private bool _SaveConfigToFile = false;

        /// <summary>
        /// Pages per progress step, recomputed at the start of each ParsePage call; it stays 0 when
        /// a chunk has fewer than mProgressSubSection pages.
        /// </summary>
        private int mProgressModeValue = 0;  //每一进度段对应的页数
        /// <summary>
        /// Page index that progress steps are counted from, so each chunk reports its own 0 to 100.
        /// </summary>
        private int mBaseGppageIndex = 0;		//基础页索引
        private readonly int mProgressSubSection = 100; //进度细分段数

        public List<DataHeader> DataHeaderList
        {
            get
            {
                return _DataHeaderList;
            }
        }
        public FileHeader FHeader
        {
            get
            {
                return _fHeader;
            }
        }
        public bool SaveConfigToFile
        {
            get
            {
                return _SaveConfigToFile;
            }
        }
        public ushort GetBaseTimeUnit
        {
            get
            {
                return _fHeader.BaseTimeUnit;
            }
        }
        //定义进度条事件
        public event ProgressDelegate progressEvent;

        public HDGF(string hdgffile,string savepath,bool needsaveconfigtofile)
        {
            _ReadPath = hdgffile;
            _WritePath = savepath;
            _SaveConfigToFile = needsaveconfigtofile;
        }
        ~HDGF()
        {
            _DataHeaderList.Clear();
        }
        /// <summary>
        /// Returns false only when the stream cannot seek. Otherwise it parses the file header,
        /// then walks DataBlockCount index entries in sequence. For each entry it builds a
        /// DataHeader with an empty record table and adds it to DataHeaderList.
        /// </summary>
        public bool BeginRead()
        {
            using (FileStream fs = new FileStream(_ReadPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                if (!fs.CanSeek)
                {
                    return false;
                }

                _fHeader = new FileHeader();
                // Offset 16 is where the Size field falls after the 16 bytes ParseFileHeader reads
                // before it. GetHeadSize rewinds to 0, so the following Read takes the whole
                // header from the start of the file.
                _fHeader.Size = GetHeadSize(fs, (int)16);
                byte[] data = new byte[_fHeader.Size];
                fs.Read(data, 0, data.Length);
                ParseFileHeader(data);

                uint IndexAddr = _fHeader.IndexTableAddr;
                uint DataAddr = 0;
                // Index entries sit back to back from here, and each Read below advances fs by one
                // IndexItemSize entry.
                fs.Seek(IndexAddr, SeekOrigin.Begin);

                //获取数据块头和数据区
                for (int i = 0; i < _fHeader.DataBlockCount; i++)
                {
                    DataHeader dh = new DataHeader();
                    byte[] idxbytes = new byte[_fHeader.IndexItemSize];
                    fs.Read(idxbytes, 0, idxbytes.Length);
                    ParseIndexTable(idxbytes, ref dh.IndexTableItem);
                    // DataHeader is a struct, so it is passed by ref to keep the parsed fields.
                    // ParseDataHeader uses its own stream, so fs stays on the next index entry.
                    ParseDataHeader(ref DataAddr, dh.IndexTableItem, ref dh);
                    // The table gets only columns here. Rows are filled later by ParsePage and
                    // AddBrakeVlue.
                    DataTable dt = CreateFile(i, ref dh);
                    dh.dtRecData = dt;
                    if (_SaveConfigToFile)
                    {
                        SaveConfigFile(i, ref dh);
                    }
                    _DataHeaderList.Add(dh);
                }
            }
            return true;
        }
        /// <summary>
        /// 配置信息csv文件记录格式  编码格式为：utf-8
        /// </summary>
        /// <param name="blockindex"></param>
        /// <param name="dh"></param>
        private void SaveConfigFile(int blockindex, ref DataHeader dh)
        {
            // Each block gets its own folder numbered from 1, created if missing, and its CSV path
            // is kept in dh.HeaderFilePath.
            string foldname = _WritePath + @"\历史数据解析\数据块" + (blockindex + 1).ToString() + "";
            if (!Directory.Exists(foldname))
            {
                Directory.CreateDirectory(foldname);
            }
            dh.HeaderFilePath = foldname + "\\配置信息.csv";
            using (StreamWriter sw = new StreamWriter(dh.HeaderFilePath, false, Encoding.UTF8))
            {
                string otxt = "数据头信息,,,记录源类型,信号类型,型号子类型,所在记录组,组内序号,显示模式,量程下限,量程上限,位号,单位,描述,开描述,关描述";
                sw.WriteLine(otxt);
                sw.WriteLine("通道数量," + dh.REC_NUM.ToString() + ",");
                sw.WriteLine("记录间隔," + dh.LogInterval.ToString() + ",");
                sw.WriteLine("记录点数," + dh.LogItemCount.ToString() + ",");
                sw.WriteLine("记录组大小," + dh.LogGroupSize.ToString() + ",");
                sw.WriteLine("记录组数量," + dh.LogGroupCount.ToString() + ",");
                for (int i = 0; i < dh.ChanArry.Length; i++)
                {
                    otxt = string.Empty;
                    // Channel labels are 1-based here, while CreateFile names its columns from
                    // REC_NUM0.
                    otxt += "REC_NUM" + (dh.ChanArry[i].ChanIndex + 1).ToString() + ",,,";
                    otxt += dh.ChanArry[i].ChanType.ToString() + ",";
                    otxt += dh.ChanArry[i].SignalType.ToString() + ",";
                    otxt += dh.ChanArry[i].SignalSubTyp.ToString() + ",";
                    otxt += dh.ChanArry[i].GroupID.ToString() + ",";
                    otxt += dh.ChanArry[i].GroupIndex.ToString() + ",";
                    otxt += dh.ChanArry[i].DataMode.ToString() + ",";
                    otxt += dh.ChanArry[i].Min.ToString() + ",";
                    otxt += dh.ChanArry[i].Max.ToString() + ",";
                    otxt += dh.ChanArry[i].ChanTag + ",";
                    otxt += dh.ChanArry[i].ChanUnit + ",";
                    otxt += dh.ChanArry[i].ChanDesc + ",";
                    otxt += dh.ChanArry[i].ChanOpenDesc + ",";
                    otxt += dh.ChanArry[i].ChanCloseDesc + ",";
                    sw.WriteLine(otxt);
                }
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }
        }

        /// <summary>
        /// 创建解析数据存储的数据表
        /// </summary>
        /// <param name="blockindex">数据块序号</param>
        /// <param name="dh">数据头信息</param>
        /// <returns></returns>
        private DataTable CreateFile(int blockindex, ref DataHeader dh)
        {
            //记录所有列
            DataTable DtRecData = new DataTable();
            // The table has a Time column followed by one column per channel, all stored as
            // strings. ParsePage fills them by position: index 0 for the time and 1+n for channel
            // n.
            DtRecData.Columns.Add("Time", typeof(string));
            for (int i = 0; i < dh.REC_NUM; i++)
            {
                DtRecData.Columns.Add("REC_NUM" + i.ToString(), typeof(string));
            }
            return DtRecData;
        }

        /// <summary>
        /// 数据头数据的解析
        /// </summary>
        /// <param name="DataHeadAddr">数据块头地址引用</param>
        /// <param name="item">块头地址项索引</param>
        /// <param name="dh">解析出来的数据块头</param>
        private void ParseDataHeader(ref uint DataHeadAddr, IndexTable item, ref DataHeader dh)
        {
            DataHeadAddr = item.DataBlockAddr;

            FileStream fs = new FileStream(_ReadPath, FileMode.Open, FileAccess.Read, FileShare.Read);
            // The block header's Size field sits 16 bytes in, after the 8-byte offset and 8-byte
            // start time that ParseDataHead reads first. That size tells how many header bytes to
            // load.
            fs.Seek(DataHeadAddr + 16, SeekOrigin.Begin);
            byte[] sizedata = new byte[2];
            fs.Read(sizedata, 0, sizedata.Length);

            fs.Seek(DataHeadAddr, SeekOrigin.Begin);
            byte[] hdata = new byte[sizedata.Getushort(0)];
            fs.Read(hdata, 0, hdata.Length);    //为不影响索引解析，独立读取数据块头

            ParseDataHead(hdata, ref dh);
            fs.Close();
            fs.Dispose();
        }
        /// <summary>
        /// Must run before ParsePage, which reads dataHdItem. Worked example: BaseSizeUnit 4 gives
        /// pagesize 512. With LogGroupSize 4 and 2-byte items, one record takes 8 bytes, so
        /// DataIndex 64 gives (512-64)/8 = 56 records on the first page and 64 on each later page.
        /// For 200 records the page count is 1 + (200-56+63)/64 = 4, and with 2 groups there are 8
        /// pages in total.
        /// </summary>
        public void ParseDataHeaderItem(ref DataHeader dh)
        {
            dh.dataHdItem.DataAddr = dh.IndexTableItem.DataBlockAddr + dh.DataAreaIndex;
            dh.dataHdItem.pagesize = _fHeader.BaseSizeUnit * 128;
            dh.dataHdItem.loginfirstpage = (dh.dataHdItem.pagesize - dh.DataIndex) / (dh.LogGroupSize * DataLenth());	//首页可记录点数
            dh.dataHdItem.maxlogiteminonepage = dh.dataHdItem.pagesize / (dh.LogGroupSize * DataLenth());	 //一页最多可记录点数
            // This ceiling division counts the first page plus enough full pages for the remaining
            // records.
            dh.dataHdItem.singlegroup_pages = 1 + (int)(dh.LogItemCount - dh.dataHdItem.loginfirstpage + dh.dataHdItem.maxlogiteminonepage - 1) / dh.dataHdItem.maxlogiteminonepage;
            dh.dataHdItem.pages = dh.dataHdItem.singlegroup_pages * dh.LogGroupCount;
        }
        //解析数据页的记录内容：单个数据块解析
        public void ParsePage(DataHeader dh, int iConvGroupPages, ADODB.Recordset rs, object[] objField, DataSave dataSave, ref DateTime dataTime)
        {
            // Reads one chunk of pages for one block and converts every record into a row. Each
            // record's timestamp comes from dataTime, which advances by LogInterval × BaseTimeUnit
            // ms per record. Rows are written to the database whenever more than 1000 are buffered
            // and again at the end.
            using (FileStream fs = new FileStream(_ReadPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
            uint DataAddr = dh.IndexTableItem.DataBlockAddr + dh.DataAreaIndex;

            int gpIterstart = GetMaxSingleGroupPages(dh.LogGroupCount) * iConvGroupPages;
            // This is the number of full chunks. The chunk numbered equal to it is the last,
            // partial chunk, which ends after the remainder pages. Example: 25000 pages with 4
            // groups gives a chunk size of 20000. Chunk 0 covers pages 0 to 19999, and chunk 1
            // covers 20000 to 24999.
            int gpIterChksize = dh.dataHdItem.singlegroup_pages / GetMaxSingleGroupPages(dh.LogGroupCount);	//总处理块数
            int gpIterend = 0;
            if (gpIterChksize == iConvGroupPages)
            {
                gpIterend = GetMaxSingleGroupPages(dh.LogGroupCount) * iConvGroupPages + dh.dataHdItem.singlegroup_pages % GetMaxSingleGroupPages(dh.LogGroupCount);
            }
            else
            {
                gpIterend = GetMaxSingleGroupPages(dh.LogGroupCount) * (iConvGroupPages + 1);
            }
            // Resetting to 0 makes the first loop pass set the progress base and step for this
            // chunk.
            mProgressModeValue = 0;

            DataRow PerRow = dh.dtRecData.NewRow();
            int startindex = dh.DataIndex;
            for (int gppageindex = gpIterstart; gppageindex < gpIterend; gppageindex++)
            {
                if (gppageindex > 0)
                {
                    // Only page 0 starts after the DataIndex offset, and every later page starts
                    // at byte 0.
                    startindex = 0;
                }
                //如果是第一次值，设置进度值
                if (0 == mProgressModeValue)
                {
                    mBaseGppageIndex = gppageindex;
                    // Example: 5000 pages in the chunk gives a step of 50 pages. With fewer than
                    // 100 pages the step is 0, so this branch runs on every page and only the
                    // final 100 is reported.
                    mProgressModeValue = (gpIterend - gppageindex) / mProgressSubSection;
                }
                ProgressCalculation(gppageindex, gpIterend);
                // One page index covers one page for each record group, stored back to back. A
                // single read therefore loads every channel group for that stretch of records.
                int convsize = dh.dataHdItem.pagesize * dh.LogGroupCount;
                fs.Seek(DataAddr + gppageindex * convsize, SeekOrigin.Begin);
                byte[] pagedata = new byte[convsize];
                fs.Read(pagedata, 0, pagedata.Length);
                int logiteminthispgae = 0;
                if (gppageindex==0)
                {
                    logiteminthispgae = dh.dataHdItem.loginfirstpage;
                }
                else if (gppageindex == (gpIterend - 1) && gpIterChksize == iConvGroupPages)  //最后一迭代块
                {
                    // The last page holds what is left after the first page and the full middle
                    // pages. With the numbers above, 200 - 64×2 - 56 = 16.
                    logiteminthispgae = (int)dh.LogItemCount - dh.dataHdItem.maxlogiteminonepage * (dh.dataHdItem.singlegroup_pages- 2) - dh.dataHdItem.loginfirstpage; //最后单页记录数
                }
                else
                {
                    logiteminthispgae = dh.dataHdItem.maxlogiteminonepage;
                }
                for (int logitemindex = 0; logitemindex < logiteminthispgae; logitemindex++)  //该页最大记录数
                {
                    PerRow[0] = dataTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    for (int chnindex = 0; chnindex < dh.REC_NUM; chnindex++)
                    {
                        // Channel n lives in group page n / LogGroupSize, in slot n % LogGroupSize
                        // of each record. Example: size-4 groups, 2-byte items, pagesize 512,
                        // channel 5, record 3 gives 512 + 24 + 2 = 538.
                        PerRow[(1 + chnindex)] = ParseData(
                            pagedata,
                            startindex + (chnindex / dh.LogGroupSize) * dh.dataHdItem.pagesize + DataLenth() * dh.LogGroupSize * logitemindex + DataLenth() * (chnindex % dh.LogGroupSize), dh, dh.ChanArry[chnindex]).ToString("0.000");
                    }

                    dh.dtRecData.Rows.Add(PerRow);
                    dataTime = dataTime.AddMilliseconds(dh.LogInterval * _fHeader.BaseTimeUnit);
                    // The inner loop stops once the next timestamp reaches the block end time
                    // computed in ParseDataHead. The outer page loop still continues.
                    if(dataTime>=dh.EndTime)
                    {
                        break;
                    }
                    PerRow = dh.dtRecData.NewRow();
                    // Rows are inserted one by one through InsertHDGFDataADO and then cleared, so
                    // the table never holds more than about 1001 rows.
                    if (dh.dtRecData.Rows.Count > 1000)
                    {//批量写入数据库
                        foreach (DataRow row in dh.dtRecData.Rows)
                        {
                            BllPubOperate.Instance().InsertHDGFDataADO(rs, objField, row, dataSave);
                        }
                        dh.dtRecData.Rows.Clear();
                    }
                }
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.LOG_LEVEL_DEBUG,string.Concat("gppageindex=",gppageindex.ToString()));
                startindex = 0;
            }

            // Flushes whatever is left below the batch threshold once every page in the chunk has
            // been read.
            if (dh.dtRecData.Rows.Count > 0)
            {//批量写入数据库
                foreach (DataRow row in dh.dtRecData.Rows)
                {
                    BllPubOperate.Instance().InsertHDGFDataADO(rs, objField, row, dataSave);
                }
                dh.dtRecData.Rows.Clear();
            }
            }
        }
        /// <summary>
        /// Adds one row stamped at lastEndTime with StaticMember.BREAK in every channel column. It
        /// inserts that row into the database at once instead of waiting for a batch.
        /// </summary>
        public void AddBrakeVlue(DataHeader dh, ADODB.Recordset rs, object[] objField, DataSave dataSave,DateTime lastEndTime)
        {
            DataRow PerRow = dh.dtRecData.NewRow();
            PerRow[0] = lastEndTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
            for (int chnindex = 0; chnindex < dh.REC_NUM; chnindex++)
            {
                PerRow[(1 + chnindex)] = StaticMember.BREAK.ToString();
            }
            dh.dtRecData.Rows.Add(PerRow);
            BllPubOperate.Instance().InsertHDGFDataADO(rs, objField, PerRow, dataSave);
        }
        /// <summary>
        /// The second argument is the chunk's end page index. A step is reported each time the page
        /// distance from mBaseGppageIndex is a multiple of the step, capped at 100. The last page
        /// always reports 100.
        /// </summary>
        private void ProgressCalculation(int gppageindex, int singlegroup_pages)
        {
            //更新进度条
            if (null != progressEvent)
            {
                if (mProgressModeValue > 0)
                {
                    int mDProgressValue = gppageindex - mBaseGppageIndex;
                    if (0 == mDProgressValue % mProgressModeValue)
                    {
                        int threevalue = mDProgressValue / mProgressModeValue;
                        if (threevalue > mProgressSubSection)
                        {
                            threevalue = mProgressSubSection;
                        }
                        progressEvent((threevalue).ToString());
                    }
                }

                if (gppageindex == (singlegroup_pages - 1))
                {
                    progressEvent.Invoke((mProgressSubSection).ToString());
                }
            }
            return;
        }

        /// <summary>
        /// Uses integer division. Example: 8/3 = 2 gives 20000 pages per chunk, more than 8 groups
        /// gives 0, and 0 groups throws DivideByZeroException.
        /// </summary>
        public int GetMaxSingleGroupPages(int logGroupCount)
        {
            return this.MAX_SINGLE_GROUP_PAGES * (this.MAX_GROUP_COUNT / logGroupCount);
        }

        /// <summary>
        /// 仅获取头部所占字节数
        /// </summary>
        /// <param name="fs">数据流</param>
        /// <param name="index">初始位置</param>
        /// <returns>文件头地址</returns>
        private ushort GetHeadSize(FileStream fs, int index)
        {
            fs.Seek(index, SeekOrigin.Begin);

            byte[] data = new byte[2];
            fs.Read(data, 0, 2);
            // Rewinds so the caller's next Read starts at the beginning of the header.
            fs.Seek(0, SeekOrigin.Begin);
            return BitConverter.ToUInt16(data, 0);
        }
        /// <summary>
        /// 解析数据头
        /// </summary>
        /// <param name="data">数据头字节序列</param>
        /// <param name="item">数据头</param>
        /// <returns>检验成功与否</returns>
        private bool ParseDataHead(byte[] data, ref DataHeader item)
        {
            // Field order here fixes the block header layout. Each Get call advances pos by the
            // size of the value it reads.
            int pos = 0;
            item.StartTimeOffset = BitConverter.ToUInt64(data, 0);
            pos += 8;
            item.StartTime = data.GetTimeFromBytes(ref pos);
            item.Size = data.Getushort(ref pos);
            item.Num = data.Getushort(ref pos);
            item.DataAreaSize = data.Getuint(ref pos);
            item.DataAreaIndex = data.Getuint(ref pos);
            item.DataIndex = data.Getushort(ref pos);
            item.REC_NUM = data.Getushort(ref pos);
            item.LogInterval = data.Getushort(ref pos);
            item.IndexItemCheck = data.SubArry(ref pos, 2);	//2字节
            item.LogItemCount = data.Getuint(ref pos);			//历史数据记录条数

            item.DataHeadVersion = data[pos++];
            item.Source = data[pos++];		//记录源
            item.LogGroupSize = data[pos++];			//记录组大小
            item.LogGroupCount = data[pos++];		//记录组数量
            // Example: 200 records at interval 10 with a base unit of 100 ms gives an end 200000
            // ms after StartTime.
            item.EndTime = item.StartTime.AddMilliseconds(item.LogItemCount * (item.LogInterval * _fHeader.BaseTimeUnit));//数据块持续时间毫秒
            item.Reserve = data.Getuint(ref pos);			//	uint32_t
            List<ChanInfo> chans = new List<ChanInfo>();
            for (int i = 0; i < item.REC_NUM; i++)
            {
                // Each channel record starts on a 16-byte boundary, for example 45 rounds up to 48
                // and 48 stays 48.
                pos = (pos + 15) / 16 * 16;		//16字节对齐
                ChanInfo ch = new ChanInfo();
                ch.ChanIndex = data[pos++];
                ch.ChanType = data[pos++];
                ch.SignalType = data[pos++];
                ch.SignalSubTyp = data[pos++];
                ch.GroupID = data[pos++];	//记录组号
                ch.GroupIndex = data[pos++];	//在记录组中的索引
                ch.DataMode = data[pos++];	//显示模式
                ch.SignalName = Encoding.ASCII.GetString(data, pos, 9).PLCFormat();	//型号
                pos += 9;
                ch.SignalMin = BitConverter.ToSingle(data, pos);
                pos += 4;
                ch.SignalMax = BitConverter.ToSingle(data, pos);
                // SignalMax is read without advancing pos, so the first pos += 4 in each branch
                // steps past it. Mode 30 reads Min and Max as integers and is then stored as mode
                // 0.
                switch (ch.DataMode)
                {
                    case 30:		//上下限为整数
                        pos += 4;
                        ch.Min = BitConverter.ToInt32(data, pos);
                        pos += 4;
                        ch.Max = BitConverter.ToInt32(data, pos);
                        ch.DataMode = 0;
                        break;
                    default:
                        pos += 4;
                        ch.Min = (decimal)BitConverter.ToSingle(data, pos);
                        pos += 4;
                        ch.Max = (decimal)BitConverter.ToSingle(data, pos);
                        break;
                }

                pos += 4;	//上下限是单精度浮点数
                // Each text field has a fixed width and is cut at its first NUL by PLCFormat. The
                // widths are always 32 bytes, because ParseFileHeader overrides them.
                ch.ChanTag = FileCoding().GetString(data, pos, (int)_fHeader.TAG_LEN).PLCFormat();
                pos += (int)_fHeader.TAG_LEN;
                ch.ChanUnit = FileCoding().GetString(data, pos, (int)_fHeader.UNIT_LEN).PLCFormat();
                pos += (int)_fHeader.UNIT_LEN;
                ch.ChanDesc = FileCoding().GetString(data, pos, (int)_fHeader.DESC_LEN).PLCFormat();
                pos += (int)_fHeader.DESC_LEN;
                ch.ChanOpenDesc = FileCoding().GetString(data, pos, (int)_fHeader.DESC_LEN).PLCFormat();
                pos += (int)_fHeader.DESC_LEN;
                ch.ChanCloseDesc = FileCoding().GetString(data, pos, (int)_fHeader.DESC_LEN).PLCFormat();
                pos += (int)_fHeader.DESC_LEN;
                chans.Add(ch);
            }
            item.ChanArry = chans.ToArray();
            item.RandomNum = data.SubArry(ref pos, 8);
            item.DataHeadCheck = data.SubArry(ref pos, 2);
            item.ConnectiongCheck = data.SubArry(ref pos, 2);
            item.DataAreaCheck = data.SubArry(ref pos, 2);
            item.SubDataBlockCheck = data.SubArry(ref pos, 2);
            return true;
        }
        /// <summary>
        /// ASCII is used only for CharType.ASCII. Unicode and every other value, including Num, use
        /// UTF-16 little-endian.
        /// </summary>
        private Encoding FileCoding()
        {
            switch (_fHeader.UnitCharType)
            {
                case CharType.Unicode:
                    return Encoding.Unicode;
                case CharType.ASCII:
                    return Encoding.ASCII;
                default:
                    return Encoding.Unicode;
            }
        }
        /// <summary>
        /// Per-item width in a record, used by ParseDataHeaderItem and by ParsePage's offset
        /// formula.
        /// </summary>
        private int DataLenth()
        {
            switch (_fHeader.ItemType)
            {
                case DataType.Three:
                    return 4;
                default:
                    return 2;
            }
        }
        /// <summary>
        /// For DataType.Three it reads a signed 16-bit value at the start of the item's 4-byte
        /// slot.
        /// </summary>
        private double ParseData(byte[] data, int startindex, DataHeader dh, ChanInfo ch)
        {
            switch (_fHeader.ItemType)
            {
                case DataType.Three:
                    short itemVlue = BitConverter.ToInt16(data, startindex);
                    if(Math.Abs((double)(ch.Max-ch.Min))<0.00001)
                    {
                        // With a zero range it returns only the fraction: -30000 gives 0 and 30000
                        // gives 1.
                        double value1 = ((double)itemVlue + 30000.0) / 60000.0;
                        return value1;
                    }
                    else
                    {
                        double lmValue = (double)(ch.Max - ch.Min);
                        // Maps -30000 to 30000 onto Min to Max. Example: Min 0, Max 200 and a raw
                        // 0 gives 0.5 × 200 = 100.
                        double value = ((double)itemVlue + 30000.0) / 60000.0 * lmValue +(double) ch.Min;
                        return value;
                    }
                default:
                    // Every other item type returns the raw signed 16-bit value.
                    return BitConverter.ToInt16(data, startindex);
            }
        }
        /// <summary>
        /// 解析索引项
        /// </summary>
        /// <param name="data">索引项对应字节序列</param>
        /// <param name="item">索引项</param>
        /// <returns>检验成功与否</returns>
        private bool ParseIndexTable(byte[] data, ref IndexTable item)
        {
            // The offset is counted in BaseTimeUnit steps from BaseTime. Example: unit 100 and
            // offset 50 gives BaseTime + 5000 ms.
            item.StartTime = this._fHeader.BaseTime.AddMilliseconds(_fHeader.BaseTimeUnit * BitConverter.ToUInt64(data, 0));
            // The multiplication is done in uint, so TimeRange is already in milliseconds.
            item.TimeRange = _fHeader.BaseTimeUnit * data.Getuint(8);//时间范围*基础时间单位（ms）
            item.DataBlockAddr = data.Getuint(12);//数据块地址
            return true;
        }
        /// <summary>
        /// 解析文件头
        /// </summary>
        /// <param name="data">文件头对应字节序列</param>
        /// <returns>检验成功与否</returns>
        private bool ParseFileHeader(byte[] data)
        {
            // Fields are read strictly in file order, each advancing pos. Any out-of-range read
            // drops to the catch and leaves the fields read so far in place.
            try
            {
                if (!HeaderCheck(data))
                    return false;
                int pos = 0;
                this._fHeader.FileTag = Encoding.ASCII.GetString(data, pos, 4).PLCFormat();
                pos += 4;
                this._fHeader.FileSize = data.Getuint(ref pos);
                this._fHeader.TypeVersion = data.SubArry(ref pos, 2);
                this._fHeader.BaseTimeUnit = data.Getushort(ref pos);
                this._fHeader.BaseSizeUnit = data.Getushort(ref pos);
                this._fHeader.ItemType = (DataType)data[pos++]; //数据项类型
                this._fHeader.UnitCharType = (CharType)data[pos++];
                this._fHeader.Size = data.Getushort(ref pos);//文件头字节长度
                this._fHeader.IndexItemSize = data.Getushort(ref pos);//索引项大小
                this._fHeader.CHN_LEN = data.Getushort(ref pos);
                this._fHeader.CUSTOM_LEN = data.Getushort(ref pos);//自定义信息大小
                this._fHeader.ID_LEN = data[pos++];//设备号长度
                this._fHeader.TAG_LEN = data[pos++];
                this._fHeader.UNIT_LEN = data[pos++];
                this._fHeader.DESC_LEN = data[pos++];
                // The widths read from the file are replaced, so ParseDataHead always uses 32
                // bytes for each tag, unit and description field.
                this._fHeader.TAG_LEN = 32;
                this._fHeader.UNIT_LEN = 32;
                this._fHeader.DESC_LEN = 32;
                this._fHeader.DataBlockCount = data.Getushort(ref pos);//历史数据块个数
                this._fHeader.IndexTableAddr = data.Getushort(ref pos);//索引地址
                this._fHeader.BaseTime = data.GetTimeFromBytes(ref pos);//时间基数
                this._fHeader.SaveTime = data.GetTimeFromBytes(ref pos);//文件保存时间
                this._fHeader.DevTag = data.SubArry(ref pos, _fHeader.ID_LEN);	//设备号(ID)  
                this._fHeader.SelfDefineData = data.SubArry(ref pos, _fHeader.CUSTOM_LEN);	//自定义数据
                this._fHeader.HeadCheckData = data.SubArry(ref pos, 2);
            }
            catch
            {
                // Any exception during parsing makes the method return false.
                return false;
            }


            return true;
        }
        private bool HeaderCheck(byte[] data)
        {
            return true;
        }
    }
}
