// Stand-in for the vision program's log (FileOperation.LogFile), which is not in this repository:
// each line is written, with its time, to standard error.
using System;

namespace FileOperation
{
    public class LogFile
    {
        private static LogFile _instance = new LogFile();

        public static LogFile Instance
        { get { return _instance; } }

        public void Error(string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [Error] " + message);
        }

        public void LogResultError(string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [Result] " + message);
        }
    }
}
