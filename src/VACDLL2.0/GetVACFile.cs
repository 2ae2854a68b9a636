/*
 * Lists the files directly inside a folder as a DataTable of sequential ids and names without
 * their last extension.
 */
using System;
using System.Data;
using System.IO;
namespace VACDLL2._0
{
   public static class GetVACFile
    {
        /// <summary>
        /// 获取文件夹中的VAC配置文件
        /// </summary>
        /// <param name="vacPath">vac文件路径</param>
       public static DataTable GetVacFiles(string vacPath)
       {
           DataTable dt = new DataTable();
           dt.Columns.Add("Id", typeof(int));
           dt.Columns.Add("ZKFilePath", typeof(String));
           DirectoryInfo dr = new DirectoryInfo(vacPath);
           int i = 0;
           // Only top-level files are read, and Id follows enumeration order starting at 0.
           foreach (FileInfo f in dr.GetFiles())
           {
               DataRow dw = dt.NewRow();
               dw["Id"] = (i);
               string name = f.Name;
               int dot = name.LastIndexOf(".");
               // A name with no dot stays whole, and a.b.xls becomes a.b.
               dw["ZKFilePath"] = dot < 0 ? name : name.Substring(0, dot);
               ++i;
               dt.Rows.Add(dw);
           }

           return dt;
       }
    }
}
