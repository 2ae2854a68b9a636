using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Model.DB;

namespace ObdaVik.WinForm
{
    /// <summary>
    /// 表格打印：把历史数据表格（FrmPrintSet 准备好的 DataGridView）排版打印，先页面设置，再打印预览。
    /// Prints the rows of a DataGridView bound to a DataTable. The first two columns (the record
    /// number and the time) are the key columns; the channel columns after them are printed with
    /// their decimals ("F" + decimals[k]) or, for a vacuum (VAC) channel, in scientific notation
    /// with one decimal ("E1", as FrmPrintSet converts them), and break values or empty cells as
    /// "--" as in FrmData. Each page has the title (HeaderText), whatever OnPrintHeader draws, a
    /// header row and as many rows as fit; channels that don't fit the page width go on further
    /// pages that repeat the key columns (all rows of one column set, then the next set). Pages are
    /// numbered "n / total" at the bottom.
    /// </summary>
    public class DataGridViewPrinter
    {
        /// <summary>
        /// Draws an extra header on the page and returns the Y of the line it drew (page units);
        /// the table starts one text line below it.
        /// </summary>
        public delegate float PrintHeaderFooterEventHandler(PrintPageEventArgs e);

        /// <summary>Raised on every page after the title is drawn.</summary>
        public event PrintHeaderFooterEventHandler OnPrintHeader;

        /// <summary>Number of leading key columns repeated on every page (record number, time).</summary>
        private const int KEY_COLUMNS = 2;
        /// <summary>Space left and right of a cell text, in page units (1/100 inch).</summary>
        private const float CELL_PADDING = 4f;

        private readonly DataGridView m_Grid;
        private readonly List<int> m_Decimals;
        private readonly List<bool> m_VAC;
        private string m_HeaderText = string.Empty;

        // Built in BeginPrint: the header and cell texts of the printed columns.
        private List<string> m_Headers;
        private List<string[]> m_Rows;
        // Laid out on the first page: column widths and the column sets of the pages.
        private float[] m_Widths;
        private List<List<int>> m_ColumnSets;
        private int m_RowsPerPage;
        private int m_TotalPages;
        // Position while printing.
        private int m_SetIndex;
        private int m_RowIndex;
        private int m_PageNumber;

        /// <summary>
        /// dataGridView: the grid whose columns and data are printed; decimals and vac: for each
        /// channel column after the two key columns, in column order, its decimals and whether it
        /// is a VAC channel. The lists are read when printing starts, so the caller may still fill
        /// them after construction.
        /// </summary>
        public DataGridViewPrinter(DataGridView dataGridView, List<int> decimals, List<bool> vac)
        {
            m_Grid = dataGridView;
            m_Decimals = decimals ?? new List<int>();
            m_VAC = vac ?? new List<bool>();
        }

        /// <summary>The title printed at the top of every page, e.g. "历史数据报表".</summary>
        public string HeaderText
        {
            get { return m_HeaderText; }
            set { m_HeaderText = value ?? string.Empty; }
        }

        /// <summary>
        /// Shows the page setup dialog and then the print preview, from which the user prints.
        /// Nothing is shown after the page setup is cancelled. Throws when no printer can be used,
        /// which FrmPrintSet reports.
        /// </summary>
        public void Print()
        {
            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = m_HeaderText;
                document.BeginPrint += new PrintEventHandler(Document_BeginPrint);
                document.PrintPage += new PrintPageEventHandler(Document_PrintPage);
                using (PageSetupDialog setup = new PageSetupDialog())
                {
                    setup.Document = document;
                    if (setup.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                ShowPreview(document, true);
            }
        }

        /// <summary>
        /// Shows the print preview of a document, maximized and modal, from which the user prints
        /// (also the comparison curve's 打印). Mono's preview only writes "do print here" for its
        /// print button (the tool bar button tagged 0) and leaves its preview controller on the
        /// document: there that button prints the document through PointPrintController;
        /// pointFonts: the document draws with fonts sized in points, as the report does.
        /// </summary>
        public static void ShowPreview(PrintDocument document, bool pointFonts = false)
        {
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = document;
                preview.WindowState = FormWindowState.Maximized;
                if (Type.GetType("Mono.Runtime") != null)
                {
                    foreach (Control control in preview.Controls)
                    {
                        if (control is ToolBar)
                        {
                            ((ToolBar)control).ButtonClick += delegate(object s, ToolBarButtonClickEventArgs e)
                            {
                                if (Equals(e.Button.Tag, 0))
                                {
                                    document.PrintController = new PointPrintController(pointFonts);
                                    document.Print();
                                }
                            };
                        }
                    }
                }
                preview.ShowDialog();
            }
        }

