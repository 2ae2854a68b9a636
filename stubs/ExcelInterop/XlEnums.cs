// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host that can't be had here), written
// from its only caller, src/ObdaVik/WinForm/SolutionForms/FrmExcel.cs (DataSetToExcel and
// printAll). These are the two enum members it names, with Excel's own values.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>File formats for Workbook.SaveAs; the stand-in writes every workbook as .xls.</summary>
    public enum XlFileFormat
    {
        /// <summary>Excel 95/97 workbook (.xls).</summary>
        xlExcel9795 = 43,
    }

    /// <summary>Access modes for Workbook.SaveAs.</summary>
    public enum XlSaveAsAccessMode
    {
        /// <summary>Keep the access mode the workbook has.</summary>
        xlNoChange = 1,
    }
}
