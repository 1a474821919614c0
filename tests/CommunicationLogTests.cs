/*
 * Checks the communication log window end to end. It starts the assistant's TCP server on
 * loopback, opens the log window, sends a command, and confirms that the command appears in the
 * window. It then confirms that clearing empties both the window and the shared FrmRealTime.Logs
 * string, and that after Stop nothing more is logged.
 */
using System.Windows.Forms;
using Xunit;

namespace WinFormConfigSoft.Tests
{
    public class CommunicationLogTests
    {
        [Fact]
        public void SentCommandsShowInTheLogWindowUntilClearedOrStopped()
        {
            FrmMain.assistant.Start("127.0.0.1", 0);
            var server = (TcpServer)FrmMain.assistant.TcpIp;
            FrmShowLogs logs = Ui.Run(() => { var f = new FrmShowLogs(); f.Show(); return f; });
            try
            {
                TextBox text = Ui.Find<TextBox>(logs, "txtShowLogs");

                server.sendData("127.0.0.1", 1, "AT+NAME=?\r\n");
                // Sent commands are logged with the prefix 网络发送指令： followed by the command text.
                Assert.True(Ui.WaitFor(() => text.Text.Contains("网络发送指令：AT+NAME=?")));

                // Clear must empty both the text box and the static log string, because the window
                // and the rest of the program share that string.
                Ui.Run(() => Ui.Find<Button>(logs, "btnClearLog").PerformClick());
                Assert.Equal("", Ui.Run(() => text.Text));
                Assert.Equal("", FrmRealTime.Logs);

                // After Stop, a second send must leave both the text box and the static log empty.
                Ui.Run(() => Ui.Find<Button>(logs, "btnLogStop").PerformClick());
                server.sendData("127.0.0.1", 1, "AT+DIP=?\r\n");
                Assert.Equal("", FrmRealTime.Logs);
                Assert.Equal("", Ui.Run(() => text.Text));
            }
            finally
            {
                Ui.Run(() => logs.Close());
                FrmMain.assistant.Stop();
                // Leaving LogStop true on exit means later tests start with logging off, even if
                // an assertion failed before the stop button was pressed.
                NetworkRelay.LogStop = true;
            }
        }
    }
}