        /// <summary>
        /// Mono (libgdiplus) places text on a printer's page in points whatever the page unit, and
        /// lines in the page unit (1/100 inch): this controller gives each printed page the unit
        /// Point and its margin bounds in points, so that ZedGraph's chart lays the page out in
        /// points. Mono takes a page's margin bounds from the page settings that
        /// QueryPageSettings hands on, and the paper from the document's own. There a font sized in
        /// points is drawn 100/72 times its size and measured in 1/100 inch: the page of a document
        /// drawn with such fonts (the report) is scaled instead to 1/100 inch, the unit of the
        /// preview, and keeps its margin bounds, so that the printed pages are the previewed ones.
        /// Mono hands every page the same Graphics, with the last page's transform kept.
        /// </summary>
        private class PointPrintController : StandardPrintController
        {
            private readonly bool m_Scaled;

            public PointPrintController(bool scaled)
            {
                m_Scaled = scaled;
            }

            public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
            {
                base.OnStartPrint(document, e);
                if (!m_Scaled)
                {
                    document.QueryPageSettings += InPoints;
                }
            }

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                Graphics g = base.OnStartPage(document, e);
                g.PageUnit = GraphicsUnit.Point;
                if (m_Scaled)
                {
                    g.ResetTransform();
                    g.ScaleTransform(0.72f, 0.72f);
                }
                return g;
            }

            public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
            {
                document.QueryPageSettings -= InPoints;
                base.OnEndPrint(document, e);
            }

            private static void InPoints(object sender, QueryPageSettingsEventArgs e)
            {
                PaperSize paper = e.PageSettings.PaperSize;
                Margins margins = e.PageSettings.Margins;
                e.PageSettings.PaperSize = new PaperSize(paper.PaperName, (int)(paper.Width * 0.72f), (int)(paper.Height * 0.72f));
                e.PageSettings.Margins = new Margins((int)(margins.Left * 0.72f), (int)(margins.Right * 0.72f), (int)(margins.Top * 0.72f), (int)(margins.Bottom * 0.72f));
            }
        }

