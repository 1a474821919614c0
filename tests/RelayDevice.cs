/*
 * Starts relay_device.py under python3 with the given arguments and collects everything it prints.
 * Lines from stdout and stderr are gathered on background threads into one locked list. Tests read
 * that list through Lines or wait for a line with WaitForLine. Dispose ends the process, first
 * politely and then by force.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace WinFormConfigSoft.Tests
{
    /// <summary>
    /// Runs the device stand-in (stubs/relay_device.py) and keeps the lines it prints.
    /// </summary>
    public sealed class RelayDevice : IDisposable
    {
        /// <summary>
        /// Resolved once per test run, by walking up from the test assembly's folder.
        /// </summary>
        public static readonly string StubsFolder = FindStubs();

        private readonly Process process;
        private readonly List<string> lines = new List<string>();

        public RelayDevice(params string[] args)
        {
            // -u turns off Python's output buffering, so lines arrive as soon as they are printed.
            // The arguments are joined with spaces, so any argument containing spaces must carry
            // its own quotes.
            var psi = new ProcessStartInfo("python3", "-u \"" + Path.Combine(StubsFolder, "relay_device.py") + "\" " + string.Join(" ", args));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            process = Process.Start(psi);
            // Both handlers run on reader threads, hence the lock; stderr lines get the "!! "
            // prefix so they can be told apart from normal output.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add("!! " + e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        public string[] Lines
        {
            // Returns a copy taken under the lock, so callers can iterate it while new lines keep
            // arriving.
            get { lock (lines) return lines.ToArray(); }
        }

        /// <summary>Waits until the stand-in has printed a line that holds the text.</summary>
        public bool WaitForLine(string text, int milliseconds = 10000)
        {
            // Checks every 50 ms until a line contains the text, or gives up after the timeout,
            // which is 10 seconds by default.
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                if (Lines.Any(l => l.Contains(text)))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        public void Dispose()
        {
            // SIGTERM first, so that the stand-in removes the serial port link it made.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            // If the process hasn't exited three seconds after SIGTERM, it is killed outright.
            if (!process.WaitForExit(3000))
                process.Kill();
            process.WaitForExit();
            process.Dispose();
        }

        private static string FindStubs()
        {
            string folder = Path.GetDirectoryName(new Uri(typeof(RelayDevice).Assembly.CodeBase).LocalPath);
            // Moves to the parent folder until one that contains "stubs" is found.
            while (!Directory.Exists(Path.Combine(folder, "stubs")))
                folder = Path.GetDirectoryName(folder);
            return Path.Combine(folder, "stubs");
        }
    }
}
