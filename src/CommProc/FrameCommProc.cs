/*
 * Sends one frame over a given media and blocks until a reply parses successfully or a timeout
 * runs out. Send starts the base loop, which sends the frame and resends it on timeouts.
 * OnParseSuccess then sets _successEvent, which Send waits on for 25 s at 1200 baud or 1 s
 * otherwise. After the wait, Send removes both subscriptions and stops the thread, so an instance
 * serves one Send.
 */
using System.Threading;
using Device;
using General;
using Comm.Media;
using Assistant;
using LOG_LEVEL = Assistant.Syslog.LOG_LEVEL;

namespace CommProc
{
    /// <summary>
    /// 单帧数据通讯
    /// </summary>
    public class FrameCommProc : DeCommProc
    {
        public FrameCommProc(Frame frame, ICommMedia media)
        {
            _CurFrame = frame;
            _media = media;
            // The receive subscription is made only here and is removed by Send, so the instance
            // stops getting data afterwards.
            _media.ReceiveDataEvent += OnReceiveData;

            ParseSucceedEvent += new ParseResultHandler(OnParseSuccess);
        }

        /// <summary>
        /// 初始化通讯线程
        /// </summary>
        /// <returns></returns>
        public override bool InitComm()
        {
            return CreateThread("FrameCommThread");
        }

        /// <summary>
        /// 使用媒介发送数据帧
        /// </summary>
        /// <param name="commDevice"></param>
        /// <param name="frame"></param>
        /// <returns></returns>
        protected override bool SendByCommDevice(CommDevice commDevice, Frame frame)
        {
            bool bSent = commDevice.SendFrame(frame, _media);
            return bSent;
        }

        /// <summary>
        /// 开始读取数据
        /// </summary>
        /// <returns></returns>
        protected override bool StartReadMeters()
        {
            base.StartReadMeters();

            Syslog.Instance.CommLog(LOG_LEVEL.DEBUG, "开始发送帧...\r\n");
            // The single frame is always sent with the RTDATA type.
            SendFrame(_CurFrame, FRAME_TYPE.RTDATA);
            return true;
        }

        //类部用
        ManualResetEvent _successEvent = new ManualResetEvent(false);

        public void OnParseSuccess(object sender)
        {
            _successEvent.Set();
        }

        /// <summary>
        /// 通讯方法
        /// </summary>
        /// <param name="BaudRate"></param>
        public bool Send(int BaudRate)
        {
            StartComm();

            bool bSuccess;
            if (BaudRate == 1200)
            {
                bSuccess = _successEvent.WaitOne(25000);
            }
            else
            {
                bSuccess = _successEvent.WaitOne(1000);
            }
            
            // The event is reset so that the next wait starts unsignalled.
            _successEvent.Reset();


            _media.ReceiveDataEvent -= OnReceiveData;
            // Removal works with a new delegate instance because delegates are equal when their
            // target and method match.
            ParseSucceedEvent -= new ParseResultHandler(OnParseSuccess);

            StopComm();

            return bSuccess;
        }

        // 通讯媒介
        ICommMedia _media;
    }
}
