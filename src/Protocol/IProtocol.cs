namespace Protocol
{
    /// <summary>
    /// 仪表使用的通信协议(RBus、Modbus)，由 MeterManager 交给每台 CommDevice
    /// </summary>
    public interface IProtocol
    {
    }
}
