using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace cytaNo.Tests
{
    /// <summary>
    /// SendData against the upload server stand-in on a free loopback port.
    /// </summary>
    public class SendDataTests : IDisposable
    {
        readonly string queue = ExeRunner.TempFolder();
        readonly string received = ExeRunner.TempFolder();
        readonly string url;
        readonly Process server;

        public SendDataTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            url = string.Format("http://127.0.0.1:{0}/", port);
            string script = Path.Combine(ExeRunner.ExeFolder, "upload_server.py");
            server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} \"{2}\"", script, port, received)) { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            server.Kill();
        }

        string[] Queued()
        {
            return Directory.GetFiles(queue, "*", SearchOption.AllDirectories);
        }

        [Fact]
        public void PostsEveryFileDeletesTheAcceptedAndEmptyOnesAndLeavesNoFlag()
        {
            Directory.CreateDirectory(Path.Combine(queue, "sub"));
            File.WriteAllText(Path.Combine(queue, "a.sd"), "first");
            File.WriteAllText(Path.Combine(queue, "sub", "b.sd"), "second");
            File.WriteAllText(Path.Combine(queue, "empty.sd"), string.Empty);

            ExeRunner.Run("SendData", url, queue);

            Assert.Empty(Queued());
            Assert.Equal(new[] { "first", "second" }, Directory.GetFiles(received).Select(File.ReadAllText).OrderBy(s => s));
        }

        [Fact]
        public void AFreshFlagOrAnEmptyUrlOrAMissingFolderPostsNothing()
        {
            File.WriteAllText(Path.Combine(queue, "a.sd"), "first");
            File.WriteAllText(Path.Combine(queue, "flag"), string.Empty);
            ExeRunner.Run("SendData", url, queue);
            Assert.True(File.Exists(Path.Combine(queue, "a.sd")));

            ExeRunner.Run("SendData", "", queue);
            Assert.True(File.Exists(Path.Combine(queue, "a.sd")));

            ExeRunner.Run("SendData", url, Path.Combine(queue, "missing"));
            Assert.Empty(Directory.GetFiles(received));
            Assert.Equal(string.Empty, ExeRunner.ReadLog("Error"));
        }
    }
}
