/*
 * Holds plain data-carrier classes for meter configuration and for history-database dictionary
 * tables, plus two small enums. Nearly every class is a set of private fields behind public
 * get/set properties, with a parameterless constructor; most also have a constructor that copies
 * one argument into each field in declaration order. No member validates, converts or links
 * values, so the classes share no state, need no call order, and keep whatever callers assign,
 * including null strings and out-of-range codes. Many dictionary classes repeat an Id, LanguageId,
 * TypeId and name shape, but the numeric types of those fields differ from class to class, so
 * copying between them may need explicit casts.
 */
using System;

namespace Model.DB
{
    #region ViewMeter

    namespace MeterCfg
    {
        #region ViewModMeterInfo

        /// <summary>
        /// 视图实体类
        /// </summary>
        public class ViewModMeterInfo
        {
            /// <summary>
            /// The parameterless constructor leaves every field at its language default: each
            /// string is null and each numeric field is 0. A caller that builds an instance this
            /// way and then sets properties must set every value it later reads, because nothing
            /// here fills in or checks the remaining ones.
            /// </summary>
            public ViewModMeterInfo()
            { }
            #region Model
            /// <summary>
            /// Stored as short, so the id must fit in -32768..32767. Most Id fields in the HisCfg
            /// classes are int, so copying one of those here takes an explicit cast, and in an
            /// unchecked context (short)40000 silently becomes -25536.
            /// </summary>
            private short _id;
            /// <summary>
            /// The communication kind is kept twice, as this display string and as the short in
            /// _commTypeId further down. They are separate fields, and setting either one through
            /// its property or the constructor leaves the other unchanged.
            /// </summary>
            private string _commType;
            private string _meterName;
            private string _recInfoName;
            /// <summary>
            /// A short code, not a name; it has the same short type as TypeId in ModCommRednyType,
            /// so the two can be compared without a cast.
            /// </summary>
            private short _commRednyId;
            /// <summary>
            /// A short address, limited to -32768..32767; the class accepts negative values because
            /// nothing checks the range.
            /// </summary>
            private short _recAddress;
            /// <summary>
            /// The serial-line settings here (port, baud rate, data bits, stop bits) are held as
            /// display strings, while parity alone is held as the numeric _parityTypeId. Code that
            /// needs a number from one of these strings has to parse it itself, because the class
            /// stores only the text.
            /// </summary>
            private string _commPortNoName;
            private string _baudRateName;
            /// <summary>
            /// Parity is the one line setting carried as a short code rather than a name; its type
            /// matches ModParityType.TypeId, which is also short.
            /// </summary>
            private short _parityTypeId;
            private string _dataBitsName;
            private string _stopBitName;
            /// <summary>
            /// The address is kept as free text; no format check or parsing is done here, so an
            /// empty or malformed string is stored unchanged.
            /// </summary>
            private string _iPAddress;
            /// <summary>
            /// ushort covers 0..65535 with no negative values, while _modbusPort just below is int.
            /// An int value needs a cast to fit here, and in an unchecked context (ushort)70000
            /// becomes 4464, because 70000 - 65536 = 4464.
            /// </summary>
            private ushort _rBusPort;
            /// <summary>
            /// Held as int, so any ushort port converts into it implicitly, but this field also
            /// accepts values above 65535 or below 0 without complaint.
            /// </summary>
            private int _modbusPort;
            /// <summary>
            /// The timing values _delayTime, _realDataDelay and _reSendTime are shorts with a
            /// maximum of 32767, while _defSample is an int. None of their units is fixed or
            /// checked by this class.
            /// </summary>
            private short _delayTime;
            private short _realDataDelay;
            private int _defSample;
            private short _reSendTime;
            /// <summary>
            /// Both timestamps are strings, not DateTime. The class neither parses nor formats
            /// them, so whatever text the caller assigns is kept; comparing two of them compares
            /// text, which matches time order only if the text format sorts that way.
            /// </summary>
            private string _createTime;
            private string _modifyTime;
            /// <summary>
            /// Described as an enabled flag but typed short, so any short value is stored; nothing
            /// here limits it to two states.
            /// </summary>
            private short _meterState;
            /// <summary>
            /// _chNumber and _onOffChNumber are independent counts. Neither is derived from, or
            /// checked against, the other or any capacity field.
            /// </summary>
            private short _chNumber;
            private short _commTypeId;
            private string _desc;
            private short _onOffChNumber;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ViewModMeterInfo(short id, string commType, string meterName, string recInfoName, short commRednyId, short recAddress, string commPortNoName, string baudRateName, short parityTypeId, string dataBitsName, string stopBitName, string iPAddress, ushort rBusPort, int modbusPort, short delayTime, short realDataDelay, int defSample, short reSendTime, string createTime, string modifyTime, short meterState, short chNumber, short commTypeId, string desc, short onOffChNumber)
            {
                // Copies each argument into the field of the same name in parameter order, with no
                // checks, trimming or null handling. With 25 positional parameters, two neighbours
                // of the same type can be swapped without a compile error, for example
                // baudRateName and commPortNoName, or delayTime and realDataDelay; named arguments
                // guard against that.
                this._id = id;
                this._commType = commType;
                this._meterName = meterName;
                this._recInfoName = recInfoName;
                this._commRednyId = commRednyId;
                this._recAddress = recAddress;
                this._commPortNoName = commPortNoName;
                this._baudRateName = baudRateName;
                this._parityTypeId = parityTypeId;
                this._dataBitsName = dataBitsName;
                this._stopBitName = stopBitName;
                this._iPAddress = iPAddress;
                // The parameter is ushort, so a caller holding the port in an int must cast when
                // passing it.
                this._rBusPort = rBusPort;
                this._modbusPort = modbusPort;
                this._delayTime = delayTime;
                this._realDataDelay = realDataDelay;
                this._defSample = defSample;
                this._reSendTime = reSendTime;
                this._createTime = createTime;
                this._modifyTime = modifyTime;
                this._meterState = meterState;
                this._chNumber = chNumber;
                this._commTypeId = commTypeId;
                this._desc = desc;
                this._onOffChNumber = onOffChNumber;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public short Id
            {
                // Every property of this class passes straight through to its field, so assigning
                // through a setter has exactly the same effect as passing the value to the long
                // constructor.
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 通讯方式
            /// </summary>
            public string CommType
            {
                set { _commType = value; }
                get { return _commType; }
            }
            /// <summary>
            /// 表名称
            /// </summary>
            public string MeterName
            {
                set { _meterName = value; }
                get { return _meterName; }
            }
            /// <summary>
            /// 表类型 
            /// </summary>
            public string RecInfoName
            {
                set { _recInfoName = value; }
                get { return _recInfoName; }
            }
            /// <summary>
            /// 冗余
            /// </summary>
            public short CommRednyId
            {
                // Plain pass-through; a value set here is not checked against any list of allowed
                // codes.
                set { _commRednyId = value; }
                get { return _commRednyId; }
            }
            /// <summary>
            /// 通讯地址
            /// </summary>
            public short RecAddress
            {
                set { _recAddress = value; }
                get { return _recAddress; }
            }
            /// <summary>
            /// 通讯口
            /// </summary>
            public string CommPortNoName
            {
                set { _commPortNoName = value; }
                get { return _commPortNoName; }
            }
            /// <summary>
            /// 波特率
            /// </summary>
            public string BaudRateName
            {
                set { _baudRateName = value; }
                get { return _baudRateName; }
            }
            /// <summary>
            /// 校验方式
            /// </summary>
            public short ParityTypeId
            {
                // Stores the raw parity code; no lookup or name resolution happens in this class.
                set { _parityTypeId = value; }
                get { return _parityTypeId; }
            }
            /// <summary>
            /// 数据位
            /// </summary>
            public string DataBitsName
            {
                set { _dataBitsName = value; }
                get { return _dataBitsName; }
            }
            /// <summary>
            /// 停止位
            /// </summary>
            public string StopBitName
            {
                set { _stopBitName = value; }
                get { return _stopBitName; }
            }
            /// <summary>
            /// IP
            /// </summary>
            public string IPAddress
            {
                set { _iPAddress = value; }
                get { return _iPAddress; }
            }
            /// <summary>
            /// RBus端口
            /// </summary>
            public ushort RBusPort
            {
                // A ushort value set here is returned unchanged; see _rBusPort for the cast needed
                // from int.
                set { _rBusPort = value; }
                get { return _rBusPort; }
            }
            /// <summary>
            /// Modbus端口
            /// </summary>
            public int ModbusPort
            {
                set { _modbusPort = value; }
                // Returns the stored int as it is; a value outside 0..65535 comes back unchanged.
                get { return _modbusPort; }
            }
            /// <summary>
            /// 通讯延时
            /// </summary>
            public short DelayTime
            {
                set { _delayTime = value; }
                get { return _delayTime; }
            }
            /// <summary>
            /// 实时延时算法Delay
            /// </summary>
            public short RealDataDelay
            {
                set { _realDataDelay = value; }
                get { return _realDataDelay; }
            }
            /// <summary>
            /// 默认采样 
            /// </summary>
            public int DefSample
            {
                set { _defSample = value; }
                get { return _defSample; }
            }
            /// <summary>
            /// 等待时间Delay
            /// </summary>
            public short ReSendTime
            {
                set { _reSendTime = value; }
                get { return _reSendTime; }
            }
            /// <summary>
            /// 创建时间
            /// </summary>
            public string CreateTime
            {
                set { _createTime = value; }
                // Returns the string as assigned, which is null if nothing ever set it.
                get { return _createTime; }
            }
            /// <summary>
            /// 修改时间
            /// </summary>
            public string ModifyTime
            {
                set { _modifyTime = value; }
                get { return _modifyTime; }
            }
            /// <summary>
            /// 是否启用
            /// </summary>
            public short MeterState
            {
                set { _meterState = value; }
                // Returns the raw short. Callers that test it as a flag must decide for themselves
                // how to treat values other than the ones they expect.
                get { return _meterState; }
            }
            /// <summary>
            /// 通道数量
            /// </summary>
            public short ChNumber
            {
                set { _chNumber = value; }
                get { return _chNumber; }
            }
            /// <summary>
            /// 通讯类型
            /// </summary>
            public short CommTypeId
            {
                set { _commTypeId = value; }
                // Not synchronised with CommType; the two can drift apart if only one is updated.
                get { return _commTypeId; }
            }
            /// <summary>
            /// 备注
            /// </summary>
            public string Desc
            {
                set { _desc = value; }
                get { return _desc; }
            }
            /// <summary>
            /// 开关量通道数量
            /// </summary>
            public short OnOffChNumber
            {
                set { _onOffChNumber = value; }
                // Independent of ChNumber; setting one count does not change the other.
                get { return _onOffChNumber; }
            }
            #endregion Model

        }
        #endregion
    }

