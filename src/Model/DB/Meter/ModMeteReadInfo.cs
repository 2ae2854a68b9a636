/*
 * Holds one read record's id, start and end times, state code and record path. The times are kept
 * as strings, so no parsing or ordering check happens here.
 */
namespace Model.DB.Meter
{
    public class ModMeteReadInfo
    {
        private int _id;
        private string _ReadStartTime;
        private string _ReadEndTime;
        /// <summary>
        /// Stays 0 until set; its codes are not defined in this class.
        /// </summary>
        private int _RecState;

        private string _RecPath;
        public string RecPath
        {
            get { return _RecPath; }
            set { _RecPath = value; }
        }
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string ReadStartTime
        {
            get { return _ReadStartTime; }
            set { _ReadStartTime = value; }
        }
        public string ReadEndTime
        {
            get { return _ReadEndTime; }
            set { _ReadEndTime = value; }
        }
        public int RecState
        {
            get { return _RecState; }
            set { _RecState = value; }
        }
    }
}
