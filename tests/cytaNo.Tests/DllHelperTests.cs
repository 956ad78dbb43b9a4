using System;
using System.Collections.Generic;
using AirCmd;
using Xunit;

namespace cytaNo.Tests
{
    /// <summary>
    /// AirCmd.DllHelper against the DIHConfig_x64.dll stand-in beside the exe.
    /// </summary>
    public class DllHelperTests
    {
        readonly List<string> printed = new List<string>();
        readonly List<string> statuses = new List<string>();

        [Fact]
        public void KeyEventReachesThePrintCallbackWithItsClientId()
        {
            DIH_PrintCallback_Delegate print = (log, size, hObject) => printed.Add(log.Substring(0, size) + "|" + hObject);
            DllHelper.DIH_PrintCallback(print, new IntPtr(7));
            DllHelper.DIH_SendKeyEvent("客户端-1", 1, 4);
            GC.KeepAlive(print);
            Assert.Contains(printed, line => line.StartsWith("DIH_SendKeyEvent 客户端-1 ") && line.EndsWith("|7"));
        }

        [Fact]
        public void PBConnectedCallsTheStatusCallbackAndIsConnectedFollows()
        {
            DIH_ConnectChangedCallback_Delegate status = (state, id, size, hObject) => statuses.Add(state + " " + id.Substring(0, size));
            DllHelper.PB_StatusChangedCallback(status, IntPtr.Zero);
            DllHelper.PB_Connected("device-9");
            Assert.True(DllHelper.PB_IsConnected("device-9"));
            DllHelper.PB_Disconnected("device-9");
            Assert.False(DllHelper.PB_IsConnected("device-9"));
            GC.KeepAlive(status);
            Assert.Equal(new[] { "1 device-9", "0 device-9" }, statuses);
        }
    }
}
