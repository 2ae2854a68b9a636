/*
 * Runs a background polling loop that sends frames to devices, waits for their replies and retries
 * or moves on according to a state value. The loop thread wakes on a manual-reset event, or after
 * a one-second timeout, and dispatches on _CommThreadState. START_SEND calls StartReadMeters,
 * WAIT_RESPONSE checks for a reply timeout, and SEND_NEXT or RESUMING sends the next frame once
 * the send interval has passed. Replies arrive through OnReceiveData on the thread that raised the
 * receive event and are parsed against _CurFrame. A good parse sets SEND_NEXT, and a bad one or a
 * timeout goes through ResendCurFrame. Subclasses create the thread in InitComm through
 * CreateThread and supply StartReadMeters and SendNextFrame; _CommThreadState, _procInfo and
 * _CurFrame are shared by the loop, the receive path and the control methods.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Device;
using General;
using XMLConfig = General.XMLConfig;
using Comm.Media;
using Assistant;
using LOG_LEVEL = Assistant.Syslog.LOG_LEVEL;

/************************************************************
* DeCommProc（CommProc）
* 通讯处理线程
* 
*流程：开始通讯-->新一轮通讯开始-->发下一帧-->等待返回--><接收下一帧数据>--><超时发下一帧>（如此循环，完成最后一帧后结束通讯）
************************************************************/

namespace CommProc
{
    /// <summary>
    /// CommProc的线程状态，决定下一个执行的动作
    /// 进入就绪后，由程序外部决定下一个动作
    /// </summary>
    public enum COMM_THREAD_STATE
    {
        /// <summary>
        /// The base loop handles NONE, START_SEND, WAIT_RESPONSE, SEND_NEXT, RESUMING, PAUSE and
        /// STOP itself. Any other value goes to ProcessOtherState, where FrameListCommProc handles
        /// WAIT_NEXT_CYCLE.
        /// </summary>
        PAUSE = 0,
        STOP = 1,
        NEXT_STATION = 2,
        NEXT_CONCENTRATOR = 3,
        START_SEND = 4,
        WAIT_RESPONSE = 5,
        SEND_NEXT = 6,
        WAIT_NEXT_CYCLE = 7,
        NONE = 8,
        /// <summary>
        /// Manager and meter states: SUSPENDED stopped, IDLE running, RESUMING a good reply was
        /// parsed and the next frame goes out (the loop treats it as SEND_NEXT), NONE_STATE paused.
        /// </summary>
        SUSPENDED = 9,
        IDLE = 10,
        RESUMING = 11,
        NONE_STATE = 12,
        CP_WREQUEST_NOD = 13
    }


    /// <summary>
    /// The constructor is protected, so instances come only from subclasses, which must override
    /// InitComm to start the thread.
    /// </summary>
    [Serializable]
    public class DeCommProc
    {
        #region 委托
        /// <summary> 
        /// 委托类
        /// </summary>
        /// <param name="state"></param>
        public delegate void CommProcStateHandler(COMM_THREAD_STATE state);

        /// <summary>
        /// len is the frame's lenSend, passed as it stands next to the dataSend array.
        /// </summary>
        public delegate void SendDataHandler(object sender, byte[] data, uint len);

        public delegate void ParseResultHandler(object sender);

        public delegate void ProgressHandler(int sended, int total);

        /// <summary>
        /// Raised by ResendCurFrame once the current device has gone past its retry limit more than
        /// three times in a row.
        /// </summary>
        public delegate void RemoveMeterFromList(CommDevice meter);
        #endregion

        #region 公共事件
        /// <summary>
        /// 发送命令后触发的事件
        /// </summary>
        public event SendDataHandler SendDataEvent;
        /// <summary>
        /// 解析事件数据成功后触发的事件
        /// </summary>
        public event ParseResultHandler ParseSucceedEvent;
        /// <summary>
        /// 解析事件数据后失败时触发的事件
        /// </summary>
        public event ParseResultHandler ParseFailedEvent;
        /// <summary>
        /// 结束事件数据后失败或未返回时触发的事件
        /// </summary>
        public event ParseResultHandler NoReturnEvent;

        public event ProgressHandler ProgressEvent;
        public event CommProcStateHandler CommProcStateEvent;
        public event RemoveMeterFromList RemoveMeter;
        #endregion

