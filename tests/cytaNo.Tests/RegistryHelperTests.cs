using System;
using Microsoft.Win32;
using quameVik.CoreFoundation;
using Xunit;

namespace cytaNo.Tests
{
    /// <summary>
    /// RegistryHelper on Mono's registry, on keys each test makes and removes again.
    /// </summary>
    public class RegistryHelperTests : IDisposable
    {
        const string TestPath = @"SOFTWARE\cytanotests";

        public RegistryHelperTests()
        {
            Registry.LocalMachine.CreateSubKey(TestPath).Close();
            Registry.CurrentUser.CreateSubKey(TestPath).Close();
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(TestPath, false);
            Registry.CurrentUser.DeleteSubKeyTree(TestPath, false);
        }

        [Fact]
        public void SetGetAndDeleteAValue()
        {
            RegistryHelper.SetRegister(RegistryHive.LocalMachine, TestPath, "Name", "value");
            Assert.Equal("value", RegistryHelper.GetRegister(RegistryHive.LocalMachine, TestPath, "Name"));
            RegistryHelper.SetRegister(RegistryHive.CurrentUser, TestPath, "Name", "user value");
            Assert.Equal("user value", RegistryHelper.GetRegister(RegistryHive.CurrentUser, TestPath, "Name"));

            RegistryHelper.DeleteRegister(RegistryHive.LocalMachine, TestPath, "Name");
            Assert.Null(RegistryHelper.GetRegister(RegistryHive.LocalMachine, TestPath, "Name"));
            Assert.Null(RegistryHelper.GetRegister(RegistryHive.LocalMachine, TestPath + @"\Missing", "Name"));
        }

        [Fact]
        public void CreateAndDeleteASubKey()
        {
            RegistryHelper.CreateSubKey(RegistryHive.LocalMachine, TestPath, "child");
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(TestPath))
                Assert.Contains("child", key.GetSubKeyNames());
            Assert.NotNull(RegistryHelper.OpenKey(RegistryHive.LocalMachine, TestPath + @"\child"));

            RegistryHelper.DeleteSubKey(RegistryHive.LocalMachine, TestPath, "child");
            Assert.Null(RegistryHelper.OpenKey(RegistryHive.LocalMachine, TestPath + @"\child", true));
        }

        [Fact]
        public void GetFramworkVersionListsInstalledVersionsAndProfiles()
        {
            const string ndp = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
            bool made = Registry.LocalMachine.OpenSubKey(ndp) == null;
            try
            {
                using (RegistryKey v2 = Registry.LocalMachine.CreateSubKey(ndp + @"\v0.1.cytanotests"))
                {
                    v2.SetValue("Version", "2.0.50727.4927");
                    v2.SetValue("SP", 2);
                    v2.SetValue("Install", 1);
                }
                using (RegistryKey full = Registry.LocalMachine.CreateSubKey(ndp + @"\v0.cytanotests\full"))
                {
                    full.SetValue("Version", "4.8.09032");
                    full.SetValue("Install", 1);
                }
                using (RegistryKey client = Registry.LocalMachine.CreateSubKey(ndp + @"\v0.cytanotests\client"))
                    client.SetValue("Version", "4.8.09032");
                Registry.LocalMachine.CreateSubKey(ndp + @"\cytanotests").Close();

                var versions = RegistryHelper.GetFramworkVersion();
                Assert.Contains(versions, v => v.Name == "v0.1.cytanotests" && v.Version == "2.0.50727.4927" && v.ServicePack == "2");
                Assert.Contains(versions, v => v.Name == "v0.cytanotests full" && v.Version == "4.8.09032");
                Assert.DoesNotContain(versions, v => v.Name == "v0.cytanotests client" || v.Name == "cytanotests");
            }
            finally
            {
                foreach (string name in new[] { "v0.1.cytanotests", "v0.cytanotests", "cytanotests" })
                    Registry.LocalMachine.DeleteSubKeyTree(ndp + @"\" + name, false);
                if (made)
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\NET Framework Setup", false);
            }
        }
    }
}
