/*
 * Base form for choosing the target solution: it keeps the main form, the chosen solution record
 * and a confirm flag, plus empty virtual loaders that subclasses override.
 */
using System;
using System.Windows.Forms;
using Model.DB;
using Model.DB.ProjectCfg;
namespace ObdaVik.WinForm.SolutionForms 
{
///
/// 从脱机文件导入数据时-添加到仪表方案
///
    public class FrmDropProBasic : System.Windows.Forms.Form
    {
        protected MainForm m_main = null;
        protected ModProjectMain m_Pro = new ModProjectMain(); 

        protected bool isBtnOK = false;
        public virtual void GetTreeProjectList()
        {
           
        }
        public virtual void GetRectList(String ProId, String Constr, String ProName)
        {
        }
    }
}
