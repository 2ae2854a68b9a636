// Stand-in for Jet/OleDb in this project: Access (Jet) cannot run here, so OleDbConnection opens
// the file named by "Data Source=" as a SQLite database through Mono.Data.Sqlite. Provider, the
// Jet password and the other keys are ignored; a missing file fails on Open (no file is ever
// created); an Excel source is read by JetExcel, Jet's Excel provider's stand-in. GetOleDbSchemaTable
// answers Tables and Columns the way Jet does. OleDbSchemaGuid and OleDbConnectionStringBuilder are
// here too.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Keeps one SQLite connection in _db: Open sets it, either as a SQLite file or through
    /// JetExcel for Excel sources, and Close clears it. State reports Open or Closed only from that
    /// field. Sqlite and GetOleDbSchemaTable throw until Open has run.
    /// </summary>
    public sealed class OleDbConnection : IDisposable
    {
        SqliteConnection _db;

        public OleDbConnection() { ConnectionString = ""; }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get; set; }

        /// <summary>The database file named by the connection string, with '\' mapped to '/'
        /// on non-Windows systems.</summary>
        public string DataSource
        {
            get
            {
                var b = new DbConnectionStringBuilder();
                b.ConnectionString = ConnectionString ?? "";
                object v;
                string path = b.TryGetValue("Data Source", out v) ? Convert.ToString(v).Trim() : "";
                // Unlike OleDbConnection, which returns Data Source as written, this stub changes
                // backslashes to slashes where the path separator is '/'.
                return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
            }
        }

        public ConnectionState State { get { return _db == null ? ConnectionState.Closed : ConnectionState.Open; } }

        internal SqliteConnection Sqlite
        {
            get
            {
                if (_db == null) throw new InvalidOperationException("The connection is not open.");
                return _db;
            }
        }

        public void Open()
        {
            if (_db != null) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            string path = DataSource;
            string ext = Path.GetExtension(path).ToLowerInvariant();
            string file = FindFile(path);
            // A missing file raises InvalidOperationException in this stub, while the Jet provider
            // reports it as an OleDbException.
            if (file == null) throw new InvalidOperationException("Could not find file '" + path + "'.");
            if (ext == ".xls" || ext == ".xlsx" || (ConnectionString ?? "").IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                _db = JetExcel.Open(file);
                return;
            }
            var db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, FailIfMissing = true }.ToString());
            db.Open();
            _db = db;
        }

        /// <summary>The file as named, or else the one whose path matches it ignoring case, as on
        /// Windows; null when there is none.</summary>
        static string FindFile(string path)
        {
            if (path.Length == 0 || File.Exists(path)) return path.Length == 0 ? null : path;
            string dir = Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(dir) || dir == path) return null;
            string found = Directory.Exists(dir) ? dir : FindDir(dir);
            if (found == null) return null;
            foreach (string f in Directory.GetFiles(found))
                if (string.Equals(Path.GetFileName(f), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        static string FindDir(string dir)
        {
            string parent = Path.GetDirectoryName(dir);
            if (string.IsNullOrEmpty(parent) || parent == dir) return null;
            string found = Directory.Exists(parent) ? parent : FindDir(parent);
            if (found == null) return null;
            foreach (string d in Directory.GetDirectories(found))
                if (string.Equals(Path.GetFileName(d), Path.GetFileName(dir), StringComparison.OrdinalIgnoreCase)) return d;
            return null;
        }

        public void Close()
        {
            if (_db == null) return;
            _db.Dispose();
            _db = null;
        }

        public void Dispose() { Close(); }

        /// <summary>Tables: TABLE_NAME and TABLE_TYPE ("TABLE"/"VIEW") of the user tables.
        /// Columns: TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, DATA_TYPE (OLE DB type code) and
        /// CHARACTER_MAXIMUM_LENGTH. Restrictions are {catalog, schema, table, type}.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            string tableFilter = restrictions != null && restrictions.Length > 2 ? restrictions[2] as string : null;
            string typeFilter = restrictions != null && restrictions.Length > 3 ? restrictions[3] as string : null;
            var tables = new DataTable("Tables");
            foreach (string c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) tables.Columns.Add(c, typeof(string));
            using (var cmd = new SqliteCommand("select name, type from sqlite_master where type in ('table','view') and name not like 'sqlite%' order by name", Sqlite))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    string name = r.GetString(0), type = r.GetString(1) == "view" ? "VIEW" : "TABLE";
                    if ((tableFilter == null || string.Equals(tableFilter, name, StringComparison.OrdinalIgnoreCase)) &&
                        (typeFilter == null || typeFilter == type))
                        tables.Rows.Add(null, null, name, type);
                }
            if (schema == OleDbSchemaGuid.Tables) return tables;
            // The provider also serves other schemas, such as Indexes, and returns more columns in
            // each schema table. This stub throws NotSupportedException for any schema but Tables
            // and Columns.
            if (schema != OleDbSchemaGuid.Columns) throw new NotSupportedException("Only the Tables and Columns schemas are provided.");

            var cols = new DataTable("Columns");
            cols.Columns.Add("TABLE_CATALOG", typeof(string));
            cols.Columns.Add("TABLE_SCHEMA", typeof(string));
            cols.Columns.Add("TABLE_NAME", typeof(string));
            cols.Columns.Add("COLUMN_NAME", typeof(string));
            cols.Columns.Add("ORDINAL_POSITION", typeof(long));
            cols.Columns.Add("IS_NULLABLE", typeof(bool));
            cols.Columns.Add("DATA_TYPE", typeof(int));
            cols.Columns.Add("CHARACTER_MAXIMUM_LENGTH", typeof(long));
            foreach (DataRow t in tables.Rows)
            {
                string table = (string)t["TABLE_NAME"];
                using (var cmd = new SqliteCommand("pragma table_info([" + table + "])", Sqlite))
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        long length;
                        int code = JetSql.OleDbTypeCode(Convert.ToString(r["type"]), out length);
                        bool notNull = Convert.ToInt64(r["notnull"]) != 0 || Convert.ToInt64(r["pk"]) != 0;
                        cols.Rows.Add(null, null, table, Convert.ToString(r["name"]), Convert.ToInt64(r["cid"]) + 1, !notNull, code,
                            code == 130 ? (object)length : DBNull.Value);
                    }
            }
            return cols;
        }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }

    /// <summary>Used only to build Excel (.xls) connection strings.</summary>
    public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string Provider
        {
            get { object v; return TryGetValue("Provider", out v) ? Convert.ToString(v) : ""; }
            set { this["Provider"] = value; }
        }

        public string DataSource
        {
            get { object v; return TryGetValue("Data Source", out v) ? Convert.ToString(v) : ""; }
            set { this["Data Source"] = value; }
        }
    }
}
