/*
 * Builds an eight-byte request frame for a meter from its receiver address and AI count, then
 * appends a CRC.
 */
using System.Windows.Forms;
using Device;

namespace Protocol.Rbus
{
    public class NormConfigReadFrame24 : RBusFrame
    {
        public NormConfigReadFrame24(Meter meter)
            : base(meter)
		{
            int index = 0;
            this._dataSend = new byte[8];
            this._dataSend[index++] = (byte)meter.viewModMeterInfo.RecAddress;
            this._dataSend[index++] = 0x22;

            this._dataSend[index++] = 0x02;
            this._dataSend[index++] = 0x00;
            // The byte cast keeps only the low eight bits, so a count of 300 is sent as 44.
            this._dataSend[index++] = (byte)meter.controlerInfo.AICount;
            this._dataSend[index++] =(byte) 0;

            // index is 6 here, the number of bytes written before the CRC.
            AppendCRC(this._dataSend, index);
        }
    }
}
