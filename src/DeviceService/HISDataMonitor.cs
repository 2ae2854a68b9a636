/*
 * Runs a background thread that queues historical-data read frames for every meter on the
 * configured routes. Init stores the route list, clears the exit flag and starts MonitorThread.
 * Each time the configured save interval elapses, the thread walks the routes and calls
 * DetectHISData for each meter. That method splits the meter's requested time span into read-cycle
 * windows and queues one frame per channel per window with CommProcManager. GetCommMedia resolves
 * the serial or UDP medium for a device, keeping one UDPMedia per IP and port.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Assistant;
using Device;
using Protocol.Rbus;
using General;
using XMLConfig = General.XMLConfig;
using Comm.Media;
using Model.Meter;

namespace DeviceService
{
    /// <summary>
    /// Holds the exit flag, the thread and the route list shared between Init, Exit, MonitorThread
    /// and DetectHISData.
    /// </summary>
    class HISDataMonitor
    {
        /// <summary>
        /// 串口媒介（共用，单独存放）
        /// </summary>
        private SerialMedia _serialMedia = null;

        /// <summary>
        /// 网口媒介（可能存在多个网口媒介）
        /// </summary>
        private List<UDPMedia> _ethernetMediaList = new List<UDPMedia>();

        /// <summary>
        /// 线程是否退出
        /// </summary>
        protected bool _exit = true;

        /// <summary>
        /// Background thread created by Init that runs MonitorThread.
        /// </summary>
        protected Thread _CommThread;

        /// <summary>
        /// Routes passed to Init; MonitorThread reads this list on every pass and does not copy it.
        /// </summary>
        protected List<Route> _routeList;

        /// <summary>
        /// Returns false only if creating or configuring the thread throws; the error is shown in a
        /// message box and the thread is not started.
        /// </summary>
        public bool Init(List<Route> routeList)
        {
            // Must be cleared before the thread starts; MonitorThread returns at once while the
            // flag is true.
            _exit = false;
            _routeList = routeList;

            try
            {
                _CommThread = new Thread(MonitorThread);
                _CommThread.Name = "HISDataMonitorThread";
                // As a background thread it does not keep the process alive on shutdown.
                _CommThread.IsBackground = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            _CommThread.Start();

            return true;
        }

        /// <summary>
        /// Only sets the flag; the thread ends at its next check, within about one 500 ms sleep,
        /// and the call does not wait for it.
        /// </summary>
        public void Exit()
        {
            _exit = true;
        }

        /// <summary>
        /// SERIAL uses the device's own medium; Ethernet uses a cached UDP medium keyed by the
        /// meter's IP and RBus port; any other type falls back to _serialMedia.
        /// </summary>
        public ICommMedia GetCommMedia(XMLConfig.Comm_Media_Type type, CommDevice commDevice)
        {
            ICommMedia commMedia = null;
            switch (type)
            {
                case XMLConfig.Comm_Media_Type.SERIAL:
                    commMedia = commDevice.media;
                    break;

                case XMLConfig.Comm_Media_Type.Ethernet:
                    commMedia = GetEthernetMedia(commDevice.viewModMeterInfo.IPAddress, commDevice.viewModMeterInfo.RBusPort);
                    break;

                default:
                    commMedia = _serialMedia;
                    break;

            }
            return commMedia;
        }

        /// <summary>
        /// Linear search of the cache, so two meters with the same IP and port get the same
        /// UDPMedia; a new pair creates and caches one.
        /// </summary>
        private UDPMedia GetEthernetMedia(string ip, int port) {

            //查找现有的媒介
            foreach (UDPMedia media in _ethernetMediaList)
            {
                if (media.ip == ip && media.port == port)
                {
                    return media;
                }
            }

            UDPMedia newMedia = new UDPMedia(ip, port);
            _ethernetMediaList.Add(newMedia);

            return newMedia;
        }

        /// <summary>
        /// 探测历史数据
        /// </summary>
        /// <param name="meter"></param>
        private bool DetectHISData(Meter meter)
        {
            // Splits StartTime..EndTime into windows of ReadCycle minutes and queues ChNumber
            // frames per window; the frame type is chosen by the meter model code. For example,
            // 00:00 to 03:00 with a 60-minute cycle gives windows 00-01, 01-02 and 02-03. If start
            // is not before end, nothing is queued.
            DateTime startTime = new DateTime();
            DateTime endTime = new DateTime();
            DateTime end = new DateTime();
            startTime = Convert.ToDateTime(meter.ModReadHis.StartTime);
            endTime = Convert.ToDateTime(meter.ModReadHis.EndTime);
            DateTime start = startTime;
            end = startTime;

            while (end < endTime)
            {
                startTime = end;

                end = end.AddMinutes(meter.ModReadHis.ReadCycle);   //结束时间
                // For these three models the window end is pushed 3000 years ahead, so the clamp
                // below cuts it back to EndTime and the whole span is read as a single window.
                if (meter.viewModMeterInfo.RecInfoName == "U6-200" ||
                    meter.viewModMeterInfo.RecInfoName == "AR6000" ||
                    meter.viewModMeterInfo.RecInfoName == "C6000")
                {
                    end = end.AddYears(3000);
                }
                // Clamps a last partial window; with a 60-minute cycle and an end at 02:30, the
                // third window becomes 02:00-02:30.
                if (end > endTime)
                {
                    end = endTime;          //最后一天的结束时间要修改一下
                }

                // Counts one per window, not per channel.
                meter.TimeNum++;                                        //天数计数器加一                          

                //单仪表产生4条冻结数据记录
                for (int i = 0; i < meter.ModReadHis.ChNumber; i++)
                {
                    // Created once, sized by ChNumber, on the first channel of the first window;
                    // later windows reuse it.
                    if (meter.controlerHISData == null)
                    {
                        meter.controlerHISData = new HISData(meter.ModReadHis.ChNumber);
                    }

                    switch (meter.viewModMeterInfo.RecInfoName)
                    {
                        case "C3900":
                        case "E6500":
                        case "U6-200":
                        case "U6-2001":

                        case "AR3000":
                        case "AR4000":
                        case "F1000E":
                        case "C1000E":
                        case "R1000E":
                        case "AR3500":
                        case "AR4500":
                        case "AR3100":
                        case "AR4100":
                        case "CPR3000":
                        case "CPR4000":
                        case "C3100":
                        case "C4100":
                        case "C3200":
                        case "C4200":
                        case "CPC3200":
                        case "CPC4200":
                        case "C3500":
                        case "AR6000":
                        case "C6000":
                        case "AR60001":
                        case "C60001":
                        case "CPC3500":
                        case "C3600":
                        case "SR3000":
                        case "SR4000":
                        case "HRC6000":
                        case "SR1000":
                        case "F1500":
                            // Every queued frame gets the same meter, the channel index i and the
                            // current window bounds start and end.
                            ReadHISFrame64_06 cmd64_06 = new ReadHISFrame64_06(meter, i, start, end);
                            CommProcManager.Instance.AddReadHISDataFrame(cmd64_06);
                            break;

                        //通道号：1,2,3 
                        case "C3000":
                        case "R3100":
                        case "R4100":
                        case "R4500":
                            ReadHISFrame64_02 cmd64_02 = new ReadHISFrame64_02(meter, i, start, end);
                            CommProcManager.Instance.AddReadHISDataFrame(cmd64_02);
                            break;

                        //通道号：6,7,8 冻结类型为16的冻结数据
                        case "C1000":
                        case "R3000":
                        case "R4000":
                        case "R5000":
                        case "R1000":
                        case "F1000":
                            ReadHISFrame16 cmd16 = new ReadHISFrame16(meter, i, start, end);
                            CommProcManager.Instance.AddReadHISDataFrame(cmd16);
                            break;

                        //通道号：1,2,3 冻结类型为64的冻结数据
                        case "AR7000":
                        case "AR7500":
                        case "C7000":
                            ReadHISFrame64_06_R7 cmd64_07 = new ReadHISFrame64_06_R7(meter, i, start, end);
                            CommProcManager.Instance.AddReadHISDataFrame(cmd64_07);
                            break;

                        default:
                            // An unlisted model throws on the monitor thread; the monitor loop
                            // catches it and moves on to the next meter.
                            throw new Exception("无法识别的仪表型号代码：" + meter.viewModMeterInfo.RecInfoName);
                    }
                }
                // The next window starts where this one ended, so windows are contiguous without
                // overlap.
                start = end;
            }

            // Sets the shared exit flag, so MonitorThread returns at its next check after this
            // pass over the meters.
            _exit = true;
            return true;
        }

        /// <summary>
        /// dtLastSave starts at thread start, so the first detection pass runs only after saveTime
        /// seconds; e.g. with saveTime 10, about 10.5 s in at the 500 ms tick.
        /// </summary>
        private void MonitorThread()
        {
            //上一次保存时间
            DateTime dtLastSave = DateTime.Now;
            while (true)
            {
                //退出检测线程
                if (_exit)
                {
                    return;
                }

                TimeSpan ts11 = DateTime.Now - dtLastSave;
                if (ts11.TotalSeconds > XMLConfig.Instance.controlerPara.saveTime)
                {
                    dtLastSave = DateTime.Now;


                    //台体支持多路的情况
                    if (_routeList.Count > 1)
                    {
                        // With several routes, any meter of these three models sets its status
                        // text and ends the thread before any frames are queued.
                        foreach (Route route in _routeList)
                        {
                            foreach (Meter meter in route.MeterList)
                            {
                                if (meter.viewModMeterInfo.RecInfoName == "U6-200" ||
                                    meter.viewModMeterInfo.RecInfoName == "AR6000" ||
                                    meter.viewModMeterInfo.RecInfoName == "C6000")
                                {
                                    meter.commStatistic.CommDesc = "U6 below V1.5 can not read";
                                    return;
                                }
                            }
                        }

                    }

                    // With one route holding more than one meter the same models also end the
                    // thread; a single such meter alone passes through to detection.
                    if (_routeList.Count == 1)
                    {
                        if (_routeList[0].MeterList.Count > 1)
                        {
                            foreach (Meter meter in _routeList[0].MeterList)
                            {
                                if (meter.viewModMeterInfo.RecInfoName == "U6-200" ||
                                    meter.viewModMeterInfo.RecInfoName == "AR6000" ||
                                    meter.viewModMeterInfo.RecInfoName == "C6000")
                                {
                                    meter.commStatistic.CommDesc = "U6 V1.5以下版本无法联网读取，请单独操作";
                                    return;
                                }
                            }
                        }


                    }



                    // Meters whose historical data is currently being saved are skipped; an
                    // exception from one meter is stored in its status text and logged, and the
                    // loop goes on to the next meter.
                    foreach (Route route in _routeList)
                    {
                        foreach (Meter meter in route.MeterList)
                        {
                            //历史数据已保存
                            if (meter.controlerHISData != null && meter.controlerHISData.isSavingData)
                            {
                                continue;
                            }
                            //探测历史数据
                            try
                            {
                                DetectHISData(meter);
                            }
                            catch (Exception ex)
                            {
                                meter.commStatistic.CommDesc = ex.Message;
                                Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.DEBUG, ex.Message);
                            }
                        }

                    }
                }
                // Logged on every iteration, so roughly twice a second whether or not a pass ran.
                Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.DEBUG, "HISDataMonitorThread tick");
                Thread.Sleep(500);
            }
        }

    }

}
