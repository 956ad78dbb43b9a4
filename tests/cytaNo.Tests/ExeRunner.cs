using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using AirCmd;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace cytaNo.Tests
{
    /// <summary>
    /// Runs the exe as the README starts it, `mono cytaNo.exe <command> <args...>`, from the
    /// test output folder, which holds the exe with its native stand-ins, and reads its logs.
    /// </summary>
    public static class ExeRunner
    {
        public static readonly string ExeFolder = Path.GetDirectoryName(typeof(DllHelper).Assembly.Location);

        static string LogFolder
        {
            get { return Path.Combine(ExeFolder, "Log"); }
        }

        /// <summary>
        /// Clears the logs, runs the exe with the arguments and extra environment, and waits for it.
        /// </summary>
        public static void Run(IDictionary<string, string> env, params string[] args)
        {
            if (Directory.Exists(LogFolder)) Directory.Delete(LogFolder, true);
            ProcessStartInfo psi = new ProcessStartInfo("mono");
            psi.Arguments = "\"" + Path.Combine(ExeFolder, "cytaNo.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""));
            psi.UseShellExecute = false;
            if (env != null)
                foreach (KeyValuePair<string, string> pair in env) psi.EnvironmentVariables[pair.Key] = pair.Value;
            using (Process p = Process.Start(psi))
            {
                bool finished = p.WaitForExit(60000);
                if (!finished) p.Kill();
                Assert.True(finished, "cytaNo.exe did not finish");
                Assert.Equal(1, p.ExitCode);
            }
        }

        public static void Run(params string[] args)
        {
            Run(null, args);
        }

        /// <summary>
        /// The run log (prefix "Log") or error log (prefix "Error") written since the last Run.
        /// </summary>
        public static string ReadLog(string prefix)
        {
            string file = Path.Combine(LogFolder, string.Format("{0}{1:yyyyMMdd}.txt", prefix, DateTime.Now));
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cytaNoTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
