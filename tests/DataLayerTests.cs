/*
 * Runs the data layer against fresh copies of the template .mdb databases. Each test instance gets
 * its own temp folder, created in the constructor and deleted in Dispose. Copy puts a template
 * there and returns a backslash path, which becomes a connection string through ACCESS_DB_DEFCONN
 * or GetSqlConn. The Bll singletons are then called in the order the program's forms call them,
 * and the results are read back through the same Bll classes. ADODB recordsets, whose types this
 * assembly can't name, are created and driven by reflection through OpenRecordset and Call.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Assistant;
using BasicFile.HISFile;
using Bll.MeterCfg;
using Bll.ProjectCfg;
using Model.DB;
using Model.DB.MeterCfg;
using Model.DB.ProjectCfg;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The data layer as the program calls it (Bll classes, connection strings made with
    /// HIS_DB.ACCESS_DB_DEFCONN/GetSqlConn and backslash paths), on copies of the template
    /// databases in a temp folder (build/test.sh puts fresh ones in the runner's folder).
    /// </summary>
    public class DataLayerTests : IDisposable
    {
        /// <summary>
        /// Resolved once from the application's startup folder and shared by every test; tests only
        /// copy from it, so the templates themselves stay unchanged.
        /// </summary>
        private static readonly string Templates = Path.Combine(System.Windows.Forms.Application.StartupPath, "Templates");
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets a new GUID folder; the "N"
        /// format gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "dlt" + Guid.NewGuid().ToString("N"));

        public DataLayerTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The true flag removes the copied databases and any sub-folders made by Copy, such as
            // P0, P1, Pro and New.
            Directory.Delete(_dir, true);
        }

        /// <summary>Copies template <paramref name="name"/>.mdb to folder\file and returns the path
        /// written as the program writes it (folder + "\file").</summary>
        private string Copy(string name, string folder, string file = null)
        {
            // File.Copy does not create missing directories, so the target folder is made first.
            Directory.CreateDirectory(folder);
            // File.Copy without the overwrite flag throws if the file is already there, so a
            // template can be copied into a given folder only once per test.
            File.Copy(Path.Combine(Templates, name + ".mdb"), Path.Combine(folder, file ?? name + ".mdb"));
            // Joined with a literal backslash rather than Path.Combine, so the string has the form
            // the program builds whatever the platform separator is; Copy("HisConfig", _dir) gives
            // _dir + "\HisConfig.mdb".
            return folder + "\\" + (file ?? name + ".mdb");
        }

        private static ModProjectMain Project(string name, string path)
        {
            // Both time fields get the same text in the "yyyy-MM-dd HH:mm:ss" form used for every
            // date column these tests write.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // ShmKey is "K" + name, so project P1 has key "KP1", which is the key GetProId is
            // later queried with.
            return new ModProjectMain { ProName = name, ShmPath = path, ShmKey = "K" + name, CreateTime = now, ModifyTime = now, State = STATE.ENABLE };
        }

        [Fact]
        public void ProjectAddedToHisConfigIsListedAndCopiedToItsProjectConfig()
        {
            // As FrmNewProject: AddNoReturn into HisConfig, the Id read back as GetMaxId, then
            // AddProMainInfo with that Id into the project's own ProjectConfig.
            string his = HIS_DB.GetSqlConn(Copy("HisConfig", _dir));
            // Every Bll class is reached through Instance(), and the same object serves every
            // connection string passed to it.
            var bll = BllProjectMain.Instance();
            // Both Ids are kept so the test can check they differ and use them for the lookup and
            // the delete further down.
            int[] ids = new int[2];
            for (int i = 0; i < 2; i++)
            {
                // Written with a backslash and stored as ShmPath; GetProId is later given this
                // same string, so the lookup matches only if the stored text is returned
                // unchanged.
                string path = _dir + "\\P" + i;
                // Each project has its own ProjectConfig copy in folder P0 or P1, separate from
                // the shared HisConfig.
                string proConn = HIS_DB.ACCESS_DB_DEFCONN + Copy("ProjectConfig", Path.Combine(_dir, "P" + i));
                ModProjectMain pro = Project("P" + i, path);
                Assert.True(bll.AddNoReturn(his, pro));
                // AddNoReturn gives no Id, so the new row's Id is read as the highest Id right
                // after the insert; it is set on pro before AddProMainInfo so the project's own
                // database stores the same Id.
                pro.Id = ids[i] = bll.GetMaxId(his);
                bll.AddProMainInfo(proConn, pro);
                var own = new ModProjectMain();
                // GetTop1Model fills own through the ref parameter and returns whether a row was
                // found.
                Assert.True(bll.GetTop1Model(proConn, ref own));
                Assert.Equal(new object[] { ids[i], "P" + i, path }, new object[] { own.Id, own.ProName, own.ShmPath });
            }
            Assert.NotEqual(ids[0], ids[1]);
            Assert.Equal(ids[1], bll.GetProId(his, "KP1", _dir + "\\P1"));
            Assert.Equal(new[] { "P0", "P1" }, bll.getListByStateBigThanNotEnable(his).Select(p => p.ProName));
            // With 1 as the second argument and "Id" as the order, exactly one row comes back, and
            // it is P0, the lower Id.
            Assert.Equal("P0", Assert.Single(bll.GetSelectList(his, 1, "", "", "Id").Rows.Cast<DataRow>())["ProName"]);

            // A deleted project (State -1) leaves the list; the other one stays.
            Assert.True(bll.UpdateStateById(his, ids[0], STATE.DELETE));
            // STATE.DELETE moves P0 out of the listing, which only returns projects in an enabled
            // or higher state; P1 is unaffected.
            Assert.Equal(new[] { ids[1] }, bll.getListByStateBigThanNotEnable(his).Select(p => p.Id));
        }

        [Fact]
        public void SerialPortAddedAsAtStartGivesItsNewRowsId()
        {
            // As MainForm.InitComputerDef: a port not yet listed gets the next TypeId and is added.
            string his = HIS_DB.GetSqlConn(Copy("HisConfig", _dir));
            // A Linux-style port name, as it appears when the program runs under Mono.
            var bll = Bll.HisCfg.BllCommPortNoType.Instance();
            var port = new Model.DB.HisCfg.ModCommPortNoType { LanguageId = 0, CommPortNoName = "/dev/ttyS9" };
            // One above the current highest TypeId, so the new port cannot collide with a listed
            // one.
            port.TypeId = bll.GetMaxComTypeId(his) + 1;
            // Add returns the new row's Id, which is then used in an "Id=" filter; 0 as the count
            // argument returns every matching row.
            int id = bll.Add(his, port);
            Assert.Equal(port.TypeId, Convert.ToInt32(bll.GetSelectList(his, 0, "", "Id=" + id, "").Rows[0]["TypeId"]));
        }

        [Fact]
        public void GroupHeaderAddedThenUpdatedHoldsTheModelsValues()
        {
            string conn = HIS_DB.ACCESS_DB_DEFCONN + Copy("ProjectConfig", _dir);
            var bll = BllMeGroupMain.Instance();
            // AddNoReturn returns no Id, so it is read through GetMaxID on the next line.
            Assert.True(bll.AddNoReturn(conn, new ModMeGroupMain { GroupName = "G1", SpanTime = 60, IntervalMult = 2, ShowYModel = 1 }));
            int id = bll.GetMaxID(conn);
            // Every field differs from the added model, so a stale value in any column would fail
            // the check below.
            Assert.True(bll.Update(conn, new ModMeGroupMain { Id = id, GroupName = "G1b", SpanTime = 30, IntervalMult = 4, ShowYModel = 0 }));
            // Assert.Single also shows that Update changed the existing row rather than adding a
            // second one.
            DataRow row = Assert.Single(bll.GetSelectList(conn, 0, "", "", "").Rows.Cast<DataRow>());
            // The numeric columns go through Convert.ToInt32, because the boxed type read back
            // need not be int and object equality compares types as well as values.
            Assert.Equal(new object[] { "G1b", 30, 4, 0 }, new[] { row["GroupName"], Convert.ToInt32(row["SpanTime"]), Convert.ToInt32(row["IntervalMult"]), Convert.ToInt32(row["ShowYModel"]) });
        }

        [Fact]
        public void MetersAddedToProjectDBAreFoundByNameAndRenamedById()
        {
            // As FrmList/FrmAddInstrument: a free Modbus address, then Add; GetRecName checks names.
            string proPath = Copy("ProjectConfig", _dir);
            // The bare path is kept as well as the connection string built from it.
            string conn = HIS_DB.ACCESS_DB_DEFCONN + proPath;
            var bll = BllProjectDB.Instance();
            foreach (string name in new[] { "M1", "M2" })
            {
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // ProjectMainId 7 is the value the GetSelectList filter below selects on.
                var db = new ModProjectDB { ProjectMainId = 7, DBName = name, DBKey = "K" + name, CreateTime = now, DBCreateTime = now, ModifyTime = now };
                // DBDiscPath is relative to the project folder ("\M1" + METER_CONFIG_PATH);
                // DBAbsPath is the temp folder plus that same text.
                db.DBDiscPath = "\\" + name + HIS_DB.METER_CONFIG_PATH;
                db.DBAbsPath = _dir + db.DBDiscPath;
                // Read before each Add; the expected addresses 1 then 2 show it returns the next
                // free address given the rows already stored.
                db.ModbusSTAddressID = bll.GetAnPerfectAddressID(conn);
                bll.Add(conn, db);
            }
            Assert.True(bll.GetRecName(conn, "M2"));
            Assert.False(bll.GetRecName(conn, "M3"));
            DataTable rows = bll.GetSelectList(conn, 0, "", "ProjectMainId=7", "Id");
            Assert.Equal(new[] { "M1", "M2" }, rows.Rows.Cast<DataRow>().Select(r => r["DBName"].ToString()));
            // The column is spelled ModbusSTAdrressID in the table, unlike the model's
            // ModbusSTAddressID property, and is read under that spelling.
            Assert.Equal(new[] { 1, 2 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ModbusSTAdrressID"])));

            // updateProDBDBName binds the Id last, for the WHERE: only the second row changes.
            int id2 = Convert.ToInt32(rows.Rows[1]["Id"]);
            // Arguments are the new name, new relative path, absolute path and Id; the check below
            // shows only the row with id2 changed.
            Assert.True(bll.updateProDBDBName(conn, "M2b", "\\M2b" + HIS_DB.METER_CONFIG_PATH, "abs", id2));
            rows = bll.GetSelectList(conn, 0, "", "ProjectMainId=7", "Id");
            Assert.Equal(new[] { "M1", "M2b" }, rows.Rows.Cast<DataRow>().Select(r => r["DBName"].ToString()));
            // Row M1 keeps its original path, which shows the update did not reach other rows.
            Assert.Equal("\\M1" + HIS_DB.METER_CONFIG_PATH, rows.Rows[0]["DBDiscPath"]);
        }

        private static ModMeterInfo Meter(string name, short address)
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The IP address ends in the meter's address, so rows written from different addresses
            // can be told apart; RecAddress is a short.
            return new ModMeterInfo { MeterName = name, RecInfoId = 3, RecAddress = address, CommPortNoId = 1, BaudRateId = 4, DataBitsId = 8, StopBitId = 1,
                IPAddress = "192.168.0." + address, RBusPort = "502", ModbusPort = 502, DelayTime = 5, CommTypeId = 0, CreateTime = now, ModifyTime = now, MeterState = 1, ChNumber = 8 };
        }

        [Fact]
        public void MeterInfoWrittenThenUpdatedOnlyInItsOwnRow()
        {
            // As FrmRectInfo: Add, then Update of the edited model (the WHERE is on MeterName,
            // bound again as the last parameter).
            string conn = HIS_DB.ACCESS_DB_DEFCONN + Copy("MeterConfig", _dir);
            var bll = BllMeterInfo.Instance();
            // Both add methods are used, so each write path gets checked.
            bll.Add(conn, Meter("R1", 1));
            Assert.True(bll.AddNoReturn(conn, Meter("R2", 2)));
            ModMeterInfo r1 = bll.GetModel(conn, "R1");
            // The (short) cast is needed because a boxed int 1 is not Equal to the boxed short
            // RecAddress.
            Assert.Equal(new object[] { (short)1, "192.168.0.1", 8 }, new object[] { r1.RecAddress, r1.IPAddress, r1.ChNumber });

            // The edited model carries no Id; Update finds the row by MeterName "R1".
            ModMeterInfo edit = Meter("R1", 9);
            edit.CommTypeId = 1;
            edit.ModbusPort = 1502;
            Assert.True(bll.Update(conn, edit));
            ModMeterInfo after = bll.GetModel(conn, "R1");
            Assert.Equal(new object[] { r1.Id, (short)9, "192.168.0.9", 1502, 1 },
                         new object[] { after.Id, after.RecAddress, after.IPAddress, after.ModbusPort, after.CommTypeId });
            ModMeterInfo r2 = bll.GetModel(conn, "R2");
            Assert.Equal(new object[] { (short)2, "192.168.0.2", 502, 0 }, new object[] { r2.RecAddress, r2.IPAddress, r2.ModbusPort, r2.CommTypeId });
            // R1 and R2 were added in that order, so the highest Id is R1's plus one; this also
            // shows Update added no row.
            Assert.Equal(r1.Id + 1, bll.GetMaxID(conn));
        }

        [Fact]
        public void DataTableCreatedAndFilledThroughAdodbIsReadBack()
        {
            // As FrmDropFiles: CreateMeterDBTbl, an ADODB Recordset on the table, and one
            // InsertHISDataADO per sample. Outside the import forms no program method makes the
            // Recordset, so it is made and opened by reflection.
            string conn = HIS_DB.GetSqlConn(Copy("MeterDB", _dir, HIS_DB.METER_DB_CODE + "0001.mdb"));
            // The table name is TABLE_HEAD_CODE followed by the time in yyyyMMddHHmmss form.
            string tbl = HIS_DB.TABLE_HEAD_CODE + "20240305060708";
            var bll = BllPubOperate.Instance();
            Assert.False(bll.CheckTblIsExist(conn, tbl));
            // The channel count 2 gives the table the columns Data1 and Data2 next to Time.
            Assert.True(bll.CreateMeterDBTbl(conn, 2, tbl));
            Assert.True(bll.CheckTblIsExist(conn, tbl));

            // Samples are 2 s apart: 06:07:08, 06:07:10 and 06:07:12.
            DateTime t0 = new DateTime(2024, 3, 5, 6, 7, 8);
            var data = new BlockData { ChlData = new ChlData[2] };
            // Channel 1 values are 12.345, 13.345 and 14.345.
            data.ChlData[0].HisData = Enumerable.Range(0, 3).Select(j => new HISData { Time = t0.AddSeconds(2 * j), Value = 12.345f + j }).ToArray();
            // Channel 2 values are 123456, 246912 and 370368.
            data.ChlData[1].HisData = Enumerable.Range(0, 3).Select(j => new HISData { Time = t0.AddSeconds(2 * j), Value = 123456f * (j + 1) }).ToArray();
            // Id starts at 0, and the assertion on save.Id expects 3 after three inserts.
            // ArrayDecimals holds one entry per channel: 1 decimal for channel 1 and scientific
            // for channel 2.
            var save = new DataSave { Id = 0, ChanCount = 2, Values = new float[2], ArrayDecimals = new uint[] { 1, (uint)DECIMAL_DIGITS.SCIENTIFIC } };
            // Field names are given in column order (time, Data1, Data2) and are used together
            // with the sample index j.
            object[] fields = { FIELD_CODE.TIME_TEMP, FIELD_CODE.DB + "1", FIELD_CODE.DB + "2" };

            object rs = OpenRecordset(conn, tbl);
            // Looked up by name and called through Invoke, because its parameters include the
            // ADODB recordset, which cannot be typed here.
            var insert = typeof(BllPubOperate).GetMethod("InsertHISDataADO");
            for (uint j = 0; j < 3; j++)
                insert.Invoke(bll, new object[] { rs, fields, data, j, save });
            // The recordset is closed before GetAllTbl reads the same table through its own
            // connection.
            Call(rs, "Close");

            DataTable rows = bll.GetAllTbl(conn, tbl);
            Assert.Equal(3, save.Id);
            Assert.Equal(new[] { "2024-03-05 06:07:08.000", "2024-03-05 06:07:10.000", "2024-03-05 06:07:12.000" },
                         rows.Rows.Cast<DataRow>().Select(r => r["Time"].ToString()));
            // Channel 1 rounded to its 1 decimal, channel 2 (scientific) to 3 significant digits.
            Assert.Equal(new[] { 12.3, 13.3, 14.3 }, rows.Rows.Cast<DataRow>().Select(r => Math.Round(Convert.ToDouble(r["Data1"]), 4)));
            // Three significant digits turn 123456 into 123000, 246912 into 247000 and 370368 into
            // 370000. The Data1 check above rounds to 4 places only to drop float-to-double noise,
            // leaving 12.3, 13.3 and 14.3.
            Assert.Equal(new[] { 123000.0, 247000.0, 370000.0 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Data2"])));
        }

        /// <summary>new ADODB.Recordset() opened on the table as OpenADODB does (ADODB types
        /// cannot be named from this assembly).</summary>
        private static object OpenRecordset(string conn, string table)
        {
            // The class is found among the Bll assembly's types, and the true flag makes GetType
            // throw if it is absent; Activator creates the interop object.
            object rs = Activator.CreateInstance(typeof(BllPubOperate).Assembly.GetType("ADODB.RecordsetClass", true));
            // PassWord.Constr is appended to the connection string as the program does;
            // Type.Missing leaves those optional COM parameters at their defaults.
            Call(rs, "Open", "select * from " + table, conn + PassWord.Constr, Type.Missing, Type.Missing, 1);
            return rs;
        }

        private static object Call(object o, string method, params object[] args)
        {
            // Finds a public method by name alone; an object[] passed as a single argument is one
            // parameter, which is how AddNew gets its field and value arrays.
            return o.GetType().GetMethod(method).Invoke(o, args);
        }

        [Fact]
        public void UpgradeAddsColumnMissingFromAMeterDatabase()
        {
            // A project with one meter (ProjectDB row \M1\MeterConfig.mdb) whose data table has
            // one channel less than in the newer templates; UpdateSqlSever(project, templates)
            // as FirstForm calls it adds the column and keeps the row.
            string proDir = Path.Combine(_dir, "Pro"), newDir = Path.Combine(_dir, "New", "AccessDB");
            // The project is laid out as Pro\ProjectConfig.mdb with the meter in
            // Pro\M1\MeterConfig.mdb, and the newer templates are in New\AccessDB.
            string proConn = HIS_DB.ACCESS_DB_DEFCONN + Copy("ProjectConfig", proDir);
            string meterConn = HIS_DB.ACCESS_DB_DEFCONN + Copy("MeterConfig", Path.Combine(proDir, "M1"));
            string newConn = HIS_DB.ACCESS_DB_DEFCONN + Copy("MeterConfig", newDir);
            // The other newer templates sit next to the newer MeterConfig in the same folder.
            foreach (string t in new[] { "ProjectConfig", "MeterDB" }) Copy(t, newDir);
            // This ProjectDB row names the meter's relative path, which leads the upgrade to
            // Pro\M1\MeterConfig.mdb.
            BllProjectDB.Instance().Add(proConn, new ModProjectDB { ProjectMainId = 1, DBName = "M1", DBDiscPath = "\\M1" + HIS_DB.METER_CONFIG_PATH, ModbusSTAddressID = 1 });
            var pub = BllPubOperate.Instance();
            // The project's table gets one channel while the template's table gets two, so the
            // upgrade has to add Data2.
            Assert.True(pub.CreateMeterDBTbl(meterConn, 1, "Tbl1"));
            Assert.True(pub.CreateMeterDBTbl(newConn, 2, "Tbl1"));
            object rs = OpenRecordset(meterConn, "Tbl1");
            // AddNew takes the field names and the values as two parallel arrays and adds a single
            // row.
            Call(rs, "AddNew", new object[] { "Time", "Data1" }, new object[] { "2024-01-01 00:00:00", 1.5f });
            Call(rs, "Close");

            // Both paths are passed in backslash form, the template path built from DB_TP_PATH.
            new UpdateDatabase.Updatebase().UpdateSqlSever(_dir + "\\Pro", _dir + "\\New" + HIS_DB.DB_TP_PATH);

            DataTable rows = pub.GetAllTbl(meterConn, "Tbl1");
            Assert.Contains("Data2", rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // The one row written before the upgrade is still there with its Data1 value.
            Assert.Equal(1.5, Convert.ToDouble(Assert.Single(rows.Rows.Cast<DataRow>())["Data1"]));
        }
    }
}
