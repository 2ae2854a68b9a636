/*
 * Supplies a meter's command frames in order: queued configuration reads first, then a cycling
 * list of realtime data frames. OnStartComm rebuilds both lists from the controller settings
 * before the base class starts communication. The nextCmdFrame getter then hands out configuration
 * frames until none remain, and afterwards realtime frames in rotation while RtRead is false. The
 * enumerator field is the state the two share, and InitRTCmdList must position it before the
 * getter reads it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net.Sockets;
using General;
using XMLConfig = General.XMLConfig;
using Device;
using Manager;
using Assistant;
using Protocol.Rbus;
using Model.Meter;
using Model.DB;
using System.Collections;
namespace CSeries1000
{
    public class S1000:Meter
    {

        private List<Frame> _frameRTList = new List<Frame>();
        /// <summary>
        /// Points at the realtime frame to hand out next; it is typed as the non-generic
        /// IEnumerator, so Reset can rewind it.
        /// </summary>
        private IEnumerator _frameRTListEnumerator = null;
        private FrameManager _configFrames = new FrameManager();
        public S1000(DeviceInfo info):base(info)
        {
        }
        protected bool InitRTCmdList()
        {
            _configFrames.AddFrame(new ConfigReadFrame08Comm(this));
            if (XMLConfig.Instance.controlerPara.RTCommEnable == 1)
            {
                // Adds one channel-indexed config read per channel, e.g. ChNumber 4 adds frames
                // for indexes 0 to 3.
                for (int i = 0; i < viewModMeterInfo.ChNumber; i++)
                {
                    _configFrames.AddFrame(new AIConfigReadFrame22(this, i));
                }
            }
            if (XMLConfig.Instance.controlerPara.HISCommEnable == 1)
            {
                for (int i = 0; i < ModReadHis.ChNumber; i++)
                {
                    _configFrames.AddFrame(new AIConfigReadFrame22(this, i));
                }
            }
            // Empties the realtime list so a repeated start does not add the frame a second time.
            _frameRTList.RemoveRange(0, _frameRTList.Count);
            if (XMLConfig.Instance.controlerPara.RTCommEnable != 0)
            {
                _frameRTList.Add(new RealDataFrame10_R7(this));
            }
            _frameRTListEnumerator = _frameRTList.GetEnumerator();
            _frameRTListEnumerator.Reset();
            // Moves onto the first element so Current is valid; with an empty list Current throws
            // instead, and the getter catches that.
            _frameRTListEnumerator.MoveNext();
            return true;
        }

        public override void OnStartComm()
        {
            InitRTCmdList();
            base.OnStartComm();
        }
        public override Frame nextCmdFrame
        {
            get
            {
                Frame frame = _configFrames.GetNextFrame();

                if (frame == null && RtRead == false)
                {
                    try
                    {
                        // On an empty list, Current throws, so the catch sets RtRead and returns
                        // null.
                        frame = (Frame)_frameRTListEnumerator.Current;
                    }
                    catch
                    {
                        RtRead = true;
                        frame = null;
                        return null;
                    }
                    while (frame != null)
                    {
                        HIS_DB.RTFrameState = true;

                        // Wraps back to the first frame at the end of the list, so realtime frames
                        // repeat endlessly.
                        if (_frameRTListEnumerator.MoveNext() == false)
                        {
                            _frameRTListEnumerator.Reset();
                            _frameRTListEnumerator.MoveNext();
                        }
                        if (DateTime.Now >= frame.ReadTime)
                        {
                            return frame;
                        }
                        else
                        {
                            return frame;
                        }
                    }
                    Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, "In U6:nextCmdFrame(), should not come here");
                    return null;
                }
                return frame;
            }
        }
    }
}
