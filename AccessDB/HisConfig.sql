-- HisConfig template: schema and lookup rows of the template database that the build turns into
-- <app>/AccessDB/HisConfig.mdb (a SQLite file read through the OleDb stand-in).
-- The program uses this file in place: lookup tables, the Y axis colours and the list of known
-- projects (ProjectMain).
-- Declared types map to Jet types: INTEGER = Long, SMALLINT = Integer, VARCHAR(n) = Text(n),
-- TEXT = Memo, DATETIME = Date/Time (stored as text 'yyyy-MM-dd HH:mm:ss'), DOUBLE = Double,
-- REAL = Single, BIT = Yes/No.
-- LanguageId: 0 = English (en-US), 1 = Chinese.

------------------------------------------------------------------------------------------------
-- Schema (columns from the Dal SQL in src/Dal and the models in src/Model/DB/ModViewInfo.cs)
------------------------------------------------------------------------------------------------

CREATE TABLE Language (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    [Language] VARCHAR(50),
    IsUsed SMALLINT
);

CREATE TABLE AppPath (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId INTEGER,
    AppPath VARCHAR(100),
    AppState INTEGER
);

CREATE TABLE CoInfo (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    SoftName VARCHAR(100),
    Copyright VARCHAR(100),
    [Version] VARCHAR(50),
    Notice VARCHAR(150),
    AlarmInfo VARCHAR(150),
    CoName VARCHAR(100),
    AboutName VARCHAR(100),
    CoNet VARCHAR(100),
    LoadImage VARCHAR(100)
);

CREATE TABLE BaudRateType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId INTEGER,
    TypeId INTEGER,
    BaudRateName VARCHAR(100)
);

CREATE TABLE ParityType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    ParityName VARCHAR(100)
);

CREATE TABLE StopBitType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    StopBitName VARCHAR(100)
);

CREATE TABLE DataBitsType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    DataBitsName VARCHAR(100)
);

CREATE TABLE CommPortNoType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId INTEGER,
    TypeId INTEGER,
    CommPortNoName VARCHAR(100)
);

-- No Dal: only read in the join of DalViewModMeterInfo (CommType.TypeId = MeterInfo.CommTypeId).
CREATE TABLE CommType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    TypeId SMALLINT,
    CommTypeName VARCHAR(50)
);

CREATE TABLE CommRednyType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    CommRednyName VARCHAR(100)
);

CREATE TABLE CommParaType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    CommParaName VARCHAR(100)
);

CREATE TABLE CodeFormType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    CodeFormName VARCHAR(100)
);

CREATE TABLE DataFormType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    DataFormName VARCHAR(100)
);

CREATE TABLE HisDataLenType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId INTEGER,
    TypeId SMALLINT,
    HisDataLenName VARCHAR(50)
);

CREATE TABLE FaceTimeType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    FaceTime VARCHAR(50)
);

CREATE TABLE FileGetType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId INTEGER,
    FileGet VARCHAR(50)
);

CREATE TABLE PrintComPortType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    PrintComPortName VARCHAR(100)
);

CREATE TABLE SchCodeType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    SchCode VARCHAR(50)
);

CREATE TABLE SchTimeType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId INTEGER,
    TypeId SMALLINT,
    TimeTypeName VARCHAR(50)
);

CREATE TABLE TimeType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    TimeCode VARCHAR(50),
    TimeName VARCHAR(50)
);

-- Recorder series: the combo of FrmRectInfo (Value = Id, Display = ClassName).
CREATE TABLE RecClass (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    ClassName VARCHAR(50),
    ClassCode VARCHAR(50),
    ClassDesc VARCHAR(200),
    MeasureUpper SMALLINT,
    MeasureLower INTEGER,
    State SMALLINT
);

-- Series letters a meter reports (GeneralInfo.seriesDesc), looked up by TypeName.
CREATE TABLE RecType (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    TypeId INTEGER,
    TypeCode VARCHAR(50),
    TypeName VARCHAR(100)
);

-- Type numbers a meter reports (GeneralInfo.typeDesc); DalRecVersion selects VersionId by
-- VersionName.
CREATE TABLE RecVersion (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    VersionId SMALLINT,
    VersionCode VARCHAR(50),
    VersionName VARCHAR(100)
);

