/*
 * Holds the configured page count as a static field, read from application settings.
 */
using System.Windows.Forms;

namespace ObdaVik.WinForm
{
    public class CurvePageSetting
    {
        /// <summary>
        /// 页面缓存记录数
        /// </summary>
        public static int Page_Size=Properties.Settings.Default.PageCount;
    }
}
