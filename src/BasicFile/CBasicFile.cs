/*
 * Abstract base for file handlers whose three interface steps are virtual and simply succeed, so a
 * subclass overrides only the steps it needs. Path and name are plain fields behind properties.
 */
using System;
using System.IO;
namespace BasicFile
{
    [Serializable]
    public abstract class CBasicFile:Disposable,IBasicFile
    {
        public String _FilePath;/*文件名称*/
        public String _FileName;
        public FileInfo _fInfo;/*文件信息*/

        /// <summary>
        /// Holds the message from the last failed step; successful steps leave it unchanged.
        /// </summary>
        public String _Clew;
        


        #region IBasicFile 成员

        public virtual bool fnOpenFile(string FilePath)
        {
            return true;
        }

        public virtual bool fnReadFileToBuf()
        {
            return true;
        }

        public virtual bool fnParseFileContent()
        {
            return true;
        }

        #endregion
        
        public String FilePath
        {
            get
            {
                return _FilePath ;
            }
            set
            {
                _FilePath =value ;
            }
        }
        public String FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName =value;
            }
        }
    }
}
