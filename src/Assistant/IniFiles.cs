/*
 * Stores the path of an INI file passed to the constructor; the class does nothing else with it.
 */
namespace Assistant
{
    /// <summary>
    /// INI 配置文件
    /// </summary>
    public class IniFiles
    {
        private string _fileName;

        public IniFiles(string fileName)
        {
            _fileName = fileName;
        }
    }
}
