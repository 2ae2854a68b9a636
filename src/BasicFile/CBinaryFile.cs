/*
 * Loads a whole file into memory: fnOpenFile opens it read-only, then fnReadFileToBuf copies its
 * bytes into _ReadByte and closes the stream. Each read therefore needs a fresh open first, and
 * parsing is inherited unchanged.
 */
using System;
using System.IO;

namespace BasicFile
{
    public class CBinaryFile:CBasicFile
    {
        public FileStream _fs;
        public byte[] _ReadByte;
        #region CBasicFile 成员

        public override bool fnOpenFile(string FilePath)
        {
            try
            {

                if (!File.Exists(FilePath))
                {
                    _Clew = "当前文件：" + FilePath + "不存在！";
                    return false;
                }
                else
                {
                    // Closes a stream left from an earlier open, so reopening does not keep the
                    // old file open.
                    if (_fs != null)
                    {
                        _fs.Close();
                    }
                    _fs = new FileStream(FilePath,FileMode.Open,FileAccess.Read);
                }
            }
            catch( Exception err)
            {
                _Clew = "打开当前文件:"+FilePath+"出现异常！异常情况为："+err.Message;
                return false;
            }
            return true;
        }

        public override bool fnReadFileToBuf()
        {
            try
            {
                
                // Sizes the buffer from the stream length; if _fs is null or already closed, the
                // resulting exception is caught below.
                byte[] Buf = new byte[this._fs.Length];
                
                BinaryReader br = new BinaryReader(_fs);
                int Len = br.Read(Buf, 0, Buf.Length);
                _ReadByte = Buf;

            }
            catch(Exception err)
            {
                _Clew = "读取当前文件:"+FilePath+"的数据流出现异常！异常情况为："+err.Message;
                // An empty array rather than null marks a failed read.
                byte[] Buf = new byte[0];
                _ReadByte =Buf;

                return false;
            }
            finally
            {
                if (_fs != null)
                {
                    _fs.Close();
                }
            }

            return true;
        }
        #endregion

    }
}
