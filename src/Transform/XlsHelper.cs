/*
 * Reads configuration rows from a spreadsheet sheet over OLE DB into XlsItem lists sorted by
 * register index. It also writes a tab-separated template whose header names match the ItemName,
 * ItemType and RegIndex columns that ReadFile looks up.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;

namespace Transform
{
    public class XlsHelper
    {
        public static bool ReadFile(string filepath, string sheetname, List<XlsItem> list)
        {
            #region read from xls file

            List<XlsItem> templist = new List<XlsItem>();
            DataTable table = new DataTable();
            DataSet ds = new DataSet();

            // Brackets are stripped from the sheet name so it cannot close the bracketed table
            // name early, and null becomes an empty name.
            string strSql = "SELECT * FROM [" + (sheetname ?? "").Replace("[", "").Replace("]", "") + "$]";

            string constr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath + "; Extended Properties=Excel 8.0;";

            OleDbDataAdapter oada;
            try
            {
                oada = new OleDbDataAdapter(strSql, constr);
                oada.Fill(ds);

                table = ds.Tables[0];

                foreach (DataRow dr in table.Rows)
                {
                    XlsItem item = new XlsItem();

                    item.ItemName = dr["ItemName"].ToString();
                    // ItemType is parsed as an integer and cast to the enum with no range check.
                    item.ItemType = (ItemType)(int.Parse(dr["ItemType"].ToString()));
                    item.RegIndex = (int.Parse((dr["RegIndex"]).ToString()));

                    templist.Add(item);
                }
                // Rows are appended after any existing entries, in ascending RegIndex order.
                list.AddRange(templist.OrderBy(o => o.RegIndex).ToList());
                return true;
            }
            catch
            {
                // Any failure, from a missing file to a non-numeric cell, clears the caller's
                // whole list, including entries it held before the call.
                list.Clear();
                return false;
            }

            #endregion
        }
        public static bool InitFile(string filepath, List<string> list)
        {
            FileInfo info = new FileInfo(filepath);
            if (info.Exists)
                info.Delete();

            // Delete and Create sit outside the try, so their exceptions reach the caller instead
            // of becoming a false result.
            Stream s = info.Create();
            StreamWriter sw = new StreamWriter(s, Encoding.GetEncoding("gb2312"));
            try
            {
                SaveAs(sw, list);
                return true;
            }
            catch (Exception exc)
            {
                return false;
            }
            finally
            {
                sw.Close();
            }

        }
        protected static void SaveAs(StreamWriter sw, List<string> list)
        {
            // Every line ends with a tab; each data row carries a name and two empty cells where
            // the type and register go.
            string title = "";
            title += "ItemName" + "\t";
            title += "ItemType" + "\t";
            title += "RegIndex" + "\t";
            sw.WriteLine(title);

            foreach (string item in list)
            {
                string str = "";
                str += item + "\t";
                str += "" + "\t";
                str += "" + "\t";

                sw.WriteLine(str);
            }
            sw.Flush();
        }
    }
}