    #endregion

    #region 历史数据库数据查看类 开始

    /// <summary>
    /// 历史数据库数据查看类
    /// </summary>
    namespace HisCfg
    {
        #region ModAppPath
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModAppPath
        {
            /// <summary>
            /// Leaves _appPath null and both integer fields 0 until they are set.
            /// </summary>
            public ModAppPath()
            { }
            #region Model
            /// <summary>
            /// The language code is int here, while several sibling classes use short; assigning
            /// this value to a short LanguageId needs a cast.
            /// </summary>
            private int _languageId;
            private string _appPath;
            /// <summary>
            /// An int status with no range check, so any int value is kept.
            /// </summary>
            private int _appState;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModAppPath(int languageId, string appPath, int appState)
            {
                // Stores the three arguments as given; a null appPath is accepted.
                this._languageId = languageId;
                this._appPath = appPath;
                this._appState = appState;
            }
            /// <summary>
            /// 语言类型
            /// </summary>
            public int LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 路径
            /// </summary>
            public string AppPath
            {
                set { _appPath = value; }
                get { return _appPath; }
            }
            /// <summary>
            /// 状态
            /// </summary>
            public int AppState
            {
                set { _appState = value; }
                get { return _appState; }
            }
            #endregion Model

        }

        #endregion

