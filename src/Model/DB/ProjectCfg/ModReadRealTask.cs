/*
 * Pairs a task id with a single ReadRealVal integer, both 0 until set.
 */
namespace Model.DB.ProjectCfg
{
    public class ModReadRealTask
    {
        private int _id;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _ReadRealVal;
        public int ReadRealVal
        {
            get { return _ReadRealVal; }
            set { _ReadRealVal = value; }
        }
    }
}
