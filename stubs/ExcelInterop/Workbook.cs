// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host that can't be had here): a workbook
// with one sheet, kept as an NPOI HSSFWorkbook and written as a real .xls file. FrmExcel calls only
// SaveAs(12 arguments) and Save() on it; the rest is what Application needs.
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>One workbook of one sheet ("Sheet1"), in memory until it is saved.</summary>
    public class Workbook
    {
        private readonly HSSFWorkbook _book = new HSSFWorkbook();
        private readonly Range _cells;

        internal Workbook()
        {
            ISheet sheet = _book.CreateSheet("Sheet1");
            _cells = new Range(this, sheet);
            Saved = true;
        }

        /// <summary>The path the workbook was last saved to, or null if it never was.</summary>
        internal string FullName { get; private set; }

        /// <summary>False once a cell has changed after the last save.</summary>
        internal bool Saved { get; set; }

        internal Range Cells
        {
            get { return _cells; }
        }

        /// <summary>
        /// Writes the workbook to Filename as .xls and keeps that name for later saves. Only the
        /// Excel 95/97 format is offered (FileFormat xlExcel9795); the password, read-only,
        /// backup, access-mode and the five trailing arguments have no meaning for a file written
        /// here and are ignored. An existing file is replaced; a file that cannot be written (for
        /// example one held open) throws an IOException, as Excel's SaveAs throws a COM error.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout,
            object Local)
        {
            WriteTo(System.Convert.ToString(Filename));
        }

        /// <summary>Writes the workbook again to the file that SaveAs gave it.</summary>
        public void Save()
        {
            WriteTo(FullName);
        }

        internal void WriteTo(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new System.ArgumentException("A file name is needed to save the workbook.");
            }
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                _book.Write(stream);
            }
            FullName = path;
            Saved = true;
        }
    }
}
