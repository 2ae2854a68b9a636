/*
 * Carries a byte block to event handlers. The array is stored and returned as the same reference,
 * so handlers share it with whoever raised the event.
 */
using System;

namespace Comm.Media
{
    /// <summary>
    /// 通信介质收发数据事件的参数
    /// </summary>
    public class ReciveDataEventArgs : EventArgs
    {
        private byte[] _data;

        public ReciveDataEventArgs(byte[] data)
        {
            _data = data;
        }

        public byte[] Data
        {
            get { return _data; }
        }
    }
}
