/*
 * Holds one segment of a continuous VAC conversion; VacParser.GetLineVAC fills one Formula per
 * data row and collects them in VACMod.FormulaList.
 */
namespace VACDLL2._0
{
    public class Formula
    {
        /// <summary>
        /// The parser scales the row's signal between the signal low and high limits, so 8 with
        /// limits 4 and 20 gives 0.25.
        /// </summary>
        private float _singalValue;
        /// <summary>
        /// 信号值
        /// </summary>
        public float SingalValue
        {
            get { return _singalValue; }
            set { _singalValue = value; }
        }
        private FormulaType _FormulaType;
        /// <summary>
        /// 转换公式类型
        /// </summary>
        public FormulaType FormulaType
        {
            get { return _FormulaType; }
            set { _FormulaType = value; }
        }

        private float _A;
        /// <summary>
        /// A参数
        /// </summary>
        public float ParamA
        {
            get { return _A; }
            set { _A = value; }
        }
        private float _B;
        /// <summary>
        /// B参数
        /// </summary>
        public float ParamB
        {
            get { return _B; }
            set { _B = value; }
        }
        private float _C;
        /// <summary>
        /// C参数
        /// </summary>
        public float ParamC
        {
            get { return _C; }
            set { _C = value; }
        }
        private float _D;
        /// <summary>
        /// D参数
        /// </summary>
        public float ParamD
        {
            get { return _D; }
            set { _D = value; }
        }
    }
    /// <summary>
    /// Parsed from an integer cell, and a cast from int accepts any number, so values other than 1,
    /// 2 or 3 pass through unchecked.
    /// </summary>
    public enum FormulaType
    {
        FormulaType1 = 1,
        FormulaType2 = 2,
        FormulaType3 = 3
    }
}
