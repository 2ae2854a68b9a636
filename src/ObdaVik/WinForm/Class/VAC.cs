/*
 * Turns a signal reading into a display string in E notation. The value comes from formula
 * segments, an interpolated lookup table, or a fixed array indexed 0 to 250. CalTableVAC chooses
 * between the first two by the IsTabel flag of a VACMod, while CalOldVac and CalVac work on a
 * plain array.
 */
using System;
using VACDLL2._0;

namespace ObdaVik.WinForm.Class
{
   public class VAC
    {
     public static string FormVAC(double singnalPercent, VACMod mod)
        {
            string strResult = string.Empty;

            if(singnalPercent<0)
            {
                singnalPercent = 0;
            }
            if (singnalPercent >1)
            {
                singnalPercent = 1;
            }
            // The fraction was clamped to 0..1 above, so with limits 0 and 10 a fraction of 0.25
            // gives 2.5.
            double singV = singnalPercent * (mod.SingalHighLimit - mod.SingalLowLimit) + mod.SingalLowLimit;//信号转实际值

            // Segments are tried in list order, and the first whose SingalValue is at least the
            // fraction, not singV, decides. Type 1 with A 1, B 0, C -3, D 1 at 2.5 gives 10^-0.5,
            // printed "3.2E-001". If nothing matches, the result is an empty string.
            foreach(Formula item in mod.FormulaList)
            {
                if(singnalPercent <= item.SingalValue)
                { 
                    switch(item.FormulaType)
                    {
                        case FormulaType.FormulaType1:
                            strResult = (item.ParamD * Math.Pow(10, item.ParamA * (singV + item.ParamB) + item.ParamC)).ToString("E1");
                            break;
                        case FormulaType.FormulaType2:
                            strResult = (item.ParamA * (singV + item.ParamB) + item.ParamC).ToString("E1");
                            break;
                        case FormulaType.FormulaType3:
                            strResult = ((item.ParamA+item.ParamB * (singV + item.ParamC))*item.ParamD).ToString("E1");
                            break;
                    }
                    return strResult;
                }
            }
            return strResult;
        }

     public static string VacTable(double singnalPercent, VACMod mod)
     {

         string strResult = string.Empty;
         if(singnalPercent<=0)
         {
            strResult = mod.ArrayValue[0].ToString("E1");
         }
         if(singnalPercent>=1)
         {
             strResult = mod.ArrayValue[mod.ArrayValue.Length-1].ToString("E1");
         }
         // Expects ArraySingal to rise with i. The first point at or above the fraction closes a
         // linear segment, so points 0, 0.5, 1 with values 0, 10, 20 and fraction 0.25 give
         // "5.0E+000". If no point qualifies, the result is "--".
         for (int i = 1; i < mod.ArrayValue.Length; i++)
         {
             if (singnalPercent <= mod.ArraySingal[i])
             {
                 strResult = (((mod.ArrayValue[i] - mod.ArrayValue[i - 1]) * (singnalPercent - mod.ArraySingal[i - 1])) / (mod.ArraySingal[i] - mod.ArraySingal[i - 1]) + mod.ArrayValue[i - 1]).ToString("E1");
                 return strResult;
             }
         }
        
         return "--";
     }

     public static string CalTableVAC(double singnalPercent, VACMod mod)
     {
         if (mod == null)
         {
             return "";
         }

         if (mod.IsTabel)
         {
             return VacTable(singnalPercent, mod);
         }
         else
         {
             return FormVAC(singnalPercent, mod);
         }
     
     }
        /// <summary>
        /// 旧的方式
        /// </summary>
        public static string CalOldVac(double sngPercentValue, double[] VACArray)
        {
            // Truncates toward zero and clamps to 0..250, so 37.9 reads entry 37 and the array
            // needs 251 entries.
            long index = (long)sngPercentValue;//取整
            if (index > 250)
            {
                index = 250;
            }
            if (index < 0)
            {
                index = 0;
            }

            return VACArray[index].ToString("E2");
        }

        public static string CalVac(double sngPercentValue, double[] VACArray)
        {
            if (sngPercentValue > 250)
            {
                sngPercentValue = 250;
            }
            if (sngPercentValue < 0)
            {
                sngPercentValue = 0;
            }
            // Between whole indexes the value is interpolated over a step of one, so 37.25 gives
            // entry 37 plus a quarter of the gap to entry 38. Whole values, including the clamped
            // 250, read their entry directly.
            if (sngPercentValue - (int)sngPercentValue > 0)
            {
                int minK = (int)sngPercentValue;
                int maxK = (int)sngPercentValue + 1;
                double minVac = VACArray[(int)minK];
                double maxVac = VACArray[(int)maxK];
                double outVac = sngPercentValue;
                return ((maxVac - minVac) / (maxK - minK) * (outVac - minK) + minVac).ToString("E1");
            }
            else
            {
                return VACArray[(int)sngPercentValue].ToString("E1");
            }
        }
    }
}
