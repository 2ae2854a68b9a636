-- MeterDB template: schema of the template database that the build turns into
-- <app>/AccessDB/MeterDB.mdb (a SQLite file read through the OleDb stand-in).
-- The program copies it for every history or real-time data file (MeterDBnnnn.mdb,
-- RTMeterDBnnnn.mdb), inserts one DBKey row and then creates the data table itself.
-- Declared types map to Jet types: INTEGER = Long, SMALLINT = Integer, VARCHAR(n) = Text(n),
-- TEXT = Memo, DATETIME = Date/Time, DOUBLE = Double, REAL = Single, BIT = Yes/No.

CREATE TABLE DBKey (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    KeyCode VARCHAR(100),
    CreateTime DATETIME
);
