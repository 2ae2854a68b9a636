/*
 * Gives derived classes a DalReadRealTask through the protected dal field and adds no methods.
 */
using Dal.ProjectCfg;

namespace Bll.Base.ProjectCfg
{
    public class BllReadRealTask : BaseBll
    {
        protected readonly DalReadRealTask dal = DalReadRealTask.Instance();
        public BllReadRealTask()
        {
        }
    }
}
