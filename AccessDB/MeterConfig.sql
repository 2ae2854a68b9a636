-- MeterConfig template: schema and lookup rows of the template database that the build turns
-- into <app>/AccessDB/MeterConfig.mdb (a SQLite file read through the OleDb stand-in).
-- The program copies it to <project>\<meter>\MeterConfig.mdb for every meter.
-- Declared types map to Jet types: INTEGER = Long, SMALLINT = Integer, VARCHAR(n) = Text(n),
-- TEXT = Memo, DATETIME = Date/Time (stored as text 'yyyy-MM-dd HH:mm:ss'), DOUBLE = Double,
-- REAL = Single, BIT = Yes/No.

-- One row per file: the meter's communication settings (DalMeterInfo).
CREATE TABLE MeterInfo (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    MeterName VARCHAR(100),
    RecInfoId SMALLINT,
    CommRednyId SMALLINT,
    RecAddress SMALLINT,
    CommPortNoId INTEGER,
    BaudRateId SMALLINT,
    ParityId SMALLINT,
    DataBitsId SMALLINT,
    StopBitId SMALLINT,
    IPAddress VARCHAR(50),
    RBusPort VARCHAR(100),
    ModbusPort INTEGER,
    DelayTime SMALLINT,
    RealDataDelay SMALLINT,
    DefSample INTEGER,
    ReSendTime SMALLINT,
    CreateTime DATETIME,
    ModifyTime DATETIME,
    MeterState SMALLINT,
    CommTypeId SMALLINT,
    ChNumber SMALLINT
);

-- Configuration read from the meter (DalMeDataCfgMain).
CREATE TABLE MeDataCfgMain (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    [Desc] VARCHAR(200),
    IntervalTime INTEGER,
    IntervalTimeTypeId INTEGER,
    DataFormId SMALLINT,
    HisDataLenId SMALLINT,
    PrintComPortId SMALLINT,
    CodeFormId SMALLINT,
    NumAI SMALLINT,
    NumAO SMALLINT,
    NumDI SMALLINT,
    NumDO SMALLINT,
    NumContr SMALLINT,
    NumMath SMALLINT,
    CollectCycle SMALLINT,
    RefCycle INTEGER,
    ScreenPro SMALLINT,
    CodeForm SMALLINT,
    CreateTime DATETIME,
    ModifyTime DATETIME,
    MeterState SMALLINT
);

-- Channel configuration (DALMEDATACFGDTL.Virtual.cs, DalMeDataCfgDtl, DalMeDataMain.GetFileCfg).
-- The insert leaves IsShowVAC, VacID and VacPath out; IsShowVAC is read with bool.Parse, so like
-- a Jet Yes/No field it is never null.
CREATE TABLE MeDataCfgDtl (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    MeDataCfgId INTEGER,
    HisChlNum SMALLINT,
    RlyChlName VARCHAR(50),
    Tag VARCHAR(100),
    Decimals SMALLINT,
    AISample INTEGER,
    Unit VARCHAR(50),
    ChlRangeL DOUBLE,
    ChlRangeH DOUBLE,
    ChlDesc VARCHAR(100),
    ChlUserInfo VARCHAR(100),
    ChlColor VARCHAR(50),
    ChlDescNO VARCHAR(50),
    ChlDescOFF VARCHAR(50),
    ChlType INTEGER,
    [Check] SMALLINT,
    IsShowVAC BIT NOT NULL DEFAULT 0,
    VacID INTEGER,
    VacPath TEXT
);

-- Records (DalMeDataMain). ReadChlNum is left out by Add() and read with Convert.ToInt32.
CREATE TABLE MeDataMain (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    RecordName VARCHAR(100),
    MeDataCfgMainId SMALLINT,
    AllBeginTime DATETIME,
    AllEndTime DATETIME,
    GridColor INTEGER,
    BackColor INTEGER,
    XGrid INTEGER,
    YGrid INTEGER,
    ShowGrid INTEGER,
    InterVal INTEGER,
    AMState SMALLINT,
    DelTime VARCHAR(50),
    ReadChlNum INTEGER DEFAULT 0
);

-- Where each record's data is stored (DalMeDataDtl).
CREATE TABLE MeDataDtl (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    MeDataMainId INTEGER,
    FileGetTypeId SMALLINT,
    FileName VARCHAR(200),
    HisChanNum SMALLINT,
    BeginTime DATETIME,
    EndTime DATETIME,
    SaveDBInfoId INTEGER,
    TableName VARCHAR(100),
    ADState SMALLINT
);

-- The data files of the meter, MeterDBnnnn.mdb / RTMeterDBnnnn.mdb (DalMeDBInfo).
-- DBState: 0 not enabled, 1 history, 2 real-time.
CREATE TABLE MeDBInfo (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    DBName VARCHAR(100),
    DBKey VARCHAR(50),
    DBDiscPath VARCHAR(200),
    DBAbsPath TEXT,
    DBState SMALLINT
);

-- Labels on a record (DalMeDataTag); TagTime is text 'yyyy-MM-dd HH:mm:ss'.
CREATE TABLE MeDataTag (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    MeDataMainId INTEGER,
    TagInfo VARCHAR(100),
    TagTime VARCHAR(50),
    IsShowValue SMALLINT,
    StartCount INTEGER,
    endCount INTEGER
);

-- Read state of the meter (DalMeteReadInfo); the code reads and updates the row with Id 1.
CREATE TABLE MeteReadInfo (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ReadStartTime TEXT,
    ReadEndTime TEXT,
    RecState INTEGER
);

INSERT INTO MeteReadInfo (Id, ReadStartTime, ReadEndTime, RecState) VALUES (1, '', '', 0);
