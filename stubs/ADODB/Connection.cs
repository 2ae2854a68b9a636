// Stand-in for Jet/OleDb in this project: ADO (COM) is absent here, so ADODB.Connection is a
// managed class behind the COM-style interface (new ADODB.Connection() creates a ConnectionClass
// through [CoClass]). It opens its connection string with the OleDb stand-in, i.e. the Access
// file as a SQLite database (same path handling, Jet password ignored). _ADO and the two enums
// the program uses are here too; the other ADODB interfaces stay in src/ADODB.
using System;
using System.Data.OleDb;
using System.Runtime.InteropServices;

namespace ADODB
{
    /// <summary>Base of the ADO interfaces declared in the tree (Connection15, Fields, Recordset15).</summary>
    public interface _ADO
    {
    }

    [ComImport, Guid("00000550-0000-0010-8000-00AA006D2EA4"), CoClass(typeof(ConnectionClass))]
    public interface Connection : Connection15
    {
        void Close();
        void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1);
    }

    public class ConnectionClass : Connection
    {
        OleDbConnection _db;

        public string ConnectionString { get; set; }

        /// <summary>User, password and options are ignored (the Jet password is in the string).</summary>
        public void Open(string ConnectionString = "", string UserID = "", string Password = "", int Options = -1)
        {
            if (_db != null) throw new InvalidOperationException("Operation is not allowed when the object is open.");
            if (!string.IsNullOrEmpty(ConnectionString)) this.ConnectionString = ConnectionString;
            var db = new OleDbConnection(this.ConnectionString);
            db.Open();
            _db = db;
        }

        public void Close()
        {
            Db.Close();
            _db = null;
        }

        internal OleDbConnection Db
        {
            get
            {
                if (_db == null) throw new InvalidOperationException("Operation is not allowed when the object is closed.");
                return _db;
            }
        }
    }

    public enum ConnectOptionEnum
    {
        adConnectUnspecified = -1,
        adAsyncConnect = 16,
    }

    public enum CommandTypeEnum
    {
        adCmdUnspecified = -1,
        adCmdText = 1,
        adCmdTable = 2,
        adCmdStoredProc = 4,
        adCmdUnknown = 8,
    }
}
