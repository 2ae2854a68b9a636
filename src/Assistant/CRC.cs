/*
 * Computes the Modbus CRC-16 over a byte buffer and checks frames whose last two bytes carry it,
 * in either byte order. DoCRC leaves its result in a shared static array. The check methods
 * compare against that array right after calling DoCRC, so they must read it before any other
 * DoCRC call replaces it.
 */
namespace Assistant
{
    /// <summary>
    /// Modbus 的 CRC-16 (多项式 0xA001，初值 0xFFFF)。结果存于静态数组，每次计算覆盖上一次的结果：
    /// CRCResult[0] 为高字节，CRCResult[1] 为低字节；帧中低字节在前。
    /// </summary>
    public class CRC
    {
        /// <summary>
        /// Shared by every caller; it holds only the most recent DoCRC result.
        /// </summary>
        private static byte[] _result = new byte[2];

        public static ushort DoCRC(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                // Each byte is folded into the low byte of the register. Eight right shifts
                // follow, and the polynomial is XORed in whenever the bit shifted out is 1.
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 0x0001) != 0)
                    {
                        crc = (ushort)((crc >> 1) ^ 0xA001);
                    }
                    else
                    {
                        crc = (ushort)(crc >> 1);
                    }
                }
            }
            _result[0] = (byte)(crc >> 8);
            _result[1] = (byte)crc;
            return crc;
        }

        /// <summary>
        /// 最后两字节为校验码，低字节在前
        /// </summary>
        public static bool CheckCRC(byte[] data, int len)
        {
            // Fewer than two bytes cannot hold a checksum, so the frame is rejected without
            // computing one.
            if (len < 2)
            {
                return false;
            }
            // Only the payload before the checksum is hashed; for a 6-byte frame that is bytes 0
            // to 3.
            DoCRC(data, len - 2);
            return data[len - 2] == _result[1] && data[len - 1] == _result[0];
        }

        /// <summary>
        /// 最后两字节为校验码，高字节在前
        /// </summary>
        public static bool CheckCRCReverse(byte[] data, int len)
        {
            if (len < 2)
            {
                return false;
            }
            DoCRC(data, len - 2);
            return data[len - 2] == _result[0] && data[len - 1] == _result[1];
        }

        public static byte[] CRCResult
        {
            get { return _result; }
        }
    }
}
