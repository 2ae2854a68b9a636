// Stand-in for Jet/OleDb in this project: Access (Jet) cannot run here, so OleDbDataReader reads
// the rows of a Mono.Data.Sqlite reader at once (an open reader then holds no lock on the file)
// and types the values as Jet does: integer columns and aggregates give Int32, REAL gives Single,
// DOUBLE gives Double, DATETIME gives DateTime, BIT gives Boolean, text gives string and NULL gives
// DBNull.Value. Column names that occur twice in a join are named Table.Column, as Jet names them;
// lookup by name ignores case. OleDbDataAdapter fills DataSets and DataTables through this reader.
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        readonly OleDbConnection _closeConnection;
        readonly string[] _names;
        readonly Type[] _types;
        readonly List<object[]> _rows = new List<object[]>();
        readonly Dictionary<string, int> _ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        int _current = -1;
        bool _closed;

        /// <summary>Reads all rows at once and finishes the SQLite statement, so an open reader
        /// holds no lock on the file (Jet readers do not block writers on other connections).</summary>
        internal OleDbDataReader(SqliteCommand cmd, SqliteDataReader r, OleDbConnection closeConnection)
        {
            _closeConnection = closeConnection;
            using (cmd)
            using (r)
            {
                _names = new string[r.FieldCount];
                _types = new Type[r.FieldCount];
                var seen = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < _names.Length; i++)
                {
                    _names[i] = r.GetName(i);
                    seen[_names[i]] = seen.ContainsKey(_names[i]) ? seen[_names[i]] + 1 : 1;
                    _types[i] = JetType(r.GetFieldType(i));
                }
                DataTable schema = null;
                for (int i = 0; i < _names.Length; i++)
                {
                    if (seen[_names[i]] > 1)
                    {
                        if (schema == null) schema = r.GetSchemaTable();
                        string table = Convert.ToString(schema.Rows[i]["BaseTableName"]);
                        if (table.Length > 0) _names[i] = table + "." + _names[i];
                    }
                    if (!_ordinals.ContainsKey(_names[i])) _ordinals.Add(_names[i], i);
                }
                while (r.Read())
                {
                    var row = new object[_names.Length];
                    for (int i = 0; i < row.Length; i++) row[i] = Value(r, i);
                    _rows.Add(row);
                }
            }
        }

        public int FieldCount { get { return _names.Length; } }
        public bool HasRows { get { return _rows.Count > 0; } }
        public bool IsClosed { get { return _closed; } }
        public object this[int ordinal] { get { return GetValue(ordinal); } }
        public object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public bool Read()
        {
            if (_closed) throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
            if (_current < _rows.Count) _current++;
            return _current < _rows.Count;
        }

        public string GetName(int ordinal) { return _names[ordinal]; }

        public int GetOrdinal(string name)
        {
            int i;
            if (_ordinals.TryGetValue(name, out i)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public object GetValue(int ordinal)
        {
            if (_closed || _current < 0 || _current >= _rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
            return _rows[_current][ordinal];
        }

        internal Type GetFieldType(int ordinal) { return _types[ordinal]; }

        static object Value(SqliteDataReader r, int ordinal)
        {
            object v;
            try
            {
                v = r.GetValue(ordinal);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException)
            {
                // Text in a DATETIME column that Mono.Data.Sqlite does not parse.
                try
                {
                    string s = r.GetString(ordinal);
                    DateTime d;
                    v = DateTime.TryParse(s, out d) || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? (object)d : s;
                }
                catch (InvalidCastException)
                {
                    v = DBNull.Value;
                }
            }
            // As Jet types them: integers as Int32, decimals as Double.
            if (v == null) return DBNull.Value;
            if (v is long)
            {
                long l = (long)v;
                return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : v;
            }
            if (v is short || v is byte || v is sbyte || v is ushort) return Convert.ToInt32(v);
            if (v is decimal) return (double)(decimal)v;
            return v;
        }

        static Type JetType(Type t)
        {
            if (t == typeof(long) || t == typeof(short) || t == typeof(byte)) return typeof(int);
            return t == typeof(decimal) ? typeof(double) : t;
        }

        public void Close()
        {
            if (_closed) return;
            _closed = true;
            if (_closeConnection != null) _closeConnection.Close();
        }

        public void Dispose() { Close(); }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        readonly OleDbConnection _ownConnection;

        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
            : this(new OleDbCommand(selectCommandText, selectConnection)) { }
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new OleDbConnection(selectConnectionString))
        {
            _ownConnection = SelectCommand.Connection;
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>Fills the table named "Table" of the DataSet, as DbDataAdapter does.</summary>
        public int Fill(DataSet dataSet)
        {
            return Fill(dataSet.Tables.Contains("Table") ? dataSet.Tables["Table"] : dataSet.Tables.Add("Table"));
        }

        /// <summary>Runs the command (DDL too) and adds its rows; opens and closes the connection
        /// if it was closed.</summary>
        public int Fill(DataTable dataTable)
        {
            OleDbConnection conn = SelectCommand.Connection;
            bool open = conn.State == ConnectionState.Closed;
            if (open) conn.Open();
            try
            {
                using (OleDbDataReader r = SelectCommand.ExecuteReader())
                {
                    if (r.FieldCount == 0) return 0;
                    var rows = new List<object[]>();
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = r.GetValue(i);
                        rows.Add(row);
                    }
                    var cols = new DataColumn[r.FieldCount];
                    var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < cols.Length; i++)
                    {
                        string name = r.GetName(i);
                        for (int k = 1; !used.Add(name); k++) name = r.GetName(i) + k;
                        cols[i] = dataTable.Columns.Contains(name) ? dataTable.Columns[name] : dataTable.Columns.Add(name, ColumnType(r, rows, i));
                    }
                    dataTable.BeginLoadData();
                    foreach (object[] values in rows)
                    {
                        DataRow row = dataTable.NewRow();
                        for (int i = 0; i < cols.Length; i++) row[cols[i]] = values[i];
                        dataTable.Rows.Add(row);
                    }
                    dataTable.EndLoadData();
                    return rows.Count;
                }
            }
            finally
            {
                if (open) conn.Close();
            }
        }

        /// <summary>The type all non-null values share, else object; the declared type when the
        /// column has no values.</summary>
        static Type ColumnType(OleDbDataReader r, List<object[]> rows, int i)
        {
            Type t = null;
            foreach (object[] row in rows)
            {
                if (row[i] == DBNull.Value) continue;
                if (t == null) t = row[i].GetType();
                else if (t != row[i].GetType()) return typeof(object);
            }
            return t ?? r.GetFieldType(i);
        }

        public void Dispose()
        {
            if (_ownConnection != null) _ownConnection.Close();
        }
    }
}
