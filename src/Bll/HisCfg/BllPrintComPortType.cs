
/*
 * Has no members beyond a constructor and relies fully on its base class.
 */
namespace Bll.HisCfg
{
    public class BllPrintComPortType:Bll.Base.HisCfg.BllPrintComPortType
    {
        public BllPrintComPortType()
        {
        }
    }
}
