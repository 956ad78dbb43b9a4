using System;
using System.IO;

namespace Util
{
    /// <summary>
    /// The helper's run log, one file a day in the Log folder under the exe's folder.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Appends a time-stamped entry to Log\Log{yyyyMMdd}.txt.
        /// </summary>
        public static void Log(string msg)
        {
            WriteLog("Log", msg);
        }

        /// <summary>
        /// Appends a time-stamped entry to Log\{prefix}{yyyyMMdd}.txt. A failure to write is
        /// dropped, since there is nowhere left to report it.
        /// </summary>
        internal static void WriteLog(string prefix, string msg)
        {
            try
            {
                string folder = Path.Combine(Folder.AppFolder, "Log");
                Folder.CheckFolder(folder);
                string file = Path.Combine(folder, string.Format("{0}{1:yyyyMMdd}.txt", prefix, DateTime.Now));
                File.AppendAllText(file, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\r\n{1}\r\n", DateTime.Now, msg));
            }
            catch
            {
                //do nothing
            }
        }
    }
}
