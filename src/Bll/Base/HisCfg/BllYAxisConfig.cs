/*
 * Reads and writes y-axis configuration rows, each with an Id, a LanguageId, a name and a color.
 * Writes copy each list item into a fresh model and update it through DalYAxisConfig one row at a
 * time. Reads fetch a DataTable and convert each row into a typed model.
 */
using System.Collections.Generic;
using System.Data;
using Dal.HisCfg;
using Model.DB.HisCfg;

namespace Bll.Base.HisCfg
{
    public class BllYAxisConfig : BaseBll
	{
        protected readonly DalYAxisConfig dal = DalYAxisConfig.Instance();

        public BllYAxisConfig() { }

        public static Bll.HisCfg.BllYAxisConfig Instance()
        {
            return new Bll.HisCfg.BllYAxisConfig();
        }
        /// <summary>
        /// Updates rows one by one with no enclosing transaction, so an exception part-way leaves
        /// earlier rows already changed. An empty list updates nothing and returns true, and true
        /// is returned whenever the loop finishes.
        /// </summary>
        public bool Update(List<ModYAxisConfig> mList, string sqlConn)
        {
            for (int i = 0; i < mList.Count; i++)
            {
                // Only LanguageId, Yname, Id and Color are copied, so any other property on the
                // incoming item never reaches the update.
                ModYAxisConfig model = new ModYAxisConfig();
                model.LanguageId = mList[i].LanguageId;
                model.Yname = mList[i].Yname;
                model.Id = mList[i].Id;
                model.Color = mList[i].Color;

                dal.Update(sqlConn, model);
            }
            return true;
        }

        #region  MethodEx
        public DataTable GetSelectList(string sqlConn, int top, string col, string where, string orderby)
        {
            return dal.GetSelectList(sqlConn, top, col, where, orderby);
        }

        /// <summary>
        /// The col argument must select Id, LanguageId, Yname and Color, or the row indexer throws
        /// for the missing column. An empty result gives an empty list, not null.
        /// </summary>
        public List<ModYAxisConfig> GetList(string sqlConn, int top, string col, string where, string orderby)
        {
            List<ModYAxisConfig> list = new List<Model.DB.HisCfg.ModYAxisConfig>();
            DataTable dt = GetSelectList(sqlConn, top, col, where, orderby);
            if (dt.Rows.Count > 0)
            {
                ModYAxisConfig model = null;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    model = new ModYAxisConfig();
                    // int.Parse on ToString throws FormatException for a NULL cell, because DBNull
                    // becomes an empty string; a stored 3 becomes "3" and then 3.
                    model.Id = int.Parse(dt.Rows[i]["Id"].ToString());
                    model.LanguageId = int.Parse(dt.Rows[i]["LanguageId"].ToString());
                    model.Yname = dt.Rows[i]["Yname"].ToString();
                    model.Color = int.Parse(dt.Rows[i]["Color"].ToString());
                    list.Add(model);
                }
            }
            return list;
        }
        #endregion  MethodEx
	}
}
