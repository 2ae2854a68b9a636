/*
 * Reads named entries from the appSettings section of the application configuration, returning
 * text values as they are and converting numeric ones to int. This class keeps no value of its
 * own; each property read queries ConfigurationManager again.
 */
using System;
using System.Configuration;

namespace Model.DB
{
    /// <summary>
    /// 配置文件模型处理类
    /// </summary>
    public class ConfigAppCode
    {
        /// <summary>
        /// 获取语言类型的code
        /// </summary>
        public static string LANGUAGE
        {
            get
            {
                // AppSettings returns null for a key that is absent, and this and the other string
                // properties pass that null on unchanged.
                return ConfigurationManager.AppSettings["Language"];
            }
        }


        /// <summary>
        /// 获取软件名称的code
        /// </summary>
        public static string SOFTNAME
        {
            get
            {
                return ConfigurationManager.AppSettings["SoftName"];
            }
        }

        /// <summary>
        /// 获取软件版本号的code
        /// </summary>
        public static string EDITION
        {
            get
            {
                return ConfigurationManager.AppSettings["Edition"];
            }
        }

        /// <summary>
        /// 获取公司名称的code
        /// </summary>
        public static string COMPANY_NAME
        {
            get
            {
                return ConfigurationManager.AppSettings["CompanyName"];
            }
        }

        /// <summary>
        /// 单页面最大趋势曲线数
        /// </summary>
        public static int MAX_CURVE_COUNT
        {
            get
            {
                // Convert.ToInt32 turns a missing key (null) into 0. It throws FormatException for
                // text that is not an integer and OverflowException for a number outside int
                // range. The same holds for every int property below.
                return Convert.ToInt32(ConfigurationManager.AppSettings["MaxCurveCount"]);
            }
        }

        /// <summary>
        /// 单页面最大实时数据值数目
        /// </summary>
        public static int MAX_CHL_COUNT
        {
            get
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["MaxChlCount"]);
            }
        }
        /// <summary>
        /// Excel导出时最小记录数	-- 方便判断Excel导出时的2003以下 or 2007以上的版本
        /// </summary>
        public static int TO_EXCEL
        {
            get
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["ToExcel"]);
            }
        }
        /// <summary>
        /// 测试统计报表年月日的数量
        /// </summary>
        public static int REPORT_RECORD
        {
            get
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["ReportRecord"]);
            }
        }

        /// <summary>
        /// EXCEL 导出时每一个Sheet最大的记录数
        /// </summary>
        public static int MAX_EXCEL_PAGE_COUNT 
        {
            get
            {
                // Like the other int properties, a missing MaxExcelPageCount gives 0, so a caller
                // dividing a record count by this value would divide by zero.
                return Convert.ToInt32(ConfigurationManager.AppSettings["MaxExcelPageCount"]);
            }
 
        }
        /// <summary>
        /// max row data count to print
        /// </summary>
        public static int PAGE_COUNT
        {
            get
            {
                return Convert.ToInt32(ConfigurationManager.AppSettings["PageCount"]);
            }
 
        }
    }
}