        #region ModBaudRateType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModBaudRateType
        {
            /// <summary>
            /// After this constructor all three ints are 0 and the name is null.
            /// </summary>
            public ModBaudRateType()
            { }
            #region Model
            private int _id;
            /// <summary>
            /// Both _languageId and _typeId are int in this class, while ModCodeFormType and
            /// several others use short for the same-named fields. Code that moves values between
            /// the two kinds must cast from int down to short.
            /// </summary>
            private int _languageId;
            private int _typeId;
            private string _baudRateName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModBaudRateType(int id, int languageId, int typeId, string baudRateName)
            {
                // Copies the four arguments unchanged; the baud rate stays a display string, and
                // nothing here turns it into a number.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._baudRateName = baudRateName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public int LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public int TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string BaudRateName
            {
                set { _baudRateName = value; }
                get { return _baudRateName; }
            }
            #endregion Model

        }
        #endregion

        #region ModCodeFormType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModCodeFormType
        {
            public ModCodeFormType()
            { }
            #region Model
            private int _id;
            /// <summary>
            /// short here, unlike the int LanguageId of ModBaudRateType; an int language id needs a
            /// cast to be stored.
            /// </summary>
            private short _languageId;
            private short _typeId;
            private string _codeFormName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModCodeFormType(int id, short languageId, short typeId, string codeFormName)
            {
                // Stores the values without checks; passing two short arguments in the wrong order
                // still compiles, because they have the same type.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._codeFormName = codeFormName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string CodeFormName
            {
                set { _codeFormName = value; }
                get { return _codeFormName; }
            }
            #endregion Model

        }
        #endregion

        #region ModCoInfo
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModCoInfo
        {
            /// <summary>
            /// All eleven fields start as 0 or null; a screen that reads them before they are set
            /// will see nulls in every string.
            /// </summary>
            public ModCoInfo()
            { }
            #region Model
            /// <summary>
            /// Nine of the eleven fields are strings held as free text; none is parsed or checked,
            /// including the version and the web address.
            /// </summary>
            private int _id;
            private short _languageId;
            private string _softName;
            private string _copyright;
            private string _version;
            private string _notice;
            private string _alarmInfo;
            private string _coName;
            private string _aboutName;
            private string _coNet;
            private string _loadImage;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModCoInfo(int id, short languageId, string softName, string copyright, string version, string notice, string alarmInfo, string coName, string aboutName, string coNet, string loadImage)
            {
                this._id = id;
                this._languageId = languageId;
                this._softName = softName;
                this._copyright = copyright;
                this._version = version;
                this._notice = notice;
                this._alarmInfo = alarmInfo;
                this._coName = coName;
                this._aboutName = aboutName;
                this._coNet = coNet;
                this._loadImage = loadImage;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            ///语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 软件名称
            /// </summary>
            public string SoftName
            {
                set { _softName = value; }
                get { return _softName; }
            }
            /// <summary>
            /// 版权声明 
            /// </summary>
            public string Copyright
            {
                set { _copyright = value; }
                get { return _copyright; }
            }
            /// <summary>
            /// 软件版本 
            /// </summary>
            public string Version
            {
                set { _version = value; }
                // Version is a plain string, so comparing two versions compares text; "10" sorts
                // before "9" in an ordinal comparison.
                get { return _version; }
            }
            /// <summary>
            /// 提示信息 
            /// </summary>
            public string Notice
            {
                set { _notice = value; }
                get { return _notice; }
            }
            /// <summary>
            /// 报警信息 
            /// </summary>
            public string AlarmInfo
            {
                set { _alarmInfo = value; }
                get { return _alarmInfo; }
            }
            /// <summary>
            /// 公司名称 
            /// </summary>
            public string CoName
            {
                set { _coName = value; }
                get { return _coName; }
            }
            /// <summary>
            /// 软件版本信息 
            /// </summary>
            public string AboutName
            {
                set { _aboutName = value; }
                get { return _aboutName; }
            }
            /// <summary>
            /// 公司网址 
            /// </summary>
            public string CoNet
            {
                set { _coNet = value; }
                get { return _coNet; }
            }
            /// <summary>
            /// 公司Logo
            /// </summary>
            public string LoadImage
            {
                set { _loadImage = value; }
                get { return _loadImage; }
            }
            #endregion Model

        }
        #endregion

        #region ModCommParaType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModCommParaType
        {
            /// <summary>
            /// Parameterless construction leaves id 0, both shorts 0 and the name null.
            /// </summary>
            public ModCommParaType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            private short _typeId;
            private string _commParaName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModCommParaType(int id, short languageId, short typeId, string commParaName)
            {
                // Copies the arguments unchanged; id is int while languageId and typeId are short,
                // so a caller must pass shorts or cast.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._commParaName = commParaName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string CommParaName
            {
                set { _commParaName = value; }
                get { return _commParaName; }
            }
            #endregion Model

        }
        #endregion

        #region ModCommPortNoType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModCommPortNoType
        {
            /// <summary>
            /// All fields default to 0 or null until set.
            /// </summary>
            public ModCommPortNoType()
            { }
            #region Model
            private int _id;
            /// <summary>
            /// Unlike most sibling dictionary classes, both _languageId and _typeId are int here,
            /// so no cast is needed when they come from int sources.
            /// </summary>
            private int _languageId;
            private int _typeId;
            private string _commPortNoName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModCommPortNoType(int id, int languageId, int typeId, string commPortNoName)
            {
                // Stores the port name as given; the class does not check that it names an
                // existing port.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._commPortNoName = commPortNoName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public int LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public int TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string CommPortNoName
            {
                set { _commPortNoName = value; }
                get { return _commPortNoName; }
            }
            #endregion Model

        }
        #endregion

        #region ModCommRednyType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModCommRednyType
        {
            /// <summary>
            /// Starts with zero codes and a null name.
            /// </summary>
            public ModCommRednyType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            private short _typeId;
            /// <summary>
            /// Pairs with the short TypeId above as a code-to-name entry; nothing enforces unique
            /// codes within a language.
            /// </summary>
            private string _commRednyName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModCommRednyType(int id, short languageId, short typeId, string commRednyName)
            {
                // Arguments are stored verbatim, with no validation.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._commRednyName = commRednyName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string CommRednyName
            {
                set { _commRednyName = value; }
                get { return _commRednyName; }
            }
            #endregion Model

        }
        #endregion

        #region ModDataBitsType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModDataBitsType
        {
            /// <summary>
            /// Fields stay 0 or null until a setter or the other constructor runs.
            /// </summary>
            public ModDataBitsType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            private short _typeId;
            /// <summary>
            /// Stored as text, so a consumer needing the numeric bit count must parse it, and an
            /// empty or non-numeric string is kept as is.
            /// </summary>
            private string _dataBitsName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModDataBitsType(int id, short languageId, short typeId, string dataBitsName)
            {
                // Direct copy of the four arguments, in order.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._dataBitsName = dataBitsName;
            }

            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string DataBitsName
            {
                set { _dataBitsName = value; }
                get { return _dataBitsName; }
            }
            #endregion Model

        }
        #endregion

        #region ModDataFormType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModDataFormType
        {
            /// <summary>
            /// Defaults: id, language and type all 0, name null.
            /// </summary>
            public ModDataFormType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            private short _typeId;
            private string _dataFormName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModDataFormType(int id, short languageId, short typeId, string dataFormName)
            {
                // Copies without checks; a duplicate typeId for the same language is not detected
                // here.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._dataFormName = dataFormName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string DataFormName
            {
                set { _dataFormName = value; }
                get { return _dataFormName; }
            }
            #endregion Model

        }
        #endregion

        #region ModFaceTimeType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModFaceTimeType
        {
            /// <summary>
            /// All fields default to 0 or null.
            /// </summary>
            public ModFaceTimeType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            private short _typeId;
            /// <summary>
            /// Kept as a string; nothing here converts it to a time span or checks its format.
            /// </summary>
            private string _faceTime;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModFaceTimeType(int id, short languageId, short typeId, string faceTime)
            {
                // Stores each argument as passed.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._faceTime = faceTime;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string FaceTime
            {
                set { _faceTime = value; }
                get { return _faceTime; }
            }
            #endregion Model

        }
        #endregion

        #region ModFileGetType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModFileGetType
        {
            /// <summary>
            /// Defaults apply until values are assigned.
            /// </summary>
            public ModFileGetType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            /// <summary>
            /// This class mixes a short language id with an int type id, unlike siblings that use
            /// short for both; keep that in mind when copying TypeId from them.
            /// </summary>
            private int _typeId;
            private string _fileGet;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModFileGetType(int id, short languageId, int typeId, string fileGet)
            {
                // No checks; the int typeId accepts any int value.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._fileGet = fileGet;
            }

            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public int TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string FileGet
            {
                set { _fileGet = value; }
                get { return _fileGet; }
            }
            #endregion Model

        }
        #endregion

        #region ModHisDataLenType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModHisDataLenType
        {
            /// <summary>
            /// Fields start at 0 or null.
            /// </summary>
            public ModHisDataLenType()
            { }
            #region Model
            private int _id;
            /// <summary>
            /// An int language id paired with a short type id; the short field limits codes to
            /// -32768..32767, so a larger int code needs a cast and wraps, e.g. 40000 becomes
            /// -25536.
            /// </summary>
            private int _languageId;
            private short _typeId;
            private string _hisDataLenName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModHisDataLenType(int id, int languageId, short typeId, string hisDataLenName)
            {
                // Copies arguments straight into fields, in order.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._hisDataLenName = hisDataLenName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public int LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string HisDataLenName
            {
                set { _hisDataLenName = value; }
                get { return _hisDataLenName; }
            }
            #endregion Model

        }
        #endregion

        #region ModLanguage
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModLanguage
        {
            /// <summary>
            /// Language name starts null and the flag starts 0.
            /// </summary>
            public ModLanguage()
            { }
            #region Model
            /// <summary>
            /// Id is int, while many dictionary classes keep LanguageId as short; storing this Id
            /// into one of those needs a cast, though comparing a short with it works because short
            /// widens to int.
            /// </summary>
            private int _id;
            private string _language;
            /// <summary>
            /// A short used as a flag; any short value is stored, so a test for exactly 1 treats
            /// values like 2 differently from a test for non-zero.
            /// </summary>
            private short _isUsed;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModLanguage(int id, string language, short isUsed)
            {
                // Stores the three values as given, with no check that the language name is
                // non-empty.
                this._id = id;
                this._language = language;
                this._isUsed = isUsed;
            }

            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public string Language
            {
                set { _language = value; }
                get { return _language; }
            }
            /// <summary>
            /// 是否使用
            /// </summary>
            public short IsUsed
            {
                set { _isUsed = value; }
                get { return _isUsed; }
            }
            #endregion Model

        }
        #endregion

        #region ModMulYConfig 在模式7中Y轴变量
        /// <summary>
        /// Y轴变量实体类
        /// </summary>
        public class ModMulYConfig
        {

            #region MyRegion
            /// <summary>
            /// These five ints have no constructor that sets them, so each stays 0 until its
            /// property is assigned; the colour values are plain ints and this class does not fix
            /// how they are encoded.
            /// </summary>
            private int _GridColor;
            private int _BackColor;
            private int _XGrid;
            private int _YGrid;
            /// <summary>
            /// An int used where a flag is implied by the name; any int is kept, and its meaning
            /// depends on how the reader tests it.
            /// </summary>
            private int _ShowGrid;

            /// <summary>
            /// Each property here is a plain pass-through with no bounds check, so negative grid
            /// counts or arbitrary colour ints are stored.
            /// </summary>
            public int ShowGrid
            {
                get { return _ShowGrid; }
                set { _ShowGrid = value; }
            }

            public int BackColor
            {
                get { return _BackColor; }
                set { _BackColor = value; }
            }

            public int GridColor
            {
                get { return _GridColor; }
                set { _GridColor = value; }
            }

            public int XGrid
            {
                get { return _XGrid; }
                set { _XGrid = value; }
            }

            public int YGrid
            {
                get { return _YGrid; }
                set { _YGrid = value; }
            }
            #endregion

            /// <summary>
            /// The only constructor, so instances are always filled by assigning properties
            /// afterwards.
            /// </summary>
            public ModMulYConfig()
            { }
        }
        #endregion

        #region ModParityType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModParityType
        {
            /// <summary>
            /// Defaults: 0 codes and a null name.
            /// </summary>
            public ModParityType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            /// <summary>
            /// short, matching ViewModMeterInfo.ParityTypeId, so values of the two can be compared
            /// or assigned without a cast.
            /// </summary>
            private short _typeId;
            private string _parityName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModParityType(int id, short languageId, short typeId, string parityName)
            {
                // Copies arguments unchanged.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._parityName = parityName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string ParityName
            {
                set { _parityName = value; }
                get { return _parityName; }
            }
            #endregion Model

        }
        #endregion

        #region ModPrintComPortType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModPrintComPortType
        {
            /// <summary>
            /// Starts with 0 codes and a null name.
            /// </summary>
            public ModPrintComPortType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            private short _typeId;
            private string _printComPortName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModPrintComPortType(int id, short languageId, short typeId, string printComPortName)
            {
                // Stores the values without checking that the port name is valid.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._printComPortName = printComPortName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string PrintComPortName
            {
                set { _printComPortName = value; }
                get { return _printComPortName; }
            }
            #endregion Model

        }
        #endregion

        #region ModRecClass
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModRecClass
        {
            /// <summary>
            /// All numeric limits start at 0 and strings at null.
            /// </summary>
            public ModRecClass()
            { }
            #region Model
            private int _id;
            private short _languageId;
            private string _className;
            private string _classCode;
            private string _classDesc;
            /// <summary>
            /// The upper limit is short (at most 32767) while the lower limit is int, so a lower
            /// limit such as 40000 fits but the same value as an upper limit needs a cast and wraps
            /// to -25536. Nothing checks that the lower limit stays at or below the upper one.
            /// </summary>
            private short _measureUpper;
            private int _measureLower;
            /// <summary>
            /// A short state value stored as given, not restricted to two values.
            /// </summary>
            private short _state;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModRecClass(int id, short languageId, string className, string classCode, string classDesc, short measureUpper, int measureLower, short state)
            {
                // Copies the eight arguments in order; measureUpper must already be a short, so
                // int callers cast before calling.
                this._id = id;
                this._languageId = languageId;
                this._className = className;
                this._classCode = classCode;
                this._classDesc = classDesc;
                this._measureUpper = measureUpper;
                this._measureLower = measureLower;
                this._state = state;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 型号分类名称
            /// </summary>
            public string ClassName
            {
                set { _className = value; }
                get { return _className; }
            }
            /// <summary>
            /// 分类编码 
            /// </summary>
            public string ClassCode
            {
                set { _classCode = value; }
                get { return _classCode; }
            }
            /// <summary>
            /// 分类说明 
            /// </summary>
            public string ClassDesc
            {
                set { _classDesc = value; }
                get { return _classDesc; }
            }
            /// <summary>
            /// 测量上限 
            /// </summary>
            public short MeasureUpper
            {
                set { _measureUpper = value; }
                get { return _measureUpper; }
            }
            /// <summary>
            /// 测量下限 
            /// </summary>
            public int MeasureLower
            {
                set { _measureLower = value; }
                get { return _measureLower; }
            }
            /// <summary>
            /// 该分类是否启用 
            /// </summary>
            public short State
            {
                set { _state = value; }
                get { return _state; }
            }
            #endregion Model

        }
        #endregion

        #region ModRecInfo
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModRecInfo
        {
            /// <summary>
            /// Every count starts at 0 and every string at null until assigned.
            /// </summary>
            public ModRecInfo()
            { }
            #region Model
            private int _id;
            /// <summary>
            /// _classId is short while ModRecClass.Id is int; if this is filled from that Id, a
            /// value above 32767 needs a cast and wraps, e.g. 33000 becomes -32536.
            /// </summary>
            private short _classId;
            private short _languageId;
            /// <summary>
            /// A short type code; ModRecType.TypeId is int, so moving a value from there into here
            /// takes a cast.
            /// </summary>
            private short _typeId;
            /// <summary>
            /// short, the same type as ModRecVersion.Id, so the two can be assigned to each other
            /// directly.
            /// </summary>
            private short _versionId;
            private string _name;
            private string _code;
            private string _desc;
            /// <summary>
            /// The ten capacity fields are shorts with no link to one another and no lower bound,
            /// so a negative count is stored as given.
            /// </summary>
            private short _aIMax;
            private short _aOMax;
            private short _dIMax;
            private short _dOMax;
            private short _vAMax;
            private short _vDMax;
            private short _fIMax;
            private short _fOMax;
            private short _pWMMax;
            private short _hISMax;
            private string _devImage;
            private short _state;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModRecInfo(int id, short classId, short languageId, short typeId, short versionId, string name, string code, string desc, short aIMax, short aOMax, short dIMax, short dOMax, short vAMax, short vDMax, short fIMax, short fOMax, short pWMMax, short hISMax, string devImage, short state)
            {
                // Twenty positional parameters, ten of them consecutive shorts (aIMax through
                // hISMax); swapping any two of those compiles and silently assigns the wrong
                // capacity.
                this._id = id;
                this._classId = classId;
                this._languageId = languageId;
                this._typeId = typeId;
                this._versionId = versionId;
                this._name = name;
                this._code = code;
                this._desc = desc;
                this._aIMax = aIMax;
                this._aOMax = aOMax;
                this._dIMax = dIMax;
                this._dOMax = dOMax;
                this._vAMax = vAMax;
                this._vDMax = vDMax;
                this._fIMax = fIMax;
                this._fOMax = fOMax;
                this._pWMMax = pWMMax;
                this._hISMax = hISMax;
                this._devImage = devImage;
                this._state = state;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 分类编号 
            /// </summary>
            public short ClassId
            {
                set { _classId = value; }
                get { return _classId; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 版本编号 
            /// </summary>
            public short VersionId
            {
                set { _versionId = value; }
                get { return _versionId; }
            }
            /// <summary>
            /// 型号名称 
            /// </summary>
            public string Name
            {
                set { _name = value; }
                get { return _name; }
            }
            /// <summary>
            /// 型号代码 
            /// </summary>
            public string Code
            {
                set { _code = value; }
                get { return _code; }
            }
            /// <summary>
            /// 型号简述 
            /// </summary>
            public string Desc
            {
                set { _desc = value; }
                get { return _desc; }
            }
            /// <summary>
            /// AI点数 
            /// </summary>
            public short AIMax
            {
                set { _aIMax = value; }
                get { return _aIMax; }
            }
            /// <summary>
            /// AO点数 
            /// </summary>
            public short AOMax
            {
                set { _aOMax = value; }
                get { return _aOMax; }
            }
            /// <summary>
            /// DI点数 
            /// </summary>
            public short DIMax
            {
                set { _dIMax = value; }
                get { return _dIMax; }
            }
            /// <summary>
            /// DO点数 
            /// </summary>
            public short DOMax
            {
                set { _dOMax = value; }
                get { return _dOMax; }
            }
            /// <summary>
            /// VA点数 
            /// </summary>
            public short VAMax
            {
                set { _vAMax = value; }
                get { return _vAMax; }
            }
            /// <summary>
            /// VD点数 
            /// </summary>
            public short VDMax
            {
                set { _vDMax = value; }
                get { return _vDMax; }
            }
            /// <summary>
            /// FI点数 
            /// </summary>
            public short FIMax
            {
                set { _fIMax = value; }
                get { return _fIMax; }
            }
            /// <summary>
            /// FO点数 
            /// </summary>
            public short FOMax
            {
                set { _fOMax = value; }
                get { return _fOMax; }
            }
            /// <summary>
            /// PWM点数 
            /// </summary>
            public short PWMMax
            {
                set { _pWMMax = value; }
                get { return _pWMMax; }
            }
            /// <summary>
            /// HIS点数 
            /// </summary>
            public short HISMax
            {
                set { _hISMax = value; }
                get { return _hISMax; }
            }
            /// <summary>
            /// 表图片 
            /// </summary>
            public string DevImage
            {
                // The image is held as a string only; this class does not load or check any file.
                set { _devImage = value; }
                get { return _devImage; }
            }
            /// <summary>
            /// 该类型是否启用 
            /// </summary>
            public short State
            {
                set { _state = value; }
                get { return _state; }
            }
            #endregion Model

        }
        #endregion

        #region ModRecType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModRecType
        {
            /// <summary>
            /// Defaults apply until values are set.
            /// </summary>
            public ModRecType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            /// <summary>
            /// int here, while ModRecInfo.TypeId is short; copying from this field to that one
            /// needs a cast.
            /// </summary>
            private int _typeId;
            private string _typeCode;
            private string _typeName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModRecType(int id, short languageId, int typeId, string typeCode, string typeName)
            {
                // Stores all five arguments unchanged.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._typeCode = typeCode;
                this._typeName = typeName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public int TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型代码 
            /// </summary>
            public string TypeCode
            {
                set { _typeCode = value; }
                get { return _typeCode; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string TypeName
            {
                set { _typeName = value; }
                get { return _typeName; }
            }
            #endregion Model

        }
        #endregion

        #region ModRecVersion
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModRecVersion
        {
            /// <summary>
            /// Fields start at 0 or null.
            /// </summary>
            public ModRecVersion()
            { }
            #region Model
            /// <summary>
            /// Id is short in this class, unlike the int Id of most siblings, which limits it to
            /// 32767.
            /// </summary>
            private short _id;
            private short _languageId;
            private string _versionCode;
            private string _versionName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModRecVersion(short id, short languageId, string versionCode, string versionName)
            {
                // Copies arguments in order without checks.
                this._id = id;
                this._languageId = languageId;
                this._versionCode = versionCode;
                this._versionName = versionName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public short Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 版本代码 
            /// </summary>
            public string VersionCode
            {
                set { _versionCode = value; }
                get { return _versionCode; }
            }
            /// <summary>
            /// 版本名称 
            /// </summary>
            public string VersionName
            {
                set { _versionName = value; }
                get { return _versionName; }
            }
            #endregion Model

        }
        #endregion

        #region ModSchCodeType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModSchCodeType
        {
            /// <summary>
            /// Starts with 0 codes and a null filter code.
            /// </summary>
            public ModSchCodeType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            private short _typeId;
            private string _schCode;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModSchCodeType(int id, short languageId, short typeId, string schCode)
            {
                // Stores the values as given.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._schCode = schCode;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 筛选代码 
            /// </summary>
            public string SchCode
            {
                set { _schCode = value; }
                get { return _schCode; }
            }
            #endregion Model

        }
        #endregion

        #region ModSchTimeType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModSchTimeType
        {
            /// <summary>
            /// Defaults to 0 and null.
            /// </summary>
            public ModSchTimeType()
            { }
            #region Model
            private int _id;
            /// <summary>
            /// int language id with a short type id, the same mix as ModHisDataLenType.
            /// </summary>
            private int _languageId;
            private short _typeId;
            private string _timeTypeName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModSchTimeType(int id, int languageId, short typeId, string timeTypeName)
            {
                // Direct copy of the arguments.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._timeTypeName = timeTypeName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public int LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string TimeTypeName
            {
                set { _timeTypeName = value; }
                get { return _timeTypeName; }
            }
            #endregion Model

        }
        #endregion

        #region ModStopBitType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModStopBitType
        {
            /// <summary>
            /// Fields are 0 or null until set.
            /// </summary>
            public ModStopBitType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            private short _typeId;
            /// <summary>
            /// Kept as text; a consumer needing the stop-bit setting as a number must parse it.
            /// </summary>
            private string _stopBitName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModStopBitType(int id, short languageId, short typeId, string stopBitName)
            {
                // Copies without checks.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._stopBitName = stopBitName;
            }
            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 类型名称 
            /// </summary>
            public string StopBitName
            {
                set { _stopBitName = value; }
                get { return _stopBitName; }
            }
            #endregion Model

        }
        #endregion


        #region ModTimeType
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModTimeType
        {
            /// <summary>
            /// Starts with 0 codes and null strings.
            /// </summary>
            public ModTimeType()
            { }
            #region Model
            private int _id;
            private short _languageId;
            private short _typeId;
            /// <summary>
            /// A code and a display name kept side by side as strings; nothing keeps them in step
            /// with each other.
            /// </summary>
            private string _timeCode;
            private string _timeName;
            /// <summary>
            /// 构造函数
            /// </summary>
            public ModTimeType(int id, short languageId, short typeId, string timeCode, string timeName)
            {
                // Stores all five arguments unchanged.
                this._id = id;
                this._languageId = languageId;
                this._typeId = typeId;
                this._timeCode = timeCode;
                this._timeName = timeName;
            }

            /// <summary>
            /// 编号
            /// </summary>
            public int Id
            {
                set { _id = value; }
                get { return _id; }
            }
            /// <summary>
            /// 语言
            /// </summary>
            public short LanguageId
            {
                set { _languageId = value; }
                get { return _languageId; }
            }
            /// <summary>
            /// 类型编号 
            /// </summary>
            public short TypeId
            {
                set { _typeId = value; }
                get { return _typeId; }
            }
            /// <summary>
            /// 时间代码 
            /// </summary>
            public string TimeCode
            {
                set { _timeCode = value; }
                get { return _timeCode; }
            }
            /// <summary>
            /// 时间名称 
            /// </summary>
            public string TimeName
            {
                set { _timeName = value; }
                get { return _timeName; }
            }
            #endregion Model

        }
        #endregion

        #region ModYAxisConfig
        /// <summary>
        /// Y轴实体类
        /// </summary>
        public class ModYAxisConfig
        {
            #region MyRegion

            private int _id;
            private int _LanguageId;
            /// <summary>
            /// These initializers assign the same values the fields would have by default (null and
            /// 0).
            /// </summary>
            private string _Yname = null;
            private int _Color = 0;

            /// <summary>
            /// Plain pass-through properties with no range or null checks.
            /// </summary>
            public int Id
            {
                get { return _id; }
                set { _id = value; }
            }

            public int LanguageId
            {
                get { return _LanguageId; }
                set { _LanguageId = value; }
            }

            public string Yname
            {
                get { return _Yname; }
                set { _Yname = value; }
            }

            public int Color
            {
                get { return _Color; }
                set { _Color = value; }
            }
            #endregion
            /// <summary>
            /// The only constructor; every value is set afterwards through properties.
            /// </summary>
            public ModYAxisConfig()
            { }


        }
        #endregion

        #region ModYAxisUnit
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModYAxisUnit
        {
            /// <summary>
            /// This outer class has no fields of its own; its only member besides this constructor
            /// is the nested type below.
            /// </summary>
            public ModYAxisUnit()
            { }

            /// <summary>
            /// Y轴单位实体类
            /// </summary>
            public class ModTimeType
            {
                /// <summary>
                /// This nested type's full name is ModYAxisUnit.ModTimeType, a separate type from
                /// HisCfg.ModTimeType. Inside ModYAxisUnit the plain name resolves to this nested
                /// one, while code elsewhere in HisCfg gets the outer one unless it qualifies the
                /// name.
                /// </summary>
                public ModTimeType()
                { }
                #region Model
                /// <summary>
                /// Starts as id 0 and a null unit string until set.
                /// </summary>
                private int _id;
                private string _Unit;
                /// <summary>
                /// 构造函数
                /// </summary>
                public ModTimeType(int id, string Unit)
                {
                    // Copies both arguments without checks; a null unit is stored.
                    this._id = id;
                    this._Unit = Unit;
                }
                /// <summary>
                /// 编号
                /// </summary>
                public int Id
                {
                    set { _id = value; }
                    get { return _id; }
                }
                /// <summary>
                /// 单位 
                /// </summary>
                public string Unit
                {
                    set { _Unit = value; }
                    get { return _Unit; }
                }
                #endregion Model

            }
        }
        #endregion

        #region ModZKFile
        /// <summary>
        /// 字典实体类
        /// </summary>
        public class ModZKFile
        {
            #region MyRegion
            /// <summary>
            /// No constructor takes arguments, so all three fields stay 0 or null until their
            /// properties are assigned.
            /// </summary>
            private int _id;
            private string _ZKFileName;
            private string _ZKFilePath;

            public int Id
            {
                get { return _id; }
                set { _id = value; }
            }
            /// <summary>
            /// Name and path are independent strings; setting one does not derive or check the
            /// other.
            /// </summary>
            public string ZKFileName
            {
                get { return _ZKFileName; }
                set { _ZKFileName = value; }
            }
            public string ZKFilePath
            {
                get { return _ZKFilePath; }
                set { _ZKFilePath = value; }
            }
            #endregion
            /// <summary>
            /// The only constructor; values come in through the properties.
            /// </summary>
            public ModZKFile()
            { }


        }
        #endregion

    }
#endregion

    /// <summary>
    /// No explicit values are given, so SAVE is 0 and CONFIG is 1. Reordering or inserting members
    /// changes these numbers for any code that stores or compares them as integers.
    /// </summary>
    public enum HIS_DB_TYPE
    {
        SAVE,
        CONFIG
    }
    /// <summary>
    /// Members take the implicit values FILE_INPUT = 0, HIS_COMM = 1 and REAL_COMM = 2, so adding a
    /// member before the end shifts every later number.
    /// </summary>
    public enum FILE_GET_TYPE
    {
        /// <summary>
        /// 文件导入类型
        /// </summary>
        FILE_INPUT,

        /// <summary>
        /// 软件索取历史数据
        /// </summary>
        HIS_COMM,

        /// <summary>
        /// 软件索取实时数据
        /// </summary>
        REAL_COMM
    }
}
