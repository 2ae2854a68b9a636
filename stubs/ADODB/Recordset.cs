// Stand-in for Jet/OleDb in this project: ADO (COM) is absent here, so ADODB.Recordset is a
// managed class behind the COM-style interface (new ADODB.Recordset() creates a RecordsetClass
// through [CoClass]; the members come from _Recordset in src/ADODB). It supports what the
// program does: Open("select * from <table>", connection, ...) keeps the table's row ids as a
// keyset; AddNew(fields, values) inserts and saves the row at once and makes it current;
// Move(n, start) positions; Update(field, value) writes one field of the current row;
// RecordCount, BOF, EOF and Close. The SQL goes through the OleDb stand-in (SQLite).
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace ADODB
{
    [ComImport, Guid("00000556-0000-0010-8000-00AA006D2EA4"), CoClass(typeof(RecordsetClass))]
    public interface Recordset : _Recordset
    {
    }

    public class RecordsetClass : Recordset
    {
        OleDbConnection _db, _ownDb;
        string _table;
        List<long> _keys;
        int _pos;

        /// <summary>Source must be "select * from &lt;table&gt;"; ActiveConnection an open
        /// ADODB.Connection or a connection string. Cursor and lock types are not used.</summary>
        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified,
            LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, int Options = -1)
        {
            if (_keys != null) throw new InvalidOperationException("Operation is not allowed when the object is open.");
            string sql = Convert.ToString(Source);
            Match m = Regex.Match(sql, @"^\s*select\s+\*\s+from\s+(\[[^\]]*(?:\]\][^\]]*)*\]|[^\s\[\];]+)\s*;?\s*$", RegexOptions.IgnoreCase);
            if (!m.Success) throw new NotSupportedException("The ADODB stand-in opens only \"select * from <table>\": " + sql);
            _table = m.Groups[1].Value.StartsWith("[") ? m.Groups[1].Value : "[" + m.Groups[1].Value + "]";
            var cn = ActiveConnection as ConnectionClass;
            if (cn != null) _db = cn.Db;
            else
            {
                _ownDb = new OleDbConnection(Convert.ToString(ActiveConnection));
                _ownDb.Open();
                _db = _ownDb;
            }
            var keys = new List<long>();
            using (var cmd = new OleDbCommand("select rowid from " + _table + " order by rowid", _db))
            using (OleDbDataReader r = cmd.ExecuteReader())
                while (r.Read()) keys.Add(Convert.ToInt64(r.GetValue(0)));
            _keys = keys;
            _pos = 0;
        }

        /// <summary>Inserts a row with the given fields and values, saves it at once and makes
        /// it the current row.</summary>
        public void AddNew(object FieldList, object Values)
        {
            object[] fields = AsArray(FieldList), values = AsArray(Values);
            CheckOpen();
            if (fields == null || values == null || fields.Length != values.Length)
                throw new ArgumentException("AddNew needs a field list and a value list of the same length.");
            var names = new StringBuilder();
            var marks = new StringBuilder();
            var cmd = new OleDbCommand(null, _db);
            for (int i = 0; i < fields.Length; i++)
            {
                names.Append(i == 0 ? "[" : ",[").Append(fields[i]).Append("]");
                marks.Append(i == 0 ? "?" : ",?");
                cmd.Parameters.Add(new OleDbParameter("?", values[i]));
            }
            cmd.CommandText = "insert into " + _table + " (" + names + ") values (" + marks + ");select last_insert_rowid()";
            _keys.Add(Convert.ToInt64(cmd.ExecuteScalar()));
            _pos = _keys.Count - 1;
        }

        /// <summary>Start: 0 current row (also when omitted), 1 first row, 2 last row. Moving
        /// past either end leaves the recordset at EOF or BOF.</summary>
        public void Move(int NumRecords, object Start)
        {
            CheckOpen();
            int start = Start is IConvertible ? Convert.ToInt32(Start) : 0;
            if (_keys.Count == 0 || (start == 0 && ((NumRecords > 0 && EOF) || (NumRecords < 0 && BOF))))
                throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record.");
            int pos = (start == 1 ? 0 : start == 2 ? _keys.Count - 1 : _pos) + NumRecords;
            _pos = Math.Max(-1, Math.Min(_keys.Count, pos));
        }

        /// <summary>Writes field(s) of the current row. Without arguments it does nothing, as
        /// AddNew has already saved the row.</summary>
        public void Update(object Fields, object Values)
        {
            object[] fields = AsArray(Fields), values = AsArray(Values);
            CheckOpen();
            if (fields == null) return;
            if (BOF || EOF)
                throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record.");
            if (values == null || fields.Length != values.Length)
                throw new ArgumentException("Update needs a value for each field.");
            var sql = new StringBuilder("update " + _table + " set ");
            var cmd = new OleDbCommand(null, _db);
            for (int i = 0; i < fields.Length; i++)
            {
                sql.Append(i == 0 ? "[" : ",[").Append(fields[i]).Append("]=?");
                cmd.Parameters.Add(new OleDbParameter("?", values[i]));
            }
            cmd.Parameters.Add(new OleDbParameter("?", _keys[_pos]));
            cmd.CommandText = sql + " where rowid=?";
            cmd.ExecuteNonQuery();
        }

        public void Close()
        {
            CheckOpen();
            if (_ownDb != null) _ownDb.Close();
            _ownDb = _db = null;
            _keys = null;
        }

        public int RecordCount { get { CheckOpen(); return _keys.Count; } }
        public bool BOF { get { CheckOpen(); return _keys.Count == 0 || _pos < 0; } }
        public bool EOF { get { CheckOpen(); return _keys.Count == 0 || _pos >= _keys.Count; } }

        public Fields Fields
        {
            get { throw new NotSupportedException("Fields is not provided by the ADODB stand-in."); }
        }

        void CheckOpen()
        {
            if (_keys == null) throw new InvalidOperationException("Operation is not allowed when the object is closed.");
        }

        static object[] AsArray(object o)
        {
            if (o == null || o == Type.Missing) return null;
            object[] a = o as object[];
            if (a != null) return a;
            var arr = o as Array;
            if (arr == null) return new[] { o };
            a = new object[arr.Length];
            arr.CopyTo(a, 0);
            return a;
        }
    }
}
