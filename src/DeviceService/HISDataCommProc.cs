/*
 * Reads meter history data on its own thread, using a separate UDP connection for each meter.
 * AddReadHISDataFrame queues a frame and registers the frame's meter once, giving it a fresh data
 * table and a UDPMedia whose receive event feeds the base class. SendNextFrame sends either a
 * continuation of the current read or the next queued frame. When a meter's queue runs dry, the
 * meter is marked finished, its UDP media is closed and it is dropped from the list. Each
 * successful parse sets IsContinueToRead from the RBus frame's finished flag, which decides the
 * next send.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using CommProc;
using General;
using Device;
using Manager;
using Assistant;
using Protocol.Rbus;
using Comm.Media;
using Model.DB;
using Model.Meter;

namespace DeviceService
{
    public class HISDataCommProc : DeCommProc
    {
        /// <summary>
        /// Holds the queued history frames for all meters, together with the frame currently being
        /// read.
        /// </summary>
        protected HISFrameManager _readHISDataFrameManager = new HISFrameManager();
        /// <summary>
        /// Enumerator over _meterList. It is recreated after each Remove, because changing a List
        /// invalidates its existing enumerators.
        /// </summary>
        protected System.Collections.IEnumerator _itMeter;
        protected List<Meter> _meterList =new List<Meter>();

        /// <summary>
        /// Derived from _CurFrame, so it follows whichever frame was set most recently. The cast
        /// requires that device to be a Meter.
        /// </summary>
        public Meter curControler
        {
            get
            {
                Meter ctlr = (Meter)_CurFrame.commDevice;
                return ctlr;
            }
        }

        public override bool InitComm()
        {
            // Clears queued frames before the thread is created; _meterList keeps its registered
            // meters.
            _readHISDataFrameManager.Clear();
            return base.CreateThread("HISDataCommThread");
        }

        protected override bool PreProcessThreadState()
        {
            // With no registered meters, each check sleeps 5 seconds and returns false.
            if (_meterList == null || _meterList.Count <= 0)
            {
                Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.GENERAL, "没有控制器需要补读历史数据");
                Thread.Sleep(5000);
                return false;
            }
            return true;
        }

        protected override bool PostProcessThreadState()
        {
            Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.GENERAL, "HISDataCommThread tick");
            Thread.Sleep(500);
            return true;
        }

        protected override bool SendByCommDevice(CommDevice commDevice, Frame frame)
        {
            Meter mtr= (Meter)frame.commDevice;
            // Sends over the meter's own UDPCommMedia, created in AddReadHISDataFrame, rather than
            // over the route media.
            bool ret = commDevice.SendFrame(frame,mtr.UDPCommMedia);
            return ret;
        }

        protected override void SendNextFrame()
        {
            if (null == _itMeter)
            {
                throw new Exception("SendNextFrame(), _iterator 为null");
            }

            if (_readHISDataFrameManager.HaveCommFrame())
            {
                Frame frame;
                // A continuation needs a current frame, an unfinished read reported by the last
                // parse, and a device whose CommState is true.
                if (_readHISDataFrameManager.curFrame != null
                    && _readHISDataFrameManager.IsContinueToRead
                    && _CurFrame.commDevice.CommState)
                {
                    frame = _readHISDataFrameManager.GetContinueReadHISDataFrame();
                }
                else
                {
                    frame = _readHISDataFrameManager.GetNextFrame();
                    // A null next frame while a current frame exists means the current meter's
                    // queue is exhausted.
                    if (_readHISDataFrameManager.curFrame != null && frame == null)
                    {
                        _readHISDataFrameManager.curFrame = null;//检测离线数据检测完毕，切换路由器只检测超时未完成数据
                        curControler.UDPCommMedia.Close();
                        curControler.controlerHISData.finishedRead = true;
                       
                        _meterList.Remove(curControler);
                        _itMeter = _meterList.GetEnumerator();
                        // If MoveNext returns false, no meters remain, so the method logs
                        // completion and returns.
                        if (!_itMeter.MoveNext())
                        {
                            Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.GENERAL, "历史数据读取完成");
                            return;
                        }
                        // The recursive call sends for the next meter. This call's frame stays
                        // null, so nothing more is sent after it returns.
                        SendNextFrame();                    
                    }
                }

                if (frame != null)
                {
                    SendFrame(frame, FRAME_TYPE.HIS_DATA_FRAME);
                }
            }
            // sendCount is set to 1 even when no frame was sent.
            _procInfo.sendCount = 1;
        }

        protected override bool StartReadMeters()
        {
            base.StartReadMeters();
            
            Syslog.Instance.CommLog(Syslog.LOG_LEVEL.GENERAL, "开始历史数据通讯...\r\n");
            _itMeter = _meterList.GetEnumerator();

            SendNextFrame();

            return true;
        }

        void ProcessReceiveData(CommDevice commDevice, int delay, byte[] dataReceived, uint len)
        {
            if (commDevice.ParseFrame(_CurFrame, dataReceived))
            {
                if (base.curCommDevice.commStatistic.CommDesc != "None")
                {
                    base.curCommDevice.commStatistic.CommDesc = "";
                }

                _procInfo.delay = delay;
                // A correct parse sets the thread state to RESUMING.
                _CommThreadState = COMM_THREAD_STATE.RESUMING;
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.GENERAL, commDevice.viewModMeterInfo.Id.ToString() + "返回帧解析正确");

                if (_CurFrame is RBusFrame)
                {
                    RBusFrame rf = (RBusFrame)_CurFrame;
                    // readHisDataFinished false means the same meter is asked to continue on the
                    // next send.
                    _readHISDataFrameManager.IsContinueToRead = ! rf.readHisDataFinished;
                }
                // The count of the channel so far, which the next block adds to for the progress
                // (as RouteCommProc keeps it).
                commDevice.commStatistic.CurReceiveNums = commDevice.commStatistic.ReceiveNums;

                NotifyParseSuccessEvent(curControler);
            }
            else
            {
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.GENERAL, commDevice.viewModMeterInfo.Id.ToString() + "返回帧解析不正确");
                // Marks the failure; the next successful parse clears the mark unless it reads
                // "None".
                base.curCommDevice.commStatistic.CommDesc = "Exception";
                NotifyParseFailedEvent(curControler);
            }
        }

        protected override void ParseReceiveData(byte[] dataReceived)
        {
            // ProcessReceiveData receives a delay of 0, which it stores in _procInfo.delay.
            uint dataLen = (uint)dataReceived.Length;
            if (curControler != null)
            {
                ProcessReceiveData(curControler, 0, dataReceived, dataLen);
            }
            else
            {
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.IMPORTANT, "curControler为null，无法解析返回帧");
            }
        }

        public void AddReadHISDataFrame(Frame frame)
        {
            _readHISDataFrameManager.AddFrame(frame);
            Meter controler = (Meter)frame.commDevice;
            // The frame is already queued when a known meter returns here, so a meter is set up
            // once while its frames keep accumulating.
            foreach (Meter meter in _meterList)
            {
                if (meter == controler)
                    return;
            }
            _meterList.Add(controler);
            controler.controlerHISData.InitDataTable();
            Model.DB.MeterCfg.ViewModMeterInfo vmc = controler.viewModMeterInfo;
            // RBusPort is cast to int for the UDPMedia port, and its receive event is wired to the
            // base class's OnReceiveData.
            controler.UDPCommMedia = new UDPMedia(vmc.IPAddress, (int)vmc.RBusPort);
            controler.UDPCommMedia.ReceiveDataEvent += new ReceiveDataEventHandle(OnReceiveData);
        }
        
    }
}
