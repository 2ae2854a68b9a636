// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host that can't be had here): the
// Workbooks collection, with only Add(template), which FrmExcel calls as Workbooks.Add(true).
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>The workbooks of one Application; the one added last is the active one.</summary>
    public class Workbooks
    {
        private readonly List<Workbook> _books = new List<Workbook>();

        /// <summary>
        /// Adds a new workbook with one empty sheet and makes it active. Template is ignored: Excel
        /// takes a template file name or a sheet kind there, and a new blank workbook is what the
        /// caller asks for.
        /// </summary>
        public Workbook Add(object Template)
        {
            Workbook book = new Workbook();
            _books.Add(book);
            return book;
        }

        internal Workbook Active
        {
            get { return _books.Count > 0 ? _books[_books.Count - 1] : null; }
        }

        internal IEnumerable<Workbook> All
        {
            get { return _books.ToArray(); }
        }

        internal void Clear()
        {
            _books.Clear();
        }
    }
}