-- Recorder models. Name is MeterInfo's RecInfoName, the key DBAccess.DeviceFactory picks the
-- driver by; ClassId is RecClass.Id; Desc is the code ConfigReadFrame08 switches on ("0" to "3").
CREATE TABLE RecInfo (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ClassId SMALLINT,
    LanguageId SMALLINT,
    TypeId SMALLINT,
    VersionId SMALLINT,
    Name VARCHAR(50),
    Code VARCHAR(50),
    [Desc] VARCHAR(200),
    AIMax SMALLINT,
    AOMax SMALLINT,
    DIMax SMALLINT,
    DOMax SMALLINT,
    VAMax SMALLINT,
    VDMax SMALLINT,
    FIMax SMALLINT,
    FOMax SMALLINT,
    PWMMax SMALLINT,
    HISMax SMALLINT,
    DevImage VARCHAR(100),
    State SMALLINT
);

-- Y axis colours of the multi-axis curve; at least 32 rows per language (CurveMangers).
CREATE TABLE YAxisConfig (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LanguageId SMALLINT,
    Yname VARCHAR(50),
    Color INTEGER
);

CREATE TABLE YAxisUnit (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Unit VARCHAR(50)
);

-- Settings of the multi-axis curve; the code updates the row with Id 0.
CREATE TABLE MulYConfig (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    GridColor INTEGER,
    BackColor INTEGER,
    XGrid INTEGER,
    ShowGrid INTEGER,
    YGrid INTEGER
);

CREATE TABLE ZKFile (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ZKFileName TEXT,
    ZKFilePath TEXT
);

-- Known projects (same layout as ProjectConfig.ProjectMain); AddProMainInfo inserts Id itself.
CREATE TABLE ProjectMain (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ProName VARCHAR(100),
    ShmPath TEXT,
    ShmKey VARCHAR(100),
    CreateTime VARCHAR(50),
    ModifyTime VARCHAR(50),
    State INTEGER,
    SelectState INTEGER
);

-- Code tables of the RBus frames (src/Protocol/Rbus). They are read with SELECT *, searched with
-- DataTable.Select("<Code>=" + n), and column 3 holds the value used.
-- Recording interval of ReadHISFrame16 / ReadHISContinueFrame18: Seconds (column 3).
CREATE TABLE TimeInfo (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    TimeCode SMALLINT,
    TimeName VARCHAR(50),
    Seconds INTEGER
);

-- Fixed unit codes of AIConfigReadFrame22: Unit (column 3).
CREATE TABLE UnitCode (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    UnitCode SMALLINT,
    Decimals SMALLINT,
    Unit VARCHAR(50)
);

-- Unit character codes 0x7F-0x85 of the 3000 series (ConfigReadFrame62_22, ReadHISFrame64_02).
CREATE TABLE C3000UnitCode (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    UnitCode SMALLINT,
    Decimals SMALLINT,
    Unit VARCHAR(50)
);

-- R5000 unit characters after 0xAD (AIConfigReadFrame22).
CREATE TABLE R5000UnitCode (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    UnitCode SMALLINT,
    Decimals SMALLINT,
    Unit VARCHAR(50)
);

-- R3000/R4000 tag byte codes (AIConfigReadFrame22): Tag (column 3).
CREATE TABLE TagCode (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    TagCode SMALLINT,
    Remark VARCHAR(50),
    Tag VARCHAR(50)
);

------------------------------------------------------------------------------------------------
-- Lookup rows
------------------------------------------------------------------------------------------------

-- Ids equal the LanguageId values the code uses (CharDeal.GetLanguageTypeByValue).
INSERT INTO Language (Id, [Language], IsUsed) VALUES
    (0, 'en-US', 1),
    (1, 'zh-CN', 1);

-- Baud rates, per language (GetListByLanguage filters by LanguageId). Names must parse with
-- int.Parse; FrmSchMeterCommPara searches 57600, 9600, 115200, 19200 and 1200; MeterInfo's
-- default BaudRateId is 2.
INSERT INTO BaudRateType (LanguageId, TypeId, BaudRateName) VALUES
    (0, 1, '1200'), (0, 2, '2400'), (0, 3, '4800'), (0, 4, '9600'),
    (0, 5, '19200'), (0, 6, '38400'), (0, 7, '57600'), (0, 8, '115200'),
    (1, 1, '1200'), (1, 2, '2400'), (1, 3, '4800'), (1, 4, '9600'),
    (1, 5, '19200'), (1, 6, '38400'), (1, 7, '57600'), (1, 8, '115200');

