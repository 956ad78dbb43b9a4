using System;
using System.IO;

namespace Util
{
    /// <summary>
    /// The folders the helper works in: the exe's own folder and the cache beneath it.
    /// </summary>
    public class Folder
    {
        /// <summary>
        /// The folder the exe runs from.
        /// </summary>
        public static string AppFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// The Cache folder under the exe's folder.
        /// </summary>
        public static string CacheFolder
        {
            get { return Path.Combine(AppFolder, "Cache"); }
        }

        /// <summary>
        /// Creates the folder when it is missing. An empty name stands for the current folder,
        /// which always exists.
        /// </summary>
        public static void CheckFolder(string folder)
        {
            if (string.IsNullOrEmpty(folder)) return;
            if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
        }
    }
}
