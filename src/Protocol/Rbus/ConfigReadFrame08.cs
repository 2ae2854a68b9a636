/*
 * Reads the meter's general configuration and prepares the controller for channel-level reads. The
 * constructor builds a four-byte request plus CRC. ParsePrivateData copies fixed-offset fields
 * into generalInfo, allocates zeroed AI, AO, DI and DO channel arrays sized by the reported
 * counts, fills the shared config main record and picks LastChlNO, the last channel whose
 * configuration is recorded. The channel frames index these arrays, so this reply must be parsed
 * first, and a repeat parse replaces the arrays. ConfigReadFrame08Comm also inserts the main
 * record into the meter config database and reads back its ID, which later detail rows reference.
 */
using Assistant;
using Bll.MeterCfg;
using Device;
using Model.DB;
using System;
namespace Protocol.Rbus
{
    public class ConfigReadFrame08 : RBusFrame
    {
        /// <summary>
        /// The request is the receive address, function 0x08 and two zero bytes. The 6-byte buffer
        /// leaves two bytes for the CRC.
        /// </summary>
        public ConfigReadFrame08(Meter meter) : base(meter)
        {
            int pos = 0;

            _dataSend = new byte[6];
            _dataSend[pos++] = (byte)((General.CommDevice)meter).viewModMeterInfo.RecAddress;
            _dataSend[pos++] = 0x08;
            _dataSend[pos++] = 0x00;
            _dataSend[pos++] = 0x00;

            AppendCRC(_dataSend, pos);
        }

        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            int pos = 0;
            int command = data[pos++];
            int subCmd = data[pos++];
            int Addr = BitConverter.ToInt16(data, pos);
            pos += 2;

            // Bytes 4–15 are one byte each, in this order: series, type, communication redundancy
            // and analog form. Then come history data length and print port, followed by the AI,
            // AO, DI, DO, PID and VA counts.
            _controler.generalInfo.series = data[pos++];
            _controler.generalInfo.type = data[pos++];
            _controler.generalInfo.commRedun = data[pos++];
            _controler.generalInfo.analogForm = data[pos++];
            _controler.generalInfo.hisDataLen = data[pos++];
            _controler.generalInfo.printComPort = data[pos++];
            _controler.generalInfo.numAI = data[pos++];
            _controler.generalInfo.numAO = data[pos++];
            _controler.generalInfo.numDI = data[pos++];
            _controler.generalInfo.numDO = data[pos++];
            _controler.generalInfo.numPID = data[pos++];
            _controler.generalInfo.numVA = data[pos++];
            // Both cycles are 16-bit counts of 0.125 s, so 8 means 1 s. Bytes 20 and 21 then give
            // screen protection and code form.
            _controler.generalInfo.SampleCycle = BitConverter.ToInt16(data, pos); pos += 2;
            _controler.generalInfo.UpdateCycle = BitConverter.ToInt16(data, pos); pos += 2;
            _controler.generalInfo.screenPro = data[pos++];
            _controler.generalInfo.codeForm = data[pos++];

            _controler.controlerInfo.modMeDataCfgMain.Desc = ((General.CommDevice)_controler).viewModMeterInfo.MeterName;
            _controler.controlerInfo.modMeDataCfgMain.NumAI = (short)_controler.generalInfo.numAI;
            // Each array gets exactly one ChannelData per reported channel, with Chl and value
            // zeroed. An AI count of zero gives an empty array, which makes AIConfigReadFrame22
            // reject every channel index.
            _controler.AIData = new Model.Meter.ChannelData[_controler.controlerInfo.modMeDataCfgMain.NumAI];
            for (int i = 0; i < _controler.controlerInfo.modMeDataCfgMain.NumAI; i++)
            {
                _controler.AIData[i] = new Model.Meter.ChannelData();
                _controler.AIData[i].Chl = 0;
                _controler.AIData[i].value = 0;
            }
            _controler.controlerInfo.modMeDataCfgMain.NumAO = (short)_controler.generalInfo.numAO;
            _controler.AOData = new Model.Meter.ChannelData[_controler.controlerInfo.modMeDataCfgMain.NumAO];
            for (int i = 0; i < _controler.controlerInfo.modMeDataCfgMain.NumAO; i++)
            {
                _controler.AOData[i] = new Model.Meter.ChannelData();
                _controler.AOData[i].Chl = 0;
                _controler.AOData[i].value = 0;
            }
            _controler.controlerInfo.modMeDataCfgMain.NumDI = (short)_controler.generalInfo.numDI;
            _controler.DIData = new Model.Meter.ChannelData[_controler.controlerInfo.modMeDataCfgMain.NumDI];
            for (int i = 0; i < _controler.controlerInfo.modMeDataCfgMain.NumDI; i++)
            {
                _controler.DIData[i] = new Model.Meter.ChannelData();
                _controler.DIData[i].Chl = 0;
                _controler.DIData[i].value = 0;
            }
            _controler.controlerInfo.modMeDataCfgMain.NumDO = (short)_controler.generalInfo.numDO;
            _controler.DOData = new Model.Meter.ChannelData[_controler.controlerInfo.modMeDataCfgMain.NumDO];
            for (int i = 0; i < _controler.controlerInfo.modMeDataCfgMain.NumDO; i++)
            {
                _controler.DOData[i] = new Model.Meter.ChannelData();
                _controler.DOData[i].Chl = 0;
                _controler.DOData[i].value = 0;

            }
            // When a receive info name is set, Desc "1" forces analog form 0 unless real-time
            // communication is enabled. Desc "2" forces form 1 when it is enabled. This runs
            // before DataFormId is copied, so the override reaches the stored record.
            if (((General.CommDevice)_controler).viewModMeterInfo.RecInfoName != null)
            {
                switch (((General.CommDevice)_controler).viewModMeterInfo.Desc)
                {
                    case "0":
                        break;
                    case "1":
                        if (General.XMLConfig.Instance.controlerPara.RTCommEnable != 1)
                        {
                            _controler.generalInfo.analogForm = 0;
                        }
                        break;
                    case "2":
                        if (General.XMLConfig.Instance.controlerPara.RTCommEnable == 1)
                        {
                            _controler.generalInfo.analogForm = 1;
                        }
                        break;
                    case "3":
                        break;
                    default:
                        break;
                }
            }
            _controler.controlerInfo.modMeDataCfgMain.NumContr = (short)_controler.generalInfo.numPID;
            _controler.controlerInfo.modMeDataCfgMain.NumMath = (short)_controler.generalInfo.numVA;
            _controler.controlerInfo.modMeDataCfgMain.CodeFormId = (short)_controler.generalInfo.codeForm;
            // Convert.ToInt16 rounds to the nearest integer, with ties to even. SampleCycle 12
            // gives 1.5 s, stored as 2, and SampleCycle 4 gives 0.5 s, stored as 0.
            _controler.controlerInfo.modMeDataCfgMain.CollectCycle = Convert.ToInt16(_controler.generalInfo.SampleCycle * 0.125);
            _controler.controlerInfo.modMeDataCfgMain.DataFormId = (short)_controler.generalInfo.analogForm;
            _controler.controlerInfo.modMeDataCfgMain.HisDataLenId = (short)_controler.generalInfo.hisDataLen;
            _controler.controlerInfo.modMeDataCfgMain.PrintComPortId = (short)_controler.generalInfo.printComPort;
            _controler.controlerInfo.modMeDataCfgMain.RefCycle = Convert.ToInt32(_controler.generalInfo.UpdateCycle * 0.125);
            _controler.controlerInfo.modMeDataCfgMain.ScreenPro = (short)_controler.generalInfo.screenPro;

