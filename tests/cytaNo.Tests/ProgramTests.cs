using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using quameVik.CoreFoundation;
using Xunit;

namespace cytaNo.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void NoArgumentsWithoutBLSupportOnlyLogsTheStartCommand()
        {
            File.Delete(Path.Combine(ExeRunner.ExeFolder, "BLSupport.txt"));
            ExeRunner.Run();
            Assert.Contains("StartAppleMobileDeviceProcess", ExeRunner.ReadLog("Log"));
            Assert.Equal(string.Empty, ExeRunner.ReadLog("Error"));
        }

        [Fact]
        public void NoArgumentsWithBLSupportRunsTheBluetoothCheckIntoIt()
        {
            string file = Path.Combine(ExeRunner.ExeFolder, "BLSupport.txt");
            File.WriteAllText(file, string.Empty);
            try
            {
                ExeRunner.Run(new Dictionary<string, string> { { "DIH_BLUETOOTH_ON", "1" } });
                Assert.Equal("False;True", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void BluetoothWritesPeripheralSupportAndBluetoothStateIntoANewFolder()
        {
            string file = Path.Combine(ExeRunner.TempFolder(), "sub", "bt.txt");
            ExeRunner.Run(new Dictionary<string, string> { { "DIH_PERIPHERAL_SUPPORTED", "1" }, { "DIH_BLUETOOTH_ON", "0" } }, "Bluetooth", file);
            Assert.Equal("True;False", File.ReadAllText(file));
        }

        [Fact]
        public void EnableConfigWritesOneForADeviceIdAndAnEmptyFileOnFailure()
        {
            string file = Path.Combine(ExeRunner.TempFolder(), "ec.txt");
            ExeRunner.Run("EnableConfig", "00008030-001A2B3C4D5E", file);
            Assert.Equal("1", File.ReadAllText(file));

            ExeRunner.Run("EnableConfig", "", file);
            Assert.Equal(string.Empty, File.ReadAllText(file));
        }

        [Fact]
        public void SilkToWavWritesAWaveFileOfTheInput()
        {
            string folder = ExeRunner.TempFolder();
            byte[] voice = { 1, 2, 3, 4, 5, 6 };
            File.WriteAllBytes(Path.Combine(folder, "v.silk"), voice);
            ExeRunner.Run("SilkToWav", Path.Combine(folder, "v.silk"), Path.Combine(folder, "v.wav"));
            byte[] wav = File.ReadAllBytes(Path.Combine(folder, "v.wav"));
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
            Assert.Equal(voice, wav.Skip(44));
            Assert.Equal(string.Empty, ExeRunner.ReadLog("Error"));
        }

        [Fact]
        public void Aud2WavMasksTheKeyAndLogsAnEmptyKeyAsAnError()
        {
            string folder = ExeRunner.TempFolder();
            File.WriteAllBytes(Path.Combine(folder, "v.aud"), new byte[] { 9, 8, 7, 6 });
            ExeRunner.Run("Aud2Wav", Path.Combine(folder, "v.aud"), Path.Combine(folder, "v.wav"), "secret-key");
            Assert.True(File.Exists(Path.Combine(folder, "v.wav")));
            string log = ExeRunner.ReadLog("Log");
            Assert.Contains("***", log);
            Assert.DoesNotContain("secret-key", log);

            ExeRunner.Run("Aud2Wav", Path.Combine(folder, "v.aud"), Path.Combine(folder, "empty.wav"), "");
            Assert.False(File.Exists(Path.Combine(folder, "empty.wav")));
            Assert.Contains("Aud2Wav", ExeRunner.ReadLog("Error"));
        }

        [Theory]
        [InlineData("Hash72")]
        [InlineData("HashAB")]
        public void HashWritesTheHashOfTheHexInput(string command)
        {
            string file = Path.Combine(ExeRunner.TempFolder(), "hash.bin");
            ExeRunner.Run(command, "4142ff", "attr", file);
            byte[] data = { 0x41, 0x42, 0xff };
            byte[] expected = command == "HashAB" ? HashAB.CalculateHash(data, "attr") : Hash72.CalculateHash(data, "attr");
            Assert.Equal(expected, File.ReadAllBytes(file));
        }

        [Fact]
        public void HashWithBadHexIsLoggedAsAnError()
        {
            string file = Path.Combine(ExeRunner.TempFolder(), "hash.bin");
            ExeRunner.Run("Hash72", "zz", "attr", file);
            Assert.False(File.Exists(file));
            Assert.Contains("FormatException", ExeRunner.ReadLog("Error"));
        }

        [Fact]
        public void MsiCommandIsSplitOnHash()
        {
            ExeRunner.Run("MsiInstall#first#second");
            Assert.Contains("MsiInstall\r\nfirst\r\nsecond", ExeRunner.ReadLog("Log"));
        }

        [Fact]
        public void IWechatAssistant40RunsTheAnalysisAndLogsANonIntegerAsAnError()
        {
            ExeRunner.Run("iWechatAssistant40", "a1", "a2", "a3", "a4", "a5", "a6", "a7", "40");
            Assert.Equal(string.Empty, ExeRunner.ReadLog("Error"));

            ExeRunner.Run("iWechatAssistant40", "a1", "a2", "a3", "a4", "a5", "a6", "a7", "forty");
            Assert.Contains("FormatException", ExeRunner.ReadLog("Error"));
        }

        [Fact]
        public void ReStartWxReplacesTheRunningWeChatFromTheSamePath()
        {
            string path = Path.Combine(ExeRunner.ExeFolder, "WeChat");
            Process first = Process.Start(path);
            Process second = null;
            try
            {
                ExeRunner.Run("ReStartWx");
                Assert.True(first.WaitForExit(10000));
                second = Process.GetProcessesByName("WeChat").Single(p => p.Id != first.Id);
                Assert.Equal(path, second.MainModule.FileName);
            }
            finally
            {
                if (!first.HasExited) first.Kill();
                if (second != null) second.Kill();
            }
        }
    }
}
