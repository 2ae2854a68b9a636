/*
 * Exercises the SQLite-backed OleDbConnection, OleDbCommand, OleDbDataAdapter and the reflected
 * ADODB classes from the aliased core assembly against a throwaway database file. xUnit builds a
 * new instance for each test, so every test gets its own temp folder. The constructor opens an
 * empty Test.mdb there and seeds table T with ten rows, and Dispose closes the connection and
 * deletes the folder. Exec, Scalar and Command share the one open connection and bind values by
 * position. Fill hands the connection string to the adapter instead, so the string-based path to
 * the file is exercised too.
 */
extern alias core;

using System;
using System.Data;
using System.IO;
using core::System.Data.OleDb;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules of the OleDb/ADODB stand-in (stubs/): the Access SQL it translates for SQLite,
    /// positional binding, Jet-like result types and names, schema tables, and the ADODB recordset,
    /// on a SQLite file made in a temp folder. ObdaVik.Core is referenced with the alias "core",
    /// since its System.Data.OleDb types have the same names as System.Data's.
    /// </summary>
    public class OleDbStandInTests : IDisposable
    {
        /// <summary>
        /// The "N" Guid keeps folder names unique, so parallel or repeated runs never share a
        /// database.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "oledb" + Guid.NewGuid().ToString("N"));
        private readonly string _file;
        private readonly string _conn;
        private readonly OleDbConnection _db;

        public OleDbStandInTests()
        {
            Directory.CreateDirectory(_dir);
            _file = Path.Combine(_dir, "Test.mdb");
            File.WriteAllBytes(_file, new byte[0]); // an empty file is an empty SQLite database
            // Written as the program writes it: backslashes, Jet password and other keys.
            _conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _file.Replace('/', '\\') +
                    ";Jet OLEDB:Database Password=pw;Persist Security Info=true";
            // The test expects Open to accept the Jet-only keys and the backslashed path, and
            // still reach the SQLite file on any OS.
            _db = new OleDbConnection(_conn);
            _db.Open();
            // Each loop step i writes Time '2020-01-01 00:00:0i' with two-digit seconds and Data1
            // i.5. Two-digit seconds make text order match time order, and the top/order-by checks
            // below depend on that.
            Exec("CREATE TABLE [T] ([ID] AUTOINCREMENT,[Time] varchar(50) NOT NULL,[Data1] real)");
            for (int i = 1; i <= 10; i++)
                Exec("insert into T ([Time],[Data1]) values ('2020-01-01 00:00:" + i.ToString("00") + "'," + i + ".5)");
        }

        public void Dispose()
        {
            _db.Close();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Returns the affected-row count reported by the command.
        /// </summary>
        private int Exec(string sql, params object[] values)
        {
            return Command(sql, values).ExecuteNonQuery();
        }

        private object Scalar(string sql, params object[] values)
        {
            return Command(sql, values).ExecuteScalar();
        }

        private OleDbCommand Command(string sql, object[] values)
        {
            var cmd = new OleDbCommand(sql, _db);
            foreach (object v in values) cmd.Parameters.AddWithValue("@x", v);
            return cmd;
        }

        /// <summary>
        /// A fresh DataTable lets the adapter choose the column types, which ResultTypesAreJetTypes
        /// checks.
        /// </summary>
        private DataTable Fill(string sql)
        {
            var table = new DataTable();
            new OleDbDataAdapter(sql, _conn).Fill(table);
            return table;
        }

        [Fact]
        public void TopModAndCDate()
        {
            // The inner query takes seconds 10, 09, 08 descending, and the outer ascending top 1
            // picks 08. The derived table has no alias, and the translation must accept that.
            Assert.Equal("2020-01-01 00:00:08", Scalar("select top 1 [Time] from (select top 3 [Time] from T order by [Time] desc)  order by [Time] asc "));
            Assert.Equal(3, Fill("select top 3 * from T order by ID").Rows.Count);
            // The format yields "select  top 4 * from T  where Data1>2  order by ID desc". Data1>2
            // keeps IDs 2 to 10, and top cuts those nine rows to 4.
            Assert.Equal(4, Fill(string.Format("select {3} {0} from {4} {1} {2}", "*", " where Data1>2", " order by ID desc", " top 4", "T")).Rows.Count);
            // MOD matches IDs 5 and 10, so distinct top 2 returns both rows.
            Assert.Equal(2, Fill("select  distinct top 2 [Time] from T where [ID] MOD 5=0").Rows.Count);
            // Assert.Equal compares boxed objects here, so count(*) must come back as int, not a
            // 64-bit value.
            Assert.Equal(2, Scalar("select count(*) from T where [ID] MOD 5=0"));
            // CDate turns both sides into dates; seconds 05 through 10 pass, giving six rows.
            Assert.Equal(6, Scalar("select count(*) from T where CDate([Time])>=CDate('2020-01-01 00:00:05')"));
            // The unbracketed Time and the lower-case id must resolve just as their bracketed,
            // correctly cased forms do.
            Assert.Equal("2020-01-01 00:00:10", Scalar("select top 1 Time from [T] order by id desc"));
        }

        [Fact]
        public void DdlMsysobjectsAndSchemaTables()
        {
            // The Jet system table is queried with a '?' placeholder; before the CREATE it has no
            // Tbl row.
            Assert.Equal(0, Scalar("select count(*) from msysobjects where name=? ", "Tbl"));
            // Only >= 0 is checked, since the count returned for DDL is not fixed.
            Assert.True(Exec("CREATE TABLE [Tbl] ([ID] AUTOINCREMENT,[Time] varchar(50) NOT NULL)") >= 0);
            Assert.Equal(1, Scalar("select count(*) from msysobjects where name=? ", "Tbl"));
            // Jet's multi-column ADD with a stray ')', and the upgrade's ADD COLUMN with a Jet type.
            Assert.True(Exec("ALTER TABLE [Tbl] ADD [Data1] real ,[Data2] real )") >= 0);
            // Memo and SmallInt are Jet type names that must translate into SQLite column types.
            Exec("alter table [Tbl] add column [Note] Memo");
            Exec("alter table [Tbl] add column [Num] SmallInt");
            Exec("insert into Tbl ([Time]) values ('a')");
            Exec("insert into Tbl ([Time]) values ('b')");
            // AUTOINCREMENT numbers each table from 1, so two inserts leave max(ID) at 2.
            Assert.Equal(2, Scalar("select max(ID) from Tbl"));

            // The fourth restriction entry filters on TABLE_TYPE. The test expects rows ordered by
            // name, so T comes before Tbl.
            DataTable tables = _db.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            Assert.Equal(new[] { "T", "Tbl" }, new[] { tables.Rows[0]["TABLE_NAME"], tables.Rows[1]["TABLE_NAME"] });
            Assert.Equal("TABLE", tables.Rows[0]["TABLE_TYPE"]);
            Assert.Equal(2, tables.Rows.Count); // not sqlite_sequence

            // Only the third restriction, the table name, is set: Tbl then has ID, Time, Data1,
            // Data2, Note and Num, six rows.
            DataTable cols = _db.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new string[] { null, null, "Tbl", null });
            Assert.Equal(6, cols.Rows.Count);
            // The name is spliced into a DataTable filter expression as a quoted literal, which
            // suits these plain column names.
            Func<string, DataRow> col = name => cols.Select("COLUMN_NAME='" + name + "'")[0];
            // The DATA_TYPE codes are fixed numbers. Time and Note share one text code and differ
            // only in CHARACTER_MAXIMUM_LENGTH: 50 from varchar(50), and 0 for Memo.
            Assert.Equal(3, col("ID")["DATA_TYPE"]);
            Assert.Equal(130, col("Time")["DATA_TYPE"]);
            Assert.Equal(50L, col("Time")["CHARACTER_MAXIMUM_LENGTH"]);
            Assert.Equal(4, col("Data2")["DATA_TYPE"]);
            Assert.Equal(130, col("Note")["DATA_TYPE"]);
            Assert.Equal(0L, col("Note")["CHARACTER_MAXIMUM_LENGTH"]);
            Assert.Equal(2, col("Num")["DATA_TYPE"]);
            Assert.Equal("Tbl", col("ID")["TABLE_NAME"]);
        }

        [Fact]
        public void ScopeIdentityAndMaxIdAfterInsert()
        {
            Exec("create table [P] ( Id AUTOINCREMENT )");
            Exec("alter table [P] add column [Name] VarChar(50)");
            // The insert and the SELECT run as one batch, and SCOPE_IDENTITY() must return the new
            // Id as an int: 1, then 2 on the next call.
            Assert.Equal(1, Scalar("insert into P ([Name])values(@Name);select SCOPE_IDENTITY() as InsertId", "a"));
            Assert.Equal(2, Scalar("insert into P ([Name])values(@Name);select SCOPE_IDENTITY() as InsertId", "b"));
            // max(id) in the same batch already sees the third row.
            Assert.Equal(3, Scalar("insert into P ([Name])values(@Name);select max(id) from P", "c"));
            // ExecuteNonQuery on the same batch reports the insert's one affected row.
            Assert.Equal(1, Exec("insert into P ([Name])values(@Name);select SCOPE_IDENTITY() as InsertId", "d"));
        }

        [Fact]
        public void ParametersBindByPosition()
        {
            // Long, Text(50), DateTime and YesNo are Jet names that map to SQLite types.
            Exec("CREATE TABLE P (Id AUTOINCREMENT, A Long, B Text(50), D DateTime, F YesNo)");
            // '?' and names that differ from the SQL: only the order counts; extras are ignored.
            var cmd = new OleDbCommand("insert into P (A, B, D, F) values (?, @Bee, ?, @F)", _db);
            cmd.Parameters.Add(new OleDbParameter("@A", OleDbType.Integer) { Value = 7 });
            // The '@' and '?' here are data, not SQL, so they must pass through binding unchanged.
            cmd.Parameters.Add(new OleDbParameter("@B", OleDbType.VarChar, 50) { Value = "x@y ?" });
            cmd.Parameters.Add(new OleDbParameter("@D", OleDbType.Date) { Value = new DateTime(2021, 2, 3, 4, 5, 6) });
            cmd.Parameters.Add(new OleDbParameter("@F", OleDbType.Boolean) { Value = true });
            // This fifth parameter has no placeholder to fill.
            cmd.Parameters.Add(new OleDbParameter("@Extra", OleDbType.Integer) { Value = 99 });
            Assert.Equal(1, cmd.ExecuteNonQuery());
            // The DateTime is stored so that casting it to text gives the plain 'yyyy-MM-dd
            // HH:mm:ss' form.
            Assert.Equal("2021-02-03 04:05:06", Scalar("select cast(D as text) from P"));
            Assert.Equal(1, Scalar("select cast(F as integer) from P"));
            // '@' and '?' inside the quoted literal must not count as placeholders, leaving @A as
            // the only one, bound to 7.
            Assert.Equal(1, Scalar("select count(*) from P where B = 'x@y ?' and A = @A", 7));
            // A repeated @name takes a new position each time.
            Assert.Equal(1, Scalar("select count(*) from P where A=@v or B=@v", 0, "x@y ?"));

            // The generic Update() order: @Id first, SQL has it last. As on Jet, the values go by
            // position, so Id's value lands in A and no row matches Id = 'new'.
            cmd = new OleDbCommand("update P set [A]=@A, [B]=@B where [Id]=@Id", _db);
            cmd.Parameters.Add(new OleDbParameter("@Id", OleDbType.Integer) { Value = 1 });
            cmd.Parameters.Add(new OleDbParameter("@A", OleDbType.Integer) { Value = 8 });
            cmd.Parameters.Add(new OleDbParameter("@B", OleDbType.VarChar) { Value = "new" });
            Assert.Equal(0, cmd.ExecuteNonQuery());
            // A still holds 7 from the first insert, so the misplaced values changed nothing.
            Assert.Equal(7, Scalar("select A from P where Id=1"));

            cmd.Parameters.Clear();
            // With no parameters left, the three placeholders have nothing to bind, and execution
            // throws instead of running.
            Assert.Throws<InvalidOperationException>(() => cmd.ExecuteNonQuery());
        }

        [Fact]
        public void ResultTypesAreJetTypes()
        {
            Exec("CREATE TABLE V (Id AUTOINCREMENT, L Long, S SmallInt, R Real, F Double, D DateTime, B Bit, T VarChar(20), M Memo)");
            // The values arrive as int, short, float, double, a DateTime with 600 ms, bool and
            // string. M is left out so it stays null.
            Exec("insert into V (L,S,R,F,D,B,T) values (?,?,?,?,?,?,?)", 5, (short)2, 1.25f, 2.5, new DateTime(2020, 1, 2, 3, 4, 5, 600), true, "t");
            using (OleDbDataReader r = new OleDbCommand("select * from V", _db).ExecuteReader())
            {
                Assert.True(r.HasRows);
                Assert.True(r.Read());
                // Lookup by name ignores case, as "id" and "s" show, and the autoincrement value
                // must be an int.
                Assert.IsType<int>(r["id"]);
                Assert.Equal(5, r["L"]);
                // SmallInt must come back as int, because Assert.Equal compares the boxed value
                // with int 2.
                Assert.Equal(2, r["s"]);
                Assert.Equal(1.25f, r["R"]);
                Assert.Equal(2.5, r["F"]);
                // The 600 ms must survive the round trip.
                Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5, 600), r["D"]);
                Assert.Equal(true, r["B"]);
                Assert.Equal("t", r["T"]);
                Assert.Equal(DBNull.Value, r["M"]);
                Assert.False(r.Read());
            }
            Assert.IsType<int>(Scalar("select count(*) from V"));
            Assert.IsType<int>(Scalar("select Max(Id) from V"));
            // With no matching row, ExecuteScalar gives null rather than DBNull.
            Assert.Null(Scalar("select L from V where Id=0"));
            DataTable t = Fill("select * from V");
            // The adapter must give DataTable columns Jet-like types: SmallInt as int and DateTime
            // as DateTime.
            Assert.Equal(typeof(int), t.Columns["S"].DataType);
            Assert.Equal(typeof(DateTime), t.Columns["D"].DataType);
            Assert.Equal("1.25", t.Rows[0]["R"].ToString());
        }

        [Fact]
        public void JoinNamesDuplicateColumnsTableDotColumn()
        {
            Exec("CREATE TABLE A (Id AUTOINCREMENT, BId Long, Name Text(10))");
            Exec("CREATE TABLE B (Id AUTOINCREMENT, CId Long, Name Text(10))");
            Exec("CREATE TABLE C (Id AUTOINCREMENT, Info Text(10))");
            Exec("insert into C (Info) values ('c')");
            Exec("insert into B (CId, Name) values (1, 'b')");
            Exec("insert into A (BId, Name) values (1, 'a')");
            // All three tables have Id, and A and B both have Name, so the reader must tell
            // duplicate column names apart.
            using (OleDbDataReader r = new OleDbCommand("SELECT A.*, B.*, C.* FROM ((A INNER JOIN B ON A.BId = B.Id) INNER JOIN C ON B.CId = C.Id) where A.Id = 1", _db).ExecuteReader())
            {
                Assert.True(r.Read());
                // Duplicate names are reached as Table.Column, without regard to case.
                Assert.Equal("a", r["A.Name"]);
                Assert.Equal("b", r["b.name"]);
                Assert.Equal(1, r["C.Id"]);
                // Info appears once, so its bare name works.
                Assert.Equal("c", r["Info"]);
                // Bare Name fits two columns and must throw rather than pick one.
                Assert.Throws<IndexOutOfRangeException>(() => r["Name"]);
            }
            // The DataTable from Fill prefixes the duplicate Id with its table too.
            Assert.True(Fill("select A.*, B.* from A inner join B on A.BId = B.Id").Columns.Contains("B.Id"));
        }

        [Fact]
        public void MissingFileFailsOnOpen()
        {
            string missing = Path.Combine(_dir, "None.mdb");
            // Open must fail on a missing path instead of creating an empty database there, and
            // the next line checks that no file appeared.
            Assert.Throws<InvalidOperationException>(() => new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + missing).Open());
            Assert.False(File.Exists(missing));
        }

        /// <summary>The ADODB types are reached by reflection: the tree's ADODB interfaces carry
        /// [TypeIdentifier], so another assembly cannot name them (CS1748).</summary>
        [Fact]
        public void AdodbRecordsetAddNewMoveUpdate()
        {
            Exec("CREATE TABLE [Tbl] ([ID] AUTOINCREMENT,[Time] varchar(50) NOT NULL,[Data1] real,[Data2] real)");
            var asm = typeof(OleDbConnection).Assembly;
            // The concrete classes are found by name in the core assembly and built with their
            // parameterless constructors.
            object cn = Activator.CreateInstance(asm.GetType("ADODB.ConnectionClass"));
            object rs = Activator.CreateInstance(asm.GetType("ADODB.RecordsetClass"));
            Assert.True(asm.GetType("ADODB.Recordset").IsInstanceOfType(rs));
            // GetMethod looks up by name alone and throws on overloads, so each method called here
            // must have a single public overload.
            Func<object, string, object[], object> call = (o, name, args) => o.GetType().GetMethod(name).Invoke(o, args);
            Func<string, object> get = name => rs.GetType().GetProperty(name).GetValue(rs);
            // The connection string, empty user and password, and -1 for options.
            call(cn, "Open", new object[] { _conn, "", "", -1 });
            call(rs, "Open", new object[] { "select * from [Tbl]", cn, 1, 3, 1 }); // adOpenKeyset, adLockOptimistic
            // On an empty table the recordset starts with both BOF and EOF true and a RecordCount
            // of 0.
            Assert.True((bool)get("BOF") && (bool)get("EOF"));
            Assert.Equal(0, get("RecordCount"));
            object[] fields = { "Time", "Data1", "Data2" };
            for (int i = 0; i < 3; i++)
                call(rs, "AddNew", new object[] { fields, new object[] { "2020-01-01 00:00:0" + i + ".500", (float)i, null } });
            Assert.Equal(3, get("RecordCount"));
            call(rs, "Move", new object[] { 1, 1 }); // second row, counted from the first
            // The update goes to the current row, whose Time is '...00:00:01.500'.
            call(rs, "Update", new object[] { "Data2", 5.5f });
            // Three steps from the first of three rows pass the last one, so EOF becomes true.
            call(rs, "Move", new object[] { 3, 1 });
            Assert.True((bool)get("EOF"));
            // Updating at EOF throws; reflection wraps the exception in TargetInvocationException.
            var e = Assert.Throws<System.Reflection.TargetInvocationException>(() => call(rs, "Update", new object[] { "Data2", 1f }));
            Assert.IsType<InvalidOperationException>(e.InnerException);
            call(rs, "Close", new object[0]);
            call(cn, "Close", new object[0]);
            // After both Close calls, the table holds the three rows, with the 5.5 update and a
            // null Data2 on row 1.
            Assert.Equal(3, Scalar("select count(*) from Tbl"));
            Assert.Equal(5.5f, Scalar("select Data2 from Tbl where [Time]='2020-01-01 00:00:01.500'"));
            Assert.Equal(DBNull.Value, Scalar("select Data2 from Tbl where ID=1"));
        }
    }
}
