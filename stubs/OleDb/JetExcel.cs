// Stand-in for Jet's Excel provider (Extended Properties "Excel 8.0;HDR=Yes;IMEX=1"), which can't
// be had here. OleDbConnection.Open reads the workbook named by "Data Source=" with NPOI into an
// in-memory SQLite database, one table "<sheet>$" per sheet, so that the program's
// "select * from [Sheet$]" runs on the usual path. As the program asks for it: the sheet's first
// row gives the column names (HDR=Yes; an empty header cell is named F1, F2..., as Jet names it)
// and every cell is read as text (IMEX=1): a number as its value's text, a formula as its cached
// result, an empty cell as NULL.
using System.IO;
using System.Text;
using Mono.Data.Sqlite;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    internal static class JetExcel
    {
        internal static SqliteConnection Open(string file)
        {
            IWorkbook book;
            using (var s = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                book = WorkbookFactory.Create(s);
            var db = new SqliteConnection("Data Source=:memory:");
            db.Open();
            try
            {
                for (int n = 0; n < book.NumberOfSheets; n++) Load(db, book.GetSheetAt(n));
            }
            catch
            {
                db.Dispose();
                throw;
            }
            return db;
        }

        static void Load(SqliteConnection db, ISheet sheet)
        {
            int cols = 1;
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                if (sheet.GetRow(r) != null) cols = Math.Max(cols, sheet.GetRow(r).LastCellNum);
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            var create = new StringBuilder("create table " + Quote(sheet.SheetName + "$") + " (");
            var insert = new StringBuilder("insert into " + Quote(sheet.SheetName + "$") + " values (");
            for (int c = 0; c < cols; c++)
            {
                object name = header == null ? DBNull.Value : Text(header.GetCell(c));
                create.Append(c > 0 ? ", " : "").Append(Quote(name == DBNull.Value || (string)name == "" ? "F" + (c + 1) : (string)name)).Append(" text");
                insert.Append(c > 0 ? ", @p" : "@p").Append(c);
            }
            using (var cmd = new SqliteCommand(create.Append(")").ToString(), db)) cmd.ExecuteNonQuery();
            using (SqliteTransaction tx = db.BeginTransaction())
            using (var cmd = new SqliteCommand(insert.Append(")").ToString(), db, tx))
            {
                for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    cmd.Parameters.Clear();
                    for (int c = 0; c < cols; c++) cmd.Parameters.Add(new SqliteParameter("@p" + c, row == null ? DBNull.Value : Text(row.GetCell(c))));
                    cmd.ExecuteNonQuery();
                }
                tx.Commit();
            }
        }

        static object Text(ICell cell)
        {
            if (cell == null) return DBNull.Value;
            switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
            {
                case CellType.Numeric: return cell.NumericCellValue.ToString();
                case CellType.String: return cell.StringCellValue;
                case CellType.Boolean: return cell.BooleanCellValue.ToString();
                default: return DBNull.Value;
            }
        }

        static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
