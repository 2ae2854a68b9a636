/*
 * Describes one device found during a search: manufacturer, device class, serial ID, a state
 * value, meter type, report interval and the communication settings used to reach it. The class is
 * serializable. Each instance starts with its own empty CommConfig, so callers can fill in nested
 * settings without creating one first. Dump writes only some of these values to the shared Syslog
 * at debug level.
 */
#region 命名空间
using System;
using Assistant;
#endregion
namespace Model.Meter
{
	/// <summary>
	/// 通讯设备信息[搜索时获取的设备信息]
	/// </summary>
    [Serializable]
    public class CommDeviceInfo//设备信息
    {
        #region 88888888 Fields(字段) 88888888
        protected string _manufactureName;
        protected string _deviceClass;
        private string _ID;
        private int _state;//此属性特殊性在于，此参数只代表要访问的设备的信息，所以此参数是个临时参数。
        private int _CumulativeReportInterval;
        protected string _meterType;
        #endregion
        #region 88888888 Constructor(构造器) 88888888
        public CommDeviceInfo()
        {
        }
        #endregion
        #region 88888888 Properties(属性) 88888888
        /// <summary>
        /// Created along with the instance, so CommConfig is non-null until a caller assigns
        /// another value; the setter accepts any value, null included.
        /// </summary>
        private CommConfig _commConfig = new CommConfig();
        public CommConfig CommConfig
        {
            get{ return _commConfig; }
            set{ _commConfig = value; }
        }
        public string manuName
        {
            get { return _manufactureName; }
            set { _manufactureName = value; }
        }//Property

        public string DeviceClass
        {
            get { return _deviceClass; }
            set { _deviceClass = value; }
        }//Property
        /// <summary>
        /// 设备串号
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }//Property
        /// <summary>
        /// 状态
        /// </summary>
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }//Property
        /// <summary>
        /// 仪表类型
        /// </summary>
        public string MeterType
        {
            get { return _meterType; }
            set { _meterType = value; }
        }//Property
        /// <summary>
        /// 上传周期
        /// </summary>
        public int CumulativeReportInterval
        {
            get { return _CumulativeReportInterval; }
            set { _CumulativeReportInterval = value; }
        }//Property
        #endregion
        /// <summary>
        /// Writes a blank line, a begin marker, then ID, state, manuName and DeviceClass, then an
        /// end marker and a blank line; MeterType, CumulativeReportInterval and CommConfig are not
        /// written.
        /// </summary>
        public void Dump()
        {
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "");
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "CommDeviceInfo Dump begin: ");
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "ID: " + ID);
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "state: " + state.ToString());
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "manuName: " + manuName);
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "deviceClass: " + DeviceClass);
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "CommDeviceInfo Dump end");
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "");
        }
    }//CommDeviceInfo

}//Model.Meter
