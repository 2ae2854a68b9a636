/*
 * Holds two mutable static digit counts, both 6, for number display.
 */
namespace Model.DB
{
    public class DECIMAL_DIGITS
    {
        //科学计数法显示要求的小数点数  6*进制
        public static int SCIENTIFIC = 6;
        //十六进制显示小数点要求的小数点数
        public static int R7_SCIENTIFIC = 6;



    }
}
