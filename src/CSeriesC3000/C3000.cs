/*
 * Builds the command schedule for one meter of this family each time communication starts. The 08
 * and 62/22 configuration frames go into a FrameManager that is drained first. The live 10 frames
 * sit in a list that nextCmdFrame walks through with an enumerator and wraps around forever.
 * Handing out a live frame sets HIS_DB.RTFrameState, which the route poller reads to decide how to
 * send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Device;
using Model.Meter;
using Model.DB;
using Manager;
using General;

namespace CSeriesC3000
{
    /// <summary>
    /// C3000 系列(C3000、R3100、R4100、R4500)：08 配置、62/22 全部通道配置、10 实时，历史为 64/02
    /// </summary>
    public class C3000 : Meter
    {
        private IEnumerator _frameRTListEnumerator;                                         // 记录当前所执行实时指令的迭代器
        private List<Frame> _frameRTList = new List<Frame>();                               // 实时帧列表
        /// <summary>
        /// This holds the configuration frames. nextCmdFrame asks it first, and live frames are
        /// used only when it returns null.
        /// </summary>
        private FrameManager _configFrames = new FrameManager();

        public C3000(DeviceInfo info)
            : base(info)
        {
        }

        protected bool InitRTCmdList()
        {
            //如果历史数据抄读没有完成，抄表序号08
            if (ModReadHis.Percent != 100)
            {
                // The 08 frame is queued only while the history read is not yet at 100 percent.
                _configFrames.AddFrame(new Protocol.Rbus.ConfigReadFrame08Comm(this));
            }
            // Only the live list is cleared on each start; configuration frames already in
            // _configFrames are not removed here.
            _frameRTList.RemoveRange(0, _frameRTList.Count);
            // When RTCommEnable is 0 the live list stays empty, and the first live request sets
            // RtRead and returns null.
            if (General.XMLConfig.Instance.controlerPara.RTCommEnable != 0)
            {
                _configFrames.AddFrame(new Protocol.Rbus.ConfigReadFrame62_22(this));
                _frameRTList.Add(new Protocol.Rbus.RealDataFrame10_R7(this));
            }
            // A new enumerator is needed after the list is rebuilt, because an enumerator taken
            // before the list changed would throw. MoveNext positions it on the first frame, if
            // there is one.
            _frameRTListEnumerator = _frameRTList.GetEnumerator();
            _frameRTListEnumerator.Reset();
            _frameRTListEnumerator.MoveNext();
            return true;
        }

        public override void OnStartComm()
        {
            // The lists are rebuilt before the base start runs.
            InitRTCmdList();
            base.OnStartComm();
        }

        public override Frame nextCmdFrame
        {
            get
            {
                // 配置命令帧先于实时帧发送
                Frame f = _configFrames.GetNextFrame();
                if ((f == null) && (!RtRead) && (_frameRTListEnumerator != null))
                {
                    try
                    {
                        // Current on an empty list's enumerator throws InvalidOperationException,
                        // which is the signal for the catch below.
                        f = (Frame)_frameRTListEnumerator.Current;
                    }
                    catch
                    {
                        //实时帧列表为空，退出实时标志
                        RtRead = true;
                        return null;
                    }
                    HIS_DB.RTFrameState = true;
                    //实时帧循环发送
                    if (_frameRTListEnumerator.MoveNext() == false)
                    {
                        _frameRTListEnumerator.Reset();
                        _frameRTListEnumerator.MoveNext();
                    }
                }
                return f;
            }
        }
    }
}
