-- ProjectConfig template: schema and lookup rows of the template database that the build turns
-- into <app>/AccessDB/ProjectConfig.mdb (a SQLite file read through the OleDb stand-in).
-- The program copies it to <project>\ProjectConfig.mdb for every project, and UpdateDatabase
-- (src/UpdateDatabase/Updatebase.cs) adds to older projects the tables and columns found here.
-- Declared types map to Jet types: INTEGER = Long, SMALLINT = Integer, VARCHAR(n) = Text(n),
-- TEXT = Memo, DATETIME = Date/Time (stored as text 'yyyy-MM-dd HH:mm:ss'), DOUBLE = Double,
-- REAL = Single, BIT = Yes/No.

-- The project itself (DalProjectMain); AddProMainInfo inserts Id explicitly.
-- State: -1 deleted, 0 not enabled, 1 enabled, 2 copy, 3 come back, 4 temp, 5 default, 6 broken.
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

-- The meters of the project, one MeterConfig.mdb each (DalProjectDB); ModbusSTAdrressID is read
-- with an (int) cast and must hold Int32 values.
CREATE TABLE ProjectDB (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ProjectMainId INTEGER,
    DBName VARCHAR(100),
    DBDiscPath VARCHAR(200),
    DBAbsPath TEXT,
    DBKey VARCHAR(100),
    DBType SMALLINT,
    DBCreateTime VARCHAR(50),
    CreateTime VARCHAR(50),
    ModifyTime VARCHAR(50),
    DBState SMALLINT,
    ModbusSTAdrressID INTEGER
);

-- History read progress per meter (DalReadHis); RecID is ProjectDB.Id.
-- ReadState: 0 new, 1 waiting, 2 reading, 3 done.
CREATE TABLE ReadHis (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    RecID INTEGER,
    StartTime VARCHAR(100),
    EndTime VARCHAR(100),
    ReadState INTEGER,
    ChNumber INTEGER,
    CurrentChl INTEGER,
    [Percent] DOUBLE,
    ReadRealDataState INTEGER,
    ReadCycle INTEGER,
    CustomRevInv INTEGER
);

-- Real-time read interval in seconds (DalReadRealTask); the code reads and updates Id 1.
CREATE TABLE ReadRealTask (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ReadRealVal INTEGER
);

-- Modbus server settings, as DalModbusServerConfig.CreateMeterDBTbl creates them; the code
-- reads and updates Id 1, and CheckTblIsExist needs a row.
CREATE TABLE ModbusServerConfig (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ProjectMainId INTEGER,
    ModbusServerIP VARCHAR(50) NOT NULL,
    ModbusServerPort INTEGER
);

-- Channel groups (DalMeGroupMain, Group.cs).
CREATE TABLE MeGroupMain (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    GroupName VARCHAR(100),
    MeDataMainId INTEGER,
    ShowBeginTime DATETIME,
    ShowEndTime DATETIME,
    SpanTime SMALLINT,
    SpanTimeTypeId INTEGER,
    IntervalMult INTEGER,
    ShowYModel SMALLINT
);

-- Channels of a group (DalMeGroupDtl, Group.cs). The insert and the update write [Decimals] and
-- Group.cs reads it. ChlRangeL/H are sent as Integer and read with Int32.Parse.
CREATE TABLE MeGroupDtl (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    HisChlNum INTEGER,
    RlyChlName VARCHAR(200),
    Tag TEXT,
    Decimals INTEGER,
    AISample INTEGER,
    Unit VARCHAR(200),
    ChlRangeL INTEGER,
    ChlRangeH INTEGER,
    ChlDesc VARCHAR(200),
    ChlUserInfo VARCHAR(200),
    ChlColor TEXT,
    [Check] INTEGER,
    RecPath TEXT,
    [TimeSpan] INTEGER,
    StrDate DATETIME,
    FileName TEXT,
    RecName TEXT,
    FileId INTEGER,
    MeDataCfgId INTEGER,
    GroupMainId INTEGER,
    MeGroupDataId INTEGER
);

-- Records of a group (DalMeGroupDataMain, Group.cs).
CREATE TABLE MeGroupDataMain (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    GroupMainId INTEGER,
    MeDataMainId INTEGER,
    RecordName TEXT,
    SchBeginTime DATETIME,
    SchEndTime DATETIME,
    MeDataCfgMainId INTEGER,
    ProPath TEXT,
    RecName TEXT,
    DBAbsPath TEXT,
    TableName TEXT,
    IntervalTime INTEGER,
    IntervalTimeTypeId INTEGER
);

-- Read schedules (DalProSchInfo; no caller in the UI).
CREATE TABLE ProSchInfo (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    SchName VARCHAR(100),
    ProjectMainId INTEGER,
    SchTimeTypeId SMALLINT,
    BeginTime DATETIME,
    EndTime DATETIME,
    FaceTimeValue SMALLINT,
    FaceTimeTypeId INTEGER,
    SchCodeTypeId SMALLINT,
    SchCode VARCHAR(50),
    CreateTime DATETIME,
    ModifyTime DATETIME,
    SchState SMALLINT
);

-- Comparisons (DalProCompMain; no caller in the UI).
CREATE TABLE ProCompMain (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    CMName VARCHAR(100),
    DaySpan SMALLINT,
    HourSpan SMALLINT,
    MinuteSpan INTEGER,
    CreateTime DATETIME,
    ModifyTime DATETIME,
    CMState SMALLINT
);

-- Comparison lines: only the model ModProCompDtl describes it (its base Dal is missing).
CREATE TABLE ProCompDtl (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ProCompMainId INTEGER,
    ProjectMainId INTEGER,
    MeDataMainId INTEGER,
    ChLNum SMALLINT,
    BeginTime DATETIME,
    InfoState SMALLINT
);

-- Saved query conditions of the group (Querycondition, FrmSaveQueryCondition: the group's ProjectConfig.mdb).
CREATE TABLE QueryCondition (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    SaveName TEXT,
    SaveTime TEXT,
    CurrentProject TEXT,
    CurrentProLocation TEXT,
    CurrentRect TEXT,
    CurrentStartTime TEXT,
    CurrentEndTime TEXT,
    CurrentText TEXT,
    CurrentForms INTEGER
);

-- 1 s: the default FrmGetRealData.GetReadInterVal uses when there is no project database.
INSERT INTO ReadRealTask (Id, ReadRealVal) VALUES (1, 1);

-- Empty IP and port 502: the defaults CreateMeterDBTbl and UpdateDatabase write.
INSERT INTO ModbusServerConfig (Id, ProjectMainId, ModbusServerIP, ModbusServerPort) VALUES (1, 0, '', 502);
