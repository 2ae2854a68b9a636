using System.Resources;
using ZedGraph;
using ObdaVik.WinForm.Class;
using ObdaVik.WinForm.SolutionForms;

namespace ObdaVik.WinForm.Class
{
    /// <summary>
    /// 单y值逻辑处理
    /// </summary>
    public class SingleY
    {
    } 
}
