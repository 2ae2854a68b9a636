/*
 * Stores a saved query: a name and save time, the current project and its location, the .rec path,
 * a start and end time, a text value and a forms number. Everything except Id and CurrentForms is
 * a string, so times are kept in whatever text form the caller supplies.
 */
namespace Model.DB.MeterCfg
{
    public class ModQueryCondition
    {
        #region Model
        private int _id;
        private string _SaveName;
        private string _SaveTime;
        private string _CurrentProject;
        private string _CurrentProLocation;
        private string _CurrentRect;
        private string _CurrentStartTime;
        private string _CurrentEndTime;
        private string _CurrentText;
        /// <summary>
        /// Not a constructor parameter, so it stays 0 unless set through CurrentForms.
        /// </summary>
        private int _CurrentForms;

        /// <summary>
        /// Leaves every string null and both ints at 0.
        /// </summary>
        public ModQueryCondition()
        { }

        /// <summary>
        /// The last parameter is spelled _CurrentText. In the body, this._CurrentText is the field
        /// and the bare _CurrentText is the parameter, so the assignment copies the argument into
        /// the field.
        /// </summary>
        public ModQueryCondition(int Id, string SaveName, string SaveTime, string CurrentProject,
        string CurrentProLocation, string CurrentRect, string CurrentStartTime, string CurrentEndTime,
        string _CurrentText
        )
        {
            this._id = Id;
            this._SaveName = SaveName;
            this._SaveTime = SaveTime;
            this._CurrentProject = CurrentProject;
            this._CurrentProLocation = CurrentProLocation;
            this._CurrentRect = CurrentRect;
            this._CurrentStartTime = CurrentStartTime;
            this._CurrentEndTime = CurrentEndTime;
            this._CurrentText = _CurrentText;
        }


        public int Id
        {
            set { this._id = value; }
            get { return this._id; }
        }

        public string SaveName
        {
            set { this._SaveName = value; }
            get { return this._SaveName; }
        }

        public string SaveTime
        {
            set { this._SaveTime = value; }
            get { return this._SaveTime; }
        }

        public string CurrentProject
        {
            set { this._CurrentProject = value; }
            get { return this._CurrentProject; }
        }

        public string CurrentProLocation
        {
            set { this._CurrentProLocation = value; }
            get { return this._CurrentProLocation; }
        }

        /// <summary>
        /// .rec文件路径
        /// </summary>
        public string CurrentRect
        {
            set { this._CurrentRect = value; }
            get { return this._CurrentRect; }
        }

        /// <summary>
        /// Start and end times are plain strings, so no parsing or ordering check happens when they
        /// are set.
        /// </summary>
        public string CurrentStartTime
        {
            set { this._CurrentStartTime = value; }
            get { return this._CurrentStartTime; }
        }

        public string CurrentEndTime
        {
            set { this._CurrentEndTime = value; }
            get { return this._CurrentEndTime; }
        }
        public string CurrentText
        {
            set { this._CurrentText = value; }
            get { return this._CurrentText; }
        }
        public int CurrentForms
        {
            set { this._CurrentForms = value; }
            get { return this._CurrentForms; }
        }
        #endregion Model

    }
}