        #region 启动/停止/运行
        /// <summary>
        /// 启动通讯线程
        /// </summary>
        /// <returns></returns>
        public virtual bool StartComm()
        {
            // A thread is built only when none exists. The base InitComm creates nothing, so
            // without an override StartComm only sets the state and the event.
            if (_CommThread == null)
            {           
                InitComm();
            }

            // The state is written directly rather than through the commThreadState setter, so it
            // takes effect on the loop's next pass.
            _CommThreadState = COMM_THREAD_STATE.START_SEND;

            // Because the event is manual-reset, it stays signalled and the loop keeps running
            // passes until PauseComm or StopComm resets it.
            _procEvent.Set();
            return true;
        }

        /// <summary>
        /// 停止通讯线程
        /// </summary>
        /// <returns></returns>
        public virtual bool StopComm()
        {
            if (_CommThread != null)
            {
                // CommThread takes this same lock briefly at the start of each pass, so while
                // StopComm holds it the loop cannot begin a new pass.
                lock (_CommThread)
                {
                    Syslog.Instance.AppLog(LOG_LEVEL.NOTICE, "停止通讯线程。");
                    _CommThreadState = COMM_THREAD_STATE.STOP;

                    // With the event reset, the loop's WaitOne times out after one second and
                    // returns because the state is STOP. A pass already past the wait returns at
                    // the STOP case instead.
                    _procEvent.Reset();

                    // timer = 2 allows at most two more 10 ms checks, so StopComm waits about 30
                    // ms in total before the abort check.
                    int timer = 2;
                    Thread.Sleep(10);
                    if (_CommThread != null)
                    {
                        while (_CommThread.IsAlive && timer-- > 0)
                        {
                            _CommThreadState = COMM_THREAD_STATE.STOP;
                            _procEvent.Reset();
                            Thread.Sleep(10);
                        }
                    }
                    
                    // The thread is aborted only when it is still alive after both checks, and
                    // not when it stops itself: it then leaves its loop on STOP.
                    if (_CommThread != null && _CommThread.IsAlive && _CommThread != Thread.CurrentThread)
                    {
                        try
                        {
                            _CommThread.Abort();
                        }
                        catch (System.Exception ex)
                        {
                            Syslog.Instance.CommLog(LOG_LEVEL.ERROR, ex.Message);
                        }
                    }
                    // Clearing the field makes OnReceiveData drop incoming data and lets the next
                    // StartComm build a fresh thread through InitComm.
                    _CommThread = null;
                }
            }
            return true;
        }

        /// <summary>
        /// 恢复通讯
        /// </summary>
        /// <returns></returns>
        public virtual bool ResumeComm()
        {
            // The next frame goes out only once the SEND_NEXT case finds that the send interval
            // has elapsed since the last send.
            _CommThreadState = COMM_THREAD_STATE.SEND_NEXT;
            _procEvent.Set();
            return true;
        }

        /// <summary>
        /// 暂停通讯
        /// </summary>
        /// <returns></returns>
        public virtual bool PauseComm()
        {
            _CommThreadState = COMM_THREAD_STATE.PAUSE;
            // Resetting the event makes each wait time out, and since the state is not STOP the
            // loop just logs and waits again. The PAUSE case itself runs only if something sets
            // the event while the state is PAUSE.
            _procEvent.Reset();
            return true;
        }

        #endregion

        #region 线程相关
        /// <summary>
        /// If PreProcessThreadState returns false, the rest of the pass is skipped, including the
        /// switch, the sleep and the pending-state transfer. PostProcessThreadState is the last
        /// step of a pass, so false leads to the next pass just as true does.
        /// </summary>
        protected virtual bool PreProcessThreadState() { return true; }
        protected virtual bool PostProcessThreadState() { return true; }

        // 处理其他线程状态
        protected virtual void ProcessOtherState(COMM_THREAD_STATE state, int CumulativeReportInterval)
        {
        }

