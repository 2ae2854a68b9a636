/*
 * Builds this meter's command queue when communication starts and hands out one frame per request.
 * Queued config frames come first; once they run out, the real-time list is cycled through a
 * shared enumerator that wraps back to its first frame after the last. OnStartComm must run before
 * nextCmdFrame can draw from the real-time list, because that is where the enumerator is created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Device;
using Model.Meter;
using Model.DB;
using Manager;
using General;
using CommProc;

namespace CSeriesR7
{
    public class R7000 : Meter
    {
        /// <summary>
        /// Keeps the read position between nextCmdFrame calls and stays null until InitRTCmdList
        /// runs.
        /// </summary>
        private IEnumerator _frameRTListEnumerator;                                         // 记录当前所执行实时指令的迭代器
        protected COMM_THREAD_STATE _CommThreadState = COMM_THREAD_STATE.CP_WREQUEST_NOD;   // 通讯线程状态

        private List<Frame> _frameRTList = new List<Frame>();                               // 实时帧列表
        private FrameManager _configFrames = new FrameManager();

        public R7000(DeviceInfo info)
            : base(info)
        {
        }

        protected bool InitRTCmdList()
        {
            //如果历史数据抄读没有完成，抄表序号08
            if (ModReadHis.Percent != 100)
            {
                _configFrames.AddFrame(new Protocol.Rbus.ConfigReadFrame08Comm(this));
            }

            // Cleared first so repeated starts don't pile up extra real-time frames.
            _frameRTList.RemoveRange(0, _frameRTList.Count);

            //创建实时帧列表
            if (General.XMLConfig.Instance.controlerPara.RTCommEnable != 0)
            {
                _configFrames.AddFrame(new Protocol.Rbus.ConfigReadFrame62_24(this));

                _frameRTList.Add(new Protocol.Rbus.RealDataFrame10_R7(this));
            }

            _frameRTListEnumerator = _frameRTList.GetEnumerator();  // 实时帧列表的索引
            _frameRTListEnumerator.Reset();
            // With an empty list, this MoveNext returns false and leaves the enumerator on no
            // item.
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
                Frame f = _configFrames.GetNextFrame();

                //如果当前已无配置命令帧，且需要读实时数据，则返回抄表指令
                if ((f == null) && (!RtRead) && (_frameRTListEnumerator != null))
                {
                    // Current throws when the enumerator is on no item, for example when
                    // RTCommEnable is 0 and the list is empty; the catch then sets RtRead so later
                    // calls skip the list.
                    try
                    {
                        f = (Frame)_frameRTListEnumerator.Current;
                    }
                    catch
                    {
                        //如果异常，可能是数据初始化有问题，退出实时标志
                        RtRead = true;
                        f = null;
                        return f;
                    }

                    if (f != null)
                    {
                        //已经抄读过实时指令，设置标志
                        HIS_DB.RTFrameState = true;

                        // Advancing here makes the next call get the following frame; with a
                        // single frame, Reset and MoveNext put the enumerator back on that same
                        // frame every time.
                        if (_frameRTListEnumerator.MoveNext() == false)
                        {   //实时抄读指令列表最后一条指令，重新查询并进入下次实时抄读周期
                            _frameRTListEnumerator.Reset();
                            _frameRTListEnumerator.MoveNext();
                        }
                        
                        //如果这条命令中的日期到了，就发送实时帧
                        if (DateTime.Now >= f.ReadTime)
                        {
                            return f;
                        }
                        else
                        {
                            return f;
                        }
                    }
                    else    // imposible
                    {
                        Assistant.Syslog.Instance.AppLog(Assistant.Syslog.LOG_LEVEL.ERROR, "In nextCmdFrame(), should not come here");
                        return null;
                    }
                }

                return f;
            }
        }
    }
}
