/*
 * Offers a shared instance and two lookups that pass a connection string and a key to the
 * inherited data-access object. One turns a numeric baud rate into a type id, and the other lists
 * entries for one language.
 */
using System.Collections.Generic;
using Model.DB.HisCfg;

namespace Bll.HisCfg
{
    public class BllBaudRateType : Bll.Base.HisCfg.BllBaudRateType
    {
        private static BllBaudRateType bllBaudRateType;
        public BllBaudRateType() { }

        public static BllBaudRateType Instance()
        {
            if (bllBaudRateType == null)
            {
                bllBaudRateType = new BllBaudRateType();
            }
            return bllBaudRateType;
        }

        public int GetBaudRateTypeTypeId(string Constr, int BaudRateType)
        {
            return dal.GetBaudRateTypeTypeId(Constr, BaudRateType);
        }
        /// <summary>
        /// 根据语言查询列表
        /// </summary>
        /// <param name="sqlConn">连接字符串</param>
        /// <param name="LanguageType">语言类型</param>
        /// <returns>查询列表</returns>
        public new virtual List<ModBaudRateType> GetListByLanguage(string sqlConn, int LanguageType)
        {
            // The method is declared new, so a call made through a base-class reference reaches
            // the base version and not this one.
            return dal.GetListByLanguage(sqlConn, LanguageType);
        }
    }
}
