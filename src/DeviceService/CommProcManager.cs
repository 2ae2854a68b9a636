/*
 * Collects meter data across all routes. Init builds one RouteCommProc per route, hooks its
 * receive handler to the media of the route's first meter, and sends one-off probe frames and,
 * where history reading is pending and enabled, history start-time frames. The lifecycle methods
 * call each route processor first, then start or stop the history reader, the history monitor and
 * the data-save manager according to configuration flags. _commThreadState ties these together:
 * ExitHelperThread only tears helpers down when the state is SUSPENDED. AddReadHISDataFrame sends
 * history frames either to the shared UDP history processor or to the route processor that owns
 * the frame's device.
 */
using System;
using System.Collections.Generic;
using Manager;
using Device;
using System.Windows.Forms;
using Comm.Media;
using General;
using XMLConfig = General.XMLConfig;
using CommProc;
using Protocol.Modbus;
using Assistant;
using Protocol.Rbus;
using Model.DB;

namespace DeviceService
{
    public class CommProcManager : CommManager
    {
        /// <summary>
        /// Created on the first read of Instance and returned unchanged after that.
        /// </summary>
        static private CommProcManager _instance = null;
        static public CommProcManager Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new CommProcManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Init appends one processor per Route, in input order. GetCommProc and every lifecycle
        /// method walk this list.
        /// </summary>
        private List<RouteCommProc> _routeCommProcList = new List<RouteCommProc>();
        public List<RouteCommProc> routeCommProcList
        {
            get
            {
                return _routeCommProcList;
            }
        }

        private HISDataMonitor _hisDataMonitor = new HISDataMonitor();
        private HISDataCommProc _hisDataCommProc = new HISDataCommProc();
        private DataSaveManager _dataSaveManager = new DataSaveManager();
        /// <summary>
        /// Starts SUSPENDED. StartComm sets IDLE, ResumeComm sets RESUMING, PauseComm sets
        /// NONE_STATE and StopComm sets SUSPENDED again. Only the SUSPENDED value makes
        /// ExitHelperThread stop the helpers.
        /// </summary>
        private COMM_THREAD_STATE _commThreadState = COMM_THREAD_STATE.SUSPENDED;        
        #region Override

        /// <summary>
        /// Each call appends to _routeCommProcList rather than replacing it. The method always
        /// returns true; exceptions from GetStatrTime or GetMediaType propagate out of it.
        /// </summary>
        public bool Init(List<Route> routeList)
        {
            foreach (Route route in routeList)
            {
                //添加RoundRobinCommProc
                RouteCommProc rrCommProc = new RouteCommProc(route);

                for (int j = 0; j < route.MeterList.Count; j++)
                {
                    // route.Media is reassigned for every meter, so after the loop it holds the
                    // media returned for the route's last meter.
                    route.Media = MediaManager.Instance.GetCommMedia(route.MeterList[j], route);
                    // With history enabled, a meter with ReadState 0 gets both the AI probe and a
                    // start-time request. Any other meter gets only the probe, and only when it is
                    // one of the three listed models.
                    if (route.MeterList[j].ModReadHis.ReadState == 0 && XMLConfig.Instance.controlerPara.HISCommEnable == 1)
                    {
                        GetMediaType(route.MeterList[j]);
                        GetStatrTime(route.MeterList[j]);
                    }
                    else //ModReadHis.ReadState == 1
                    {
                        if ((route.MeterList[j].viewModMeterInfo.RecInfoName == "U6-200"
                            || route.MeterList[j].viewModMeterInfo.RecInfoName == "AR6000"
                            || route.MeterList[j].viewModMeterInfo.RecInfoName == "C6000")
                            && XMLConfig.Instance.controlerPara.HISCommEnable == 1)
                            GetMediaType(route.MeterList[j]);
                        continue;
                    }
                }

                //给每条记录的第一个设备挂事件
                if (rrCommProc.route.MeterList.Count > 0)
                    ((CommDevice)rrCommProc.route.MeterList[0]).media.ReceiveDataEvent += new ReceiveDataEventHandle(rrCommProc.OnReceiveData);
                // Every route processor reports parse success to OnParseSucceed, whose body is
                // empty.
                rrCommProc.ParseSucceedEvent += new DeCommProc.ParseResultHandler(OnParseSucceed);
                _routeCommProcList.Add(rrCommProc);
            }
            return true;
        }