        /// <summary>
        /// Runs before the preview and again before a real print: takes the texts from the grid
        /// and starts at the first page.
        /// </summary>
        private void Document_BeginPrint(object sender, PrintEventArgs e)
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in m_Grid.Columns)
            {
                if (column.Visible)
                {
                    columns.Add(column);
                }
            }
            columns.Sort(delegate(DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });

            // The header is the column's Name: FrmPrintSet renames the record-number column through
            // Name; the other columns are named after their table columns (the channel names).
            m_Headers = new List<string>();
            foreach (DataGridViewColumn column in columns)
            {
                m_Headers.Add(column.Name);
            }

            m_Rows = new List<string[]>();
            foreach (object[] values in GetRowValues(columns))
            {
                string[] texts = new string[values.Length];
                for (int k = 0; k < values.Length; k++)
                {
                    texts[k] = FormatCell(k, values[k]);
                }
                m_Rows.Add(texts);
            }
            m_Widths = null;
            m_SetIndex = 0;
            m_RowIndex = 0;
            m_PageNumber = 0;
        }

        /// <summary>
        /// The values of every row in the order of the columns: from the bound DataTable (the
        /// FrmPrintSet grid is hidden, so its own rows are not relied on), otherwise from the grid
        /// rows.
        /// </summary>
        private IEnumerable<object[]> GetRowValues(List<DataGridViewColumn> columns)
        {
            DataTable table = m_Grid.DataSource as DataTable;
            if (table == null && m_Grid.DataSource is DataView)
            {
                table = ((DataView)m_Grid.DataSource).Table;
            }
            if (table == null && m_Grid.DataSource is DataSet && ((DataSet)m_Grid.DataSource).Tables.Count > 0)
            {
                DataSet set = (DataSet)m_Grid.DataSource;
                table = string.IsNullOrEmpty(m_Grid.DataMember) ? set.Tables[0] : set.Tables[m_Grid.DataMember];
            }
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    object[] values = new object[columns.Count];
                    for (int k = 0; k < columns.Count; k++)
                    {
                        string name = columns[k].DataPropertyName;
                        values[k] = table.Columns.Contains(name) ? row[name] : null;
                    }
                    yield return values;
                }
                yield break;
            }
            foreach (DataGridViewRow row in m_Grid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                object[] values = new object[columns.Count];
                for (int k = 0; k < columns.Count; k++)
                {
                    values[k] = row.Cells[columns[k].Index].Value;
                }
                yield return values;
            }
        }

        /// <summary>
        /// The printed text of the value in printed column k.
        /// </summary>
        private string FormatCell(int k, object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return k < KEY_COLUMNS ? string.Empty : "--";
            }
            if (k < KEY_COLUMNS)
            {
                if (value is DateTime)
                {
                    return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
                }
                return value.ToString();
            }
            int channel = k - KEY_COLUMNS;
            double number;
            if (value is string)
            {
                // Text (e.g. a VAC value FrmPrintSet already wrote as "1.2E+003") is printed as
                // it is, unless it is the break value.
                if (double.TryParse((string)value, out number) && (float)number == DEF_VALUE.BREAK_AREA)
                {
                    return "--";
                }
                return (string)value;
            }
            if (!(value is IConvertible))
            {
                return value.ToString();
            }
            try
            {
                number = Convert.ToDouble(value);
            }
            catch (Exception)
            {
                return value.ToString();
            }
            // Break (no data) values are stored as -999999.9, compared as float as FrmData does.
            if ((float)number == DEF_VALUE.BREAK_AREA)
            {
                return "--";
            }
            if (channel < m_VAC.Count && m_VAC[channel])
            {
                return number.ToString("E1");
            }
            if (channel < m_Decimals.Count && m_Decimals[channel] >= 0)
            {
                return number.ToString("F" + m_Decimals[channel].ToString());
            }
            return number.ToString();
        }

        /// <summary>
        /// Draws one page: title, OnPrintHeader, the header row and the rows of the current column
        /// set, and the page number.
        /// </summary>
        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle bounds = e.MarginBounds;
            using (Font font = new Font(m_Grid.Font.FontFamily, 9f))
            using (Font boldFont = new Font(m_Grid.Font.FontFamily, 9f, FontStyle.Bold))
            using (Font titleFont = new Font(m_Grid.Font.FontFamily, 14f, FontStyle.Bold))
            using (Pen pen = new Pen(Color.Black, 1f))
            using (StringFormat centered = new StringFormat())
            {
                centered.Alignment = StringAlignment.Center;
                centered.LineAlignment = StringAlignment.Center;
                centered.Trimming = StringTrimming.EllipsisCharacter;
                centered.FormatFlags = StringFormatFlags.NoWrap;
                // Heights in the page unit, 1/100 inch, on the preview and the printed page alike.
                float lineHeight = font.GetHeight(100f);
                float rowHeight = lineHeight + CELL_PADDING;

                // Title and the caller's header.
                float y = bounds.Top;
                if (m_HeaderText.Length > 0)
                {
                    g.DrawString(m_HeaderText, titleFont, Brushes.Black, new RectangleF(bounds.Left, y, bounds.Width, titleFont.GetHeight(100f)), centered);
                    y += titleFont.GetHeight(100f) + lineHeight;
                }
                if (OnPrintHeader != null)
                {
                    y = Math.Max(y, OnPrintHeader(e) + lineHeight * 2);
                }

                float footerHeight = lineHeight * 2;
                if (m_Widths == null)
                {
                    Layout(g, font, boldFont, bounds.Width, bounds.Bottom - footerHeight - y - rowHeight, rowHeight);
                }

                // Header row and rows of the current column set.
                List<int> set = m_ColumnSets[m_SetIndex];
                float tableWidth = 0;
                foreach (int k in set)
                {
                    tableWidth += m_Widths[k];
                }
                float left = bounds.Left + Math.Max(0, (bounds.Width - tableWidth) / 2);
                DrawRow(g, boldFont, pen, centered, set, m_Headers.ToArray(), left, y, rowHeight, true);
                y += rowHeight;
                int end = Math.Min(m_Rows.Count, m_RowIndex + m_RowsPerPage);
                for (int r = m_RowIndex; r < end; r++)
                {
                    DrawRow(g, font, pen, centered, set, m_Rows[r], left, y, rowHeight, false);
                    y += rowHeight;
                }

                m_PageNumber++;
                string pageText = m_PageNumber.ToString() + " / " + m_TotalPages.ToString();
                g.DrawString(pageText, font, Brushes.Black, new RectangleF(bounds.Left, bounds.Bottom - lineHeight, bounds.Width, lineHeight), centered);

                // Next page: the next rows of this column set, or the first rows of the next set.
                m_RowIndex = end;
                if (m_RowIndex >= m_Rows.Count)
                {
                    m_RowIndex = 0;
                    m_SetIndex++;
                }
                e.HasMorePages = m_SetIndex < m_ColumnSets.Count;
                if (!e.HasMorePages)
                {
                    // Ready for the print that may follow the preview.
                    m_SetIndex = 0;
                    m_RowIndex = 0;
                    m_PageNumber = 0;
                }
            }
        }

        /// <summary>
        /// Measures the columns and splits them into column sets that fit the page width: each
        /// set has the key columns and as many channel columns as fit (at least one). Also fixes
        /// the rows per page and the page count.
        /// </summary>
        private void Layout(Graphics g, Font font, Font boldFont, float pageWidth, float tableHeight, float rowHeight)
        {
            int count = m_Headers.Count;
            m_Widths = new float[count];
            for (int k = 0; k < count; k++)
            {
                float width = g.MeasureString(m_Headers[k], boldFont).Width;
                foreach (string[] row in m_Rows)
                {
                    width = Math.Max(width, g.MeasureString(row[k], font).Width);
                }
                m_Widths[k] = Math.Min(width + CELL_PADDING * 2, pageWidth);
            }

            int keyCount = Math.Min(KEY_COLUMNS, count);
            float keyWidth = 0;
            for (int k = 0; k < keyCount; k++)
            {
                keyWidth += m_Widths[k];
            }
            m_ColumnSets = new List<List<int>>();
            List<int> set = null;
            float used = 0;
            for (int k = keyCount; k < count; k++)
            {
                if (set == null || (set.Count > keyCount && used + m_Widths[k] > pageWidth))
                {
                    set = new List<int>();
                    for (int key = 0; key < keyCount; key++)
                    {
                        set.Add(key);
                    }
                    m_ColumnSets.Add(set);
                    used = keyWidth;
                }
                set.Add(k);
                used += m_Widths[k];
            }
            if (m_ColumnSets.Count == 0)
            {
                set = new List<int>();
                for (int key = 0; key < keyCount; key++)
                {
                    set.Add(key);
                }
                m_ColumnSets.Add(set);
            }

            m_RowsPerPage = Math.Max(1, (int)(tableHeight / rowHeight));
            int rowPages = Math.Max(1, (m_Rows.Count + m_RowsPerPage - 1) / m_RowsPerPage);
            m_TotalPages = rowPages * m_ColumnSets.Count;
        }

        /// <summary>
        /// Draws one row of cells with their borders; the header row is shaded.
        /// </summary>
        private void DrawRow(Graphics g, Font font, Pen pen, StringFormat format, List<int> set, string[] texts,
            float left, float top, float height, bool header)
        {
            float x = left;
            foreach (int k in set)
            {
                RectangleF cell = new RectangleF(x, top, m_Widths[k], height);
                if (header)
                {
                    g.FillRectangle(Brushes.Gainsboro, cell);
                }
                g.DrawRectangle(pen, cell.X, cell.Y, cell.Width, cell.Height);
                g.DrawString(texts[k], font, Brushes.Black, cell, format);
                x += m_Widths[k];
            }
        }
    }
}
