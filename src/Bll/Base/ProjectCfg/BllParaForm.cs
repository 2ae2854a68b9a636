/*
 * An abstract base with a protected constructor that only gives derived classes a DalParaForm
 * through the dal field.
 */
using System;
using Dal.ProjectCfg;

namespace Bll.Base.ProjectCfg
{
    /// <summary>
    /// BllParaForm
    /// </summary>
    [Serializable]//加标记符是为了实现通道数据的远程更改
    public abstract class BllParaForm : BaseBll
    {
        protected readonly DalParaForm dal = DalParaForm.Instance();//设计从维护方面来说较好
        protected BllParaForm()
        {
        }
    }
}
