/*
 * Declares only a constructor, so everything is inherited from the base class.
 */
using Model.DB.ProjectCfg;

using Dal.Base;
using Dal.Base.ProjectCfg;
using Dal.Base.MeterCfg;
using Bll.Base;

namespace Bll.ProjectCfg
{
    public class BllProSchInfo : Bll.Base.ProjectCfg.BllProSchInfo
    {
        public BllProSchInfo()
        {
        }
    }
}