-- Parities: TypeId is cast to System.IO.Ports.Parity (0 None, 1 Odd, 2 Even, 3 Mark, 4 Space);
-- names as FrmSchMeterCommPara stores them for the meters it finds.
INSERT INTO ParityType (LanguageId, TypeId, ParityName) VALUES
    (0, 0, 'None'), (0, 1, 'Odd'), (0, 2, 'Even'), (0, 3, 'Mark'), (0, 4, 'Space'),
    (1, 0, '无校验'), (1, 1, '奇校验'), (1, 2, '偶校验'), (1, 3, '常1校验'), (1, 4, '常0校验');

-- Stop bits: the name is cast to System.IO.Ports.StopBits; MeterInfo's default StopBitId is 1.
INSERT INTO StopBitType (LanguageId, TypeId, StopBitName) VALUES
    (0, 1, '1'),
    (0, 2, '2');

-- Data bits: MeterInfo's default DataBitsId is 5 (searched meters keep it), so TypeId 5 is 8 bits;
-- it comes first because FrmRectInfo selects the first row for a new meter.
INSERT INTO DataBitsType (LanguageId, TypeId, DataBitsName) VALUES
    (0, 5, '8'),
    (0, 4, '7');

-- Serial ports; MainForm.InitComputerDef adds the machine's ports at start with Max(TypeId) + 1.
-- MeterInfo's default CommPortNoId is 1.
INSERT INTO CommPortNoType (LanguageId, TypeId, CommPortNoName) VALUES
    (0, 1, 'COM1'),
    (0, 2, 'COM2'),
    (0, 3, 'COM3'),
    (0, 4, 'COM4');

-- MeterInfo.CommTypeId 0 = serial, 1 = Ethernet; MediaManager and MainForm compare the names.
INSERT INTO CommType (TypeId, CommTypeName) VALUES
    (0, 'Comm'),
    (1, 'Eth');

-- enum FILE_GET_TYPE (ModViewInfo.cs).
INSERT INTO FileGetType (LanguageId, TypeId, FileGet) VALUES
    (0, 0, 'File import'), (0, 1, 'History read'), (0, 2, 'Real-time read'),
    (1, 0, '文件导入'), (1, 1, '历史数据'), (1, 2, '实时数据');

-- enum TIME_TYPE (src/Assistant/RBusData.cs).
INSERT INTO TimeType (LanguageId, TypeId, TimeCode, TimeName) VALUES
    (0, 0, 'MILLI_SECOND', 'Millisecond'), (0, 1, 'SECOND', 'Second'), (0, 2, 'MINUTE', 'Minute'),
    (0, 3, 'HOUR', 'Hour'), (0, 4, 'DAY', 'Day'), (0, 5, 'MONTH', 'Month'), (0, 6, 'YEAR', 'Year'),
    (1, 0, 'MILLI_SECOND', '毫秒'), (1, 1, 'SECOND', '秒'), (1, 2, 'MINUTE', '分'),
    (1, 3, 'HOUR', '时'), (1, 4, 'DAY', '日'), (1, 5, 'MONTH', '月'), (1, 6, 'YEAR', '年');

-- Recorder series: one per driver of DBAccess.DeviceFactory, per language (FrmRectInfo filters
-- by LanguageId). Ids 1-6 are English, 7-12 Chinese.
INSERT INTO RecClass (Id, LanguageId, ClassName, ClassCode, ClassDesc, MeasureUpper, MeasureLower, State) VALUES
    (1, 0, 'S1000', 'S1000', 'CSeries1000.S1000', 0, 0, 0),
    (2, 0, 'C3000', 'C3000', 'CSeriesC3000.C3000', 0, 0, 0),
    (3, 0, 'C3000E', 'C3000E', 'CSeriesC3000E.C3000E', 0, 0, 0),
    (4, 0, 'R7000', 'R7000', 'CSeriesR7.R7000', 0, 0, 0),
    (5, 0, 'R3000', 'R3000', 'CSeriesR3000.R3000', 0, 0, 0),
    (6, 0, 'R5000', 'R5000', 'CSeriesR5000.R5000', 0, 0, 0),
    (7, 1, 'S1000', 'S1000', 'CSeries1000.S1000', 0, 0, 0),
    (8, 1, 'C3000', 'C3000', 'CSeriesC3000.C3000', 0, 0, 0),
    (9, 1, 'C3000E', 'C3000E', 'CSeriesC3000E.C3000E', 0, 0, 0),
    (10, 1, 'R7000', 'R7000', 'CSeriesR7.R7000', 0, 0, 0),
    (11, 1, 'R3000', 'R3000', 'CSeriesR3000.R3000', 0, 0, 0),
    (12, 1, 'R5000', 'R5000', 'CSeriesR5000.R5000', 0, 0, 0);

