/*
 * Upgrades the schemas of a project's Access databases to match template copies in a backup
 * folder. ProjectConfig.mdb lists the per-project database files; each of those is upgraded, then
 * ProjectConfig.mdb, MeterConfig.mdb and MeterDB.mdb in that order. For every user table,
 * UpdateMdb creates any table the target lacks and adds any column it lacks, matching by name. It
 * never drops or changes anything that already exists. When columns are added to
 * ModbusServerConfig or ProjectDB, DealSpecial seeds or initialises their data through the
 * business layer.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;


namespace UpdateDatabase
{
    public class Updatebase
    {
        /// <summary>
        /// projectpath is the folder holding the live databases, and bakpath is the folder holding
        /// the template databases. The first UpdateMdb call that returns false ends the whole run
        /// without a message, so any databases later in the sequence are left as they are.
        /// </summary>
        public void UpdateSqlSever(string projectpath,string bakpath)
        {
            string discname = null;
            string disc = null;
            int i = 0;

      
              // ProjectConfig.mdb is required because it holds the list of databases to upgrade.
              // If it is missing, the method only shows a message, in English when
              // ConfigAppCode.LANGUAGE is "en-US" and in Chinese otherwise.
              string projectdb = projectpath + "\\ProjectConfig.mdb";
            if (!File.Exists(projectdb))
            {
                if (Model.DB.ConfigAppCode.LANGUAGE == "en-US")
                {
                    System.Windows.Forms.MessageBox.Show(projectdb + " does not exist, the database can not be converted!", "Prompt",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(projectdb + "不存在,数据库无法转换！", "提示",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }

            
            }
            else
            {
                string connetstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + projectdb + ";Jet OleDb:Database password=DB_PASSWORD_PLACEHOLDER;";
                // Only rows with a positive Id are treated as project databases.
                string sql = "select * from ProjectDB where [Id] > 0";
                OleDbConnection myconnet = new OleDbConnection(connetstr);
                myconnet.Open();
                OleDbCommand comm = new OleDbCommand(sql, myconnet);
                OleDbDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    disc = reader["DBDiscPath"].ToString();
                    // Example: a DBDiscPath of "\\Data\\Line1.mdb" gives i = 5 and discname
                    // "\\Line1.mdb", with the backslash kept. The template is then bakpath +
                    // "\\Line1.mdb" and the target is projectpath + "\\Data\\Line1.mdb". When i is
                    // 0 or -1, discname keeps its value from the previous row, which is null on
                    // the first row.
                    i = disc.LastIndexOf("\\");
                    if (i > 0)
                    {
                        discname = disc.Substring(i, disc.Length - i);
                    }
                    if (!UpdateMdb(bakpath+ discname, projectpath+ disc))
                    {
                        myconnet.Close();
                        return;
                    }
                }
                myconnet.Close();

                // The fixed databases are upgraded only after every listed database succeeded and
                // the listing connection has been closed.
                if (!UpdateMdb(bakpath + "\\ProjectConfig.mdb", projectpath + "\\ProjectConfig.mdb"))
                {
                    return;
                }
                else
                {
                    if (!UpdateMdb(bakpath + "\\MeterConfig.mdb", projectpath + "\\MeterConfig.mdb"))
                    {
                        return;
                    }
                    else
                    {
                        if (!UpdateMdb(bakpath + "\\MeterDB.mdb", projectpath + "\\MeterDB.mdb"))
                        {
                            return;
                        }
                    }
                }
            }
          
        }
        /// <summary>
        /// newmdb is the template that supplies the schema, and oldmdb is the database that gets
        /// altered. Every failure inside, including open, schema-read and DDL errors, is caught and
        /// reported only as false.
        /// </summary>
        private bool UpdateMdb(string newmdb, string oldmdb)
        {
            try
            {
                string connetstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + newmdb + ";Jet OleDb:Database password=DB_PASSWORD_PLACEHOLDER;";
                string connetstr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + oldmdb + ";Jet OleDb:Database password=DB_PASSWORD_PLACEHOLDER;";
                string tablename = "";
                OleDbConnection myconnet = new OleDbConnection(connetstr);
                OleDbConnection myconnet1 = new OleDbConnection(connetstr1);
                myconnet.ConnectionString = connetstr;
                myconnet1.ConnectionString = connetstr1;
                myconnet.Open();
                myconnet1.Open();
                DataTable dtold = new DataTable();
                DataTable dtold1 = new DataTable();

                // The "TABLE" restriction on TABLE_TYPE limits both lists to user tables, leaving
                // out views and system tables.
                DataTable table = myconnet.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                DataTable table1 = myconnet1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                foreach (DataRow r in table.Rows)
                {

                    tablename = (string)r["TABLE_NAME"];
                        if (!IsHaveTableInDB(tablename, table1))
                        {
                        // A missing table is created with only an Id AUTOINCREMENT column. Its
                        // other columns are added by the column loop below, and a template column
                        // named Id is then skipped as already present.
                        string sql1 = "create table [" + tablename + "] ( Id AUTOINCREMENT )";
                        OleDbCommand comm = new OleDbCommand(sql1, myconnet1);
                        OleDbDataAdapter da = new OleDbDataAdapter(sql1, myconnet1);
                        // The DDL statement is executed through the adapter's Fill on the target
                        // connection.
                        da.Fill(dtold1);

                    }

                    dtold = myconnet.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new string[] { null, null, tablename, null });
                    // The target's columns are read after any CREATE TABLE, so a newly made table
                    // reports its Id column.
                    dtold1 = myconnet1.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new string[] { null, null, tablename, null });

                    bool update = false;
                    foreach (DataRow dr in dtold.Rows)
                    {
                        
                        
                            if (!IsHaveColumn(dr["COLUMN_NAME"].ToString(), dr["DATA_TYPE"].ToString(), dtold1))
                            {
                                // The column type comes from GetType on the template's DATA_TYPE.
                                // For example, a code of 202 gives "alter table [T] add column
                                // [Name] VarChar".
                                string sql1 = "alter table [" + tablename + "] add column [" + dr["COLUMN_NAME"].ToString() + "] " + GetType(int.Parse(dr["DATA_TYPE"].ToString()));
                                OleDbCommand comm = new OleDbCommand(sql1, myconnet1);
                                OleDbDataAdapter da = new OleDbDataAdapter(sql1, myconnet1);
                                da.Fill(dtold1);
                                update = true;
                            }
                        }

                        // The seeding step runs only if this pass added at least one column to one
                        // of these two tables. It receives the target's connection string.
                        if (update&&((tablename == "ModbusServerConfig")||(tablename=="ProjectDB")))
                        {
                            DealSpecial(connetstr1, tablename);
                        }

                   

                }
                myconnet.Close();
                myconnet1.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// SqlComm is used as a connection string. For ModbusServerConfig, the method adds a record
        /// with an empty IP and port 502; for ProjectDB, it calls InitModbusAddressIDs. It returns
        /// true only when the call matching TableName succeeds, and false for any other table name.
        /// </summary>
        private bool DealSpecial(string SqlComm, string TableName)
        {
            bool IsSuccess = false;
            if (TableName == "ModbusServerConfig")
            {
                Model.DB.ProjectCfg.ModModbusServerConfig m = new Model.DB.ProjectCfg.ModModbusServerConfig();
                m.ModbusServerIP = "";
                m.ModbusServerPort = 502;
                if (!Bll.ProjectCfg.BllModbusServerConfig.Instance().Add(SqlComm, m))
                {
                    IsSuccess = false;
                }
                else
                {
                    IsSuccess = true;
                }
            }
            if (TableName == "ProjectDB")
            {
                if (!Bll.ProjectCfg.BllProjectDB.Instance().InitModbusAddressIDs(SqlComm))
                {
                    IsSuccess = false;
                }
                else
                {
                    IsSuccess = true;
                }
            }
            return IsSuccess;
        }
        /// <summary>
        /// The match is an exact, case-sensitive string comparison against each TABLE_NAME. The
        /// loop scans every row even after a match is found.
        /// </summary>
        private bool IsHaveTableInDB(string TabName, DataTable dtOld)
        {
            bool state = false;
            foreach (DataRow r in dtOld.Rows)
            {
                if (TabName == r["TABLE_NAME"].ToString())
                {
                    state = true;
                }
            }
            return state;
        }
        /// <summary>
        /// Only the column name is compared; the type argument plays no part in the result.
        /// </summary>
        private bool IsHaveColumn(string name, string type, DataTable ds)
        {
            bool state = false;
            foreach (DataRow dr1 in ds.Rows)
            {
                if (name == dr1["COLUMN_NAME"].ToString())
                {
                    state = true;
                }
            }
            return state;
        }
        /// <summary>
        /// Codes that are not listed return null. Some codes share a name: 7 and 133 both map to
        /// DateTime, and 200 and 202 both map to VarChar.
        /// </summary>
        private string GetType(int num)
        {
            string name=null;
            switch (num)
            {
                case 2: name = "SmallInt"; break;
                case 3: name = "Int"; break;
                case 4: name = "Real"; break;
                case 5: name = "Float"; break;
                case 6: name = "Money"; break;
                case 7: name = "DateTime"; break;
                case 11: name = "Bit"; break;
                case 13: name = "TimeStamp"; break;
                case 17: name = "TinyInt"; break;
                case 72: name = "UniqueIdentifier"; break;
                case 128: name = "Binary"; break;
                case 129: name = "Char"; break;
                case 130: name = "NChar"; break;
                case 131: name = "Decimal"; break;
                case 133: name = "DateTime"; break;
                case 135: name = "SmallDateTime"; break;
                case 200: name = "VarChar"; break;
                case 201: name = "Text"; break;
                case 202: name = "VarChar"; break;
                case 203: name = "Text"; break;
                case 204: name = "Binary"; break;
                case 205: name = "Image"; break;
                default: break;
            }
            return name;
        }
        /// <summary>
        /// Copies the folder recursively, creating destination folders as needed. Existing files
        /// with the same name are overwritten because File.Copy is called with overwrite set to
        /// true.
        /// </summary>
        private static void CopyFolder(string source, string destination)
        {
            if (!Directory.Exists(destination)) Directory.CreateDirectory(destination);
            foreach (string d in Directory.GetDirectories(source)) CopyFolder(d + "\\", destination + "\\" + Path.GetFileName(d) + "\\");
            foreach (string s in Directory.GetFiles(source)) File.Copy(s, destination + "\\" + Path.GetFileName(s), true);
        }
    }
}
