/*
 * Reads and writes Windows registry values through RegistryKey64, choosing the 64-bit registry
 * view on a 64-bit OS and the default view otherwise. Each helper opens a key under the given hive
 * and path, performs one operation, and closes the key before returning. Errors never reach the
 * caller: some methods log them through Utility.LogException and others swallow them, so callers
 * see null or no effect instead. GetFramworkVersion walks the .NET Framework setup keys under
 * LocalMachine and turns them into DotnetVersionInfo records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Vista.UAC;

namespace quameVik.CoreFoundation
{
    public class RegistryHelper
    {


        /// <summary>
        /// Opens the key read-only and returns the named value, or null when the key comes back
        /// null, the value is absent, or an exception is logged. Despite the log tag, it works on
        /// any hive passed in.
        /// </summary>
        public static object GetRegister(RegistryHive hReg, string pathName, string keyName)
        {
            object objReturn = null;
            try
            {                
                RegistryKey64 key = RegistryKey64.OpenKey(hReg, pathName, false, RegistryKey64.Is64BitOperatingSystem() ? RegistryKey64.RegWow64Options.KEY_WOW64_64KEY : RegistryKey64.RegWow64Options.None);
                if (key != null)
                {
                    objReturn = key.GetValue(keyName);
                    key.Close();
                }
            }
            catch (Exception ex)
            {
                Utility.LogException(ex.ToString(), "GetLocalMachineRegister");
                
            }

            return objReturn;
        }

        /// <summary>
        /// Opens the key writable and sets the value. If OpenKey yields null, nothing is written
        /// and the path is not created here. Exceptions are swallowed without logging, so a failed
        /// write is silent.
        /// </summary>
        public static void SetRegister(RegistryHive hReg, string pathName, string keyName, object objValue)
        {
            try
            {

                RegistryKey64 key = null;
                if (RegistryKey64.Is64BitOperatingSystem())
                {
                    key = RegistryKey64.OpenKey(hReg, pathName, true, RegistryKey64.RegWow64Options.KEY_WOW64_64KEY);
                }
                else
                {
                    key = RegistryKey64.OpenKey(hReg, pathName, true, RegistryKey64.RegWow64Options.None);
                }
                if (key != null)
                {
                    key.SetValue(keyName, objValue);
                    key.Close();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Removes one value from an existing key. Any exception, for example one raised while
        /// opening or deleting, is swallowed without logging.
        /// </summary>
        public static void DeleteRegister(RegistryHive hReg, string pathName, string keyName)
        {
            try
            {
                RegistryKey64 key = null;
                if (RegistryKey64.Is64BitOperatingSystem())
                {
                    key = RegistryKey64.OpenKey(hReg, pathName, true, RegistryKey64.RegWow64Options.KEY_WOW64_64KEY);
                }
                else
                {
                    key = RegistryKey64.OpenKey(hReg, pathName, true, RegistryKey64.RegWow64Options.None);
                }
                if (key != null)
                {
                    key.DeleteValue(keyName);
                    key.Close();
                }
            }
            catch
            {
                //do nothing
            }
        }


        /// <summary>
        /// Removes a child key of pathName. Any exception is swallowed silently, so the caller
        /// cannot tell whether the key was removed.
        /// </summary>
        public static void DeleteSubKey(RegistryHive hReg, string pathName, string subKeyName)
        {
            try
            {
                RegistryKey64 key = null;
                if (RegistryKey64.Is64BitOperatingSystem())
                {
                    key = RegistryKey64.OpenKey(hReg, pathName, true, RegistryKey64.RegWow64Options.KEY_WOW64_64KEY);
                }
                else
                {
                    key = RegistryKey64.OpenKey(hReg, pathName, true, RegistryKey64.RegWow64Options.None);
                }
                if (key != null)
                {
                    key.DeleteSubKey(subKeyName);
                    key.Close();
                }
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// The parent path must already open writable; only subKeyName is created beneath it.
        /// Failures are logged rather than rethrown.
        /// </summary>
        public static void CreateSubKey(RegistryHive hReg, string pathName, string subKeyName)
        {
            try
            {
                RegistryKey64 key = null;
                if (RegistryKey64.Is64BitOperatingSystem())
                {
                    key = RegistryKey64.OpenKey(hReg, pathName, true, RegistryKey64.RegWow64Options.KEY_WOW64_64KEY);
                }
                else
                {
                    key = RegistryKey64.OpenKey(hReg, pathName, true, RegistryKey64.RegWow64Options.None);
                }
                if (key != null)
                {
                    key.CreateSubKey(subKeyName, true);
                    key.Close();
                }
            }
            catch (Exception ex)
            {
                Utility.LogException(ex.ToString(), "RegistryHelper.CreateSubKey");
            }
        }


        /// <summary>
        /// Same as passing is32Bit false, so a 64-bit OS gets the 64-bit view.
        /// </summary>
        public static RegistryKey64 OpenKey(RegistryHive hReg, string pathName)
        {
            return OpenKey(hReg, pathName, false);
        }


        /// <summary>
        /// Always opens writable. is32Bit true forces the None option, so the view depends on the
        /// process. The caller owns the returned key and must close it. On an exception it returns
        /// null after logging, under the CreateSubKey tag.
        /// </summary>
        public static RegistryKey64 OpenKey(RegistryHive hReg, string pathName, bool is32Bit)
        {
            RegistryKey64 key = null;
            try
            {
                if (RegistryKey64.Is64BitOperatingSystem() && !is32Bit)
                {
                    key = RegistryKey64.OpenKey(hReg, pathName, true, RegistryKey64.RegWow64Options.KEY_WOW64_64KEY);
                }
                else
                {
                    key = RegistryKey64.OpenKey(hReg, pathName, true, RegistryKey64.RegWow64Options.None);
                }
            }
            catch (Exception ex)
            {
                Utility.LogException(ex.ToString(), "RegistryHelper.CreateSubKey");
            }

            return key;
        }

        /// <summary>
        /// 获取.net Framework的版本信息
        /// </summary>
        /// <returns>.net Framework版本信息集合List，不存在则返回一个空的List</returns>
        public static List<DotnetVersionInfo> GetFramworkVersion()
        {
            // Starts empty, so a failure before any entry is added yields an empty list rather
            // than null.
            List<DotnetVersionInfo> allVersion = new List<DotnetVersionInfo>();
            try
            {
                RegistryKey64.RegWow64Options rwo = RegistryKey64.RegWow64Options.None;
                if (RegistryKey64.Is64BitOperatingSystem())
                {
                    rwo = RegistryKey64.RegWow64Options.KEY_WOW64_64KEY;
                }

                // Any exception during the walk jumps to the catch, which logs it and returns
                // whatever entries were already collected. The result can therefore be partial.
                using (RegistryKey64 ndpRoot = RegistryKey64.OpenKey(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\NET Framework Setup\NDP\", false, rwo))
                {
                    foreach (string dotNETItem in ndpRoot.GetSubKeyNames())
                    {
                        // Only child names beginning with lowercase "v" are treated as framework
                        // versions. Other children are skipped entirely.
                        if (dotNETItem.StartsWith("v"))
                        {
                            RegistryKey64 subKey = ndpRoot.OpenSubKey(dotNETItem);
                            //determine whether the value is existed or not ,avoiding  Unhandled   exception .Ingore any exception
                            string version = (string)subKey.GetValue("Version", "");
                            // The "" defaults keep the ToString calls and the comparisons below
                            // from meeting a null when a value is absent.
                            string sp = subKey.GetValue("SP", "").ToString();
                            string install = subKey.GetValue("Install", "").ToString();
                            // A top-level entry is added when it has no Install value at all. When
                            // Install is present, it is added only if Install is "1" and SP is
                            // non-empty. For example, Install "1" with no SP adds nothing here.
                            if (install == "")
                            {
                                DotnetVersionInfo dotNETVersion = new DotnetVersionInfo();
                                dotNETVersion.Name = dotNETItem;
                                dotNETVersion.Version = version;
                                dotNETVersion.ServicePack = sp;
                                allVersion.Add(dotNETVersion);
                                Console.WriteLine(dotNETItem + "  " + version);
                            }
                            else
                            {
                                if ((sp != "") && (install == "1"))
                                {
                                    DotnetVersionInfo dotNETVersion = new DotnetVersionInfo();
                                    dotNETVersion.Name = dotNETItem;
                                    dotNETVersion.Version = version;
                                    dotNETVersion.ServicePack = sp;
                                    allVersion.Add(dotNETVersion);
                                    Console.WriteLine(dotNETItem + "  " + version + "  SP" + sp);

                                }

                            }
                            // A non-empty Version means this key describes the release itself, so
                            // its children are not examined. subKey is closed before continuing,
                            // because the close at the bottom is skipped.
                            if (version != "")
                            {
                                subKey.Close();
                                continue;
                            }

                            // With no Version at the top level, each child key is treated as a
                            // separate install and reported under the name "parent child".
                            foreach (string subKeyName in subKey.GetSubKeyNames())
                            {
                                RegistryKey64 profileKey = subKey.OpenSubKey(subKeyName);
                                version = (string)profileKey.GetValue("Version", "");
                                // sp is refreshed only when the child has a Version. Otherwise it
                                // keeps the parent's SP. For example, parent SP "1" with a child
                                // lacking Version leaves sp at "1".
                                if (version != "")
                                    sp = profileKey.GetValue("SP", "").ToString();
                                install = profileKey.GetValue("Install", "").ToString(); //install not always exist		

                                // A child without Install is only printed to the console; it is
                                // never added to the list.
                                if (install == "") //no install info, must be later.				
                                    Console.WriteLine(dotNETItem + "  " + version);
                                else
                                {
                                    // At child level, Install "1" is enough: the entry is added
                                    // with or without an SP, unlike the top-level rule. Any other
                                    // Install value adds nothing.
                                    if ((sp != "") && (install == "1"))
                                    {
                                        DotnetVersionInfo dotNETVersion = new DotnetVersionInfo();
                                        dotNETVersion.Name = string.Format("{0} {1}", dotNETItem, subKeyName);
                                        dotNETVersion.Version = version;
                                        dotNETVersion.ServicePack = sp;
                                        allVersion.Add(dotNETVersion);
                                        Console.WriteLine("  " + subKeyName + "  " + version + "  SP" + sp);
                                    }
                                    else if (install == "1")
                                    {
                                        DotnetVersionInfo dotNETVersion = new DotnetVersionInfo();
                                        dotNETVersion.Name = string.Format("{0} {1}", dotNETItem, subKeyName);
                                        dotNETVersion.Version = version;
                                        dotNETVersion.ServicePack = sp;
                                        allVersion.Add(dotNETVersion);
                                        Console.WriteLine("  " + subKeyName + "  " + version);
                                    }

                                }
                                // Each child key is closed inside the loop, so handles do not
                                // build up across children.
                                profileKey.Close();
                            }
                            subKey.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.LogException(ex.ToString(), "RegistryHelper_GetFramworkVersion");
            }
            return allVersion;
        }

    }

    /// <summary>
    /// Plain data holder filled by GetFramworkVersion. Its fields start empty, so an unset field
    /// reads "" rather than null.
    /// </summary>
    public class DotnetVersionInfo
    {
        /// <summary>
        /// Either the "v" key name alone or "vkey child" for entries found in child keys.
        /// </summary>
        public string Name = string.Empty;
        public string Version = string.Empty;
        public string ServicePack = string.Empty;
    }
}
