// Stand-in for the outside Vista.UAC.RegistryKey64 helper: a registry key opened in a chosen
// view, doing the real work over Microsoft.Win32.RegistryKey, with only the members
// RegistryHelper calls.
using System;
using Microsoft.Win32;

namespace Vista.UAC
{
    /// <summary>
    /// A registry key opened in the 64-bit or the default registry view.
    /// </summary>
    public class RegistryKey64 : IDisposable
    {
        /// <summary>
        /// The registry view to open a key in: KEY_WOW64_64KEY is the 64-bit view, None the
        /// default one.
        /// </summary>
        public enum RegWow64Options
        {
            None = 0,
            KEY_WOW64_64KEY = 0x0100
        }

        private readonly RegistryKey key;

        private RegistryKey64(RegistryKey key)
        {
            this.key = key;
        }

        private static RegistryKey64 Wrap(RegistryKey key)
        {
            return key == null ? null : new RegistryKey64(key);
        }

        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// Opens the key in the given view; null when it does not exist.
        /// </summary>
        public static RegistryKey64 OpenKey(RegistryHive hive, string path, bool writable, RegWow64Options options)
        {
            RegistryView view = options == RegWow64Options.KEY_WOW64_64KEY ? RegistryView.Registry64 : RegistryView.Default;
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
            {
                return Wrap(baseKey.OpenSubKey(path, writable));
            }
        }

        public RegistryKey64 OpenSubKey(string name)
        {
            return Wrap(key.OpenSubKey(name));
        }

        public void CreateSubKey(string name, bool writable)
        {
            key.CreateSubKey(name, writable).Close();
        }

        public void DeleteSubKey(string name)
        {
            key.DeleteSubKey(name);
        }

        public string[] GetSubKeyNames()
        {
            return key.GetSubKeyNames();
        }

        public object GetValue(string name)
        {
            return key.GetValue(name);
        }

        public object GetValue(string name, object defaultValue)
        {
            return key.GetValue(name, defaultValue);
        }

        public void SetValue(string name, object value)
        {
            key.SetValue(name, value);
        }

        public void DeleteValue(string name)
        {
            key.DeleteValue(name);
        }

        public void Close()
        {
            key.Close();
        }

        public void Dispose()
        {
            key.Close();
        }
    }
}
