/*
 * Field holders for thread work: a TCP port and address with a connect flag, and a UDP port,
 * address and device address range with a success flag.
 */
namespace ObdaVik.WinForm
{
    public class TestPortThreadParameter
    {
        public int TcpPort;
        public string IpAddress;
        public bool IsConnect = false;
    }

    public class SeachDevByNetThreadParameter
    {
        public int UdpPort;
        public string IpAddress;
        public int DevAddress;
        public int StartDevAddr;
        public int EndDevAddr;
        public bool IsSuccess = false;
    }
}
