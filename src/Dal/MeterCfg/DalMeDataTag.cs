/*
 * Counts tags of one meter data record in MeDataTag, either within a time range or at one exact
 * time.
 */
using System;
using System.Linq;
using Dal.Base;
using Dal.Base.MeterCfg;
using System.Data.OleDb;


namespace Dal.MeterCfg
{
    public class DalMeDataTag : Dal.Base.MeterCfg.DalMeDataTag
    {
        public DalMeDataTag(ESqlConnType eSqlConnType)
            : base(eSqlConnType)
        {
        }

        public DalMeDataTag()
            : base()
        {
        }
        public int BoolisExitTagByTime(String sqlConn, int MeDataMainId, DateTime strLabelTime, DateTime endLabelTime)
        {

            // Both ends are inclusive and formatted to whole seconds, and CDate on each side
            // compares the values as dates rather than text. The unboxing cast needs the count to
            // arrive as a boxed Int32.
            string strCol =
              @"select count(*) from MeDataTag where  [MeDataMainId]=" + MeDataMainId + @" and CDate([TagTime])>=CDate('" + strLabelTime.ToString("yyyy-MM-dd HH:mm:ss") + @"') and CDate([TagTime])<=CDate('" + endLabelTime.ToString("yyyy-MM-dd HH:mm:ss") + @"')";
            int TagCount = (int)ExecuteScalar(sqlConn, strCol, DB.ReadAndWrite, null);
            return TagCount;
        }
        public bool BoolisExitTagByTime(String sqlConn, int MeDataMainId, DateTime LabelTime)
        {
            // Matches only tags whose time equals LabelTime to the second; any count above zero
            // returns true.
            string strCol =
              @"select count(*) from MeDataTag where  [MeDataMainId]=" + MeDataMainId + @" and CDate([TagTime])=CDate('" + LabelTime.ToString("yyyy-MM-dd HH:mm:ss") + @"')";
            if ((int)ExecuteScalar(sqlConn, strCol, DB.ReadAndWrite, null) > 0)
            { return true; }
            else
            { return false; }

        }

    }
}