        /// <summary>
        /// Chooses a start-time frame class by model name and sends it synchronously. For example,
        /// "R3000" builds GetHisStartTimeFrame16 from StartTime and EndTime, while "AR6000" ignores
        /// EndTime and uses a fixed far-future end. An unlisted model throws, and unparsable time
        /// strings make Convert.ToDateTime throw.
        /// </summary>
        public bool GetStatrTime(Meter meter)
        {
            Frame frame = null;
            switch (meter.viewModMeterInfo.RecInfoName)
            {
                case "C3900":
                case "E6500":
                case "U6-2001": // C3900,E6500,U6-200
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
                case "AR60001":
                case "C60001":
                case "CPC3500":
                case "C3600":
                case "AR7000":
                case "AR7500":
                case "SR3000":
                case "SR4000":
                case "HRC6000":
                case "SR1000":
                case "C7000":
                case "F1500":
                    frame = new GetHisStartTimeFrame64_06(meter, 0,
                        Convert.ToDateTime(meter.ModReadHis.StartTime),
                        Convert.ToDateTime(meter.ModReadHis.EndTime));
                    break;
                case "C3000":
                case "R3100":
                case "R4100":
                case "R4500":  //C3000,R3100
                    frame = new GetHisStartTimeFrame64_02(meter, 0,
                        Convert.ToDateTime(meter.ModReadHis.StartTime),
                        Convert.ToDateTime(meter.ModReadHis.EndTime));
                    break;
                case "C1000":
                case "R3000":
                case "R4000":
                case "R5000":
                case "R1000":
                case "F1000":  //C1000,R3000
                    frame = new GetHisStartTimeFrame16(meter, 0,
                        Convert.ToDateTime(meter.ModReadHis.StartTime),
                        Convert.ToDateTime(meter.ModReadHis.EndTime));
                    break;
                case "U6-200":
                case "AR6000":
                case "C6000":
                    frame = new GetHisStartTimeFrame64_06(meter, 0,
                        Convert.ToDateTime(meter.ModReadHis.StartTime),
                        Convert.ToDateTime("2099/1/1 11:00:00"));
                    break;
                default:
                    throw new Exception("无法识别的仪表型号代码：" + meter.viewModMeterInfo.RecInfoName);
            }

            FrameCommProc frameCommProc = new FrameCommProc(frame, meter.media);

            // When CommTypeId is 0 the media is closed and then reopened. Other types only call
            // Open.
            if (meter.viewModMeterInfo.CommTypeId == 0)//控制器网口接仪表
            {
                meter.media.Close();
            }
            meter.media.Open();
            // BaudRateName must be numeric text, or int.Parse throws. The result of Send is passed
            // back as the return value.
            if (frameCommProc.Send(int.Parse(meter.viewModMeterInfo.BaudRateName)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Sends a single ReadAIFrame03 with the same close/open sequence as GetStatrTime. The
        /// result of Send is discarded.
        /// </summary>
        public void GetMediaType(Meter meter)
        {
            Frame frame = null; ;
            frame = new ReadAIFrame03(meter);
            FrameCommProc frameCommProc = new FrameCommProc(frame, meter.media);
            if (meter.viewModMeterInfo.CommTypeId == 0)//控制器网口接仪表
            {
                meter.media.Close();
            }
            meter.media.Open();
            frameCommProc.Send(int.Parse(meter.viewModMeterInfo.BaudRateName));
        }

        public void OnParseSucceed(object sender)
        {
        }

        /// <summary>
        /// 启动数据采集任务
        /// </summary>
        /// <returns></returns>
        public override bool StartComm()
        {
            foreach (RouteCommProc rrCommProc in _routeCommProcList)
            {
                rrCommProc.StartComm();
            }
            // The state is set before InitHelperThread, which reads the configuration flags at
            // call time.
            _commThreadState = COMM_THREAD_STATE.IDLE;
            InitHelperThread();

            return true;
        }

        /// <summary>
        /// 停止数据采集任务
        /// </summary>
        /// <returns></returns>
        public override bool StopComm()
        {
            // The state must be SUSPENDED before ExitHelperThread runs. With the two lines
            // swapped, the history monitor, the history reader and the save manager would keep
            // running.
            foreach (RouteCommProc rrCommProc in _routeCommProcList)
            {
                rrCommProc.StopComm();
            }
            _commThreadState = COMM_THREAD_STATE.SUSPENDED;
            ExitHelperThread();

            return true;
        }

        /// <summary>
        /// 启动仪表数据采集任务
        /// </summary>
        public override bool ResumeComm()
        {
            foreach (RouteCommProc rrCommProc in _routeCommProcList)
            {
                // The route processor's ResumeComm runs once per meter whose CommState is true. A
                // route with three such meters gets three calls, and a route with none is left as
                // it was.
                for (int i = 0; i < rrCommProc.route.MeterList.Count; i++)
                {
                    if (((CommDevice)rrCommProc.route.MeterList[i]).CommState)
                    {
                        rrCommProc.ResumeComm();//CommState COM口状态
                    }
                }
            }
            // RESUMING is not SUSPENDED, so the helpers kept alive through a pause are unaffected.
            // ResumeCommThread below restarts only the history reader.
            _commThreadState = COMM_THREAD_STATE.RESUMING;

            //启动前置机进程
            this.ResumeCommThread();

            return true;
        }

        /// <summary>
        /// 暂停仪表数据采集任务
        /// </summary>
        /// <returns></returns>
        public override bool PauseComm()
        {
            foreach (RouteCommProc rrCommProc in _routeCommProcList)
            {
                // The route processor is paused once per meter whose CommState is false.
                for (int i = 0; i < rrCommProc.route.MeterList.Count; i++)
                {
                    if (!((CommDevice)rrCommProc.route.MeterList[i]).CommState)
                    {//停止仪表通讯
                        rrCommProc.PauseComm();
                    }
                }
            }

            // The history reader waits too; ResumeComm starts it again (ResumeCommThread), and it
            // goes on with the channel it was reading.
            if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
            {
                _hisDataCommProc.PauseComm();
            }
            // NONE_STATE makes the ExitHelperThread call below do nothing. The history monitor and
            // the data-save manager therefore keep running through a pause.
            _commThreadState = COMM_THREAD_STATE.NONE_STATE;

            //停止前置机进程
            this.ExitHelperThread();
            return true;
        }

        #endregion
        #region 内部方法
        /// <summary>
        /// 初始化辅助线程。
        /// </summary>
        private void InitHelperThread()
        {
            // meterMgr is used only to give the save manager its meter list and database adapter.
            MeterManager meterMgr = MeterManager.Instance;

            if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.IMPORTANT, "启动仪表历史数据读取。");
                // The monitor is initialised with RouteManager's global route list, not the list
                // that was passed to Init.
                _hisDataMonitor.Init(RouteManager.Instance.RouteList);
                _hisDataCommProc.StartComm();
            }

            // A saveTime of 0 turns off the data-save manager both here and in ExitHelperThread.
            if (XMLConfig.Instance.controlerPara.saveTime != 0)
            {
                _dataSaveManager.Init(meterMgr.MeterList, meterMgr.dbAdapter);
            }
        }

        private void ResumeCommThread()
        {
            MeterManager meterMgr = MeterManager.Instance;

            if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.IMPORTANT, "启动仪表历史数据读取。");
                _hisDataCommProc.StartComm();
            }
        }

