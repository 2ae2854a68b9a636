
/*
 * Wraps the inherited data-access object with a shared instance and three port lookups: a type id
 * for a port string, an existence check, and the highest type id.
 */
namespace Bll.HisCfg
{
    public class BllCommPortNoType : Bll.Base.HisCfg.BllCommPortNoType
    {
        private static BllCommPortNoType _BllCommPortNoType;
        public BllCommPortNoType() { }

        /// <summary>
        /// Instance hands out one shared object, but the public constructor can still create
        /// separate ones.
        /// </summary>
        public static BllCommPortNoType Instance()
        {
            if (_BllCommPortNoType == null)
            {
                _BllCommPortNoType = new BllCommPortNoType();
            }
            return _BllCommPortNoType;
        }

        public int GetCommPortNoTypeId(string sql, string ComString)
        {
            return dal.GetCommPortNoTypeId(sql, ComString);
        }
        public bool isExistCom(string Constr, string BaudRateName)
        {
            return dal.isExistCom(Constr, BaudRateName);
        }

        public int GetMaxComTypeId(string Constr)
        {
            return dal.GetMaxComTypeId(Constr);
        }
    }
}
