using System;
using Util;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Error logging and hex decoding shared by the helper's commands.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Appends the error under the name of the place it came from to Log\Error{yyyyMMdd}.txt,
        /// beside the run log.
        /// </summary>
        public static void LogException(string msg, string name)
        {
            Common.WriteLog("Error", string.Format("[{0}]\r\n{1}", name, msg));
        }

        /// <summary>
        /// Appends the error to Log\Error{yyyyMMdd}.txt.
        /// </summary>
        public static void LogException(string msg)
        {
            Common.WriteLog("Error", msg);
        }

        /// <summary>
        /// Turns a hex string into its bytes, two digits a byte: "4142" gives {0x41, 0x42}.
        /// A digit that is not hex throws a FormatException.
        /// </summary>
        public static byte[] FromHexString(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
