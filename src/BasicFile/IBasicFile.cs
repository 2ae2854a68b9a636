/*
 * Declares the open, read and parse steps, each reporting success as a bool.
 */
using System;


namespace BasicFile
{
    public interface IBasicFile 
    {
        bool fnOpenFile(String FilePath);
        bool fnReadFileToBuf();
        bool fnParseFileContent();

    }
}