        /// <summary>
        /// 退出辅助线程。
        /// </summary>
        private void ExitHelperThread()
        {
            // Only StopComm leaves the state SUSPENDED; the calls from PauseComm reach this point
            // with NONE_STATE and skip the teardown.
            if (_commThreadState == COMM_THREAD_STATE.SUSPENDED)
            {
                MeterManager meterMgr = MeterManager.Instance;

                if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
                {
                    Syslog.Instance.AppLog(Syslog.LOG_LEVEL.IMPORTANT, "停止仪表历史数据读取。");
                    _hisDataMonitor.Exit();
                    _hisDataCommProc.StopComm();
                }

                if (XMLConfig.Instance.controlerPara.saveTime != 0)
                {
                    _dataSaveManager.Exit();
                }
            }
        }

        public void AddReadHISDataFrame(Frame frame)
        {
            Meter meter = (Meter)frame.commDevice;
            // Frames for Ethernet or UDP media go to the shared history processor. Frames for
            // other media go to the route processor whose meter list holds the frame's device, and
            // are dropped when no route matches.
            if (meter.media is EthernetMedia || meter.media is UDPMedia)
            {
                _hisDataCommProc.AddReadHISDataFrame(frame);
            }
            else
            {
                RouteCommProc commProc = GetCommProc(frame);
                if (null != commProc)
                {
                    commProc.AddReadHISDataFrame(frame);
                }
            }
        }

        /// <summary>
        /// Matches by reference and returns the first route whose meter list contains the frame's
        /// device.
        /// </summary>
        protected RouteCommProc GetCommProc(Frame frame)
        {
            CommDevice ctlr = frame.commDevice;
            foreach (RouteCommProc commProc in _routeCommProcList)
            {
                for (int i = 0; i < commProc.route.MeterList.Count; i++)
                {
                    if (commProc.route.MeterList[i] == ctlr)
                        return commProc;
                }
            }

            return null;
        }

        #endregion //内部方法

        #region helper

        /// <summary>
        /// The setter lets callers overwrite the state directly, which changes whether a later
        /// ExitHelperThread stops the helpers.
        /// </summary>
        public override COMM_THREAD_STATE commThreadState
        {
            get
            {
                return _commThreadState;
            }
            set
            {
                _commThreadState = value;
            }
        }
        #endregion //helper
    }
}
