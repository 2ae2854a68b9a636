/*
 * Drives one communication thread that polls every meter of a route. History frames are queued
 * through AddReadHISDataFrame, and live and command frames come from each meter's nextCmdFrame.
 * The mode in _procInfo.curFrameType decides which source SendNextFrame tries first, and it
 * switches to history whenever a meter has no frame. With several meters, route.MeterNum selects
 * the meter that sends and that parses the reply. With one meter, a loop over the list does both.
 * HIS_DB.RTFrameState, set when a meter hands out a live frame, changes how those frames are sent.
 * Polling stops through StopComm once the last meter's history ReadState is 1.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using CommProc;
using General;
using XMLConfig = General.XMLConfig;
using Device;
using Manager;
using Assistant;
using Protocol.Modbus;
using Protocol.Rbus;
using Model.DB;

namespace DeviceService
{
    /// <summary>
    /// Polls the meters of one route on a single media. History frames and live frames are
    /// interleaved, and MeterNum marks the meter being served.
    /// </summary>
    public class RouteCommProc : DeCommProc
    {
        /// <summary>
        /// This is the queue of history request frames. Both send paths consult it first when the
        /// mode is HIS_DATA_FRAME.
        /// </summary>
        protected HISFrameManager _readHISDataFrameManager = null;
        protected Route _route = null;

        public RouteCommProc(Route route)
        {
            _route = route;
            // Each route owns its own history queue.
            _readHISDataFrameManager = new HISFrameManager();
            // SendNextFrame sends a meter's command frames only in this state: a route starts in it.
            _procInfo.curFrameType = FRAME_TYPE.NORMAL_CMD_FRAME;
        }

        public Route route
        {
            get
            {
                return _route;
            }
        }

        public override bool StartComm()
        {
            Syslog.Instance.AppLog(Syslog.LOG_LEVEL.IMPORTANT, "启动数据通讯。");
            bool ret;
            for (int i = 0; i < _route.MeterList.Count; i++)
            {
                // Each meter is prepared before the base thread starts, so the first frame sees
                // meters that are already set up.
                _route.MeterList[i].OnStartComm();
            }
            // The result comes only from the base start; the meters' OnStartComm calls do not
            // affect it.
            ret = base.StartComm();

            return ret;           
        }

        /// <summary>
        /// Fails the whole route if any meter has MeterState 0; no thread is created in that case.
        /// </summary>
        public override bool InitComm()
        {
            for (int i = 0; i < route.MeterList.Count; i++)
            {
                // Meters before the failing one have already had InitDataTable called when false
                // is returned.
                if (_route.MeterList[i].viewModMeterInfo.MeterState == 0)
                {
                    Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.IMPORTANT, "仪表状态不对");
                    return false;
                }
               
                // History tables are prepared before the thread exists, so no reply can arrive
                // before they are ready.
                if (_route.MeterList[i].controlerHISData != null)
                    _route.MeterList[i].controlerHISData.InitDataTable();
            }

            // The thread is created here, but nothing is sent until StartReadMeters.
            base.CreateThread("ControlerCommThread");

            return true;
        }

        /// <summary>
        /// Routes with several meters step MeterNum through the list, while a single meter is
        /// served by the for loop below. When no frame is ready the method tries again after
        /// 100 ms until a frame is sent or StopComm is reached.
        /// </summary>
        protected override void SendNextFrame()
        {// 首先发送历史数据帧
        // The label is the retry point for the goto statements below. Each retry follows a 100 ms
        // sleep, so a retry happens at most every 100 ms.
        retryFrame:
            if (route.MeterList.Count > 1)
            {
                // History frames go first only when the queue has frames and the mode is already
                // HIS_DATA_FRAME. Otherwise the meter at MeterNum supplies the frame.
                if (_readHISDataFrameManager.HaveCommFrame() && _procInfo.curFrameType == FRAME_TYPE.HIS_DATA_FRAME)
                {
                    Frame frame;
                    
                    #region 判断是否继续读
                    // A multi-record history read continues only while the current device's
                    // ContinueState is false; otherwise the next frame is taken for the current
                    // meter's RecAddress.
                    if (_readHISDataFrameManager.curFrame != null && _readHISDataFrameManager.IsContinueToRead
                        && !_CurFrame.commDevice.commStatistic.ContinueState)
                    {
                        frame = _readHISDataFrameManager.GetContinueReadHISDataFrame();                       
                    }
                    else
                    {
                        // New history requests are chosen by the RecAddress of the meter at
                        // MeterNum.
                        frame = _readHISDataFrameManager.GetNext(route.MeterList[route.MeterNum].viewModMeterInfo.RecAddress);
                    }
                    #endregion              

                    // In this multi-meter path, history frames are sent with the NORMAL_CMD_FRAME
                    // type.
                    if (frame != null)
                        SendFrame(frame, FRAME_TYPE.NORMAL_CMD_FRAME);
                    else
                    {
                        // 历史数据帧已经发完，发送实时数据帧
                        if (route.MeterNum == _route.MeterList.Count - 1)
                        {
                            // An empty history queue stops polling only at the last meter and only
                            // once its ReadState is 1. Otherwise this call sends nothing.
                            if (route.MeterList[route.MeterNum].ModReadHis.ReadState == 1)
                            {
                                base.StopComm();
                            }
                        }
                    }
                }
                else
                {
                    // This guard skips everything if MeterNum has run past the list; the code
                    // below keeps it inside 0 to Count-1.
                    if (route.MeterNum < _route.MeterList.Count)
                    {
                        Frame frame = _route.MeterList[_route.MeterNum].nextCmdFrame;//第一个设备的第一条指令组
                        // A meter that answered all of its commands (ReceivePercent 100) hands
                        // over to the next meter; the last meter keeps its turn.
                        if (_route.MeterList[_route.MeterNum].commStatistic.ReceivePercent == 100)
                        {
                            // The last meter never passes its turn here; the wrap to 0 happens
                            // only in the RTFrameState branch.
                            if (_route.MeterNum < _route.MeterList.Count - 1)
                            {
                                _route.MeterNum++;
                                frame = _route.MeterList[_route.MeterNum].nextCmdFrame;//取其他设备指令组
                            }
                            else
                                frame = _route.MeterList[_route.MeterNum].nextCmdFrame;
                        }

                        // When RTFrameState is set, a due live frame is sent; otherwise MeterNum
                        // moves on, wrapping to 0. For example, with 3 meters the sequence goes 0, 1, 2,
                        // 0. The frame may then be sent a second time below.
                        if (HIS_DB.RTFrameState == true)
                        {
                            // A live frame is sent only when its ReadTime has come. A null or
                            // early frame moves MeterNum on instead.
                            if (frame != null && DateTime.Now >= frame.ReadTime)
                                SendFrame(frame, FRAME_TYPE.RT_DATA_FRAME);
                            else
                            {
                                _route.MeterNum++;
                                if (_route.MeterNum == _route.MeterList.Count)
                                    _route.MeterNum = 0;
                            }
                        }

                        // With no live frame left, the mode switches to history. Reading stops
                        // once the last meter has ReadState 1.
                        if (frame == null)
                        {
                            // The 100 ms pause keeps a route with no ready frames from spinning.
                            Thread.Sleep(100);
                            // This class sets NORMAL_CMD_FRAME only in its constructor, so after
                            // this switch, live frames leave only through the RTFrameState branch
                            // above.
                            _procInfo.curFrameType = FRAME_TYPE.HIS_DATA_FRAME;
                            //继续发送历史
                            if (route.MeterNum == _route.MeterList.Count - 1)
                            {
                                if (route.MeterList[route.MeterNum].ModReadHis.ReadState == 1)
                                {
                                    base.StopComm();
                                }
                                else
                                {
                                    // Jumps back to the retry point, where the mode is now
                                    // HIS_DATA_FRAME and queued history frames get the first
                                    // chance.
                                    goto retryFrame;
                                }
                            }
                            else
                            {
                                goto retryFrame;
                            }
                        }
                        // A frame is sent as a command here only while the mode is
                        // NORMAL_CMD_FRAME.
                        if (frame != null && _procInfo.curFrameType == FRAME_TYPE.NORMAL_CMD_FRAME)
                        {
                            SendFrame(frame, FRAME_TYPE.NORMAL_CMD_FRAME);
                        }
                    }
                }
            }
            else
            {
                
                // Here the list has at most one meter, so the loop runs once. An empty list runs
                // it zero times and nothing is sent.
                for (int i = 0; i < route.MeterList.Count; i++)
                {
                    if (_readHISDataFrameManager.HaveCommFrame() && _procInfo.curFrameType == FRAME_TYPE.HIS_DATA_FRAME)
                    {
                        Frame curFrame;

                        // Unlike the multi-meter path, a continued read here does not check the
                        // device's ContinueState.
                        if (_readHISDataFrameManager.curFrame != null
                            && _readHISDataFrameManager.IsContinueToRead)
                        {
                            curFrame = _readHISDataFrameManager.GetContinueReadHISDataFrame();
                        }
                        else
                        {
                            curFrame = _readHISDataFrameManager.GetNextFrame();
                            // When the queue yields nothing, curFrame is cleared so that the next
                            // call does not try to continue a read that has ended.
                            if (_readHISDataFrameManager.curFrame != null && curFrame == null)
                            {
                                _readHISDataFrameManager.curFrame = null;
                            }
                        }

                        if (curFrame != null)
                        {
                            // A null frame means nothing is sent on this call, and the mode stays
                            // HIS_DATA_FRAME.
                            SendFrame(curFrame, FRAME_TYPE.HIS_DATA_FRAME);
                        }
                    }
                    else//发实时帧
                    {
                        Frame frame = _route.MeterList[i].nextCmdFrame;
                        if (frame == null)
                        {
                            Thread.Sleep(100);
                            _procInfo.curFrameType = FRAME_TYPE.HIS_DATA_FRAME;

                            // The stop test always looks at the first meter, the only one in this
                            // path.
                            if (_route.MeterList[0].ModReadHis.ReadState == 1)
                            {
                                base.StopComm();
                            }
                            else
                            {
                                // The retry is a call to this method, which starts again from the
                                // top with the mode set to HIS_DATA_FRAME. The return keeps this
                                // call from sending anything after that call finishes.
                                SendNextFrame();
                                return;
                            }
                        }

                        if (frame != null && _procInfo.curFrameType == FRAME_TYPE.NORMAL_CMD_FRAME)
                        {
                            SendFrame(frame, FRAME_TYPE.NORMAL_CMD_FRAME);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resend path that mirrors SendNextFrame but does not recurse. Unlike SendNextFrame, the
        /// RTFrameState branch sends the frame even when it is null or not yet due.
        /// </summary>
        public void ReSendNextFrame()
        {
            // The multi-meter branch follows SendNextFrame, but nothing jumps back: after a null
            // frame it only sleeps, may stop and then returns.
            if (route.MeterList.Count > 1)
            {
                if (_readHISDataFrameManager.HaveCommFrame() && _procInfo.curFrameType == FRAME_TYPE.HIS_DATA_FRAME)
                {
                    Frame frame;
                    if (_readHISDataFrameManager.curFrame != null && _readHISDataFrameManager.IsContinueToRead
                        && !_CurFrame.commDevice.commStatistic.ContinueState)
                    {
                        
                        frame = _readHISDataFrameManager.GetContinueReadHISDataFrame();
                    }
                    else
                    {
                        // As in SendNextFrame, the next history request uses the RecAddress of the
                        // meter at MeterNum.
                        frame = _readHISDataFrameManager.GetNext(route.MeterList[route.MeterNum].viewModMeterInfo.RecAddress);
                    }

                    // In the resend path, history frames go out with the HIS_DATA_FRAME type.
                    if (frame != null)
                        SendFrame(frame, FRAME_TYPE.HIS_DATA_FRAME);
                    else
                    {
                        // 历史数据帧已经发完，发送实时数据帧
                        if (route.MeterNum == _route.MeterList.Count - 1)
                        {
                            if (route.MeterList[route.MeterNum].ModReadHis.ReadState == 1)
                            {
                                base.StopComm();
                            }
                        }
                    }
                }
                else
                {
                    if (route.MeterNum < _route.MeterList.Count)
                    {
                        Frame frame = _route.MeterList[_route.MeterNum].nextCmdFrame;
                        // A meter with all replies received passes the turn to the next meter,
                        // except the last meter, which keeps it.
                        if (_route.MeterList[_route.MeterNum].commStatistic.ReceivePercent == 100)
                        {
                            if (_route.MeterNum < _route.MeterList.Count - 1)
                            {
                                _route.MeterNum++;
                                frame = _route.MeterList[_route.MeterNum].nextCmdFrame;
                            }
                            else
                                frame = _route.MeterList[_route.MeterNum].nextCmdFrame;
                        }

                        if (HIS_DB.RTFrameState == true)
                        {
                            SendFrame(frame, FRAME_TYPE.RT_DATA_FRAME);
                            // After each live send MeterNum advances and wraps. With 2 meters it
                            // goes 0, 1, 0, so the reply to this frame is parsed by the next
                            // meter.
                            _route.MeterNum++;
                            if (_route.MeterNum == _route.MeterList.Count)
                                _route.MeterNum = 0;
                        }

                        // An empty meter switches the mode to history after a 100 ms pause. Only
                        // the last meter with ReadState 1 stops polling.
                        if (frame == null)
                        {
                            Thread.Sleep(100);
                            _procInfo.curFrameType = FRAME_TYPE.HIS_DATA_FRAME;

                            if (route.MeterNum == _route.MeterList.Count - 1)
                            {
                                if (route.MeterList[route.MeterNum].ModReadHis.ReadState == 1)
                                {
                                    base.StopComm();
                                }
                            }
                        }
                        // The frame is sent as a command only while the mode is NORMAL_CMD_FRAME;
                        // the meter at the possibly advanced MeterNum then has its CurrentChl
                        // cleared.
                        if (frame != null && _procInfo.curFrameType == FRAME_TYPE.NORMAL_CMD_FRAME)
                        {
                            SendFrame(frame, FRAME_TYPE.NORMAL_CMD_FRAME);
                            // After a resend the meter's CurrentChl is reset to 0, so the channel
                            // walk starts again.
                            _route.MeterList[_route.MeterNum].ModReadHis.CurrentChl = 0; //补发需要归零清空
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < route.MeterList.Count; i++)
                {
                    if (_readHISDataFrameManager.HaveCommFrame() && _procInfo.curFrameType == FRAME_TYPE.HIS_DATA_FRAME)
                    {
                        Frame curFrame;
                        if (_readHISDataFrameManager.curFrame != null
                            && _readHISDataFrameManager.IsContinueToRead)
                        {
                            curFrame = _readHISDataFrameManager.GetContinueReadHISDataFrame();
                        }
                        else
                        {
                            // This is the same end-of-read handling as in SendNextFrame: a null
                            // frame clears curFrame.
                            curFrame = _readHISDataFrameManager.GetNextFrame();
                            if (_readHISDataFrameManager.curFrame != null && curFrame == null)
                            {
                                _readHISDataFrameManager.curFrame = null;//单次历史数据帧发完继续发送实时数据帧
                            }
                        }

                        if (curFrame != null)
                        {
                            // In this path a history frame is sent with the RT_DATA_FRAME type.
                            SendFrame(curFrame, FRAME_TYPE.RT_DATA_FRAME);
                        }
                    }
                    else//发实时帧
                    {
                        Frame frame = _route.MeterList[i].nextCmdFrame;
                        if (frame == null)
                        {
                            Thread.Sleep(100);
                            _procInfo.curFrameType = FRAME_TYPE.HIS_DATA_FRAME;

                            // Unlike SendNextFrame, this path does not retry when ReadState is not
                            // 1; it just falls through with nothing sent.
                            if (_route.MeterList[0].ModReadHis.ReadState == 1)
                            {
                                base.StopComm();
                            }
                        }

                        if (frame != null && _procInfo.curFrameType == FRAME_TYPE.NORMAL_CMD_FRAME)
                        {
                            SendFrame(frame, FRAME_TYPE.NORMAL_CMD_FRAME);
                            
                        }
                    }
                    // sendCount is reset once per meter.
                    _procInfo.sendCount = 1;
                }
            }
        }

        protected override bool StartReadMeters()
        {
            // The first frame is sent right after the base start returns.
            base.StartReadMeters();
            SendNextFrame();
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataReceived"></param>
        protected override void ParseReceiveData(byte[] dataReceived)
        {
            // With several meters, a reply is parsed only by the meter at MeterNum, so MeterNum
            // must not move between send and receive.
            if (_route.MeterList.Count > 1)
            {
                uint dataLen = (uint)dataReceived.Length;
                if (_route.MeterList[_route.MeterNum] != null)
                {
                    // The reply is checked against _CurFrame, the frame last sent. A meter that
                    // ParseFrame rejects causes a resend below.
                    if (_route.MeterList[_route.MeterNum].ParseFrame(_CurFrame, dataReceived))
                    {//接收帧正确，进行下一帧
                        // Success clears a previous "Exception" description, but a description of
                        // "None" is left as it is.
                        if (base.curCommDevice.commStatistic.CommDesc != "None")
                        {
                            base.curCommDevice.commStatistic.CommDesc = "";
                        }
                        // RESUMING is set after every reply that parses.
                        _CommThreadState = COMM_THREAD_STATE.RESUMING;
                        Syslog.Instance.CommLog(Syslog.LOG_LEVEL.GENERAL, _route.MeterList[_route.MeterNum].viewModMeterInfo.MeterName + "返回帧解析正确");

                        if (_CurFrame is RBusFrame)
                        {
                            RBusFrame rf = (RBusFrame)_CurFrame;
                            // An RBus reply controls whether the next history request continues
                            // the current read; true means more records remain.
                            _readHISDataFrameManager.IsContinueToRead = !rf.readHisDataFinished;
                        }
                        // CurReceiveNums takes the meter's current ReceiveNums after each good
                        // reply.
                        route.MeterList[route.MeterNum].commStatistic.CurReceiveNums = route.MeterList[route.MeterNum].commStatistic.ReceiveNums;
                        base.NotifyParseSuccessEvent(_route.MeterList[_route.MeterNum]);
                    }
                    else
                    {   //处理异常--发送第一个帧
                        Syslog.Instance.CommLog(Syslog.LOG_LEVEL.GENERAL, _route.MeterList[_route.MeterNum].viewModMeterInfo.MeterName + "返回帧解析不正确");
                        base.curCommDevice.commStatistic.CommDesc = "Exception";
                        base.NotifyParseFailedEvent(_route.MeterList[_route.MeterNum]);
                        // A failed parse resends the current frame at once; nothing here limits
                        // how many times it retries.
                        ResendCurFrame();
                    }
                }
                else
                {
                    // A null entry at MeterNum is only logged: no parse event is raised and no
                    // resend is made.
                    Syslog.Instance.CommLog(Syslog.LOG_LEVEL.GENERAL, "_controler为null，无法解析返回帧");
                }
            }
            else
            {
                
               // With one meter, each meter in the list parses the same reply in turn.
               for (int i = 0; i < _route.MeterList.Count; i++)
                {
                    uint dataLen = (uint)dataReceived.Length;
                    if (_route.MeterList[i] != null)
                    {
                        // Each meter is given the same _CurFrame and the same reply bytes.
                        if (_route.MeterList[i].ParseFrame(_CurFrame, dataReceived))
                        {//接收帧正确，进行下一帧
                            if (base.curCommDevice.commStatistic.CommDesc != "None")
                            {
                                base.curCommDevice.commStatistic.CommDesc = "";
                            }
                            _CommThreadState = COMM_THREAD_STATE.RESUMING;
                            Syslog.Instance.CommLog(Syslog.LOG_LEVEL.GENERAL, _route.MeterList[i].viewModMeterInfo.MeterName + "返回帧解析正确");

                            if (_CurFrame is RBusFrame)
                            {
                                RBusFrame rf = (RBusFrame)_CurFrame;
                                _readHISDataFrameManager.IsContinueToRead = !rf.readHisDataFinished;
                            }
                            // In this path, CurReceiveNums is updated only when HISCommEnable is
                            // 1.
                            if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
                            {
                                _route.MeterList[i].commStatistic.CurReceiveNums = _route.MeterList[i].commStatistic.ReceiveNums;
                            }
                            base.NotifyParseSuccessEvent(_route.MeterList[i]);
                        }
                        else
                        {   //处理异常--发送第一个帧
                            Syslog.Instance.CommLog(Syslog.LOG_LEVEL.GENERAL, _route.MeterList[i].viewModMeterInfo.MeterName + "返回帧解析不正确");
                            base.curCommDevice.commStatistic.CommDesc = "Exception";
                            base.NotifyParseFailedEvent(_route.MeterList[i]);
                            // A failure resends inside the loop. With one meter this happens once
                            // per reply.
                            ResendCurFrame();
                        }
                    }
                    else
                    {
                        Syslog.Instance.CommLog(Syslog.LOG_LEVEL.GENERAL, "_controler为null，无法解析返回帧");
                    }
                }
            }
        }

        public void AddReadHISDataFrame(Frame frame)
        {
            // frame must not be null, because its dataSend is read for the log line first; a null
            // dataSend only logs an empty string. The line uses IMPORTANT, which is level 2, so it
            // appears only when driverLog and allLog are both at least 2.
            Syslog.Instance.DriverLog(Syslog.LOG_LEVEL.IMPORTANT, "添加帧:" + Util.ByteArrayToHexString(frame.dataSend));
            _readHISDataFrameManager.AddFrame(frame);
        }
    }
}
