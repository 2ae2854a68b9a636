// Stand-in for Jet/OleDb in this project: Access (Jet) cannot run here, so OleDbCommand runs its
// text on SQLite through Mono.Data.Sqlite after JetSql has translated the Access SQL. Parameters
// bind by position as in Jet: the n-th ? or @name placeholder takes the n-th parameter, extra
// parameters are ignored. DateTime values are stored as text yyyy-MM-dd HH:mm:ss[.fff], bool as
// 1/0. OleDbParameter, OleDbParameterCollection and OleDbType are here too.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        public OleDbCommand() : this(null, null) { }
        public OleDbCommand(string cmdText) : this(cmdText, null) { }
        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            List<SqliteCommand> cmds = Prepare();
            SqliteTransaction tx = cmds.Count > 1 ? Connection.Sqlite.BeginTransaction() : null;
            try
            {
                int first = 0;
                for (int i = 0; i < cmds.Count; i++)
                {
                    cmds[i].Transaction = tx;
                    int n = cmds[i].ExecuteNonQuery();
                    if (i == 0) first = Math.Max(0, n);
                }
                if (tx != null) tx.Commit();
                return first;
            }
            finally
            {
                if (tx != null) tx.Dispose();
                foreach (SqliteCommand c in cmds) c.Dispose();
            }
        }

        /// <summary>First column of the first row (null when there is none) of the last
        /// statement, typed as the reader types it.</summary>
        public object ExecuteScalar()
        {
            using (OleDbDataReader r = ExecuteReader())
                return r.FieldCount > 0 && r.Read() ? r.GetValue(0) : null;
        }

        public OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

        /// <summary>Statements before the last one (as in "insert ...;select SCOPE_IDENTITY()")
        /// are run first; the reader reads the last one.</summary>
        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            List<SqliteCommand> cmds = Prepare();
            try
            {
                for (int i = 0; i < cmds.Count - 1; i++) cmds[i].ExecuteNonQuery();
            }
            finally
            {
                for (int i = 0; i < cmds.Count - 1; i++) cmds[i].Dispose();
            }
            SqliteCommand last = cmds[cmds.Count - 1];
            try
            {
                return new OleDbDataReader(last, last.ExecuteReader(),
                    (behavior & CommandBehavior.CloseConnection) != 0 ? Connection : null);
            }
            catch
            {
                last.Dispose();
                throw;
            }
        }

        public void Dispose() { }

        List<SqliteCommand> Prepare()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command requires an open and available Connection.");
            var list = new List<SqliteCommand>();
            foreach (JetSql.Stmt s in JetSql.Translate(CommandText))
            {
                var cmd = new SqliteCommand(s.Sql, Connection.Sqlite);
                foreach (int n in s.Params)
                {
                    if (n >= Parameters.Count) throw new InvalidOperationException("No value given for one or more required parameters.");
                    cmd.Parameters.Add(new SqliteParameter("@p" + n, StoredValue(Parameters[n])));
                }
                list.Add(cmd);
            }
            if (list.Count == 0) throw new InvalidOperationException("The command text was not set or is empty.");
            return list;
        }

        /// <summary>The value as it goes to SQLite.</summary>
        internal static object StoredValue(OleDbParameter p)
        {
            object v = p.Value;
            if (v == null || v == DBNull.Value) return DBNull.Value;
            if (v is string && (p.OleDbType == OleDbType.Date || p.OleDbType == OleDbType.DBTimeStamp))
            {
                // Jet converts date text when it stores it; keep one text form for all dates.
                DateTime d;
                if (DateTime.TryParse((string)v, out d)) v = d;
            }
            if (v is DateTime) return DateText((DateTime)v);
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is float) return double.Parse(((float)v).ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            if (v is decimal) return (double)(decimal)v;
            if (v is Enum) return Convert.ToInt64(v);
            if (v is char) return v.ToString();
            return v;
        }

        internal static string DateText(DateTime d)
        {
            return d.ToString(d.Millisecond != 0 ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter() { OleDbType = OleDbType.VarWChar; }
        public OleDbParameter(string name, OleDbType dataType) { ParameterName = name; OleDbType = dataType; }
        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType) { Size = size; }
        public OleDbParameter(string name, object value) : this() { ParameterName = name; Value = value; }

        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : IEnumerable
    {
        readonly List<OleDbParameter> _list = new List<OleDbParameter>();

        public int Count { get { return _list.Count; } }
        public OleDbParameter this[int index] { get { return _list[index]; } }
        public OleDbParameter this[string name] { get { return _list.Find(p => string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase)); } }

        public OleDbParameter Add(OleDbParameter value)
        {
            if (value == null) throw new ArgumentNullException("value");
            _list.Add(value);
            return value;
        }

        public OleDbParameter AddWithValue(string parameterName, object value) { return Add(new OleDbParameter(parameterName, value)); }

        public void AddRange(OleDbParameter[] values) { foreach (OleDbParameter p in values) Add(p); }

        public void Clear() { _list.Clear(); }

        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
    }

    /// <summary>The members the program uses, with the real System.Data.OleDb values.</summary>
    public enum OleDbType
    {
        SmallInt = 2,
        Integer = 3,
        Double = 5,
        Date = 7,
        Boolean = 11,
        Char = 129,
        DBTimeStamp = 135,
        VarChar = 200,
        VarWChar = 202,
    }
}
