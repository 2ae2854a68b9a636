using System;
using System.Windows.Forms;
using ObdaVik.Assistant;
using  ObdaVik.MyPublic.Message;
using Model.DB.String;
using Model.DB;
using ObdaVik.Bll.Base.MeterReg.MeterCfg;
using Model.DB.MeterReg;
using Model.DB.ProjectCfg;
using ObdaVik.Bll.Base.BasePublic;
using ObdaVik.UIManage.Public;
using Model.DB.HISFILE;
using Model.Assistant;
namespace ObdaVik.WinForm.SolutionForms 
{
///
/// 从脱机文件导入数据时-添加到仪表方案
///
    public class FrmDropProBasic : System.Windows.Forms.Form
    {
        /// <summary>
        /// Main window; derived forms use it to reach the selected group and the instrument tree.
        /// </summary>
        protected MainForm m_main = null;
        /// <summary>
        /// Group chosen in the dialog; filled on OK or on refresh before its paths go to the
        /// wizard.
        /// </summary>
        protected ModProjectMain m_Pro = new ModProjectMain(); 

        /// <summary>
        /// Set to true only when OK completes.
        /// </summary>
        protected bool isBtnOK = false;
        public virtual void GetTreeProjectList()
        {
           
        }
        public virtual void GetRectList(String ProId, String Constr, String ProName)
        {
        }
    }
}
