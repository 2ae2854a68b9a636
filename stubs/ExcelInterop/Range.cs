// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host that can't be had here): the cells
// of a sheet, with only the two-index setter that FrmExcel uses as Cells[row, column] = value.
using System;
using System.Globalization;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>All cells of one sheet of a Workbook.</summary>
    public class Range
    {
        private readonly Workbook _book;
        private readonly ISheet _sheet;

        internal Range(Workbook book, ISheet sheet)
        {
            _book = book;
            _sheet = sheet;
        }

        /// <summary>
        /// Sets the cell at RowIndex, ColumnIndex, both counted from 1 (Cells[1, 1] is A1), as
        /// Excel does when a value is assigned:
        /// text that starts with an apostrophe is stored as text without the apostrophe (Excel's
        /// mark for "keep as text", which FrmExcel puts before every value);
        /// other text that reads as a number, and numbers, are stored as numbers;
        /// null clears the cell; anything else is stored as its text.
        /// An .xls sheet has 65536 rows and 256 columns; an index outside them throws.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            set
            {
                int row = Convert.ToInt32(RowIndex) - 1;
                int column = Convert.ToInt32(ColumnIndex) - 1;
                IRow sheetRow = _sheet.GetRow(row) ?? _sheet.CreateRow(row);
                ICell cell = sheetRow.GetCell(column) ?? sheetRow.CreateCell(column);
                SetValue(cell, value);
                _book.Saved = false;
            }
        }

        private static void SetValue(ICell cell, object value)
        {
            double number;
            if (value == null || value is DBNull)
            {
                cell.SetBlank();
            }
            else if (value is string)
            {
                string text = (string)value;
                if (text.StartsWith("'", StringComparison.Ordinal))
                {
                    cell.SetCellValue(text.Substring(1));
                }
                else if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                {
                    cell.SetCellValue(number);
                }
                else
                {
                    cell.SetCellValue(text);
                }
            }
            else if (value is bool)
            {
                cell.SetCellValue((bool)value);
            }
            else if (value is IConvertible && IsNumber((IConvertible)value))
            {
                cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }
            else
            {
                cell.SetCellValue(Convert.ToString(value, CultureInfo.CurrentCulture));
            }
        }

        private static bool IsNumber(IConvertible value)
        {
            switch (value.GetTypeCode())
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
