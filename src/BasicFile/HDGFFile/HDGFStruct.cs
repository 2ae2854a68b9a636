/*
 * Defines the structures that HDGF fills while parsing, along with the byte-reading helpers it
 * calls on header and record bytes. FileHeader and the DataHeader list are filled by BeginRead.
 * DataHeaderItem is derived later by ParseDataHeaderItem. The ref-index helpers advance the
 * caller's position, so HDGF can read fields back to back.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.ComponentModel;  //取枚举Description

namespace BasicFile.HDGFFile
{
    /// <summary>
    /// HDGF解析单项信息
    /// </summary>
    public struct IndexTable
    {
        public DateTime StartTime;//如：2019-06-20 15:32:23.755
        public uint TimeRange;//持续时间毫秒
        public uint DataBlockAddr;

        public DateTime EndTime
        {
            get
            {
                return StartTime.AddMilliseconds(TimeRange);
            }
        }
    }
    public static class MyExtensions
    {
        /// <summary>
        /// 拆分字节数据
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="data">字节数组</param>
        /// <param name="startindex">起始</param>
        /// <param name="lenth">长度</param>
        /// <returns></returns>
        public static T[] SubArry<T>(this T[] data, ref int startindex, int lenth)
        {
            // Returns null when the requested range runs past the array or either number is
            // negative, and in that case leaves startindex unchanged. Otherwise it copies the
            // items and advances startindex by lenth.
            if (data.Length < (startindex + lenth))
            {
                return null;
            }
            if (startindex < 0)
            {
                return null;
            }
            if (lenth < 0)
            {
                return null;
            }
            T[] items = new T[lenth];
            for (int i = 0; i < lenth; i++)
            {
                items[i] = data[startindex+i];
            }
            startindex += lenth;
            return items;
        }
        /// <summary>
        /// The ref overloads advance the index by the size read; the plain overloads leave it
        /// alone. BitConverter uses the machine's byte order.
        /// </summary>
        public static ushort Getushort(this byte[] data, ref int startindex)
        {
            ushort adata = BitConverter.ToUInt16(data, startindex);
            startindex += 2;
            return adata;
        }
        public static ushort Getushort(this byte[] data, int startindex)
        {
            return BitConverter.ToUInt16(data, startindex);
        }
        public static uint Getuint(this byte[] data, ref int startindex)
        {
            uint adata = BitConverter.ToUInt32(data, startindex);
            startindex += 4;
            return adata;
        }
        public static uint Getuint(this byte[] data, int startindex)
        {
            return BitConverter.ToUInt32(data, startindex);
        }
        /// <summary>
        /// 指定位置从字节数组获取时间
        /// </summary>
        /// <param name="data">字节数组</param>
        /// <param name="startindex">起始位</param>
        /// <returns>获取到的时间</returns>
        public static DateTime GetTimeFromBytes(this byte[] data, ref int startindex)
        {
            // The 8 bytes are laid out as minute, hour, ms unit, second, 2-byte year, day, month.
            // Example: an ms unit of 3 adds 375 ms. Impossible values make the DateTime
            // constructor throw.
            int minute = data[startindex + 0];
            int hour = data[startindex + 1];
            int msunit = data[startindex + 2];
            int second = data[startindex + 3];
            int year = BitConverter.ToUInt16(data, startindex + 4);
            int day = data[startindex + 6];
            int month = data[startindex + 7];
            startindex += 8;
            return new DateTime(year, month, day, hour, minute, second).AddMilliseconds(msunit * 125);
        }
        /// <summary>
        /// Keeps characters only up to the first NUL. Example: "AB\0C" gives "AB", and a string
        /// starting with NUL gives an empty string.
        /// </summary>
        public static string PLCFormat(this string str)
        {
            StringBuilder mapinfo = new StringBuilder();
            foreach (char byt in str)
            {
                if (byt != '\0')
                {
                    mapinfo.Append(byt);
                }
                else
                {
                    break;
                }
            }
            return mapinfo.ToString();
        }
    }
    public struct ChanInfo
    {
        public byte ChanIndex;
        public byte ChanType;
        public byte SignalType;
        public byte SignalSubTyp;
        public byte GroupID;	//记录组号
        public byte GroupIndex;	//在记录组中的索引
        /// <summary>
        /// ParseDataHead stores mode 30 as 0 after reading integer limits.
        /// </summary>
        public byte DataMode;	//数据模式
        public string SignalName;	//信号名称

        public double SignalMin;

        public double SignalMax;

        /// <summary>
        /// ParseData scales raw values onto the Min to Max range.
        /// </summary>
        public decimal Min;	//量程小值
        public decimal Max;	//量程大值
        public string ChanTag;	//位号
        public string ChanUnit;	//单位
        public string ChanDesc;	//描述
        public string ChanOpenDesc;
        public string ChanCloseDesc;
    }
    /// <summary>
    /// 字符格式
    /// </summary>
    public enum CharType
    {
        ASCII = 0,
        Num = 1,
        Unicode = 2,
    }
    /// <summary>
    /// 数据块头
    /// </summary>
    public struct DataHeader
    {
        public UInt64 StartTimeOffset;//时间偏移
        public DateTime StartTime;
        public DateTime EndTime;
        public ushort Size;	//字节数
        public ushort Num;
        public UInt32 DataAreaSize;
        public UInt32 DataAreaIndex;	//数据区域索引（相对数据块起始地址偏移）
        public ushort DataIndex;	//起始记录偏移
        public ushort REC_NUM;	//记录的测点数量
        public ushort LogInterval;	//记录数据间隔
        public byte[] IndexItemCheck;
        public uint LogItemCount;
        public byte DataHeadVersion;	//数据头版本
        public byte Source;
        public byte LogGroupSize;
        public byte LogGroupCount;	//记录组数量
        public uint Reserve;	//
        /// <summary>
        /// One entry per channel, in the same order as the table's channel columns.
        /// </summary>
        public ChanInfo[] ChanArry;

        public byte[] RandomNum;
        public byte[] DataHeadCheck;
        public byte[] ConnectiongCheck;
        public byte[] DataAreaCheck;
        public byte[] SubDataBlockCheck;
        public string DataFilePath;
        public string HeaderFilePath;
        public IndexTable IndexTableItem; 
        public DataTable dtRecData;
        /// <summary>
        /// Left at default values until ParseDataHeaderItem fills it.
        /// </summary>
        public DataHeaderItem dataHdItem;
    }
    public struct DataHeaderItem
    {
        public uint DataAddr;			//数据地址
        public int pagesize;		//页大小
        public int loginfirstpage;	//首页记录数
        public int maxlogiteminonepage;//单页最大记录数

        public int singlegroup_pages;		//每一记录组页数
        public int pages;					//总页数
    }
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataType
    {
        [Description("0～65535表示0～100% ，2字节")]
        Zero = (0),
        [Description("-30000～30000表示0～100% ，2字节")]
        One = (1),
        [Description("单精度浮点数")]
        Two = (2),
        /// <summary>
        /// Only this type changes parsing: items take 4 bytes and are scaled by the channel range.
        /// </summary>
        [Description("质量码+百分量(-30000~30000)，4字节")]
        Three = (3),
        [Description("其它未定义")]
        Other = (4),
    }
    /// <summary>
    /// HDGF解析文件头
    /// </summary>
    public struct FileHeader
    {
        public string FileTag;
        public uint FileSize;
        public byte[] TypeVersion;
        public ushort BaseTimeUnit;//基础时间单位（毫秒）
        public ushort BaseSizeUnit;//页大小基数

        public DataType ItemType;//数据项类型
        /// <summary>
        /// 字符表示类型
        /// </summary>
        public CharType UnitCharType;

        /// <summary>
        /// 文件头字节长度
        /// </summary>
        public ushort Size;
        public ushort IndexItemSize;//索引项大小
        public ushort CHN_LEN;
        public ushort CUSTOM_LEN;
        public byte ID_LEN;//设备号长度

        /// <summary>
        /// ParseFileHeader sets these three widths to 32 regardless of the file.
        /// </summary>
        public byte TAG_LEN;
        public byte UNIT_LEN;
        public byte DESC_LEN;
        public ushort DataBlockCount;//历史数据块个数
        public ushort IndexTableAddr;//索引表地址
        public DateTime BaseTime;//基础时间
        public DateTime SaveTime;
        public byte[] DevTag;			//设备号(ID)
        public byte[] SelfDefineData;	//自定义数据
        public byte[] HeadCheckData;
    }
}
