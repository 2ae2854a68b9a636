/*
 * Reads a VAC sheet from an Excel file and turns it into a VACMod. ImportExcel loads the sheet
 * into a DataTable, then hands it to GetTableVAC when the first column header is "table" and to
 * GetLineVAC otherwise. Both expect row 0 to hold the conversion limits and rows 1 onward to hold
 * data rows. Both scale each row's signal by the first and last data rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;

namespace VACDLL2._0
{
    public class VacParser
    {
        /// <summary>
        /// VAC解析-连续VAC配置文件
        /// </summary>
        /// <param name="dt">连续文件数据集</param>
         public VACMod GetLineVAC(DataTable dt)
         {
             VACMod _VACModel = new VACMod();
             List<Formula> _list = new List<Formula>();
             _VACModel.IsTabel = false;
             _VACModel.SingalUnit = dt.Columns[1].ColumnName;
             _VACModel.ShowUnit = dt.Columns[2].ColumnName;
             _VACModel.VACHighLimit = float.Parse(dt.Rows[0][0].ToString());
             _VACModel.VACLowLimit = float.Parse(dt.Rows[0][1].ToString());
             _VACModel.SingalLowLimit = float.Parse(dt.Rows[1][0].ToString());
             // Rows.Count - 1 is the last data row; with only one data row, high equals low and
             // 0/0 makes each scaled signal NaN.
             int ic = dt.Rows.Count - 1;
             _VACModel.SingalHighLimit = float.Parse(dt.Rows[ic][0].ToString());
             int ixm=1;
             for(int i=ixm;i<dt.Rows.Count;i++)
             {
                 Formula _f = new Formula();
                 _f.SingalValue = (float.Parse(dt.Rows[i][0].ToString()) - _VACModel.SingalLowLimit) / (_VACModel.SingalHighLimit - _VACModel.SingalLowLimit);
                 // Each data row needs six columns: signal, type number, then A to D.
                 _f.FormulaType = (FormulaType)int.Parse(dt.Rows[i][1].ToString());
                 _f.ParamA = float.Parse(dt.Rows[i][2].ToString());
                 _f.ParamB = float.Parse(dt.Rows[i][3].ToString());
                 _f.ParamC = float.Parse(dt.Rows[i][4].ToString());
                 _f.ParamD = float.Parse(dt.Rows[i][5].ToString());
                 _list.Add(_f);
             }
             _VACModel.FormulaList = _list;
             return _VACModel;

         }

         /// <summary>
         /// VAC解析-表格VAC配置文件
         /// </summary>
         /// <param name="dt">表格文件数据集</param>
         public VACMod GetTableVAC(DataTable dt)
         {
             VACMod _VACModel = new VACMod();
              _VACModel.IsTabel = true;
             _VACModel.SingalUnit = dt.Columns[1].ColumnName;
             _VACModel.ShowUnit = dt.Columns[2].ColumnName;
             _VACModel.VACHighLimit = float.Parse(dt.Rows[0][0].ToString());
             _VACModel.VACLowLimit = float.Parse(dt.Rows[0][1].ToString());
             _VACModel.SingalLowLimit = float.Parse(dt.Rows[1][0].ToString());
             int ic = dt.Rows.Count - 1;
             _VACModel.SingalHighLimit = float.Parse(dt.Rows[ic][0].ToString());
             int ixm=1;
             // One slot per data row, since row 0 holds limits and is skipped; i - ixm maps row 1
             // to index 0.
             float[] singalValue = new float[dt.Rows.Count-1];
             float[] Valaue = new float[dt.Rows.Count - 1];
             for (int i = ixm; i < dt.Rows.Count; i++)
             {
                 singalValue[i - ixm] = (float.Parse(dt.Rows[i][0].ToString()) - _VACModel.SingalLowLimit) / (_VACModel.SingalHighLimit - _VACModel.SingalLowLimit);
                 Valaue[i - ixm] = float.Parse(dt.Rows[i][1].ToString());
               
             }
             _VACModel.ArraySingal = singalValue;
             _VACModel.ArrayValue = Valaue;
             
             return _VACModel;

         }
         /// <summary>
         /// 文件导入并解析
         /// </summary>
         /// <param name="path">文件路径</param>
         public VACMod ImportExcel(string path)
         {
             OleDbConnectionStringBuilder csb = new OleDbConnectionStringBuilder();
             // Jet with Excel 8.0 reads .xls workbooks. HDR=Yes turns the first sheet row into
             // column names, which supply the units and the "table" test, and IMEX=1 reads mixed
             // columns as text.
             csb.Provider = "Microsoft.Jet.OLEDB.4.0";
             csb.DataSource = path;
             csb["Extended Properties"] = "Excel 8.0;HDR=Yes;IMEX=1";
             using (OleDbConnection ole = new OleDbConnection(csb.ConnectionString))
             {
                 try
                 {
                     // The sheet is taken to be named after the first 8 characters of the file
                     // name, so C:\vac\AB123456.xls selects AB123456$; a shorter name makes
                     // Substring throw.
                     string filename = path.Substring(path.LastIndexOf("\\") + 1, 8);
                     filename = filename.Replace("]", "");
                     filename += "$";
                     string excb = "select * from [" + filename + "]";
                     OleDbDataAdapter da = new OleDbDataAdapter(excb, ole);
                     DataTable dt = new DataTable();
                     // Fill opens and closes the connection itself.
                     da.Fill(dt);
                     if (dt.Columns[0].ColumnName == "table")
                     {
                         return GetTableVAC(dt);
                     }
                     return GetLineVAC(dt);
                 }
                 catch (Exception)
                 {
                     // Any failure, from opening the file to parsing a cell, returns null rather
                     // than throwing.
                     return null;
                 }
             }
         }
    }
}
