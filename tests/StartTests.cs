/*
 * Starts the built program twice in one fresh home folder and checks the rules file named through
 * NETSH_RULES. The first start must add exactly one entry for the program's own path, and the
 * second start must leave the file unchanged. Each start runs the program under mono with HOME and
 * the working folder set to that home. It then polls until an entry whose name begins with "C:"
 * appears there, and ends the process before the rules file is read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace WinFormConfigSoft.Tests
{
    public class StartTests
    {
        /// <summary>The built program itself, not the test runner's shadow copy of it.</summary>
        private static readonly string ProgramPath = new Uri(typeof(FrmMain).Assembly.CodeBase).LocalPath;

        /// <summary>
        /// Starts the built program the way a user does, with the netsh stand-in on PATH, and
        /// waits until its main window has loaded (FrmMain's Load makes its data folder).
        /// </summary>
        private static void StartAndWaitForMainWindow(string home, string rules)
        {
            string exe = ProgramPath;
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            psi.WorkingDirectory = home;
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables["NETSH_RULES"] = rules;
            using (Process program = Process.Start(psi))
            {
                try
                {
                    var watch = Stopwatch.StartNew();
                    while (!Directory.EnumerateFileSystemEntries(home, "C:*").Any() && watch.ElapsedMilliseconds < 60000)
                    {
                        // The message argument is built on every pass, so standard error is read
                        // only once the process has ended; ReadToEnd on a live process would block
                        // until its stream closes.
                        Assert.False(program.HasExited, "the program ended during its start: " + (program.HasExited ? program.StandardError.ReadToEnd() : ""));
                        Thread.Sleep(100);
                    }
                    Assert.True(Directory.EnumerateFileSystemEntries(home, "C:*").Any(), "the main window did not load");
                }
                finally
                {
                    if (!program.HasExited)
                        program.Kill();
                    // Waiting for the exit after the kill keeps the next start, or the read of the
                    // rules file, from overlapping with a program still running.
                    program.WaitForExit();
                }
            }
        }

        [Fact]
        public void StartAddsTheFirewallExceptionOnceAndNotAgain()
        {
            string home = Path.Combine(Path.GetTempPath(), "wfcs-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            string rules = Path.Combine(home, "rules");

            StartAndWaitForMainWindow(home, rules);
            string[] first = File.ReadAllLines(rules);
            Assert.Single(first);
            Assert.Contains("program=" + ProgramPath, first[0]);

            // Removes what the first start made, so the second wait is met only once the second
            // start has loaded its window again.
            foreach (string entry in Directory.EnumerateFileSystemEntries(home, "C:*"))
            {
                if (Directory.Exists(entry)) Directory.Delete(entry, true); else File.Delete(entry);
            }
            StartAndWaitForMainWindow(home, rules);
            Assert.Equal(first, File.ReadAllLines(rules));
        }
    }
}
