using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinFormConfigSoft.Tests
{
    /// <summary>
    /// One UI thread with a running message loop, as the program has: the forms are made and
    /// touched on it, and the program's Invoke calls from its worker threads land on it.
    /// </summary>
    public static class Ui
    {
        private static readonly object sync = new object();
        private static Form host;

        /// <summary>
        /// The UI thread is started here rather than in a static constructor: under Mono a thread
        /// started from a static constructor sometimes never runs.
        /// </summary>
        private static Form Host()
        {
            lock (sync)
            {
                if (host == null)
                {
                    var ready = new ManualResetEvent(false);
                    Form form = null;
                    Exception error = null;
                    var thread = new Thread(() =>
                    {
                        // The test host swallows an exception on another thread, so it is handed
                        // to the waiting test instead.
                        try
                        {
                            form = new Form();
                            var handle = form.Handle;
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                        }
                        ready.Set();
                        if (error == null)
                            Application.Run();
                    });
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                    if (!ready.WaitOne(60000))
                        throw new TimeoutException("the UI thread did not start");
                    if (error != null)
                        throw new InvalidOperationException("the UI thread could not make a window", error);
                    host = form;
                }
                return host;
            }
        }

        public static void Run(Action action)
        {
            Host().Invoke(action);
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)Host().Invoke(func);
        }

        /// <summary>Polls a condition on the UI thread until it holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                if (Run(condition))
                    return true;
                Thread.Sleep(50);
            }
            return Run(condition);
        }

        /// <summary>Raises CellClick on a row and then selects it, in the order Mono has them.</summary>
        public static void ClickRow(DataGridView grid, int row)
        {
            Run(() =>
            {
                typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, row) });
                grid.CurrentCell = grid.Rows[row].Cells[1];
            });
        }

        /// <summary>Clicks a picture or label: the program's handlers take MouseEventArgs from them.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        /// <summary>Runs an action that opens a modal window, and returns the window once it shows (the one titled so, when a title is given).</summary>
        public static T Modal<T>(Action open, string title = null) where T : Form
        {
            Run(() => { Host().BeginInvoke(open); });
            Assert.True(WaitFor(() => Application.OpenForms.OfType<T>().Any(f => f.Visible && (title == null || f.Text == title))), typeof(T).Name + " did not open");
            return Run(() => Application.OpenForms.OfType<T>().Last(f => f.Visible && (title == null || f.Text == title)));
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
