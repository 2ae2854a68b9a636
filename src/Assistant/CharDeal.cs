/*
 * Small string helpers: a random code of digits and uppercase letters, a mapping from a language
 * name to a numeric language type, and a path check. GenerateCheckCode reseeds a new Random on
 * every call from the clock plus a static counter, so codes made in quick succession do not share
 * a seed.
 */
using System;

namespace Assistant
{
    /// <summary>
    /// 字符处理：随机校验码、语言类型、路径检查
    /// </summary>
    public class CharDeal
    {
        private static int rep = 0;

        /// <summary>
        /// 生成由数字和大写字母组成的 codeCount 位随机码(仪表组、仪表和数据库的唯一键)
        /// </summary>
        public static string GenerateCheckCode(int codeCount)
        {
            string str = string.Empty;
            // rep is added to the ticks and then grows, so two calls within the same tick still
            // get different seeds. The seed is the OR of the low 32 bits of the ticks and the
            // ticks shifted right by rep, truncated to int.
            long ticks = DateTime.Now.Ticks + rep;
            rep++;
            Random random = new Random(((int)(ticks & 0xffffffffL)) | ((int)(ticks >> rep)));
            for (int i = 0; i < codeCount; i++)
            {
                char ch;
                int num = random.Next();
                // The parity of each draw picks a digit counted from '0' or an uppercase letter
                // counted from 'A'. Random.Next never returns a negative value, so both offsets
                // stay in range.
                if ((num % 2) == 0)
                {
                    ch = (char)(0x30 + ((ushort)(num % 10)));
                }
                else
                {
                    ch = (char)(0x41 + ((ushort)(num % 0x1a)));
                }
                str = str + ch.ToString();
            }
            return str;
        }

        /// <summary>
        /// 语言名称转为语言类型(数据库中的 LanguageId)：英文 "en-US" 为 0，其余(中文)为 1
        /// </summary>
        public static int GetLanguageTypeByValue(string language)
        {
            // This is a case-insensitive prefix test: "EN-gb" gives 0, while null or "zh-CN" gives
            // 1.
            if (language != null && language.StartsWith("en", StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// 路径可用时返回 true：非空、不超过 248 个字符、不含 * ? " &lt; &gt; | 等字符
        /// </summary>
        public static bool IsFileNameInvalid(string path)
        {
            // Whitespace-only paths and paths longer than 248 characters return false before any
            // character is checked.
            if (string.IsNullOrEmpty(path) || path.Trim().Length == 0 || path.Length > 248)
            {
                return false;
            }
            return path.IndexOfAny(new char[] { '*', '?', '"', '<', '>', '|', '\0' }) < 0;
        }
    }
}