            // Logs the series and type, data length, the four channel counts and both cycles in
            // seconds.
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.Info, ("仪表系列型号：" + _controler.generalInfo.seriesDesc + _controler.generalInfo.typeDesc));
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.Info, ("数据长度：" + _controler.generalInfo.hisDataLen.ToString()));
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.Info, ("AI通道数：" + _controler.generalInfo.numAI.ToString()));
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.Info, ("AO通道数：" + _controler.generalInfo.numAO.ToString()));
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.Info, ("DI通道数：" + _controler.generalInfo.numDI.ToString()));
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.Info, ("DO通道数：" + _controler.generalInfo.numDO.ToString()));
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.Info, ("采样周期：" + (_controler.generalInfo.SampleCycle * 0.125).ToString() + "s"));
            Syslog.Instance.DumpLog(Syslog.LOG_LEVEL.Info, ("刷新周期：" + (_controler.generalInfo.UpdateCycle * 0.125).ToString() + "s"));

            // With history communication enabled, the last channel follows ModReadHis.ChNumber.
            // Otherwise it is the smaller of the configured channel count and numAI, minus one, so
            // ChNumber 8 with numAI 16 gives 7.
            if (General.XMLConfig.Instance.controlerPara.HISCommEnable == 1)
            {
                _controler.LastChlNO = _controler.ModReadHis.ChNumber - 1;
            }
            else
            {
                if (((General.CommDevice)_controler).viewModMeterInfo.ChNumber < _controler.generalInfo.numAI)
                {
                    _controler.LastChlNO = ((General.CommDevice)_controler).viewModMeterInfo.ChNumber - 1;
                }
                else
                {
                    _controler.LastChlNO = _controler.generalInfo.numAI - 1;
                }
            }
            return true;
        }
    }
    public class ConfigReadFrame08Comm:ConfigReadFrame08
    {
        public ConfigReadFrame08Comm(Meter meter)
            : base(meter)
        { }
        /// <summary>
        /// The base parse must run first, because it fills the main record that is inserted here.
        /// The method returns false if either step fails.
        /// </summary>
        protected override bool ParsePrivateData(byte[] data, uint len)
        {
            if (!base.ParsePrivateData(data, len))
            {
                return false;
            }

            // Same folder derivation as in the channel frames: the database name plus four
            // characters are removed from MeterDBPath.
            string path = _controler.controlerInfo.MeterDBPath.Substring(0, _controler.controlerInfo.MeterDBPath.Length - (_controler.controlerInfo.MeterDBName.Length + 4));

            if (!(Bll.MeterCfg.BllMeDataCfgMain.Instance() as Bll.Base.MeterCfg.BllMeDataCfgMain).AddNoReturn(HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG), _controler.controlerInfo.modMeDataCfgMain))
            {
                return false;
            }
            // The new row's ID is read as the table's maximum ID after the insert, so the insert
            // must come first. The value is narrowed with Convert.ToInt16.
            _controler.controlerInfo.modMeDataCfgMain.Id =  Convert.ToInt16(Bll.MeterCfg.BllMeDataCfgMain.Instance().GetMaxID(HIS_DB.GetSqlConn(path + HIS_DB.METER_CONFIG)));
            return true;
        }
    }
}
