/*
 * Sends a list of frames in order over either one shared media or each frame's own media, and
 * optionally repeats the list. StartReadMeters makes a fresh enumerator and sends the first frame.
 * Each later SEND_NEXT pass calls SendNextFrame to send the next one. At the end of the list, it
 * either switches to WAIT_NEXT_CYCLE, where ProcessOtherState restarts the round after the
 * interval, or stops. Send blocks until OnParseSuccess counts enough good parses, OnParseFail
 * runs, or a timeout based on the list length runs out; it then detaches from the media, closes it
 * and stops the thread.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Device;
using General;
using XMLConfig = General.XMLConfig;
using Comm.Media;
using Assistant;
using LOG_LEVEL = Assistant.Syslog.LOG_LEVEL;

namespace CommProc
{
    /// <summary>
    /// 系列帧数据通讯线程
    /// </summary>
    public class FrameListCommProc : DeCommProc
    {
        public FrameListCommProc()
        {
        }

        public FrameListCommProc(List<Frame> frameList,ICommMedia media)
        {
            _frameList = frameList;
            _media = media;
            _media.ReceiveDataEvent += OnReceiveData;
            ParseSucceedEvent += OnParseSuccess;
            ParseFailedEvent += OnParseFail;
        }

        /// <summary>
        /// Only the media is stored; neither the receive event nor the parse handlers are
        /// subscribed here.
        /// </summary>
        public FrameListCommProc(ICommMedia media)
        {
            _media = media;
        }
 

        /// <summary>
        /// 初始化通讯线程
        /// </summary>
        /// <returns></returns>
        public override bool InitComm()
        {
            return CreateThread("FrameListCommThread");
        }

        /// <summary>
        /// 使用媒介发送数据帧
        /// </summary>
        /// <param name="commDevice"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        protected override bool SendByCommDevice(CommDevice commDevice, Frame frame)
        {
            bool bSent;
            // The shared media wins whenever it is set; otherwise each frame uses its own media.
            if (_media != null)
            {
                bSent = commDevice.SendFrame(frame, _media);
            }
            else
            {
                bSent = commDevice.SendFrame(frame, frame.media);
            }
            return bSent;
        }

        /// <summary>
        /// 开始读取数据
        /// </summary>
        /// <returns></returns>
        protected override bool StartReadMeters()
        {
            base.StartReadMeters();
            // The enumerator starts before the first element. Changing the list while it is in use
            // makes the next MoveNext throw InvalidOperationException.
            _itFrame = _frameList.GetEnumerator();
            _itFrame.Reset();
            SendNextFrame();
            return true;
        }

        public override bool StartComm()
        {
            Syslog.Instance.AppLog(LOG_LEVEL.NOTICE, "启动系列帧数据通讯。");
            bool ok = base.StartComm();
            return ok;
        }

        public override bool StopComm()
        {
            Syslog.Instance.AppLog(LOG_LEVEL.NOTICE, "停止系列帧数据通讯。");
            bool ok = base.StopComm();
            return ok;
        }

        /// <summary>
        /// 处理循环中间的状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        protected override void ProcessOtherState(COMM_THREAD_STATE state, int CumulativeReportInterval)
        {
            switch (state)
            {
                case COMM_THREAD_STATE.WAIT_NEXT_CYCLE:
                    _procInfo.span = DateTime.Now - _procInfo.startTime;
                    // startTime is the start of the previous round, so with an interval of 1 a
                    // round that lasted over one second restarts on the next pass.
                    if (_procInfo.span.TotalSeconds >= CumulativeReportInterval)
                    {
                        StartReadMeters();
                    }
                    break;
            }
        }

        /// <summary>
        /// 发送下一帧
        /// </summary>
        protected override void SendNextFrame()
        {
            Frame frame = null;
            if (_itFrame.MoveNext())
            {
                frame = (Frame)_itFrame.Current;
            }
            else
            {
                if (_procInfo.cycleComm)
                {
                    Syslog.Instance.AppLog(LOG_LEVEL.NOTICE, "已发送完系列帧，等待" + _procInfo.cycleWaitTime + "s后再发送。");
                    // The loop keeps passing through ProcessOtherState until the interval has
                    // passed.
                    _CommThreadState = COMM_THREAD_STATE.WAIT_NEXT_CYCLE;
                }
                else
                {
                    Syslog.Instance.AppLog(LOG_LEVEL.NOTICE, "已发送完系列帧，停止通讯。");
                    // StopComm runs here on the loop thread, so it skips the abort and the loop
                    // ends on STOP.
                    StopComm();
                }
                return;
            }
            if (frame != null)
            {
                SendFrame(frame, FRAME_TYPE.RTDATA);
            }
            else
            {
                // A null entry is logged with a stack trace and skipped by a recursive call that
                // moves to the next element.
                Syslog.Instance.DumpTraceInfo(new StackTrace(new StackFrame(true)));
                SendNextFrame();
                return;
            }

            // This forces the count to 1, replacing the increments made in SendFrame, including
            // any made by resends during a failed send.
            _procInfo.sendCount = 1;

        }

        #region 添加数据帧处理（单个处理）
        /// <summary>
        /// 添加一帧数据
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="media"></param>
        public void AddFrame(Frame frame, ICommMedia media)
        {
            // The media is stored on the frame but not subscribed to, and SendByCommDevice uses it
            // only when no shared media is set.
            frame.media = media;
            AddFrame(frame);
        }

        public void AddFrame(Frame frame)
        {
            // The list is created on the first call, so this works with any constructor.
            if (_frameList == null)
            {
                _frameList = new List<Frame>();
            }

            // Handlers are removed before being added, so each one runs once per parse.
            ParseSucceedEvent -= OnParseSuccess;
            ParseFailedEvent -= OnParseFail;
            ParseSucceedEvent += OnParseSuccess;
            ParseFailedEvent += OnParseFail;
           _frameList.Add(frame);
        }

        #endregion

        ManualResetEvent _successEvent = new ManualResetEvent(false);

        /// <summary>
        /// Counts good parses over the life of the instance; neither Send nor StartReadMeters
        /// resets it.
        /// </summary>
        protected int _frameSendedCount = 0;

        public void OnParseFail(object sender)
        {
            Syslog.Instance.CommLog(LOG_LEVEL.NOTICE, "帧解析失败，停止通讯");
            // Setting the event releases the waiting Send at once, before StopComm runs.
            _successEvent.Set();
            StopComm();
        }

        public void OnParseSuccess(object sender)
        {
            _frameSendedCount++;
            // The handler is subscribed once, so the count grows by one per parse.
            if (_frameSendedCount == _frameList.Count - 1)
            {
                Syslog.Instance.CommLog(LOG_LEVEL.NOTICE, "最后一帧解析成功，停止通讯");
                _successEvent.Set();
            }
        }

        /// <summary>
        /// 通讯方法
        /// </summary>
        public bool Send()
        {
            _procInfo.sendInterval = 0;//设置FreamListCommProc发送间隔为0
            StartComm();
            // The wait is 1000 × (1 + timeOut × Count) ms. With timeOut 3 and 4 frames, that is
            // 13000 ms.
            int iWaiting = 1000 * (1 + XMLConfig.Instance.commPara.timeOut * _frameList.Count);
            Syslog.Instance.CommLog(LOG_LEVEL.NOTICE, "FrameListCommProc开始通讯，等待时间：" + iWaiting + "ms");
            bool bSuccess = _successEvent.WaitOne( iWaiting);
            _successEvent.Reset();


            // Without a shared media, each frame's media is detached and closed once per frame, so
            // a media shared by several frames is closed several times.
            if (_media != null)
            {
                _media.ReceiveDataEvent -= OnReceiveData;
                _media.Close();
            }
            else
            {
                foreach (Frame frame in _frameList)
                {
                    ICommMedia media = frame.media;
                    media.ReceiveDataEvent -= OnReceiveData;
                    media.Close();
                }
            }
            ParseSucceedEvent -= OnParseSuccess;
            ParseFailedEvent -= OnParseFail;

            StopComm();

            return bSuccess;
        }

        protected List<Frame> _frameList;
        protected IEnumerator _itFrame;

        protected ICommMedia _media;
    }
}
