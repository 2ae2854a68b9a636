/*
 * Backs up a folder into a zip archive and restores one into a folder, using
 * System.IO.Compression. Both methods catch exceptions, log them through Syslog at ERROR level and
 * report failure instead of throwing. UnZipFile also reports why it failed through a ref code.
 * GetFiles finds the first file that matches a pattern under a folder tree.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Assistant
{
    /// <summary>
    /// 仪表组文件夹的压缩备份与还原
    /// </summary>
    public class CurrFun
    {
        /// <summary>
        /// 把文件夹 sourcePath 的内容压缩为 zipFileName(已存在则覆盖)
        /// </summary>
        public static bool ZipFile(string sourcePath, string zipFileName)
        {
            try
            {
                // The existing archive is removed first, because CreateFromDirectory throws when
                // the destination file already exists.
                if (File.Exists(zipFileName))
                {
                    File.Delete(zipFileName);
                }
                // With includeBaseDirectory false, the entries are relative to the folder's
                // contents and do not include the folder itself.
                System.IO.Compression.ZipFile.CreateFromDirectory(sourcePath, zipFileName, CompressionLevel.Optimal, false);
                return true;
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 把 zipFileName 解压到文件夹 targetPath，覆盖同名文件。
        /// flag：2 压缩文件不存在，1 压缩文件为空，-1 解压出错。
        /// </summary>
        public static bool UnZipFile(string zipFileName, string targetPath, ref int flag)
        {
            // A missing archive is reported with flag 2 before any file is opened.
            if (!File.Exists(zipFileName))
            {
                flag = 2;
                return false;
            }
            try
            {
                using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(zipFileName))
                {
                    // An archive with no entries gives flag 1, and nothing is written to the
                    // target.
                    if (archive.Entries.Count == 0)
                    {
                        flag = 1;
                        return false;
                    }
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Entry names are normalised to the platform separator: backslashes are
                        // first turned into slashes, and then all slashes are replaced.
                        string path = Path.Combine(targetPath, entry.FullName.Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar));
                        // An entry with an empty Name is a directory entry, so only the directory
                        // is created.
                        if (entry.Name.Length == 0)
                        {
                            Directory.CreateDirectory(path);
                            continue;
                        }
                        // Parent folders are created first, because ExtractToFile needs the
                        // directory to exist.
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        entry.ExtractToFile(path, true);
                    }
                }
                // Flag 0 means every entry was written. If an exception occurs partway, the files
                // extracted before it remain in place and the flag is -1.
                flag = 0;
                return true;
            }
            catch (Exception ex)
            {
                Syslog.Instance.AppLog(Syslog.LOG_LEVEL.ERROR, ex.Message);
                flag = -1;
                return false;
            }
        }

        /// <summary>
        /// 文件夹 path(含子文件夹)中第一个符合 pattern 的文件，没有则为空串
        /// </summary>
        public static string GetFiles(string path, string pattern)
        {
            // The search covers every subfolder. A missing folder throws from Directory.GetFiles
            // to the caller, and "first" means first in the order that call returns.
            string[] files = Directory.GetFiles(path, pattern, SearchOption.AllDirectories);
            return files.Length > 0 ? files[0] : string.Empty;
        }
    }
}