        /// <summary>
        /// 通讯线程入口
        /// </summary>
        void CommThread()
        {
            
            //初始化该线程（即该函数）的静态变量
            try
            {
                // These counters start from zero each time a new thread enters this method.
                _procInfo.threadRunTimes = 0;
                _procInfo.threadPauseTimes = 0;
                while (true)
                {
                    // The lock body is empty. Taking the lock only makes the pass wait while
                    // StopComm holds it.
                    if (_CommThread != null)
                    {
                        lock (_CommThread)
                        {

                        }
                    }

                    // 通知线程状态
                    if (CommProcStateEvent != null)
                    {
                        // Handlers run on the loop thread at the start of every pass, including
                        // passes that then time out, so they fire at least about once a second.
                        CommProcStateEvent(_CommThreadState);
                    }

                    // 等待线程信号
                    bool isEventSingnaled = _procEvent.WaitOne(1000);
                    // On a timeout, only STOP ends the thread; any other state waits again without
                    // running the switch.
                    if (!isEventSingnaled)
                    {
                        if (_CommThreadState == COMM_THREAD_STATE.STOP)
                        {
                            return;
                        }
                        else
                        {
                            Syslog.Instance.CommThreadLog(LOG_LEVEL.DEBUG, "无法得到信号");
                            continue;
                        }
                    }

                    // Only passes that received the signal are counted.
                    _procInfo.threadRunTimes++;

                    //收到信号，判断是否延时
                    if (_procInfo.delay > 0)
                    {
                        // delay is in milliseconds and applies to one pass only, because it is
                        // cleared right after the sleep.
                        Thread.Sleep(_procInfo.delay);
                        _procInfo.delay = 0;
                    }

                    //子类处理线程的预处理
                    if (PreProcessThreadState() == false)
                    {
                        continue;
                    }

                    //基类默认线程开始
                    switch (_CommThreadState)
                    {
                        case COMM_THREAD_STATE.NONE:
                            break;
                        case COMM_THREAD_STATE.START_SEND:
                            StartReadMeters();
                            break;

                        case COMM_THREAD_STATE.WAIT_RESPONSE:
                            // sendTime is set by SendFrame right after the send attempt, so the
                            // timeout is measured from the end of that send.
                            _procInfo.span = DateTime.Now - _procInfo.sendTime;

                            // For a 1200 baud meter the timeout is forced to 22 seconds and
                            // written back into its meter info on every pass. A reply still
                            // missing after 23 s therefore counts as a timeout.
                            if (_CurFrame.commDevice.viewModMeterInfo.BaudRateName == "1200")
                            {
                                _CurFrame.commDevice.viewModMeterInfo.DelayTime = 22;
                            }
                            // DelayTime is compared in seconds. On a timeout, NotifyNoReturnEvent
                            // records the miss and ResendCurFrame either sends again or gives up.
                            if (_procInfo.span.TotalSeconds > _CurFrame.commDevice.viewModMeterInfo.DelayTime)
                            {
                                Syslog.Instance.CommLog(LOG_LEVEL.DEBUG, "超时，重发" + _procInfo.sendCount.ToString());
                                NotifyNoReturnEvent(curCommDevice);
                                ResendCurFrame();
                            }
                            break;

                        case COMM_THREAD_STATE.SEND_NEXT:
                        case COMM_THREAD_STATE.RESUMING:
                            // RESUMING takes the same path as SEND_NEXT.
                            _procInfo.span = DateTime.Now - _procInfo.sendTime;
                            //设置每个表之间的发送时间
                            if (_CurFrame.commDevice.viewModMeterInfo.CommTypeId == 0)
                            {
                                if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
                                {
                                    _procInfo.sendInterval = _CurFrame.commDevice.viewModMeterInfo.DefSample;
                                }
                                else
                                {
                                    _procInfo.sendInterval = _CurFrame.commDevice.commStatistic.SendInterval; 
                                }
                            }
                            else
                            {
                                _procInfo.sendInterval = 500;
                            }
                            // sendInterval is in milliseconds, so it is divided by 1000 to compare
                            // with seconds. With 500 the next frame waits until 0.5 s have passed
                            // since sendTime; until then later passes check again.
                            if (_procInfo.span.TotalSeconds >= _procInfo.sendInterval / 1000f)
                            {
                                Syslog.Instance.CommLog(LOG_LEVEL.DEBUG, "发下一条命令");
                                SendNextFrame();
                            }
                            break;

                        case COMM_THREAD_STATE.PAUSE:
                            // This sleep comes on top of the normal end-of-pass sleep.
                            Thread.Sleep(1000);
                            _procInfo.threadPauseTimes++;
                            Syslog.Instance.CommThreadLog(LOG_LEVEL.DEBUG, "CommThreadState pause: " + _procInfo.threadPauseTimes.ToString());
                            break;

                        case COMM_THREAD_STATE.STOP:
                            Syslog.Instance.CommThreadLog(LOG_LEVEL.DEBUG, _CommThread.Name + "-" + _CommThread.ManagedThreadId.ToString() + " Stopped");
                            // Returning ends the thread method, and with it the thread.
                            return;
                        default:
                            // The loop always passes 1 as the interval, so FrameListCommProc waits
                            // at least one second between rounds.
                            ProcessOtherState(_CommThreadState, 1);
                            break;
                    }

                    //收到信号，先确认线程没有退出
                    if (_CommThread != null)
                    {
                        Syslog.Instance.CommThreadLog(LOG_LEVEL.DEBUG,
                            _CommThread.Name + "-" + _CommThread.ManagedThreadId.ToString() +
                            " ticks: " + _procInfo.threadRunTimes.ToString() +
                            ", State: " + _CommThreadState.ToString() +
                            ", Delay(ms): " + XMLConfig.Instance.commPara.threadTick.ToString());
                        // The pause between passes is threadTick plus 5 ms; for example, a
                        // threadTick of 20 gives 25 ms.
                        System.Threading.Thread.Sleep(5 + XMLConfig.Instance.commPara.threadTick);
                    }

                    // A state queued through the commThreadState setter is applied here, after the
                    // switch, so it overrides any state the switch just set. NONE means nothing is
                    // queued, so NONE itself cannot be requested this way.
                    if (_CommThreadStateControl != COMM_THREAD_STATE.NONE)
                    {
                        _CommThreadState = _CommThreadStateControl;
                        _CommThreadStateControl = COMM_THREAD_STATE.NONE;
                    }

                    //子类处理线程的后处理
                    if (PostProcessThreadState() == false)
                    {
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop after logging. The field is cleared only if it still
                // refers to this thread, so a later StartComm can create a new one.
                Syslog.Instance.CommLog(LOG_LEVEL.ERROR, ex.Message);
                if (_CommThread == Thread.CurrentThread)
                {
                    _CommThread = null;
                }
            }
        }

        #endregion
     
        #region 发送：开始读取指定框中的电表?
        /// <summary>
        /// 处理启动读取电表，由子类重载
        /// </summary>
        protected virtual bool StartReadMeters()
        {
            // startTime marks the start of a round; WAIT_NEXT_CYCLE measures the wait before the
            // next round from it.
            _procInfo.startTime = DateTime.Now;

            Syslog.Instance.InsertCrLf(2);
            Syslog.Instance.CommLog(LOG_LEVEL.DEBUG, "开始新一轮通讯...\r\n");

            // Resetting both counters gives the first frame of the round its full retry budget.
            _procInfo.sendCount = 0;
            _procInfo.resendTimes = 0;
            return true;
        }

        protected virtual void ResendCurFrame()
        {
            byte[] bufCRC;
            // With HISCommEnable at 1, two frame shapes are rewritten before the resend. The two
            // cases cannot both match because they need different lengths.
            if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
            {
                if (_CurFrame.dataSend[4] == 0x04 && _CurFrame.dataSend.Length == 9)
                {
                    // For a 9-byte frame whose byte 4 is 0x04, bytes 0–5 are kept and byte 6
                    // becomes 0x02. The CRC over the first 7 bytes goes into bytes 7 and 8.
                    bufCRC = new byte[9];
                    bufCRC[0] = _CurFrame.dataSend[0];
                    bufCRC[1] = _CurFrame.dataSend[1];
                    bufCRC[2] = _CurFrame.dataSend[2];
                    bufCRC[3] = _CurFrame.dataSend[3];
                    bufCRC[4] = _CurFrame.dataSend[4];
                    bufCRC[5] = _CurFrame.dataSend[5];
                    bufCRC[6] = 0x02;
                    // DoCRC leaves its two result bytes in RBusCRC.CRCResult, and they are read
                    // straight after the call.
                    RBusCRC.DoCRC(bufCRC, 7);

                    bufCRC[7] = RBusCRC.CRCResult[0];
                    bufCRC[8] = RBusCRC.CRCResult[1];

                    _CurFrame.dataSend = bufCRC;
                }
                if (_CurFrame.dataSend[1] == 0x18 && _CurFrame.dataSend.Length == 8)
                {
                    // For an 8-byte frame whose byte 1 is 0x18, bytes 0–4 are kept and byte 5
                    // becomes 0x02. The CRC over the first 6 bytes goes into bytes 6 and 7.
                    bufCRC = new byte[8];
                    bufCRC[0] = _CurFrame.dataSend[0];
                    bufCRC[1] = _CurFrame.dataSend[1];
                    bufCRC[2] = _CurFrame.dataSend[2];
                    bufCRC[3] = _CurFrame.dataSend[3];
                    bufCRC[4] = _CurFrame.dataSend[4];
                    bufCRC[5] = 0x02;
                    RBusCRC.DoCRC(bufCRC, 6);

                    bufCRC[6] = RBusCRC.CRCResult[0];
                    bufCRC[7] = RBusCRC.CRCResult[1];

                    _CurFrame.dataSend = bufCRC;
                }
            }
            // sendCount includes the first send. With ReSendTime 2, sends happen at counts 0→1,
            // 1→2 and 2→3, and at 3 the give-up branch is taken, so the frame goes out three times
            // in all.
            if (_procInfo.sendCount < _CurFrame.commDevice.viewModMeterInfo.ReSendTime + 1)
            {
                _CurFrame.dataReceive = null;
                SendFrame(_CurFrame, _procInfo.curFrameType);
            }
            else if (_procInfo.sendNextAfterFail == true)
            {
                Syslog.Instance.CommLog(LOG_LEVEL.DEBUG, "超过重发次数，发下一条命令");
                SendFrame(_CurFrame, _procInfo.curFrameType);
                //当冲突重发是，确保移除时间正确
                _procInfo.resendTimes++;
                // On the fourth give-up in a row the count returns to 0, RemoveMeter is raised,
                // and SEND_NEXT overrides the WAIT_RESPONSE state that SendFrame just set.
                if (_procInfo.resendTimes > 3)
                {
                    _procInfo.resendTimes = 0;
                    if (RemoveMeter != null)
                    {
                        RemoveMeter(_CurFrame.commDevice);
                    }
                    _CommThreadState = COMM_THREAD_STATE.SEND_NEXT;
                }
            }
            else
            {
                Syslog.Instance.CommLog(LOG_LEVEL.DEBUG, "超过重发次数，停止通讯");
                // When this runs from the loop thread, StopComm skips the abort, and the loop then
                // ends on its STOP state.
                StopComm();
            }
        }
        /// <summary>
        /// 处理发下一条数据，由子类重载
        /// </summary>
        protected virtual void SendNextFrame()
        {

        }

        /// <summary>
        /// This is the point where subclasses choose the media. The base uses the device's own
        /// SendFrame.
        /// </summary>
        protected virtual bool SendByCommDevice(CommDevice commDevice, Frame frame)
        {
            bool bSent = commDevice.SendFrame(frame);
            return bSent;
        }

        /// <summary>
        /// 发送一帧数据
        /// </summary>
        /// <param name="commDevice"></param>
        protected virtual void SendFrame(Frame frame, FRAME_TYPE type)
        {
            CommDevice commDevice = frame.commDevice;

            Model.DB.MeterCfg.ViewModMeterInfo curMeterInfo = commDevice.viewModMeterInfo;
            Syslog.Instance.CommLog(LOG_LEVEL.DEBUG,
                curMeterInfo.Id.ToString() + "厂家：" + curMeterInfo.MeterName + "，ID: " + curMeterInfo.Id.ToString() + "，发送帧：");

            // _CurFrame and WAIT_RESPONSE are set before sending, so a reply that arrives on
            // another thread during the send is parsed against this frame and can move the state
            // on.
            _CurFrame = frame;

            _CommThreadState = COMM_THREAD_STATE.WAIT_RESPONSE;

            _procInfo.curFrameType = type;

            bool bSent = SendByCommDevice(commDevice, frame);

            _procInfo.sendTime = DateTime.Now;
            // The count grows even when the send fails, so failed sends use up the retry budget as
            // well.
            _procInfo.sendCount = _procInfo.sendCount + 1;

            if (bSent)
            {
                NotifySendDataEvent(commDevice, frame);

                //如果是非响应帧，等待200ms再发下一帧
                if (!frame.needResponse)
                {
                    System.Threading.Thread.Sleep(200); 
                    _CommThreadState = COMM_THREAD_STATE.SEND_NEXT;
                }
            }
            else
            {
                Syslog.Instance.CommLog(LOG_LEVEL.CRITICAL, _CurFrame.commDevice.viewModMeterInfo.Id.ToString() + " 发送数据失败！");
                // After a failed send, the retry is made here on the same thread through
                // ResendCurFrame, after a one-second pause.
                commDevice.commStatistic.CommDesc = "Exception";
                //发送失败，停1秒，重发一帧
                System.Threading.Thread.Sleep(1000);
                ResendCurFrame();
            }
        }

        #endregion

        #region 表解析响应过程
        /// <summary>
        /// 每发送一条命令，触发一次
        /// </summary>
        /// <param name="device"></param>
        protected void NotifySendDataEvent(CommDevice device, Frame frame)
        {
            if (SendDataEvent != null)
            {
                // The device is passed as the sender.
                SendDataEvent(device, frame.dataSend, frame.lenSend);
            }
        }
        /// <summary>
        /// 解析出错，记录通讯统计状态，提示通讯失败
        /// </summary>
        /// <param name="device"></param>
        protected void NotifyNoReturnEvent(CommDevice device)
        {
            // NoReturnTimes counts misses since the last good parse. On the sixth miss,
            // ContinueState becomes true.
            device.commStatistic.NoReturnTimes++;
            if (device.commStatistic.NoReturnTimes > 5)
            {
                device.commStatistic.ContinueState = true;
            }
            // These two writes go to _CurFrame's device rather than to the device argument; the
            // loop passes curCommDevice, which is the same device.
            _CurFrame.commDevice.commStatistic.CommDesc = "Exception"; 
            _CurFrame.commDevice.ReSend = 2;

            if (NoReturnEvent != null)
            {
                NoReturnEvent(device);
            }
        }
        /// <summary>
        /// 解析正确，记录通讯统计状态，提示通讯正常，允许发下一帧
        /// </summary>
        /// <param name="device"></param>
        protected void NotifyParseSuccessEvent(CommDevice device)
        {
            // Clearing sendCount gives the next frame its full retry budget.
            device.commStatistic.NoReturnTimes = 0;
            device.commStatistic.FailReturnTimes = 0;
            device.commStatistic.ContinueState = false;
            _procInfo.sendCount = 0;
            _CurFrame.commDevice.ReSend = 0;
            if (ParseSucceedEvent != null)
            {
                ParseSucceedEvent(device);
            }
        }
        /// <summary>
        /// 解析失败的处理
        /// </summary>
        /// <param name="device"></param>
        protected void NotifyParseFailedEvent(CommDevice device)
        {
            // FailReturnTimes is reset only by a good parse; the sixth failure sets ContinueState.
            // sendCount is not touched, so failed parses and timeouts share one retry limit.
            device.commStatistic.FailReturnTimes++;
            if (device.commStatistic.FailReturnTimes > 5)
            {
                device.commStatistic.ContinueState = true;
            }
            _CurFrame.commDevice.ReSend = 2;
            if (ParseFailedEvent != null)
            {
                ParseFailedEvent(device);
            }
        }
        /// <summary>
        /// 进度报告事件处理
        /// </summary>
        /// <param name="sended"></param>
        /// <param name="total"></param>
        protected void NotifyProgressEvent(int sended, int total)
        {
            if (ProgressEvent != null)
            {
                ProgressEvent(sended, total);
            }
        }
        #endregion

        #region 数据接收及解析
        /// <summary>
        /// 接收数据处理：e返回类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnReceiveData(object sender, ReciveDataEventArgs e)
        {
            // An empty or null payload is logged and dropped, and the state does not change.
            if (e.Data == null || e.Data.Length == 0)
            {
                Syslog.Instance.CommLog(LOG_LEVEL.DEBUG, "参数错误！CommProc.OnReceiveData，返回data为null或者长度为0");
            }
            else
            {
                OnReceiveData(sender, e.Data, (uint)e.Data.Length);
            }
        }

        /// <summary>
        /// 接收数据处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnReceiveData(object sender, byte[] data, uint len)
        {
            // Data arriving while no thread exists, for example after StopComm, is ignored.
            if (_CommThread == null)
            {
                return;
            }
            
            Syslog.Instance.CommLog(LOG_LEVEL.DEBUG, "CommProc.OnReceiveData，返回长度：" + len.ToString() + "，data长度：" + data.Length.ToString());
            // Only the first len bytes are copied. len must not exceed data.Length, or the copy
            // throws IndexOutOfRangeException.
            byte[] byteArray = new byte[len];

            for (int i = 0; i < len; i++)
            {
                byteArray[i] = data[i];
            }
            
            Syslog.Instance.CommLog(LOG_LEVEL.DEBUG, "CommProc.OnReceiveData: " + Util.ByteArrayToHexString(byteArray));

            // Parsing runs on whichever thread called this method, not on the loop thread.
            _procInfo.receiveTime = DateTime.Now;
            ParseReceiveData(byteArray);
        }



        /// <summary>
        /// 接收并解析数据，由子类重载
        /// </summary>
        /// <param name="data"></param>
        protected virtual void ParseReceiveData(byte[] data)
        {
            //通过解析器解析data是否为正确的返回值
            if (_CurFrame.commDevice != null)
            {
                // Each received chunk is parsed on its own against _CurFrame. A false result,
                // whatever its cause, triggers an immediate resend rather than waiting for the
                // timeout.
                if (curCommDevice.ParseFrame(_CurFrame, data))
                {
                    // A description of "None" is kept, and any other value, such as "Exception",
                    // is cleared to "".
                    if (curCommDevice.commStatistic.CommDesc != "None")
                    {
                        curCommDevice.commStatistic.CommDesc = "";
                    }
                    Syslog.Instance.CommLog(LOG_LEVEL.DEBUG,
                        curCommDevice.viewModMeterInfo.Id.ToString() + "返回帧解析正确");
                    // Success handlers run before the state changes, and the loop then sends the
                    // next frame once the interval has passed.
                    NotifyParseSuccessEvent(_CurFrame.commDevice);
                    _CommThreadState = COMM_THREAD_STATE.SEND_NEXT;
                }
                else
                {
                    Syslog.Instance.CommLog(LOG_LEVEL.DEBUG,
                        curCommDevice.viewModMeterInfo.Id.ToString() + "返回帧解析不正确或需要重发");
                    NotifyParseFailedEvent(_CurFrame.commDevice);
                    curCommDevice.commStatistic.CommDesc = "Exception"; 
                    ResendCurFrame();
                }
            }
            else
            {
                Syslog.Instance.CommLog(LOG_LEVEL.DEBUG,"curCommDevice为null，无法解析返回帧");
            }
        }

        #endregion

        #region 参数设置
        public void SetCyclePara(bool cycleComm, int cycleWaitTime)
        {
            // cycleComm decides whether FrameListCommProc repeats its list or stops at the end.
            // cycleWaitTime appears in the end-of-list log message, while the wait itself uses the
            // interval that the loop passes to ProcessOtherState.
            _procInfo.cycleComm = cycleComm;
            _procInfo.cycleWaitTime = cycleWaitTime;
        }

       
        #endregion

        #region 成员变量
        /// <summary>
        /// 帧类型，如配置数据，流量计数据，集中器数据，实时数据，历史数据
        /// </summary>
        protected enum FRAME_TYPE
        {
            /// <summary>
            /// The type is stored in _procInfo.curFrameType so that ResendCurFrame can pass it back
            /// to SendFrame.
            /// </summary>
            CONFIGDATA = 0,
            FLOWMETER = 1,
            CONCENTRATOR = 2,
            RTDATA = 3,
            HISDATA = 4,
            WRITEDATA = 5,
            /// <summary>
            /// Frame kinds of the route engine: history reads, one-off commands, real-time reads.
            /// </summary>
            HIS_DATA_FRAME = 6,
            NORMAL_CMD_FRAME = 7,
            RT_DATA_FRAME = 8
        }
 
        /// <summary>
        /// A null value means no thread is running, and OnReceiveData checks for it.
        /// </summary>
        protected Thread _CommThread;
        protected ProcInfo _procInfo;
        /// <summary>
        /// The event is created in the signalled state, so the loop's first wait returns
        /// immediately.
        /// </summary>
        protected ManualResetEvent _procEvent;
        protected Frame _CurFrame = null;
        protected List<Meter> _MeterList;

        /// <summary>
        /// Written by the loop, by the receive path and by the start, stop, pause and resume
        /// methods.
        /// </summary>
        protected COMM_THREAD_STATE _CommThreadState = COMM_THREAD_STATE.NONE;
        /// <summary>
        /// Holds a state queued through the commThreadState setter until the end of the next loop
        /// pass.
        /// </summary>
        protected COMM_THREAD_STATE _CommThreadStateControl = COMM_THREAD_STATE.NONE;

        /// <summary>
        /// _procInfo is a field rather than a property, so assignments such as _procInfo.sendCount
        /// = 0 change the stored struct directly.
        /// </summary>
        protected struct ProcInfo
        {
            public uint threadRunTimes;
            public uint threadPauseTimes;

            /// <summary>
            /// The number of sends of the current frame, including the first one.
            /// </summary>
            public uint sendCount;
            /// <summary>
            /// The number of times in a row the retry limit has been reached; ResendCurFrame resets
            /// it after the fourth time.
            /// </summary>
            public uint resendTimes;
            public DateTime sendTime;
            public DateTime receiveTime;
            public DateTime startTime;
            //当前的帧类型
            public FRAME_TYPE curFrameType;
            //发送帧延时，给下一帧的发送时间
            public int delay;

            //时间差
            public TimeSpan span;

            /// <summary>
            /// When true, reaching the retry limit keeps resending and may remove the meter; when
            /// false, the communication stops.
            /// </summary>
            public bool sendNextAfterFail;
            public bool cycleComm;
            public int cycleWaitTime;

            //设置两个发送帧的间隔
            public float sendInterval;

        }
        public CommDevice curCommDevice
        {
            // Throws NullReferenceException when no frame is current.
            get { return _CurFrame.commDevice; }
        }
        //点表信息
        public List<Meter> MeterList
        {
            get { return _MeterList; }
        }

        public COMM_THREAD_STATE commThreadState
        {
            get { return _CommThreadState; }
            // The setter only queues the value, and the loop applies it at the end of its next
            // pass, while the getter returns the state in effect now.
            set { _CommThreadStateControl = value; }
        }
        #endregion

        #region 构造函数
        protected DeCommProc()
        {
            // sendNextAfterFail and cycleComm start as true, and sendInterval starts from the
            // configuration until the SEND_NEXT case replaces it.
            _procEvent = new System.Threading.ManualResetEvent(true);
            _procInfo.sendNextAfterFail = true;
            _procInfo.cycleComm = true;
            _procInfo.cycleWaitTime = 1;

            // 设置不同表的间隔    
            _procInfo.sendInterval = XMLConfig.Instance.sendInterval;
        }

        /// <summary>
        /// 初始化通讯线程
        /// </summary>
        /// <returns></returns>
        public virtual bool InitComm()
        {
            // Returns true without creating a thread; subclasses override it to call CreateThread.
            return true;
        }

        /// <summary>
        /// 创建线程
        /// </summary>
        /// <param name="threadName"></param>
        /// <returns></returns>
        protected bool CreateThread(string threadName)
        {
            // An existing thread is kept and reported as success, so calling this twice does not
            // create a second loop.
            if (_CommThread != null)
            {
                Syslog.Instance.AppLog(LOG_LEVEL.ERROR, "Comm线程已经创建");
                return true;
            }

            try
            {
                _CommThread = new Thread(CommThread);
                _CommThread.Name = threadName;
                // As a background thread, it does not keep the process alive once the foreground
                // threads have ended.
                _CommThread.IsBackground = true;
            }
            catch (Exception e)
            {
                Syslog.Instance.AppLog(LOG_LEVEL.CRITICAL, e.Message);
                return false;
            }

            // Start is outside the try, so an exception from it reaches the caller.
            _CommThread.Start();

            return true;
        }

        #endregion
    }
}
