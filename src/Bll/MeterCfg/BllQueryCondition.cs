
/*
 * Has no shared instance, and adds a table-existence check forwarded to the inherited data-access
 * object.
 */
namespace Bll.MeterCfg
{
    public class BllQueryCondition : Bll.Base.MeterCfg.BllQueryCondition
    {
        public bool CheckTblIsExist(string sqlConn, string tblName)
        {
            return dal.CheckTblIsExist(sqlConn, tblName);
        }

        public BllQueryCondition()
        {
        }
    }
}
