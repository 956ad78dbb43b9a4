using System;
using System.Windows.Forms;

namespace AirCmd
{
	/// <summary>
	/// A native callback for connection changes. The native side may keep this pointer, so the
	/// managed delegate must be kept alive for as long as it is registered, or the garbage
	/// collector may free it.
	/// </summary>
	[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
	public delegate void DIH_ConnectChangedCallback_Delegate(uint connectState, string clientId, int clientIdSize, IntPtr hObject);

	/// <summary>
	/// Print callback. Strings arrive as UTF-16, and hObject is the context value given at
	/// registration.
	/// </summary>
	[System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
	public delegate void DIH_PrintCallback_Delegate(string printLog, int printLogSize, IntPtr hObject);

    /// <summary>
    /// Thin P/Invoke wrappers over the native configuration library. Its name marks an x64 build,
    /// so the process must run as 64-bit to load it.
    /// </summary>
    public class DllHelper
    {
        public const string DllConfig = "DIHConfig_x64.dll";
	    public const string DllAirplay = "libAirPlay.dll";

        /// <summary>
        /// Must run before the other DIH_ calls.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void DIH_Initialize();

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern bool DIH_PublishService();

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern bool DIH_UnpublishService();

        /// <summary>
        /// Without a MarshalAs attribute, a bool return is marshalled as a 4-byte Win32 BOOL. The
        /// native export must return that size.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern bool DIH_IsOpenBluetooth();

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern bool DIH_CheckPeripheralRoleSupport();

        
        /// <summary>
        /// Client ids are passed as UTF-16. The exports without a CharSet use the default ANSI
        /// marshalling for strings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DIH_SendControlEvent(string clientId, ushort ctrl);

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DIH_SendKeyEvent(string clientId, uint keyEvent, byte hidUsageScanCode);

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DIH_SendTouchEvent(string clientId, uint touch, float x, float y);

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern void DIH_SendMouseEvent(string clientId, uint button, float x, float y, sbyte wheel);

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern void DIH_SendMouseEvent2(string clientId, uint button, short x, short y, sbyte wheel);

        /// <summary>
        /// The only public mouse entry point. It uses the short-coordinate export, and the float
        /// variant is kept private.
        /// </summary>
        public static void DIH_SendMouse(string clientId, uint button, short x, short y, sbyte wheel)
        {
            DIH_SendMouseEvent2(clientId, button, x, y, wheel);
        }

        /// <summary>
        /// Registers the print callback. hObject is returned unchanged to every call of the
        /// delegate.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void DIH_PrintCallback(DIH_PrintCallback_Delegate hFuncPrint, IntPtr hObject);

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void DIH_StatusChangedCallback(DIH_ConnectChangedCallback_Delegate hFuncConnectChanged, IntPtr hObject);

        /// <summary>
        /// The PB_ functions share the same library and the same callback delegate types as the
        /// DIH_ functions.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void PB_StartWatching();

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void PB_StopWatching();

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void PB_Connected(string deviceId);

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void PB_Disconnected(string deviceId);

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern bool PB_IsConnected(string deviceId);

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void PB_PrintCallback(DIH_PrintCallback_Delegate hFuncPrint, IntPtr hObject);

        [System.Runtime.InteropServices.DllImport(DllConfig, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern void PB_StatusChangedCallback(DIH_ConnectChangedCallback_Delegate hFuncConnectChanged, IntPtr hObject);
    }
}
