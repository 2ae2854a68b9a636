/*
 * Serializable record of one device's communication figures, such as totals, success counts and
 * percentages, consecutive-failure counters and a description, exposed as get/set properties plus
 * the public field ReadState. Nothing here computes one figure from another, so callers must keep
 * counts and percentages in step themselves.
 */
using System;

namespace General
{
    [Serializable]
    public class CommStatistic
    {
        /// <summary>
        /// No constructor or initializer sets these fields, so a new record starts with zero
        /// counts, zero percentages, false flags and a null CommDesc.
        /// </summary>
        private int _totalNums;   //读通道总数
        private int _receiveNums;       //成功总数
        /// <summary>
        /// Stored as given; it is not recalculated from ReceiveNums and TotalNums when those
        /// change.
        /// </summary>
        private float _receivePercent; //通信成功率
        /// <summary>
        /// Unlike the other values this is a public field with no property wrapper.
        /// </summary>
        public bool ReadState;      //表状态
        private float _chlNumPercent;           //通道数据有效比

        private string _commDesc;     //通讯描述
        private int _sendInterval;              //发送间隔
        private float _curRecievePercent;       //当前帧通信成功
        private int _curReceiveNums;            //当前正确帧数

        /// <summary>
        /// These counters only change through their setters; nothing here resets them when a frame
        /// succeeds.
        /// </summary>
        private int _noReturnTimes;            //无返回帧次数
        private bool _continueState;            //连续通讯失败
        private int _failReturnTimes;          //连续通讯失败帧次数
        private float _chlPercent;             //通道解析成功率

        public int FailReturnTimes
        {
            get { return _failReturnTimes; }
            set { _failReturnTimes = value; }
        }

        public bool ContinueState
        {
            get { return _continueState; }
            set { _continueState = value; }
        }

        public int NoReturnTimes
        {
            get { return _noReturnTimes; }
            set { _noReturnTimes = value; }
        }

        public int CurReceiveNums
        {
            get { return _curReceiveNums; }
            set { _curReceiveNums = value; }
        }

        public float CurRecievePercent
        {
            get { return _curRecievePercent; }
            set { _curRecievePercent = value; }
        }

        public int SendInterval
        {
            get { return _sendInterval; }
            set { _sendInterval = value; }
        }

        public string CommDesc
        {
            get { return _commDesc; }
            set { _commDesc = value; }
        }

        public float ChlNumPercent
        {
            get { return _chlNumPercent; }
            set { _chlNumPercent = value; }
        }

        public float ChlPercent
        {
            get { return _chlPercent; }
            set { _chlPercent = value; }
        }

        public int TotalNums
        {
            get { return _totalNums; }
            set { _totalNums = value; }
        }

        public int ReceiveNums
        {
            get { return _receiveNums; }
            set { _receiveNums = value; }
        }

        public float ReceivePercent
        {
            get { return _receivePercent; }
            set { _receivePercent = value; }
        }
    }
}
