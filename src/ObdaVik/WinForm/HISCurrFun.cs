/*
 * Static helpers for the forms. They include keypress filters that mark unwanted characters
 * handled, regex checks on names and numbers, and writers for small XML configuration files. Other
 * helpers find a free folder, database file or table name by appending a counter until nothing
 * existing matches, or copy template databases from the application directory. No state is kept
 * between calls, so each helper can be used on its own. The one multi-step operation renames a
 * meter folder and its .shj file, then updates the names stored in the meter and project
 * configuration databases.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Model.DB;
using Assistant;
using Bll.MeterCfg;
using Model.DB.MeterCfg;
using System.Text.RegularExpressions;
using Bll.ProjectCfg;
using BasicFile;


namespace ObdaVik.WinForm
{
    public class HISCurrFun
    {
        #region
        //文本框控件输入限制项
        public static void TextBox_KeyPress2(object sender, KeyPressEventArgs e)
        {
            // Accepts ASCII digits (48 to 57), backspace (8), Enter (13), '-' (45) and '.' (46);
            // any other key is marked handled so the TextBox drops it. How many '-' or '.'
            // characters are typed, and where, is not checked.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 13 && e.KeyChar != 45 && e.KeyChar != 46)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Tries an exclusive read open with FileShare.None. Any exception counts as "in use",
        /// including a missing file or denied access. A successful open is closed again in finally,
        /// so the check never keeps the file.
        /// </summary>
        public static bool IsFileInUse(string fileName)
        {
            bool inUse = true;

            FileStream fs = null;
            try
            {
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);

                inUse = false;
            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return inUse;
        }
        public static bool IsNumAndEnCh(string input)
        {
            string strRegex = "^[\\u4e00-\\u9fa5\\0-9A-Za-z]+$";
            // Percent signs and single quotes are rejected before the regex is applied.
            if (input.Contains("%") || input.Contains("'"))
            {
                return false;
            }
            else
            {
                // An empty string is accepted here, although the pattern's + would need at least
                // one character.
                if (input == "") return true;
                Regex re = new Regex(strRegex);
                return re.IsMatch(input);
            }
        }
        /// <summary>
        /// Returns a wait in milliseconds: 11 bit times per byte, doubled, over the baud rate.
        /// Example: 9600 baud and 8 bytes gives 11*8*2 = 176 bits, 176/9600 s = 18.33 ms.
        /// </summary>
        public static float GetSendInterval(int BaudRate, int byteNum)
        {
            //发送后的时间间隔
            float fTime = (float)(11 * byteNum * 2) / (float)BaudRate * 1000;
            return fTime;
        }
        /// <summary>
        /// Builds a root element named by SHM_XML_NODE.CONFIG with project name, shm key, create
        /// time and modify time children in that order. XmlDocument.Save replaces any existing file
        /// at FilePath.
        /// </summary>
        public static void CreatXmlFile(string ProName, string ShmKey, string FilePath, string CreatTime, string ModifyTime)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement config = doc.CreateElement(SHM_XML_NODE.CONFIG);
            doc.AppendChild(config);
            XmlElement proName = doc.CreateElement(SHM_XML_NODE.PRO_NAME);
            proName.InnerText = ProName;
            config.AppendChild(proName);
            XmlElement shmKey = doc.CreateElement(SHM_XML_NODE.SHM_KEY);
            shmKey.InnerText = ShmKey;
            config.AppendChild(shmKey);
            XmlElement creatTime = doc.CreateElement(SHM_XML_NODE.CREATE_TIME);
            creatTime.InnerText = CreatTime;
            config.AppendChild(creatTime);
            XmlElement modifyTime = doc.CreateElement(SHM_XML_NODE.MODIFY_TIME);
            modifyTime.InnerText = ModifyTime;
            config.AppendChild(modifyTime);

            doc.Save(FilePath);
        }
        private static void CheckPro(string FileInfo)
        {
        }
        /// <summary>
        /// Same layout as the overload above, but without the project-name element.
        /// </summary>
        public static void CreatXmlFile(string ShmKey, string FilePath, string CreatTime, string ModifyTime)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement config = doc.CreateElement(SHM_XML_NODE.CONFIG);
            doc.AppendChild(config);
            XmlElement shmKey = doc.CreateElement(SHM_XML_NODE.SHM_KEY);
            shmKey.InnerText = ShmKey;
            config.AppendChild(shmKey);
            XmlElement creatTime = doc.CreateElement(SHM_XML_NODE.CREATE_TIME);
            creatTime.InnerText = CreatTime;
            config.AppendChild(creatTime);
            XmlElement modifyTime = doc.CreateElement(SHM_XML_NODE.MODIFY_TIME);
            modifyTime.InnerText = ModifyTime;
            config.AppendChild(modifyTime);

            doc.Save(FilePath);
        }
        /// <summary>
        /// 如果缓存的文件夹已经存在，创建新的缓存文件夹路径
        /// </summary>
        /// <param name="mainTempProPath"></param>
        /// <param name="tempProPath"></param>
        /// <returns></returns>
        public static bool GetTempProjectPath(string mainTempProPath, ref string tempProPath)
        {
            // Candidate names are the base path plus a second-resolution timestamp. The first try
            // has no suffix and later tries append 1, 2 and so on. The 50 ms sleep on every try
            // lets the timestamp move on, and it makes each call take at least 50 ms. The result
            // is false once the counter reaches 100. The directory is only checked, never created.
            int iValue = 0;
            do
            {
                tempProPath = mainTempProPath + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + (iValue > 0 ? iValue.ToString() : "");
                iValue++;
                System.Threading.Thread.Sleep(50);
            } while (Directory.Exists(tempProPath) && iValue < 100);
            if (iValue >= 100)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 得到工程数据库存放的路径，如：Prjects200\Meter008
        /// </summary>
        /// <param name="mainProPath"></param>
        /// <param name="meterPath"></param>
        /// <param name="meterDiscPath"></param>
        /// <returns></returns>
        public static bool GetProjectDBPath(string mainProPath, ref string meterPath, ref string meterDiscPath)
        {
            // Tries "\" + METER_CODE + a three-digit number from 001 upward, e.g. 8 becomes "008".
            // meterDiscPath keeps the relative part with its leading backslash and meterPath the
            // full path. The result is false when the counter reaches 1000. No folder is created.
            int iValue = 1;
            do
            {
                meterDiscPath = "\\" + HIS_DB.METER_CODE + iValue.ToString().PadLeft(3, '0');
                meterPath = mainProPath + meterDiscPath;
                iValue++;
            } while (Directory.Exists(meterPath) && iValue < 1000);
            if (iValue >= 1000)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 将HIS文件自带的工程数据库复制到指定目录下(没有文件后缀)
        /// </summary>
        /// <param name="TargetFile"></param>
        /// <param name="isOverWrite"></param>
        public static void CopyProConfigDBToFile(string TargetFile, bool isOverWrite)
        {
            // Source is the application directory plus DB_TP_PATH plus the project-config template
            // path. File.Copy throws if TargetFile exists and isOverWrite is false.
            AppPara appPara = new AppPara();
            string proConfig = appPara.DirectoryPath + HIS_DB.DB_TP_PATH + HIS_DB.PROJECT_CONFIG_PATH;
            File.Copy(proConfig, TargetFile, isOverWrite);
        }
        /// <summary>
        /// 将HIS文件自带的设备数据库复制到指定目录下(没有文件后缀)
        /// </summary>
        /// <param name="TargetFile"></param>
        /// <param name="isOverWrite"></param>
        public static void CopyMeterConfigToFile(string TargetFile, bool isOverWrite)
        {
            // Same copy pattern as above, using the meter-config template.
            AppPara appPara = new AppPara();
            string meterCinfig = appPara.DirectoryPath + HIS_DB.DB_TP_PATH + HIS_DB.METER_CONFIG_PATH;
            File.Copy(meterCinfig, TargetFile, isOverWrite);
        }
        public static void CopyMeterDBToFile(string TargetFile, bool isOverWrite)
        {
            // Same copy pattern, using the meter database template.
            AppPara appPara = new AppPara();
            string meterCinfig = appPara.DirectoryPath + HIS_DB.DB_TP_PATH + HIS_DB.METER_DB_PATH;
            File.Copy(meterCinfig, TargetFile, isOverWrite);

        }
        /// <summary>
        /// 得到工程数据库，如果数据库已经存在，重新创建一个新的数据库文件
        /// </summary>
        /// <param name="mainMeterPath"></param>
        /// <param name="meterDBPath"></param>
        /// <param name="meterDBDiscPath"></param>
        /// <param name="meterDBName"></param>
        /// <returns></returns>
        public static bool GetMeterDBPath(string mainMeterPath, ref string meterDBPath, ref string meterDBDiscPath, ref string meterDBName)
        {
            // Names are METER_DB_CODE plus a four-digit number from 0001, and the path adds the
            // FILE_BACK.MDB extension. meterDBName carries neither the backslash nor the
            // extension. Only File.Exists is probed, and the result is false when the counter
            // reaches 10000.
            int iValue = 1;
            do
            {
                meterDBName = HIS_DB.METER_DB_CODE + iValue.ToString().PadLeft(4, '0');
                meterDBDiscPath = "\\" + meterDBName + FILE_BACK.MDB;
                meterDBPath = mainMeterPath + meterDBDiscPath;
                iValue++;
            } while (File.Exists(meterDBPath) && iValue < 10000);
            if (iValue >= 10000)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 设置实时数据的配置文件
        /// </summary>
        /// <param name="ShjName"></param>
        /// <param name="ShjKey"></param>
        /// <param name="FilePath"></param>
        public static void CreatShjXmlFile(string shmKey, string ShjName, string ShjKey, string FilePath)
        {
            // Uses literal element names rather than SHM_XML_NODE, in the order ShmKey, FilePath,
            // ShjName, ShjKey. FilePath is both written into the document and used as the save
            // target.
            XmlDocument doc = new XmlDocument();
            XmlElement config = doc.CreateElement("Config");
            doc.AppendChild(config);
            XmlElement shmKeys = doc.CreateElement("ShmKey");
            shmKeys.InnerText = shmKey;
            config.AppendChild(shmKeys);
            XmlElement fileName = doc.CreateElement("FilePath");
            fileName.InnerText = FilePath;
            config.AppendChild(fileName);

            XmlElement shjName = doc.CreateElement("ShjName");
            shjName.InnerText = ShjName;
            config.AppendChild(shjName);
            XmlElement shjKey = doc.CreateElement("ShjKey");
            shjKey.InnerText = ShjKey;
            config.AppendChild(shjKey);
            doc.Save(FilePath);
        }

        public static bool Test(string input)
        {
            // True only for identifier-like text: a letter or underscore first, then letters,
            // digits, '_' or '-'. Example: "a-1" passes, while "1a" and "" fail.
            return Regex.IsMatch(input, "^[a-zA-Z_][A-Za-z0-9_-]*$");
        }
        /// <summary>
        /// 检查是否符合命名规则，过滤单引号
        /// </summary>
        /// <param name="Input"></param>
        /// <returns></returns>
        public static bool CheckProName(string Input)
        {
            // Returns true when any listed character appears, so true means the name contains a
            // forbidden character. The list covers ASCII punctuation, space and full-width
            // punctuation; '-' is escaped so it is not read as a range.
            Regex r = new Regex(@"[~!@#$%^&*()=+[\]{}''\"";:/?.,><` |！·￥…—（）\-、；：。，》《]");

            return r.IsMatch(Input);
        }
        /// <summary>
        /// 检查字符串是否为数字
        /// </summary>
        /// <param name="Input"></param>
        /// <returns></returns>
        public static bool CheckIsNumber(string Input)
        {
            // The whole string must be 0 or a digit run containing a nonzero digit.
            Regex r = new Regex(@"^(0|[0-9]*[1-9][0-9]*)$");

            // Examples: "0" and "007" match, but "00", "", "-1" and "1.5" do not.
            if (r.IsMatch(Input))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Limits a TextBox to a decimal with at most two fractional digits. Control characters
        /// (&lt;= 31) always pass. A '.' passes only if the trimmed text has none yet. A digit is
        /// refused once two or more characters follow the existing dot, and this is checked on the
        /// whole text regardless of caret position. Example: "12.34" plus '5' is refused. sender
        /// must be a TextBox, or the cast throws.
        /// </summary>
        public static void CheckNumber(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar > 31)
            {
                if (e.KeyChar == 46)
                {
                    if (((TextBox)sender).Text.Trim().IndexOf(".") > -1)
                        e.Handled = true;
                }
                else
                    e.Handled = true;
            }
            else
            {
                if (e.KeyChar <= 31)
                {
                    e.Handled = false;
                }
                else
                {
                    if (((TextBox)sender).Text.Trim().IndexOf(".") > -1)
                    {
                        if (((TextBox)sender).Text.Trim().Substring(((TextBox)sender).Text.Trim().IndexOf(".") + 1).Length >= 2)
                            e.Handled = true;
                    }
                }
            }
        }
        //文本框控件输入限制项
        public static void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char.IsNumber also accepts Unicode numeric characters beyond ASCII digits. Among
            // control keys only Enter and backspace pass.
            if (!Char.IsNumber(e.KeyChar) && (e.KeyChar != 13) && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }
        public static bool InsertHDAData(BasicFile.HDAFile.HDA theHDA, ModMeDBInfo modMeDBInfo, ModMeDataDtl meDataDtl, ref float fSavePlan)
        {
            return true;

        }
        /// <summary>
        /// 重命名文件夹下面的文件
        /// </summary>
        /// <param name="srcDirectory"></param>
        /// <param name="desDirectory"></param>
        /// <param name="srcFileName"></param>
        /// <param name="desFileName"></param>
        /// <returns></returns>
        public static bool ReNameMeterName(int proDBid, string srcDirectory, string desDirectory, string srcFileName, string desFileName)
        {
            // Order matters: the folder is moved first, then the .shj file is renamed inside its
            // new location, then both databases are updated. If the .shj file is missing after the
            // move, false is returned and the folder stays at desDirectory. Any exception also
            // yields false, and completed steps are not undone.
            try
            {
                if (!Directory.Exists(srcDirectory))
                {
                    return false;
                }
                Directory.Move(srcDirectory, desDirectory);
                if (!File.Exists(desDirectory + "\\" + srcFileName + ".shj"))
                {
                    return false;
                }
                File.Move(desDirectory + "\\" + srcFileName + ".shj", desDirectory + "\\" + desFileName + ".shj");
                // Connection string is ACCESS_DB_DEFCONN followed by the meter-config path inside
                // the moved folder.
                BllMeterInfo.Instance().UpDateMeterName(HIS_DB.ACCESS_DB_DEFCONN + desDirectory + HIS_DB.METER_CONFIG_PATH, desFileName);
                // The project config is taken from desDirectory's parent, the text before its last
                // backslash. A path without a backslash makes Substring throw, which the catch
                // turns into false.
                Bll.ProjectCfg.BllProjectDB.Instance().updateProDBDBName(HIS_DB.ACCESS_DB_DEFCONN + desDirectory.Substring(0, desDirectory.LastIndexOf("\\")) + HIS_DB.PROJECT_CONFIG_PATH, desFileName, ("\\" + desFileName + HIS_DB.METER_CONFIG_PATH), desDirectory + HIS_DB.METER_CONFIG_PATH, proDBid);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static string GetDBTblName(string meterDBAbsPath)
        {
            // Table names are TABLE_HEAD_CODE plus a timestamp and a counter suffix after the
            // first try. Unlike the path helpers, there is no sleep and no upper bound; the loop
            // ends only when the database reports the name unused. The table is not created here.
            string newTable = string.Empty;
            int iValue = 0;
            do
            {
                newTable = HIS_DB.TABLE_HEAD_CODE + DateTime.Now.ToString("yyyyMMddHHmmss") + (iValue == 0 ? "" : iValue.ToString());
                iValue++;
            } while (BllPubOperate.Instance().CheckTblIsExist(HIS_DB.GetSqlConn(meterDBAbsPath), newTable));
            return newTable;
        }
        #endregion

    }
}
