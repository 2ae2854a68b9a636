/*
 * Holds a meter's basic configuration as raw numeric codes and counts, and turns several of those
 * codes into display text through read-only description properties. Each description property
 * switches on one field and returns a fixed string for the listed codes. Any other value falls
 * back to an "unknown" text, so an unexpected code never throws. The descriptions are computed on
 * every read and keep no state, so changing a code field changes the next description at once. The
 * count fields and the two cycle fields are plain values with no description.
 */
#region 命名空间
using Assistant;
#endregion
namespace Model.Meter
{
    public class GeneralInfo
    {
        #region 仪表基本配置区
        /// <summary>
        /// 仪表系列
        /// </summary>
        public int series;
        /// <summary>
        /// 仪表类型
        /// </summary>
        public int type;
        /// <summary>
        /// 通讯冗余度
        /// </summary>
        public byte commRedun;
        /// <summary>
        /// 模拟量数据格式
        /// </summary>
        public byte analogForm;
        /// <summary>
        /// 模拟量历史数据长度
        /// </summary>
        public byte hisDataLen;
        /// <summary>
        /// 打印端口号
        /// </summary>
        public byte printComPort;
        /// <summary>
        /// AI个数
        /// </summary>
        public byte numAI;
        /// <summary>
        /// AO个数
        /// </summary>
        public byte numAO;
        /// <summary>
        /// DI个数
        /// </summary>
        public byte numDI;
        /// <summary>
        /// DO个数
        /// </summary>
        public byte numDO;
        /// <summary>
        /// PID回路个数
        /// </summary>
        public byte numPID;
        /// <summary>
        /// 可变逻辑个数
        /// </summary>
        public byte numVA;
        /// <summary>
        /// SampleCycle and UpdateCycle are plain integers; no unit or range is enforced here.
        /// </summary>
        public int SampleCycle;
        public int UpdateCycle;
        /// <summary>
        /// 屏保有效标志
        /// </summary>
        public byte screenPro;
        /// <summary>
        /// 字符编码方式
        /// </summary>
        public byte codeForm;

        /// <summary>
        /// 仪表系列描述
        /// </summary>
        public string seriesDesc
        {
            // Only six codes are recognised: 0, 1 and 2 give R, C and F, and 128, 129 and 130 give
            // mR, mC and mF. For example, series 3 or 127 falls to the default unknown-meter text.
            get
            {
                string _seriesDesc;
                switch (series)
                {
                    case 0:
                        _seriesDesc = "R";
                        break;
                    case 1:
                        _seriesDesc = "C";
                        break;
                    case 2:
                        _seriesDesc = "F";
                        break;
                    case 128:
                        _seriesDesc = "mR";
                        break;
                    case 129:
                        _seriesDesc = "mC";
                        break;
                    case 130:
                        _seriesDesc = "mF";
                        break;
                    default:
                        _seriesDesc = "未知仪表";
                        break;
                }
                return _seriesDesc;
            }
        }

        /// <summary>
        /// 仪表类型描述
        /// </summary>
        public string typeDesc
        {
            get
            {
                string _typedesc;

                // Codes 1 to 5 map to 1000 through 5000 in steps of a thousand, while 49, 53, 65
                // and 69 map to 3100, 3500, 4100 and 4500. Any other type, including 0 and 6,
                // returns the unknown-version text.
                switch (type)
                {
                    case 1:
                        _typedesc="1000";
                        break;
                    case 2:
                        _typedesc="2000";
                        break;
                    case 3:
                        _typedesc="3000";
                        break;
                    case 4:
                        _typedesc="4000";
                        break;
                    case 5:
                        _typedesc="5000";
                        break;
                    case 49:
                        _typedesc="3100";
                        break;
                    case 53:
                        _typedesc="3500";
                        break;
                    case 65:
                        _typedesc="4100";
                        break;
                    case 69:
                        _typedesc="4500";
                        break;
                    default:
                        _typedesc="未知仪表版本";
                        break;
                }

                return _typedesc;
            }
        }

        /// <summary>
        /// 通讯冗余描述
        /// </summary>
        public string commRedunDesc
        {
            get
            {
                string _commRedundesc;
                // Codes 0 to 3 select no redundancy, channel one, channel two or both channels.
                // Any byte above 3 returns the same unknown-meter text that seriesDesc uses as its
                // fallback.
                switch (commRedun)
                {
                    case 0:
                        _commRedundesc = "不冗余";
                        break;
                    case 1:
                        _commRedundesc = "使用通道一";
                        break;
                    case 2:
                        _commRedundesc = "使用通道二";
                        break;
                    case 3:
                        _commRedundesc = "同时使用";
                        break;
                    default:
                        _commRedundesc = "未知仪表";
                        break;
                }
                return _commRedundesc;
            }
        }

        /// <summary>
        /// 模拟量数据格式描述
        /// </summary>
        public string analogFormDesc
        {
            get
            {
                string _analogFormdesc;
                // Format 0 yields text describing a signed raw range in which -30000 to 30000
                // stands for 0 to 100 percent. Format 1 yields text for an unsigned range in which
                // the full 0 to 65535 stands for 0 to 100 percent. Other values give an
                // unknown-format text.
                switch (analogForm)
                {
                    case 0:
                        _analogFormdesc = "(-32767~32767, -30000~30000表示0~100%)";
                        break;
                    case 1:
                        _analogFormdesc = "(0~65535，0~65535表示0~100%)";
                        break;
                    default:
                        _analogFormdesc = "未知数据格式";
                        break;
                }
                return _analogFormdesc;
            }
        }

        /// <summary>
        /// 历史数据长度描述
        /// </summary>
        public string hisDataLenDesc
        {
            get
            {
                string _hisDataLendesc;
                // Only lengths of 1 and 2 bytes are described; a hisDataLen of 0 returns the
                // unknown-length text, just like any value above 2.
                switch (hisDataLen)
                {
                    case 1:
                        _hisDataLendesc = "1字节";
                        break;
                    case 2:
                        _hisDataLendesc = "2字节";
                        break;
                    default:
                        _hisDataLendesc = "未知历史数据长度";
                        break;
                }
                return _hisDataLendesc;
            }
        }

        /// <summary>
        /// 打印端口描述
        /// </summary>
        public string printComPortDesc
        {
            get
            {
                string _printComPortDesc;
                // Port 0 means no print port and 1 and 2 name port1 and port2; anything else
                // returns the unknown-print-port text.
                switch (printComPort)
                {
                    case 0:
                        _printComPortDesc = "无";
                        break;
                    case 1:
                        _printComPortDesc = "port1";
                        break;
                    case 2:
                        _printComPortDesc = "port2";
                        break;
                    default:
                        _printComPortDesc = "未知打印端口";
                        break;
                }
                return _printComPortDesc;
            }
        }
        /// <summary>
        /// 字符编码方式
        /// </summary>
        public string codeFormDesc
        {
            get
            {
                string _codeFromDesc;
                // Codes 0, 1 and 2 describe GBK plus ASCII, ASCII only and Unicode; any other byte
                // returns the unknown-encoding text.
                switch (codeForm)
                {
                    case 0:
                        _codeFromDesc = "GBK＋ASCII";
                        break;
                    case 1:
                        _codeFromDesc = "ASCII";
                        break;
                    case 2:
                        _codeFromDesc = "UNICODE";
                        break;
                    default:
                        _codeFromDesc = "未知字符编码";
                        break;
                        
                }
                return _codeFromDesc;
            }
        }
        #endregion
    }//GeneralInfo
}
