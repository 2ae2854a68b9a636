/*
 * Builds an in-memory table of history records. Channel 0 appends one row per timestamp, and every
 * later channel fills its own column in the row whose time text matches. Shared state between
 * calls (the last row index, the last appended time and a match flag) makes order matter: channel
 * 0 values must arrive before other channels' values for the same times.
 */
#region 命名空间
using System;
using System.Data;
using System.Collections.Generic;
using Assistant;
#endregion
namespace Model.Meter // 设备实体类
{
    /// <summary>
    /// 历史数据类
    /// </summary>
    public class HISData
    {
        #region 88888888 Fields(字段) 88888888
        private System.Data.DataTable _HISDataTable = null;
        private List<HISChannelInfo> _chanConfigList = new List<HISChannelInfo>();
        private int _lastChanNO = -1;
        private int _lastRowIndex = 0;
        private DateTime dtLastTime = DateTime.MinValue;
        private int _recCount;
        private bool dataState;
        #endregion

        #region 88888888 Constructor(构造器) 88888888
        /// <summary>
        /// recCount fixes the layout. With recCount 3 the table gets the columns id, RecTime,
        /// Chan1, Chan2 and Chan3, and the settings list gets three empty entries indexed 0 to 2.
        /// </summary>
        public HISData(int recCount)
        {
            _recCount = recCount;
            InitDataTable();
            for (int j = 0; j < _recCount; j++)
            {
                _chanConfigList.Add(new HISChannelInfo());
            }
        }
        #endregion
        #region 88888888 Properties(属性) 88888888

        /// <summary>
        /// Replaces the table with an empty one and drops all rows, but leaves dtLastTime and
        /// _lastRowIndex as they were.
        /// </summary>
        public void InitDataTable()
        {
            _HISDataTable = null;
            _HISDataTable = new DataTable();
            _HISDataTable.Columns.Add("id");
            _HISDataTable.Columns.Add("RecTime");
            for (int i = 0; i < _recCount; i++)
            {
                _HISDataTable.Columns.Add("Chan" + (i + 1).ToString());
            }
        }

        public DataTable HISDataTable
        {
            get { return _HISDataTable; }
            set { _HISDataTable = value; }
        }
        private bool _finishedRead = false;
        public bool finishedRead
        {
            get { return _finishedRead; }
            set { _finishedRead = value; }
        }
        private bool _isSavingData = false;
        public bool isSavingData
        {
            get { return _isSavingData; }
            set { _isSavingData = value; }
        }
        public int LastChanNO { get { return _lastChanNO; } set { _lastChanNO = value; } }

        #endregion
        #region 88888888 Methods 88888888
        /// <summary>
        /// chanNO is a zero-based list index, so it must be below the record count given to the
        /// constructor.
        /// </summary>
        public HISChannelInfo GetHISChanInfo(int chanNO)
        {
            return _chanConfigList[chanNO];
        }

        /// <summary>
        /// Walks rows from lastIndex; an exact match leaves dataState false and returns that row. A
        /// row later than dtTime returns lastIndex with dataState true, so the caller skips the
        /// value. With no match the walk starts again from row 0, as for a new channel; with no
        /// match there either it returns 0 with dataState true.
        /// </summary>
        private int GetRowIndex(string dtTime, int lastIndex)
        {
            int i = 0;
            DataRow row = null;
            for (i = lastIndex; i < _HISDataTable.Rows.Count; i++)
            {
                row = _HISDataTable.Rows[i];
                if (Convert.ToDateTime(row["RecTime"]) > Convert.ToDateTime(dtTime))
                {
                    dataState = true;
                    return lastIndex++;
                }
                // Matching compares text, not parsed times, so a channel's time must be written
                // exactly as channel 0 wrote it or its row is not found.
                if (row["RecTime"].ToString().Equals(dtTime.ToString()))
                {
                    dataState = false;
                    break;
                }
            }
            if (i == _HISDataTable.Rows.Count)
            {
                dataState = true;
                // The retry from row 0 runs at most once, because the inner call starts at 0 and
                // so cannot recurse again.
                i = lastIndex > 0 ? GetRowIndex(dtTime, 0) : 0;
            }
            return i;
        }

        public bool SaveHISData(int chanNO, string dtTime, float value)
        {
            if (chanNO == 0)
            {
                // A channel 0 time earlier than the last appended one is dropped but still
                // reported as success. An equal time is not dropped and appends a second row.
                if (Convert.ToDateTime(dtTime) < dtLastTime)
                {
                    return true;
                }
                _lastRowIndex = 0;
                object[] arr = new object[_HISDataTable.Columns.Count];
                // The id is one more than the current row count, so the first row gets id 1;
                // channel 0's value goes in column 2, which is Chan1.
                arr[0] = _HISDataTable.Rows.Count + 1;
                arr[1] = dtTime;
                arr[2] = value;
                _HISDataTable.Rows.Add(arr);
                dtLastTime = Convert.ToDateTime(dtTime);
            }
            else
            {
                if (_lastChanNO != chanNO)
                {
                    _lastChanNO = chanNO;
                }

                _lastRowIndex = GetRowIndex(dtTime, _lastRowIndex);
                // dataState false means an exact match; a later row or no match sets it true
                // and the value is skipped.
                if (!dataState)
                {
                    if (_lastRowIndex < _HISDataTable.Rows.Count)
                    {
                        // Column chanNO + 2 skips id and RecTime, so channel 1 writes Chan2. The
                        // post-increment makes the same channel's next value start its search from
                        // the following row.
                        _HISDataTable.Rows[_lastRowIndex++][chanNO + 2] = value;
                    }
                    else
                    {
                        Syslog.Instance.CommThreadLog(Syslog.LOG_LEVEL.WARN, "第二通道历史记录比第一通道记录数多");
                    }
                }
            }
            return true;
        }
        #endregion

    }//HISData

}//Model.Meter
