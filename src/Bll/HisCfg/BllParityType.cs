/*
 * Forwards parity lookups to the inherited data-access object and offers a shared instance. It
 * looks up a type id by parity name, a list by language, and a type id by both language and name.
 */
using System.Collections.Generic;
using Model.DB.HisCfg;


namespace Bll.HisCfg
{
    public class BllParityType : Bll.Base.HisCfg.BllParityType
    {
        private static BllParityType bllParityType;

        public BllParityType() { }

        public static BllParityType Instance()
        {
            if (bllParityType == null)
            {
                bllParityType = new BllParityType();
            }
            return bllParityType;
        }

        public int GetParityTypeTypeId(string Constr, string ParityName)
        {
            return dal.GetParityTypeTypeId(Constr, ParityName);
        }
        /// <summary>
        /// 获取根据语言获取列表
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="LanguageType"></param>
        /// <returns></returns>
        public new virtual List<ModParityType> GetListByLanguage(string sqlConn, int LanguageType)
        {
            return dal.GetListByLanguage(sqlConn, LanguageType);
        }
        /// <summary>
        /// Like GetListByLanguage, this method is declared new, so a caller holding a base-class
        /// reference gets the base method and not this one.
        /// </summary>
        public new virtual int GetTypeIdByParityName(string sqlConn, int LanguageType, string parityName)
        {
            return dal.GetTypeIdByParityName(sqlConn,LanguageType,parityName);
        }
    }
}
