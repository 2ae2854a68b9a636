/*
 * Handler signature for ReceiveDataEvent: the sender plus received-data arguments.
 */
using System.IO.Ports;

namespace Comm.Media
{
    public delegate void ReceiveDataEventHandle(object sender, ReciveDataEventArgs e);
}
