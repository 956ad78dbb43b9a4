using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Diagnostics;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using AirCmd;
using Util;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// Entry point of the helper. The first argument picks the command, and the remaining arguments
    /// are read by position.
    /// </summary>
    class Program
    {
        const string DllQTConfig = "QTConfig.dll";

        /// <summary>
        ///  启用苹果设备移动服务
        /// </summary>
        [DllImport(DllQTConfig, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool QT_EnableConfig(string uuid);

        /// <summary>
        /// 设置查找DLL目录
        /// </summary>
        [DllImport("Kernel32.dll", CallingConvention = CallingConvention.Cdecl)]  
        public static extern bool SetDllDirectory(string lpPathName);
        /// <summary>
        /// aud转wav
        /// </summary>
        /// <param name="audFile">Aud文件路径</param>
        /// <param name="wavFile">Wav文件路径</param>
        /// <param name="key">Key字符串，不能为空</param>
        [DllImport("tbChatWebPage.temp", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 Aud2Wav(string audFile,String wavFile,string key);
        /// <summary>
        ///  silk转wav
        /// </summary>
        /// <param name="silkfilename">silk路径</param>
        /// <param name="wavfilename">生成的wav路径</param>
        [DllImport("tbChatWebPageEx.temp", CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 SilkToWav(string silkfilename, String wavfilename);

        /// <summary>
        /// 检测蓝牙
        /// </summary>
        public static void SetBluetoothInfo(string[] arrArgs)
        {
            // Index 1 is the output file path. Without it there is nowhere to write the result, so
            // the call returns before touching the native library.
            if (arrArgs.Length < 2) return;
            try
            {
                // Initialize must run before the two queries below, since they read state set up
                // by this call.
                DllHelper.DIH_Initialize();
                bool bCheckPeripheral = DllHelper.DIH_CheckPeripheralRoleSupport();
                bool bIsOpenBluetooth = DllHelper.DIH_IsOpenBluetooth();

                string filepath = arrArgs[1];
                string folder = Path.GetDirectoryName(filepath);
                Folder.CheckFolder(folder);

                // The file holds one line of two booleans in .NET's ToString form, e.g.
                // "True;False" for peripheral role supported but Bluetooth off.
                string lineinfo = string.Format("{0};{1}", bCheckPeripheral.ToString(), bIsOpenBluetooth.ToString());
                File.WriteAllText(filepath, lineinfo);
            }
            catch (Exception ex)
            {
                Utility.LogException(ex.ToString(), "SetBluetoothInfo");
            }
        }

        /// <summary>
        /// Post
        /// </summary>
        public static string PostData(string strUrl, byte[] postBuffer, int timeout, string contentType)
        {
            // An empty string comes back when the URL is empty or on any failure. Callers that
            // look for "1" therefore treat failures as not accepted.
            string result = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(strUrl))
                {
                    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(strUrl);
                    // A null or empty content type falls back to form encoding.
                    if (string.IsNullOrEmpty(contentType)) contentType = "application/x-www-form-urlencoded";

                    httpWebRequest.Method = "POST";
                    httpWebRequest.ContentType = contentType;
                    httpWebRequest.KeepAlive = false;
                    // ContentLength has to equal the bytes written below, or the request stream
                    // rejects the write.
                    httpWebRequest.ContentLength = postBuffer.Length;
                    httpWebRequest.Timeout = timeout;
                    httpWebRequest.AllowAutoRedirect = true;

                    Stream requestStream = httpWebRequest.GetRequestStream();
                    requestStream.Write(postBuffer, 0, postBuffer.Length);
                    requestStream.Close();

                    HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    Stream responseStream = httpWebResponse.GetResponseStream();
                    Int32 readCount = 0;
                    List<byte> byteList = new List<byte>();
                    // Reads in 5012-byte chunks until Read returns 0. All bytes are gathered and
                    // then decoded once, so a multi-byte UTF-8 character split across two reads
                    // stays whole.
                    do
                    {
                        byte[] buffer = new byte[5012];
                        readCount = responseStream.Read(buffer, 0, buffer.Length);
                        for (int i = 0; i <= readCount - 1; i++)
                        {
                            byteList.Add(buffer[i]);
                        }
                    } while (readCount > 0);
                    responseStream.Close();
                    result = System.Text.Encoding.UTF8.GetString(byteList.ToArray());
                }
            }
            catch (Exception ex)
            {
                Utility.LogException(ex.ToString(), "Util_PostData");
            }
            return result;
        }

        /// <summary>
        /// Leaves an empty file at the path. Any earlier file is removed first, so its old content
        /// is dropped.
        /// </summary>
        public static void CreateFile(string strFile)
        {
            try
            {
                DeleteFile(strFile);
                FileStream stream = File.Create(strFile);
                stream.Close();
            }
            catch (Exception ex)
            {
                Utility.LogException(ex.ToString(), "CreateFile");
            }
        }

        public static void DeleteFile(string strFile)
        {
            try
            {
                if (File.Exists(strFile)) File.Delete(strFile);
            }
            catch(Exception ex)
            {
                Utility.LogException(ex.ToString(), "DeleteFile");
            }
        }

        /// <summary>
        /// Uploads every queued .sd file under the folder, using a "flag" file as a simple lock
        /// between runs.
        /// </summary>
        private static void SendData(string[] arrArgs)
        {
            string filepath = string.Empty;
            try
            {
                if (arrArgs.Length < 3) return;
                string strURL = arrArgs[1];
                string strFolder = arrArgs[2];
                if (string.IsNullOrEmpty(strURL)) return;
                if (!Directory.Exists(strFolder)) return;

                filepath = Path.Combine(strFolder, "flag");
                if(File.Exists(filepath))
                {
                    FileInfo flag = new FileInfo(filepath);
                    // If a flag newer than 2 minutes exists, another run is taken to be active.
                    // Example: a flag created 1 minute ago makes this run exit. One created 3
                    // minutes ago is ignored and replaced.
                    if (DateTime.Now.Subtract(flag.CreationTime).TotalMinutes < 2) return;
                }
                CreateFile(filepath);

                // The folder is rescanned until no .sd file remains, so files queued during the
                // upload are sent too. A file the server keeps refusing stays in place and is
                // posted again on every pass.
                while (true)
                {
                    string[] arrFile = Directory.GetFiles(strFolder, "*.sd", SearchOption.AllDirectories);
                    if (arrFile.Length == 0) 
                    {
                        break;
                    }
                    foreach(string s in arrFile)
                    {
                        byte[] body = File.ReadAllBytes(s);
                        // Empty files are removed without a post, because a zero-length body
                        // carries nothing to send.
                        if(body.Length == 0)
                        {
                            File.Delete(s);
                            continue;
                        }
                        // The flag is recreated before each post so its creation time stays
                        // recent. Other runs then see this one as active even when it lasts longer
                        // than 2 minutes.
                        CreateFile(filepath);
                        string reply = PostData(strURL, body, 30000,string.Empty);
                        // Only an exact "1" reply counts as accepted. Any other reply, or an empty
                        // one after a failure, keeps the file.
                        if (reply == "1")
                        {
                            DeleteFile(s);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.LogException(ex.ToString(), "SendData");
            }
            finally
            {
                // The flag is removed on every exit path, including the early returns, so the next
                // run is not held off.
                DeleteFile(filepath);
            }
        }

        /// <summary>
        /// Enables the configuration for the device id in index 1. It writes "1" to the output file
        /// on success and an empty file otherwise.
        /// </summary>
        public static void SetEnableConfig(string[] arrArgs)
        {
            if (arrArgs.Length < 3) return;
            try
            {
                string strUUID = arrArgs[1];
                bool retVal = QT_EnableConfig(strUUID);

                string filepath = arrArgs[2];
                string folder = Path.GetDirectoryName(filepath);
                Folder.CheckFolder(folder);

                File.WriteAllText(filepath, retVal ? "1" : "");
            }
            catch (Exception ex)
            {
                Utility.LogException(ex.ToString(), "SetBluetoothInfo");
            }
        }

        public static void SendMessage(string title, int msg)
        {

        }

        /// <summary>
        /// For Aud2Wav, index 3 is the key, so the log gets a copy with that entry shown as "***".
        /// The caller's array is left unchanged.
        /// </summary>
        private static string JoinArgsForLog(string[] arrArgs)
        {
            string[] logArgs = arrArgs;
            if (arrArgs != null && arrArgs.Length == 4 && arrArgs[0] == "Aud2Wav")
            {
                logArgs = (string[])arrArgs.Clone();
                logArgs[3] = "***";
            }
            return string.Join("\r\n", logArgs);
        }

        [MTAThread]
        static int Main(string[] arrArgs)
        {
            try
            {
                // With no arguments, the Bluetooth check runs when BLSupport.txt exists in the app
                // folder. Otherwise the command becomes StartAppleMobileDeviceProcess, which no
                // case below matches, so only a log line is written.
                if (arrArgs == null || arrArgs.Length == 0)
                {
                    string filepath = Path.Combine(Folder.AppFolder, "BLSupport.txt");
                    if (File.Exists(filepath))
                    {
                        arrArgs = new string[] { "Bluetooth", filepath };
                    }
                    else
                    {
                        arrArgs = new string[] { "StartAppleMobileDeviceProcess" };
                    }
                }

                int iRunValue = 0;
                string strCmd = arrArgs[0];

                // Commands containing "Msi" pack every argument into the first one, separated by
                // '#'. Example: "MsiX#a#b" gives the command "MsiX" and the arguments
                // ["MsiX","a","b"].
                if (strCmd.Contains("Msi"))
                {
                    string [] cmdList = arrArgs[0].Split(new char[]{'#'});
                    strCmd = cmdList[0];
                    arrArgs = cmdList;
                }

                switch (strCmd)
                {
                    case "SilkToWav":
                        if (arrArgs.Length == 3)
                        {
                            // The native converter is loaded by DllImport on its first call, so
                            // the search directory has to be set before that call.
                            SetDllDirectory(Path.Combine(Folder.CacheFolder, "RubbishClearWebPage"));
                            iRunValue = SilkToWav(arrArgs[1], arrArgs[2]);
                        }
                        break;
                    case "Aud2Wav":
                        if (arrArgs.Length == 4)
                        {
                            SetDllDirectory(Path.Combine(Folder.CacheFolder, "RubbishClearWebPage"));
                            iRunValue = Aud2Wav(arrArgs[1], arrArgs[2], arrArgs[3]);
                        }
                        break;
                    case "Hash72":
                    case "HashAB":
                        // The hash commands take hex-encoded input in index 1, an attribute in
                        // index 2 and the output path in index 3, and write the raw hash bytes.
                        if(arrArgs.Length == 4)
                        {
                            string filedata = arrArgs[1];
                            string attr = arrArgs[2];
                            string hashpath = arrArgs[3];
                            byte[] hash;
                            if (strCmd == "HashAB")
                                hash = HashAB.CalculateHash(Utility.FromHexString(filedata), attr);
                            else
                                hash = Hash72.CalculateHash(Utility.FromHexString(filedata), attr);
                            File.WriteAllBytes(hashpath, hash);
                        }
                        break;
                    case "Bluetooth":
                        SetBluetoothInfo(arrArgs);
                        break;
                    case "SendData":
                        SendData(arrArgs);
                        break;
                    case "EnableConfig":
                        SetEnableConfig(arrArgs);
                        break;
                    case "iWechatAssistant40":
                        // Needs at least 9 arguments, and index 8 must parse as an integer.
                        // Otherwise the exception is caught and logged below.
                        CWeHelpAnalysis.Analysis(arrArgs[1], arrArgs[2], arrArgs[3], arrArgs[4], arrArgs[5], arrArgs[6], arrArgs[7], int.Parse(arrArgs[8]));
                        break;
                    case "ReStartWx":
                        {
                            // Only the first matching process is restarted. Its executable path is
                            // read before Kill because the module information is gone once the
                            // process exits.
                            Process[] wxprocess = Process.GetProcessesByName("WeChat");
                            if (wxprocess.Length > 0)
                            {
                                Process wxp = wxprocess[0];
                                string wxpath = wxp.MainModule.FileName;
                                wxp.Kill();
                                Process.Start(wxpath);
                            }
                        }
                        break;
                }
                // Only the converters set a non-zero value. A non-zero result is logged as an
                // error together with the masked arguments.
                if (iRunValue == 0)
                    Common.Log(JoinArgsForLog(arrArgs));
                else
                    Utility.LogException(JoinArgsForLog(arrArgs));

            }
            catch (Exception ex)
            {
                Utility.LogException(ex.ToString() + "\r\n" + JoinArgsForLog(arrArgs), "cytaNo.Main");
            }
            // The exit code is 1 whatever the outcome, so callers cannot learn success from it.
            return 1;
        }
    }
}
