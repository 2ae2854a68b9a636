// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host that can't be had here), written
// from its only caller, src/ObdaVik/WinForm/SolutionForms/FrmExcel.cs: new Application(),
// Application, Workbooks.Add(true), Visible, ActiveWorkbook.SaveAs(12 arguments) and Save(),
// Cells[r, c] = value, DisplayAlerts, AlertBeforeOverwriting and Quit(). The workbook lives in memory
// as an NPOI HSSFWorkbook and is written as a real .xls file (BIFF8, which Excel 97 and later
// open) by SaveAs, Save and Quit. No window is ever shown, so Visible is only stored.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// An Excel session without a window. Its members sit on the base _Application, as in Excel's
    /// own interop, because C# lets no class have a member named like itself (Application).
    /// </summary>
    public class Application : _Application
    {
    }

    /// <summary>
    /// The members of Application: the workbooks opened by Workbooks.Add, and Cells, which
    /// addresses the first sheet of the active one.
    /// </summary>
    public abstract class _Application
    {
        private readonly Workbooks _workbooks;

        protected _Application()
        {
            _workbooks = new Workbooks();
            DisplayAlerts = true;
            AlertBeforeOverwriting = true;
        }

        /// <summary>The session itself, as Excel's Application property returns.</summary>
        public Application Application
        {
            get { return (Application)this; }
        }

        /// <summary>The open workbooks.</summary>
        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }

        /// <summary>The workbook added last, or null before Workbooks.Add.</summary>
        public Workbook ActiveWorkbook
        {
            get { return _workbooks.Active; }
        }

        /// <summary>
        /// The cells of the active workbook's sheet, addressed from 1 as in Excel:
        /// Cells[1, 1] is A1. Throws when no workbook was added, as Excel does.
        /// </summary>
        public Range Cells
        {
            get
            {
                if (ActiveWorkbook == null)
                {
                    throw new System.InvalidOperationException("No workbook is open: call Workbooks.Add first.");
                }
                return ActiveWorkbook.Cells;
            }
        }

        /// <summary>Stored only: the stand-in never shows a window.</summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Whether Excel would ask the user before closing unsaved work; see Quit for what the
        /// stand-in does in its place.
        /// </summary>
        public bool DisplayAlerts { get; set; }

        /// <summary>Stored only: SaveAs overwrites an existing file without asking.</summary>
        public bool AlertBeforeOverwriting { get; set; }

        /// <summary>
        /// Ends the session. A workbook that has a file name (from SaveAs) and was changed
        /// since is written to that file first when DisplayAlerts is on: Excel would ask whether to
        /// save, and the stand-in answers yes. With DisplayAlerts off, Excel closes without saving,
        /// and so does the stand-in.
        /// </summary>
        public void Quit()
        {
            foreach (Workbook book in _workbooks.All)
            {
                if (DisplayAlerts && book.FullName != null && !book.Saved)
                {
                    book.WriteTo(book.FullName);
                }
            }
            _workbooks.Clear();
        }
    }
}
