/*
 * Extends the meter info model with the project the meter belongs to, kept in a field that the
 * getter fills on first read.
 */
namespace ProManager
{
    /// <summary>
    /// 仪表集合中的仪表对象信息
    /// </summary>
    public class MeterListInfo:Model.DB.MeterCfg.ModMeterInfo
    {
        private Model.DB.ProjectCfg.ModProjectDB  _modProjectDB;
        /// <summary>
        /// 当前仪表所属的项目主体
        /// </summary>
        public Model.DB.ProjectCfg.ModProjectDB ModProjectDB
        {
            get 
            {
                // A null field, never set or cleared through the setter, is replaced by an empty
                // project object, so this getter never returns null.
                if (_modProjectDB == null)
                {
                    _modProjectDB = new Model.DB.ProjectCfg.ModProjectDB();
                }
                return _modProjectDB;
            }
            set { _modProjectDB = value; }
        }

    }
}
