/*
 * Holds a display-mode value and a connection-string prefix for the Jet OLE DB provider that lacks
 * the data source path.
 */
namespace ObdaVik.WinForm
{
    public class Globle
    {
        #region 构造函数
        /// <summary>
        /// The mode field is static, so constructing any instance resets the mode shared by every
        /// instance to 0.
        /// </summary>
        public Globle()
        {
            //设置方式方式
            _ShowModel = 0;
        }
        #endregion
        public int ShowModel
        {
            get
            {
                return _ShowModel;
            }
            set
            {
                _ShowModel = value;
            }
        }
        public static int _ShowModel = 0;
        public static string ConstrTemp = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
    }

}
