/*
 * Static helpers for byte buffers, numeric ranges, IPv4 text and key input. The byte-order helpers
 * rearrange four or two bytes in place at a given index, which must leave room for them in the
 * array. The IP helpers first check the form of an address, then check that a start and end
 * address describe one range within the same first three segments. Most helpers throw on
 * out-of-range indexes rather than checking them.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Assistant
{
    /// <summary>
    /// 字节、地址和输入的通用处理
    /// </summary>
    public class Util
    {
        /// <summary>
        /// 字节数组转为以空格分隔的十六进制串，例如 "01 08 00 00"
        /// </summary>
        public static string ByteArrayToHexString(byte[] data)
        {
            // A null array gives an empty string, as does an empty array.
            if (data == null)
            {
                return string.Empty;
            }
            // The capacity allows two hex digits and one space per byte, so { 0x01, 0x0A } gives
            // "01 0A" without reallocating.
            StringBuilder sb = new StringBuilder(data.Length * 3);
            for (int i = 0; i < data.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(' ');
                }
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 从 src[srcIndex] 起复制 len 个字节到 dest[destIndex]
        /// </summary>
        public static void CopyByte(byte[] dest, int destIndex, byte[] src, int srcIndex, int len)
        {
            // The destination comes first here, which is the reverse of Array.Copy's argument
            // order. Out-of-range indexes throw from Array.Copy.
            Array.Copy(src, srcIndex, dest, destIndex, len);
        }

        public static bool IsByteEquals(byte[] a, byte[] b)
        {
            // Null on either side gives false, even when both are null.
            if (a == null || b == null || a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 4字节倒序：0123 变为 3210
        /// </summary>
        public static void RevertByte(byte[] data, int index)
        {
            // For example, AA BB CC DD becomes DD CC BB AA; bytes index to index+3 must exist.
            Array.Reverse(data, index, 4);
        }

        /// <summary>
        /// 每个字内两字节互换：0123 变为 1032
        /// </summary>
        public static void RevertByte1032(byte[] data, int index)
        {
            // For example, AA BB CC DD becomes BB AA DD CC.
            Swap(data, index, index + 1);
            Swap(data, index + 2, index + 3);
        }

        /// <summary>
        /// 两个字互换：0123 变为 2301
        /// </summary>
        public static void RevertByte2301(byte[] data, int index)
        {
            // For example, AA BB CC DD becomes CC DD AA BB.
            Swap(data, index, index + 2);
            Swap(data, index + 1, index + 3);
        }

        /// <summary>
        /// 2字节互换：01 变为 10
        /// </summary>
        public static void RevertCoilByte(byte[] data, int index)
        {
            // Only two bytes are touched: AA BB becomes BB AA.
            Swap(data, index, index + 1);
        }

        private static void Swap(byte[] data, int i, int j)
        {
            byte b = data[i];
            data[i] = data[j];
            data[j] = b;
        }

        public static bool IsInBound(int value, int min, int max)
        {
            // Both bounds are inclusive, so 0 and 255 are inside 0 to 255.
            return value >= min && value <= max;
        }

        /// <summary>
        /// 保证 start 不大于 end
        /// </summary>
        public static void CheckSmallBig(ref int start, ref int end)
        {
            // For example, start 10 and end 3 become start 3 and end 10; equal values are left
            // alone.
            if (start > end)
            {
                int temp = start;
                start = end;
                end = temp;
            }
        }

        /// <summary>
        /// 是否为四段 0~255 的 IPv4 地址
        /// </summary>
        public static bool IsIPSect(string ip)
        {
            if (string.IsNullOrEmpty(ip))
            {
                return false;
            }
            // Only the whole string is trimmed. "1.2.3" or "1.2.3.4.5" fail the count check on the
            // next line.
            string[] sect = ip.Trim().Split('.');
            if (sect.Length != 4)
            {
                return false;
            }
            foreach (string s in sect)
            {
                int value;
                // Each segment must be non-empty and parse as an integer from 0 to 255. A leading
                // zero as in "010" is accepted and read as 10.
                if (s.Length == 0 || !int.TryParse(s, out value) || !IsInBound(value, 0, 255))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 搜索的 IP 段：起止地址前三段相同，起始末段不大于结束末段
        /// </summary>
        public static bool validateIP(string startIP, string endIP)
        {
            // Both addresses must already pass IsIPSect; otherwise int.Parse throws, or indexing
            // throws when there are fewer than four segments.
            string[] start = startIP.Trim().Split('.');
            string[] end = endIP.Trim().Split('.');
            for (int i = 0; i < 3; i++)
            {
                // Segments are compared as numbers, so "01" equals "1".
                if (int.Parse(start[i]) != int.Parse(end[i]))
                {
                    return false;
                }
            }
            return int.Parse(start[3]) <= int.Parse(end[3]);
        }

        /// <summary>
        /// 文本框只接受数字和退格
        /// </summary>
        public static void LimitKeyPressIsDigit(KeyPressEventArgs e)
        {
            // Setting Handled stops the character from reaching the text box. char.IsDigit also
            // accepts Unicode digits from other scripts.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }
    }
}
