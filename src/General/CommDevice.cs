/*
 * Base device object for one metered unit: it holds the meter's info record, a communication
 * statistics record, the protocol object and the media currently in use, and exposes virtual hooks
 * that derived classes can override. Sending takes a Frame's dataSend bytes, copies them and hands
 * the copy to a media object, returning false when no media is given. Receiving goes through
 * ParseFrame, which delegates to Frame.Parse and logs each failure. OnStartComm and OnStopComm
 * open and close the current media, so media must be assigned before either is called.
 */
using System;
using Assistant;
using Comm.Media;
using Model.DB;
using MeterCfg = Model.DB.MeterCfg;
using Protocol;

namespace General
{
    [Serializable]
    public class CommDevice
    {
        /// <summary>
        /// Excluded from serialization together with _media, so a deserialized device has both null
        /// until they are assigned again.
        /// </summary>
        [NonSerialized]
        protected IProtocol _protocol = null;

        //modbus, passive, 记录当前正在通信对象
        [NonSerialized]
        protected ICommMedia _media = null;

        /// <summary>
        /// Unlike _protocol and _media, this record and the meter info below are part of the
        /// serialized state.
        /// </summary>
        protected CommStatistic _commStatistic = new CommStatistic();
        protected MeterCfg.ViewModMeterInfo _viewModMeterInfo = new MeterCfg.ViewModMeterInfo();

        //测控单元控制参数
        private int _reSend = 0; //重发计数
        private int _sendInterval = 0; //发送间隔

        //当前通信状态
        private bool _commState = true;

        public int ReSend
        {
            get { return _reSend; }
            set { _reSend = value; }
        }

        public int SendInterval
        {
            get { return _sendInterval; }
            set { _sendInterval = value; }
        }

        public bool CommState
        {
            get { return _commState; }
            set { _commState = value; }
        }

        public CommDevice(MeterCfg.ViewModMeterInfo info)
        {
            // A null info keeps the empty record created by the field initializer, so
            // viewModMeterInfo is not null right after construction.
            if (info != null)
            {
                viewModMeterInfo = info;
            }
        }

        //通信表基本参数
        public MeterCfg.ViewModMeterInfo viewModMeterInfo
        {
            get
            {
                return _viewModMeterInfo;
            }
            set
            {
                _viewModMeterInfo = value;
            }
        }

        public CommStatistic commStatistic
        {
            get
            {
                return _commStatistic;
            }
        }

        public IProtocol protocol
        {
            get
            {
                return _protocol;
            }
            set
            {
                _protocol = value;
            }
        }

        //modbus, passive, 用作被动模式, 在被动模式下,代表当前正在通信的媒介
        public ICommMedia media
        {
            get { return _media; }
            set { _media = value; }
        }

        //Active, for eBox,下一个发送的帧
        public virtual Frame nextCmdFrame
        {
            // The base implementation yields no frame.
            get
            {
                return null;
            }
        }

        //Active, for eBox
        public virtual bool SendFrame(Frame frame)
        {
            // Copies all of dataSend regardless of lenSend; a null dataSend throws here.
            byte[] data = new byte[frame.dataSend.Length];
            Util.CopyByte(data, 0, frame.dataSend, 0, frame.dataSend.Length);
            return SendData(data);
        }

        public virtual bool SendFrame(Frame frame, ICommMedia media)
        {
            byte[] data = new byte[frame.dataSend.Length];
            Util.CopyByte(data, 0, frame.dataSend, 0, frame.dataSend.Length);
            return SendToMedia(data, media);
        }

        //Active, for eBox
        public virtual bool SendData(byte[] data)
        {
            // Uses the device's current media, so it returns false while _media is null.
            return SendToMedia(data, _media);
        }

        public bool SendToMedia(byte[] data, ICommMedia media)
        {
            if (media != null)
            {
                return media.SendData(data);
            }
            else
            {
                return false;
            }
        }

        public virtual bool ParseFrame(Frame frame, byte[] data)
        {
            if (frame != null)
            {
                // The full array length is passed as the frame length.
                if (frame.Parse(data, (uint)data.Length) == false)
                {
                    Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "CommDevice.ParseFrame(), frame.Parse()返回false");
                    return false;
                }
                return true;
            }
            else
            {
                Syslog.Instance.CommLog(Syslog.LOG_LEVEL.ERROR, "CommDevice.ParseFrame(), frame = null");
                return false;
            }
        }

        public virtual void OnStartComm()
        {
            // _media is used without a null check, so media must be set before communication
            // starts.
            _media.Open();
        }

        public virtual void OnStopComm()
        {
            _media.Close();
        }
    }
}
