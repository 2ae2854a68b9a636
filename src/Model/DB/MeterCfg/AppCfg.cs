/*
 * Shares static print settings; PrintTime is captured once, at type initialization.
 */
using System;

namespace Model.DB.MeterCfg
{
    public class AppCfg
    {
        public AppCfg()
        {
        }
        public static DateTime PrintTime = DateTime.Now;
        public static bool CheckPrintTime = true;

    }
}
