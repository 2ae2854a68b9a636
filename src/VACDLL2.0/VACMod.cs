/*
 * Carries one parsed VAC conversion. GetLineVAC sets IsTabel false and fills FormulaList, while
 * GetTableVAC sets IsTabel true and fills ArraySingal and ArrayValue, so the other members stay
 * null for each kind. The unit strings come from the sheet's column headers, and the limits come
 * from its first, second and last rows.
 */
using System;
using System.Collections.Generic;

namespace VACDLL2._0
{
    public class VACMod
    {
        private string _SingalUnit;
        /// <summary>
        /// 信号单位
        /// </summary>
        public string SingalUnit
        {
            get { return _SingalUnit; }
            set { _SingalUnit = value; }
        }
        /// <summary>
        /// Signal points scaled to the signal limits; data rows 4, 12, 20 give 0, 0.5, 1,
        /// index-aligned with ArrayValue.
        /// </summary>
        private float[] _ArraySingal;
        /// <summary>
        /// 信号值数组
        /// </summary>
        public float[] ArraySingal
        {
            get { return _ArraySingal; }
            set { _ArraySingal = value; }
        }
         /// <summary>
         /// Taken unscaled from the second column of each data row.
         /// </summary>
         private float[] _ArrayValue;
        /// <summary>
        /// 转换值数组
        /// </summary>
         public float[] ArrayValue
         {
             get { return _ArrayValue; }
             set { _ArrayValue = value; }
         }

        private string _ShowUnit;
        /// <summary>
        /// 显示单位
        /// </summary>
        public string ShowUnit
        {
            get { return _ShowUnit; }
            set { _ShowUnit = value; }
        }
        /// <summary>
        /// Read from row 0, with the high limit from column 0 and the low limit from column 1.
        /// </summary>
        private float _VACHighLimit;
        /// <summary>
        /// VAC转换上限
        /// </summary>
        public float VACHighLimit
        {
            get { return _VACHighLimit; }
            set { _VACHighLimit = value; }
        }
        private float _VACLowLimit;
        /// <summary>
        /// VAC转换下限
        /// </summary>
        public float VACLowLimit
        {
            get { return _VACLowLimit; }
            set { _VACLowLimit = value; }
        }
        /// <summary>
        /// Comes from the last data row's first cell, while the low limit below comes from row 1,
        /// the first data row.
        /// </summary>
        private float _SingalHighLimit;
        /// <summary>
        /// 信号值上限
        /// </summary>
        public float SingalHighLimit
        {
            get { return _SingalHighLimit; }
            set { _SingalHighLimit = value; }
        }
        private float _singalLowLimit;
        /// <summary>
        /// 信号值下限
        /// </summary>
        public float SingalLowLimit
        {
            get { return _singalLowLimit; }
            set { _singalLowLimit = value; }
        }
        private Boolean _IsTabel;
        /// <summary>
        /// 是否分段函数
        /// </summary>
        public Boolean IsTabel
        {
            get { return _IsTabel; }
            set { _IsTabel = value; }
        }
        private List<Formula> _FormulaList;
        /// <summary>
        /// 公式列表
        /// </summary>
        public List<Formula> FormulaList
        {
            get { return _FormulaList; }
            set { _FormulaList = value; }
        }
    }
}
