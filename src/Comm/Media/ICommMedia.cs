namespace Comm.Media
{
    public interface ICommMedia
    {
        bool Init(object para);
        //打开通讯媒介
        bool Open();
        //关闭通讯媒介
        bool Close();
        //发送数据
        bool SendData(byte[] data);

        /// <summary>
        /// 试探对方IP是否可以连接
        /// </summary>
        /// <param name="host">主机</param>
        /// <param name="port">端口</param>
        bool TestConnect(string host, int port);

        /// <summary>
        /// Declared here so callers holding only the interface can release the channel.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Raised by the implementation when bytes arrive from the other side.
        /// </summary>
        event ReceiveDataEventHandle ReceiveDataEvent;
    }
}