-- GeneralInfo.seriesDesc: TypeId is the series byte of the 0x08 configuration reply.
INSERT INTO RecType (LanguageId, TypeId, TypeCode, TypeName) VALUES
    (0, 0, 'R', 'R'),
    (0, 1, 'C', 'C'),
    (0, 2, 'F', 'F'),
    (0, 128, 'mR', 'mR'),
    (0, 129, 'mC', 'mC'),
    (0, 130, 'mF', 'mF');

-- GeneralInfo.typeDesc: VersionId is the type byte of the 0x08 configuration reply.
INSERT INTO RecVersion (LanguageId, VersionId, VersionCode, VersionName) VALUES
    (0, 1, '1000', '1000'),
    (0, 2, '2000', '2000'),
    (0, 3, '3000', '3000'),
    (0, 4, '4000', '4000'),
    (0, 5, '5000', '5000'),
    (0, 49, '3100', '3100'),
    (0, 53, '3500', '3500'),
    (0, 65, '4100', '4100'),
    (0, 69, '4500', '4500');

-- Recorder models: the model names DBAccess.DeviceFactory accepts, under the series of their
-- driver. English rows first (ClassId 1-6); FrmList finds a searched meter's model by Name.
INSERT INTO RecInfo (ClassId, LanguageId, TypeId, VersionId, Name, Code, [Desc], AIMax, AOMax, DIMax, DOMax, VAMax, VDMax, FIMax, FOMax, PWMMax, HISMax, DevImage, State) VALUES
    (1, 0, 0, 0, 'C1000', 'C1000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (1, 0, 0, 0, 'F1000', 'F1000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (1, 0, 0, 0, 'R1000', 'R1000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (2, 0, 0, 0, 'C3000', 'C3000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (2, 0, 0, 0, 'R3100', 'R3100', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (2, 0, 0, 0, 'R4100', 'R4100', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (2, 0, 0, 0, 'R4500', 'R4500', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'C3900', 'C3900', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'E6500', 'E6500', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'U6-200', 'U6-200', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'U6-2001', 'U6-2001', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'AR3000', 'AR3000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'AR4000', 'AR4000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'F1000E', 'F1000E', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'C1000E', 'C1000E', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'R1000E', 'R1000E', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'AR3500', 'AR3500', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'AR4500', 'AR4500', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'AR3100', 'AR3100', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'AR4100', 'AR4100', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'CPR3000', 'CPR3000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'CPR4000', 'CPR4000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'C3100', 'C3100', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'C4100', 'C4100', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'C3200', 'C3200', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'C4200', 'C4200', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'CPC3200', 'CPC3200', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'CPC4200', 'CPC4200', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'C3500', 'C3500', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'AR6000', 'AR6000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'C6000', 'C6000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'AR60001', 'AR60001', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'C60001', 'C60001', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'CPC3500', 'CPC3500', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'C3600', 'C3600', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'SR3000', 'SR3000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'SR4000', 'SR4000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'HRC6000', 'HRC6000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'SR1000', 'SR1000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (3, 0, 0, 0, 'F1500', 'F1500', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (4, 0, 0, 0, 'AR7000', 'AR7000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (4, 0, 0, 0, 'C7000', 'C7000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (4, 0, 0, 0, 'AR7500', 'AR7500', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (5, 0, 0, 0, 'R3000', 'R3000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (5, 0, 0, 0, 'R4000', 'R4000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0),
    (6, 0, 0, 0, 'R5000', 'R5000', '0', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 0);

-- The same models under the Chinese series (ClassId 7-12).
INSERT INTO RecInfo (ClassId, LanguageId, TypeId, VersionId, Name, Code, [Desc], AIMax, AOMax, DIMax, DOMax, VAMax, VDMax, FIMax, FOMax, PWMMax, HISMax, DevImage, State)
    SELECT ClassId + 6, 1, TypeId, VersionId, Name, Code, [Desc], AIMax, AOMax, DIMax, DOMax, VAMax, VDMax, FIMax, FOMax, PWMMax, HISMax, DevImage, State
    FROM RecInfo WHERE LanguageId = 0 ORDER BY Id;

-- 32 axis colours per language: the defaults FrmMulYConfig.GetDefaultY resets to (ARGB Int32).
INSERT INTO YAxisConfig (LanguageId, Yname, Color) VALUES
    (0, 'Y1', -65536),
    (0, 'Y2', -16776961),
    (0, 'Y3', -16744448),
    (0, 'Y4', -65408),
    (0, 'Y5', -32768),
    (0, 'Y6', -8355840),
    (0, 'Y7', -12550016),
    (0, 'Y8', -32513),
    (0, 'Y9', -65536),
    (0, 'Y10', -256),
    (0, 'Y11', -8323328),
    (0, 'Y12', -16711872),
    (0, 'Y13', -16711681),
    (0, 'Y14', -16744256),
    (0, 'Y15', -8355648),
    (0, 'Y16', -65281),
    (0, 'Y17', -8372160),
    (0, 'Y18', -32704),
    (0, 'Y19', -16711936),
    (0, 'Y20', -16744320),
    (0, 'Y21', -16760704),
    (0, 'Y22', -8355585),
    (0, 'Y23', -8388544),
    (0, 'Y24', -65408),
    (0, 'Y25', -8388608),
    (0, 'Y26', -32768),
    (0, 'Y27', -16744448),
    (0, 'Y28', -16744384),
    (0, 'Y29', -16776961),
    (0, 'Y30', -16777056),
    (0, 'Y31', -8388480),
    (0, 'Y32', -8388353),
    (1, 'Y轴1', -65536),
    (1, 'Y轴2', -16776961),
    (1, 'Y轴3', -16744448),
    (1, 'Y轴4', -65408),
    (1, 'Y轴5', -32768),
    (1, 'Y轴6', -8355840),
    (1, 'Y轴7', -12550016),
    (1, 'Y轴8', -32513),
    (1, 'Y轴9', -65536),
    (1, 'Y轴10', -256),
    (1, 'Y轴11', -8323328),
    (1, 'Y轴12', -16711872),
    (1, 'Y轴13', -16711681),
    (1, 'Y轴14', -16744256),
    (1, 'Y轴15', -8355648),
    (1, 'Y轴16', -65281),
    (1, 'Y轴17', -8372160),
    (1, 'Y轴18', -32704),
    (1, 'Y轴19', -16711936),
    (1, 'Y轴20', -16744320),
    (1, 'Y轴21', -16760704),
    (1, 'Y轴22', -8355585),
    (1, 'Y轴23', -8388544),
    (1, 'Y轴24', -65408),
    (1, 'Y轴25', -8388608),
    (1, 'Y轴26', -32768),
    (1, 'Y轴27', -16744448),
    (1, 'Y轴28', -16744384),
    (1, 'Y轴29', -16776961),
    (1, 'Y轴30', -16777056),
    (1, 'Y轴31', -8388480),
    (1, 'Y轴32', -8388353);

-- The one settings row, Id 0; values of Assistant.DEF_MULCURVE_PARA_SETTING (grid colour, back
-- colour, XGRID 3, YGRID 10) and ShowGrid 1 as new records get it.
INSERT INTO MulYConfig (Id, GridColor, BackColor, XGrid, ShowGrid, YGrid) VALUES (0, -16744448, -16777216, 3, 1, 10);

-- Recording interval codes: nothing in the tree gives the device's code table, so every byte
-- value is present and is taken as the interval in seconds.
WITH RECURSIVE n(c) AS (SELECT 0 UNION ALL SELECT c + 1 FROM n WHERE c < 255)
INSERT INTO TimeInfo (TimeCode, TimeName, Seconds) SELECT c, c || ' s', c FROM n;

-- Fixed units 0-89 as HISFile (src/BasicFile/HISFile/HIS.cs, GetFixUnit) decodes them; other codes
-- give an empty unit there, and here too.
INSERT INTO UnitCode (UnitCode, Decimals, Unit) VALUES
    (0, 0, 'm³/h'),
    (1, 0, 'km³/h'),
    (2, 0, 'Nm³/h'),
    (3, 0, 'L/h'),
    (4, 0, 'kg/h'),
    (5, 0, 't/h'),
    (6, 0, 'm³/min'),
    (7, 0, 'km³/min'),
    (8, 0, 'Nm³/min'),
    (9, 0, 'L/min'),
    (10, 0, 'kg/min'),
    (11, 0, 't/min'),
    (12, 0, 'm³/s'),
    (13, 0, 'km³/s'),
    (14, 0, 'Nm³/s'),
    (15, 0, 'L/s'),
    (16, 0, 'kg/s'),
    (17, 0, 't/s'),
    (18, 0, '℃'),
    (19, 0, '℉'),
    (20, 0, 'Pa'),
    (21, 0, 'kPa'),
    (22, 0, 'Mpa'),
    (23, 0, 'kgf/cm²'),
    (24, 0, 'mmH2O'),
    (25, 0, 'mH2O'),
    (26, 0, 'mmHg'),
    (27, 0, 'mHg'),
    (28, 0, 'mbar'),
    (29, 0, 'bar'),
    (30, 0, 'atm'),
    (31, 0, 'µm'),
    (32, 0, 'mm'),
    (33, 0, 'cm'),
    (34, 0, 'm'),
    (35, 0, 'km'),
    (36, 0, 'mL'),
    (37, 0, 'L'),
    (38, 0, 'kL'),
    (39, 0, 'mm³'),
    (40, 0, 'cm³'),
    (41, 0, 'm³'),
    (42, 0, 'g'),
    (43, 0, 'kg'),
    (44, 0, 't'),
    (45, 0, '%'),
    (46, 0, '‰'),
    (47, 0, 'ppm'),
    (48, 0, 'N'),
    (49, 0, 'Nm'),
    (50, 0, 'kJ/h'),
    (51, 0, 'MJ/h'),
    (52, 0, 'GJ/h'),
    (53, 0, 'kJ'),
    (54, 0, 'MJ'),
    (55, 0, 'GJ'),
    (56, 0, 'r/min'),
    (57, 0, 'rpm'),
    (58, 0, 'mV'),
    (59, 0, 'V'),
    (60, 0, 'kV'),
    (61, 0, 'mA'),
    (62, 0, 'A'),
    (63, 0, 'kA'),
    (64, 0, 'W'),
    (65, 0, 'kW'),
    (66, 0, 'MW'),
    (67, 0, 'W.h'),
    (68, 0, 'kW.h'),
    (69, 0, 'Hz'),
    (70, 0, 'kHz'),
    (71, 0, 'MHz'),
    (72, 0, 'RH'),
    (73, 0, 'PH'),
    (74, 0, 'µg/kg'),
    (75, 0, 'µg/L'),
    (76, 0, 'NTU'),
    (77, 0, 'µs/cm'),
    (78, 0, 'ms/cm'),
    (79, 0, 'MΩcm'),
    (80, 0, 'mg/L'),
    (81, 0, 'g/L'),
    (82, 0, 'kg/m³'),
    (83, 0, 'kcal/m³'),
    (84, 0, 'm/min'),
    (85, 0, 'm/s'),
    (86, 0, 'ppmO2'),
    (87, 0, 'ppmH2'),
    (88, 0, '%O2'),
    (89, 0, '%LEL');
WITH RECURSIVE n(c) AS (SELECT 90 UNION ALL SELECT c + 1 FROM n WHERE c < 255)
INSERT INTO UnitCode (UnitCode, Decimals, Unit) SELECT c, 0, '' FROM n;

-- 3000-series unit characters as HDAFile.GetOld3000Unit (src/BasicFile/HDAFile) decodes them.
INSERT INTO C3000UnitCode (UnitCode, Decimals, Unit) VALUES
    (127, 0, '³'),
    (128, 0, '²'),
    (129, 0, '2'),
    (130, 0, '°'),
    (131, 0, 'µ'),
    (132, 0, 'Ω'),
    (133, 0, '。');

-- R5000 unit characters as HISFile.GetR5000Unit (src/BasicFile/HISFile) decodes them.
INSERT INTO R5000UnitCode (UnitCode, Decimals, Unit) VALUES
    (168, 0, 'm³'),
    (169, 0, '㎡'),
    (170, 0, 'H2'),
    (171, 0, '℉'),
    (172, 0, '℃'),
    (173, 0, '·'),
    (174, 0, 'Ω');

-- R3000 tag codes: nothing in the tree gives the code table, so every byte value is present,
-- printable ASCII codes stand for their character and the others for nothing (0 ends the tag).
WITH RECURSIVE n(c) AS (SELECT 0 UNION ALL SELECT c + 1 FROM n WHERE c < 255)
INSERT INTO TagCode (TagCode, Remark, Tag)
    SELECT c, '', CASE WHEN c BETWEEN 32 AND 126 THEN char(c) ELSE '' END FROM n;
