/*
 * Carries the configuration of one selected meter: a custom name, database paths and names, a
 * relative output path, a configuration object, a view object and a set of per-kind channel
 * counts. The string members are get/set pairs over private fields. The counts are public fields
 * that start at zero and are written directly. The class is serializable, and Dump only marks its
 * start and end in the debug log without writing any values.
 */
#region 命名空间
using System;
using Assistant;
using Model.DB.MeterCfg;
#endregion
namespace Model.Meter
{   
	/// <summary>
	/// 设备信息类
	/// </summary>
    [Serializable]
    public class DeviceInfo//控制器设备信息
    {
        #region 字段
        /// <summary>
        /// Created eagerly, so modMeDataCfgMain is non-null on a new instance, whereas
        /// viewModMeterInfo stays null until a caller sets it.
        /// </summary>
        protected ModMeDataCfgMain _modMeDataCfgMain = new ModMeDataCfgMain();
        protected ViewModMeterInfo _viewModMeterInfo;
        #endregion
        #region 88888888 Constructor(构造器) 88888888
        public DeviceInfo()
        {
        }
        #endregion
        #region 88888888 Properties(属性) 88888888
        public string MeterCustomName
        {
            get { return _meterCustomName; }
            set { _meterCustomName = value; }
        }

        public string MeterDBPath
        {
            get { return _meterDBPath; }
            set { _meterDBPath = value; }
        }

        public string RTmeterDBName
        {
            get { return _RTmeterDBName; }
            set { _RTmeterDBName = value; }
        }

        public string MeterDBName
        {
            get { return _meterDBName; }
            set { _meterDBName = value; }
        }

        public string ProPath
        {
            get { return _proPath; }
            set { _proPath = value; }
        }

        public ModMeDataCfgMain modMeDataCfgMain
        {
            get { return _modMeDataCfgMain; }
            set { _modMeDataCfgMain = value; }
        }

        public ViewModMeterInfo viewModMeterInfo
        {
            get { return _viewModMeterInfo; }
            set { _viewModMeterInfo = value; }
        }
        #endregion
        #region 88888888 Fields(字段) 88888888
        #region 仪表配置数据
        private string _meterCustomName;//自定义仪表名称
        private string _meterDBPath;
        private string _RTmeterDBName;
        private string _meterDBName;
        private string _proPath;//保存所选仪表历史曲线、事件记录、参数清单、Modbus清单等查询结果excel的相对路径

        /// <summary>
        /// Nothing in this class fills these counts or ties them to each other or to the
        /// configuration objects, so each stays zero until a caller assigns it.
        /// </summary>
        public int AICount;
        public int DICount;
        public int FICount;
        public int AOCount;
        public int DOCount;
        public int PWMCount;
        public int VACount;
        public int VDCount;
        public int FlowCount;
        public int ACCCount;
        public int TIMCount;
        public int PIDCount;
        public int ONOFFCount;
        public int PROGCount;
        public int CONBCount;
        public int CONICount;
        public int CONFCount;
        public int RecCount;
        #endregion
        #endregion Fields(字段)
        public void Dump()
        {
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "");
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "ControlerInfo Dump begin: ");
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "ControlerInfo Dump end");
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.DEBUG, "");
        }
    }//DeviceInfo

}//Model.Meter
