/*
 * Thins a curve DataTable down to about RunPageCount rows. Smaller tables are passed through
 * whole. Otherwise the first and last row ids are kept, along with the row id at each peak or
 * valley of every channel column named by the RectInfo list. The selection is topped up with
 * randomly chosen other rows until the target count is reached. The chosen ids are sorted and
 * their rows copied into TblReduce. OnlyIdList is the duplicate-free id set shared by these steps.
 * Lists and TblReduce's columns are filled but never cleared, so one instance serves one
 * reduction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model.DB.MeterCfg;
using Model.DB;
using Assistant;
using UIManage;

namespace ObdaVik.WinForm
{
    public class HISCurveReduce : BasicFile.Disposable
    {
        /// <summary>
        /// A run of equal direction must reach this length before the row ending it counts as a
        /// turning point.
        /// </summary>
        private readonly int Amount = 2;
        /// <summary>
        /// Both the row count below which no reduction happens and the number of ids the random
        /// fill aims for.
        /// </summary>
        private readonly int AllCount = Properties.Settings.Default.RunPageCount;
        /// <summary>
        /// Channel column names copied into each reduced row, one entry per RectInfo.
        /// </summary>
        private List<string> ListField = new List<string>();
        /// <summary>
        /// Ids not yet selected, which form the pool for the random fill.
        /// </summary>
        private List<int> ListNotConsumeId = new List<int>();
        #region public属性定义
        private DataTable _tblAll = null;
        public DataTable TblAll
        {
            get
            {
                return _tblAll;
            }
            set
            {
                _tblAll = value;
            }
        }
        private DataTable _tblReduce = null;
        public DataTable TblReduce
        {
            get
            {
                if (_tblReduce == null)
                {
                    _tblReduce = new DataTable();
                }
                return _tblReduce;
            }
            set
            {
                _tblReduce = value;
            }
        }
        private OnlyIdList _listOnlyId = null;
        public OnlyIdList ListOnlyId
        {
            get
            {
                if (_listOnlyId == null)
                {
                    _listOnlyId = new OnlyIdList();
                }
                return _listOnlyId;
            }
            set
            {
                _listOnlyId = value;
            }
        }
        private List<RectInfo> _listRect = null;
        public List<RectInfo> ListRect
        {
            get
            {
                return _listRect;
            }
            set
            {
                _listRect = value;
            }
        }
        #endregion
        #region public方法定义
        /// <summary>
        /// Rows need an integer-parsable ID_TEMP value, and each channel column (DB + HisChlNum) a
        /// float-parsable value. Every RectInfo must be a ModMeDataCfgDtl, or the cast throws. On
        /// the small-table path TblReduce becomes the same object as TblAll, not a copy.
        /// </summary>
        public void GetReduceTbl(DataTable tblAll, List<RectInfo> mlist)
        {
            TblAll = tblAll;
            ListRect = mlist;
            if (TblAll.Rows.Count < AllCount)
            {
                GetListOnlyId();
                TblReduce = TblAll;
            }
            else
            {
                GetListOnlyIdReduce();
                // If the ends and turning points already reach AllCount, no random rows are added,
                // and the result may exceed AllCount.
                if (ListOnlyId.Count < AllCount)
                {
                    GetNotConsumeId();
                    RandomAddPoint();
                }
                //ID升序
                ListOnlyId.Sort();
                GetReduceTbl();
            }
        }
        #endregion
        #region protected私有方法
        protected void GetListOnlyId()
        {
            foreach (DataRow mRow in TblAll.Rows)
            {
                ListOnlyId.AddValue(int.Parse(mRow[FIELD_CODE.ID_TEMP].ToString()));
            }
        }
        protected void GetListOnlyIdReduce()
        {
            // Keeping the first and last ids preserves the curve's endpoints.
            ListOnlyId.AddValue(int.Parse(TblAll.Rows[0][FIELD_CODE.ID_TEMP].ToString()));
            ListOnlyId.AddValue(int.Parse(TblAll.Rows[TblAll.Rows.Count - 1][FIELD_CODE.ID_TEMP].ToString()));
            // Columns are added without a type, so they hold values as their default string type.
            TblReduce.Columns.Add(FIELD_CODE.ID_TEMP);
            TblReduce.Columns.Add(FIELD_CODE.TIME_TEMP);
            foreach (RectInfo rectInfo in ListRect)
            {
                if (!TblReduce.Columns.Contains(FIELD_CODE.DB + ((ModMeDataCfgDtl)rectInfo).HisChlNum.ToString()))
                {
                    TblReduce.Columns.Add(FIELD_CODE.DB + ((ModMeDataCfgDtl)rectInfo).HisChlNum.ToString());
                }
                ListField.Add(FIELD_CODE.DB + ((ModMeDataCfgDtl)rectInfo).HisChlNum.ToString());
                GetApexAndValeId(rectInfo);
            }
        }
        /// <summary>
        /// Compares each row with the previous one as RISE, DROP or CALM. On a change of direction,
        /// the previous row's id is kept if the finished run reached Amount and the new direction
        /// is not CALM. Example values 1,2,3,4,3: the counter resets at the rise, reaches 2 by the
        /// value 4, and the drop then keeps the id of the row holding 4.
        /// </summary>
        protected void GetApexAndValeId(RectInfo rectInfo)
        {
            int temp = DIRCETION.CALM;
            int flag = DIRCETION.CALM;
            int t_amount = Amount;
            int t_id = int.Parse(TblAll.Rows[0][FIELD_CODE.ID_TEMP].ToString());
            string fieldName = FIELD_CODE.DB + ((ModMeDataCfgDtl)rectInfo).HisChlNum.ToString();
            // Starting from the first row's own value makes the first comparison CALM. Together
            // with t_amount starting at Amount, this lets the first real change record the first
            // row.
            float val_s = float.Parse(TblAll.Rows[0][fieldName].ToString());
            float val_t = 0;
            foreach (DataRow mRow in TblAll.Rows)
            {
                val_t = float.Parse(mRow[fieldName].ToString());
                if (val_t > val_s)
                {
                    flag = DIRCETION.RISE;
                }
                else if (val_t < val_s)
                {
                    flag = DIRCETION.DROP;
                }
                else
                {
                    flag = DIRCETION.CALM;
                }
                if (temp == flag)
                {
                    t_amount++;
                }
                else
                {
                    if (t_amount >= Amount && flag != DIRCETION.CALM)
                    {
                        ListOnlyId.AddValue(t_id);
                    }
                    t_amount = 0;
                }
                temp = flag;
                val_s = val_t;
                // t_id lags one row behind, so the recorded id is the last row of the finished
                // run, which is the peak or valley.
                t_id = int.Parse(mRow[FIELD_CODE.ID_TEMP].ToString());
            }
        }
        /// <summary>
        /// A nested scan, so the cost grows with rows times selected ids.
        /// </summary>
        protected void GetNotConsumeId()
        {
            int id = 0;
            bool flag = false;
            foreach (DataRow mRow in TblAll.Rows)
            {
                flag = false;
                id = int.Parse(mRow[FIELD_CODE.ID_TEMP].ToString());
                foreach (int i in ListOnlyId.ListTblId)
                {
                    if (i.Equals(id))
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    ListNotConsumeId.Add(id);
                }
            }
        }
        /// <summary>
        /// AddValue ignores repeats, so the loop draws until the set reaches AllCount. This path
        /// runs only when the table has at least AllCount rows. Selected ids plus the pool cover
        /// every row, so the loop ends, provided ids are distinct.
        /// </summary>
        protected void RandomAddPoint()
        {
            Random rd = new Random();
            int total = ListNotConsumeId.Count;
            do
            {
                ListOnlyId.AddValue(ListNotConsumeId[rd.Next(0, total)]);
            }
            while (ListOnlyId.Count < AllCount);
        }
        /// <summary>
        /// Walks the ascending list from the end, so rows are added in descending id order. The
        /// filter uses the column name "Id" literally rather than FIELD_CODE.ID_TEMP. rs[0]
        /// requires a matching row.
        /// </summary>
        protected void GetReduceTbl()
        {
            DataRow rNew = null;
            DataRow[] rs = null;
            for (int i = ListOnlyId.Count - 1; i >= 0; i--)
            {
                rNew = TblReduce.NewRow();
                rs = TblAll.Select("Id=" + ListOnlyId.ListTblId[i].ToString());
                rNew[FIELD_CODE.ID_TEMP] = rs[0][FIELD_CODE.ID_TEMP];
                rNew[FIELD_CODE.TIME_TEMP] = rs[0][FIELD_CODE.TIME_TEMP];
                foreach (string strField in ListField)
                {
                    rNew[strField] = rs[0][strField];
                }
                TblReduce.Rows.Add(rNew);
            }
        }
        #endregion
    }
    /// <summary>
    /// An insertion-ordered list of ints that rejects duplicates. Each add scans linearly, so
    /// building n ids costs about n squared comparisons.
    /// </summary>
    public class OnlyIdList
    {
        private List<int> _listTblId = null;
        public List<int> ListTblId
        {
            get
            {
                if (_listTblId == null)
                {
                    _listTblId = new List<int>();
                }
                return _listTblId;
            }
            set
            {
                _listTblId = value;
            }
        }
        public void AddValue(int value)
        {
            foreach (int i in ListTblId)
            {
                if (value.Equals(i))
                {
                    return;
                }
            }
            ListTblId.Add(value);
        }
        public int Count
        {
            get
            {
                return ListTblId.Count;
            }
        }
        public void Sort()
        {
            ListTblId.Sort();
        }
    }
}
