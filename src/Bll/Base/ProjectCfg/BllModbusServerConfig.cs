/*
 * Gives derived code a DalModbusServerConfig through the protected dal field and adds no methods
 * of its own.
 */
using System;
using Dal.ProjectCfg;

namespace Bll.Base.ProjectCfg
{
    [Serializable]//加标记符是为了实现通道数据的远程更改
    public class BllModbusServerConfig : BaseBll
    {
        protected readonly DalModbusServerConfig dal = DalModbusServerConfig.Instance();
        public BllModbusServerConfig()
        {
        }
    }
}
