using System;

namespace Model.DB
{
    /// <summary>
    /// EXCEL 导出类
    /// </summary>
    public class DataSave
    {
        /// <summary>
        /// Sequence Number
        /// </summary>
        private int _Id;

        /// <summary>
        /// time
        /// </summary>
        private string _hISDate = default(DateTime).ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>
        ///数据通道个数
        /// </summary>
         private uint _chanCount;

        /// <summary>
        ///通道数据值
        /// </summary>
         private float[] _values;

        /// <summary>
        /// 数据小数点位数
        /// </summary>
         private uint[] _arrayDecimals;

        /// <summary>
        /// Sequence Number
        /// </summary>
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// time
        /// </summary>
         public string HISDate
         {
             get { return _hISDate; }
             set { _hISDate = value; }
         }

        /// <summary>
        ///数据通道个数
        /// </summary>
        public uint ChanCount
        {
            get { return _chanCount; }
            set { _chanCount = value; }
        }


        /// <summary>
        ///通道数据值
        /// </summary>
        public float[] Values
        {
            get { return _values; }
            set { _values = value; }
        }

        /// <summary>
        /// 数据小数点位数
        /// </summary>
        public uint[] ArrayDecimals
        {
            get { return _arrayDecimals; }
            set { _arrayDecimals = value; }
        }
    }
}
