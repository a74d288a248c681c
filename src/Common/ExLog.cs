using System;
using System.IO;

namespace Common
{
    /// <summary>
    /// 日志: appends dated lines to text files in the Log folder beside the application, one file
    /// a log and a day.
    /// </summary>
    public static class ExLog
    {
        private static readonly object locker = new object();

        /// <summary>
        /// Writes an exception or error text to the exception log.
        /// </summary>
        public static void ExceptionLog(string msg)
        {
            WriteTxt("Exception", msg);
        }

        /// <summary>
        /// Writes to the log of the second car park's pushes.
        /// </summary>
        public static void SecondLog(string msg)
        {
            WriteTxt("Second", msg);
        }

        /// <summary>
        /// Writes to the DORLEVIK log.
        /// </summary>
        public static void WriteTxt_DORLEVIK(string msg)
        {
            WriteTxt("DORLEVIK", msg);
        }

        /// <summary>
        /// Writes to the ZZW log.
        /// </summary>
        public static void WriteTxt_ZZW(string msg)
        {
            WriteTxt("ZZW", msg);
        }

        private static void WriteTxt(string name, string msg)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            lock (locker)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, name + DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
            }
        }
    }
}
