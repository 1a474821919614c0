/*
 * Checks how the program's TCP listener takes in devices. It lists them on the real-time and
 * device pages, writes them to a device file read on the next start, and marks silent ones
 * offline. It also moves to a port saved in the settings dialog, answers heartbeats, joins replies
 * split across reads and survives connections it cannot read. Most tests connect a RelayDevice,
 * while HandDevice plays the device side by hand, answering each query the program sends in turn.
 * Devices are looked up by MAC in the static FrmMain.LstDviceInfo list.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinFormConfigSoft.Tests
{
    public class TcpDeviceTests
    {
        private static CDeviceInfo Device(string mac)
        {
            // Returns null until the program has listed the MAC, which the waits below rely on.
            return FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC == mac);
        }

        /// <summary>The state a device list shows for a MAC: 3 online, 0 offline, null not listed.</summary>
        private static object ShownState(Form page, string mac)
        {
            return Ui.Run(() =>
            {
                DataGridViewRow row = Ui.Find<DeviceListGrid>(page, "dgvOnList").FindRow(mac);
                return row == null ? null : row.Cells["colIcon"].Tag;
            });
        }

        /// <summary>The program's listener accepts a connection on the port and asks for the MAC.</summary>
        private static void AssertListening(int port)
        {
            // The program speaks first: a new connection is asked for its MAC before anything else
            // is sent.
            using (var device = new HandDevice(port))
                Assert.Equal("AT+MAC=?\r\n", device.Read());
        }

        [Fact]
        public void ConnectedDeviceIsListedOnBothPagesAndWrittenForTheNextStart()
        {
            int port = ProgramSession.FreePort();
            string folder;
            using (var session = new ProgramSession(port))
            using (var device = new RelayDevice("--server", "127.0.0.1:" + port, "--mac", "2C:AC:F7:9E:00:11", "--name", "Hall", "--interface", "2,2,0,1,1", "--dip", "127.0.0.1", "--dport", port.ToString()))
            {
                // The folder is kept so the second session can start from the files the first one
                // wrote.
                folder = session.Folder;
                FrmRealTime realTime = session.Page<FrmRealTime>();
                Assert.True(Ui.WaitFor(() => Equals(ShownState(realTime, "2C:AC:F7:9E:00:11"), 3)));
                CDeviceInfo info = Device("2C:AC:F7:9E:00:11");
                Assert.Equal("Hall", info.DeviceName);
                Assert.Equal(2, info.OutputChNum);
                Assert.Equal(1, info.AudioChNum);
                Assert.Equal(port, info.DPort);

                session.Menu("DeviceClick");
                Assert.Equal(3, ShownState(session.Page<FrmDeviceManagement>(), "2C:AC:F7:9E:00:11"));

                // The device file holds a line starting with the name, the online state text and
                // the IP.
                Assert.Contains("Hall,在线,127.0.0.1,", File.ReadAllText(session.DeviceFile));
            }

            using (var session = new ProgramSession(ProgramSession.FreePort(), folder))
            {
                CDeviceInfo info = Device("2C:AC:F7:9E:00:11");
                Assert.Equal("Hall", info.DeviceName);
                // Read from the file with no device connected, the device is listed with linkStat
                // "0" and shown as 0.
                Assert.Equal("0", info.linkStat);
                Assert.Equal(0, ShownState(session.Page<FrmRealTime>(), "2C:AC:F7:9E:00:11"));
            }
        }

        [Fact]
        public void SilentDeviceGoesOfflineWhileTalkingDeviceStaysOnline()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var silent = new RelayDevice("--server", "127.0.0.1:" + port, "--mac", "2C:AC:F7:9E:00:21", "--heartbeat", "0"))
            using (var talking = new RelayDevice("--server", "127.0.0.1:" + port, "--mac", "2C:AC:F7:9E:00:22", "--heartbeat", "0.2"))
            {
                FrmRealTime realTime = session.Page<FrmRealTime>();
                Assert.True(Ui.WaitFor(() => Equals(ShownState(realTime, "2C:AC:F7:9E:00:21"), 3) && Equals(ShownState(realTime, "2C:AC:F7:9E:00:22"), 3)));

                // As if 29 of the 30 seconds had passed since each was last heard.
                Device("2C:AC:F7:9E:00:21").RecDt = DateTime.Now.AddSeconds(-29);
                Device("2C:AC:F7:9E:00:22").RecDt = DateTime.Now.AddSeconds(-29);

                // Only the silent device, which sends no heartbeat, is expected to pass the limit;
                // the talking one sends one every 0.2 s.
                Assert.True(Ui.WaitFor(() => Equals(ShownState(realTime, "2C:AC:F7:9E:00:21"), 0), 5000));
                Assert.True(silent.WaitForLine("disconnected"));
                // The pause gives the offline check time to run again over the talking device
                // before its state is read.
                System.Threading.Thread.Sleep(1500);
                Assert.Equal(3, ShownState(realTime, "2C:AC:F7:9E:00:22"));
                Assert.Equal("3", Device("2C:AC:F7:9E:00:22").linkStat);
            }
        }

        [Fact]
        public void SettingsDialogSaveStartsTheListenerOnItsPort()
        {
            int port = ProgramSession.FreePort();
            // With port 0, FrmMain.assistant.TcpIp is null until the dialog saves a port.
            using (var session = new ProgramSession(0))
            {
                Assert.Null(FrmMain.assistant.TcpIp);
                session.Menu("DeviceClick");
                FrmDeviceManagement page = session.Page<FrmDeviceManagement>();
                // The click is posted with BeginInvoke, so the call returns before the modal
                // dialog's loop starts; the dialog is then found among the open forms.
                Ui.Run(() => page.BeginInvoke((MethodInvoker)(() => Ui.Find<Button>(page, "btnConfig").PerformClick())));
                Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<FrmNetPortAndSerialPortConfig>().Any()));
                FrmNetPortAndSerialPortConfig dialog = Ui.Run(() => Application.OpenForms.OfType<FrmNetPortAndSerialPortConfig>().First());
                try
                {
                    Ui.Run(() =>
                    {
                        Ui.Find<TextBox>(dialog, "txtdPort").Text = port.ToString();
                        Ui.Find<Button>(dialog, "btnNetSave").PerformClick();
                    });
                    Assert.Equal("保存成功！", Ui.Run(() => Ui.Find<Label>(dialog, "lblTips").Text));
                    AssertListening(port);

                    // A port that is not a number is refused, and the listener keeps running.
                    Ui.Run(() => Ui.Find<TextBox>(dialog, "txtdPort").Text = "60o2");
                    // "60o2" holds a letter, so saving shows a message box found by its caption,
                    // and the listener on the saved port keeps accepting.
                    Form refusal = Ui.Modal<Form>(() => Ui.Find<Button>(dialog, "btnNetSave").PerformClick(), "语音播报");
                    Ui.Run(() => refusal.Close());
                    AssertListening(port);
                }
                finally
                {
                    Ui.Run(() => dialog.Close());
                }
            }
        }

        [Fact]
        public void HeartbeatIsAnsweredOnceTheTaskPageIsOpen()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var device = new RelayDevice("--server", "127.0.0.1:" + port, "--mac", "2C:AC:F7:9E:00:31", "--heartbeat", "0.5"))
            {
                // The device must be listed before the task page opens; the ACK is expected only
                // after that.
                Assert.True(Ui.WaitFor(() => Device("2C:AC:F7:9E:00:31") != null));
                session.Menu("TimingClick");
                Assert.True(device.WaitForLine("<- AT+ACK"));
            }
        }

        /// <summary>A device written out by hand: its replies are sent in the pieces given, each one on its own.</summary>
        private sealed class HandDevice : IDisposable
        {
            /// <summary>
            /// GB2312 is used both ways, so a Chinese name takes two bytes per character.
            /// </summary>
            private static readonly Encoding Text = Encoding.GetEncoding("GB2312");
            private readonly TcpClient client;

            public HandDevice(int port)
            {
                client = new TcpClient("127.0.0.1", port) { NoDelay = true };
            }

            /// <summary>What the program sends next; null when it sends nothing for 5 s.</summary>
            public string Read()
            {
                // Poll waits up to 5,000,000 microseconds, that is 5 s; it also returns true when
                // the program has closed the connection, and Read then returns 0 bytes, giving "".
                if (!client.Client.Poll(5000000, SelectMode.SelectRead))
                    return null;
                var buffer = new byte[256];
                int read = client.GetStream().Read(buffer, 0, buffer.Length);
                return Text.GetString(buffer, 0, read);
            }

            public void Send(string reply, params int[] cuts)
            {
                byte[] bytes = Text.GetBytes(reply + "\r\n");
                int from = 0;
                // The cuts are ascending byte offsets, with the full length added as the last: for
                // "+MAC:2C:AC:F7:9E:00:91" and cut 3, "+MA" is written first and the rest with its
                // line end second.
                foreach (int cut in cuts.Concat(new[] { bytes.Length }))
                {
                    client.GetStream().Write(bytes, from, cut - from);
                    from = cut;
                    // The 200 ms pause after each piece gives the program time to read it before
                    // the next one arrives.
                    Thread.Sleep(200);
                }
            }

            public void Dispose()
            {
                client.Close();
            }
        }

        [Fact]
        public void RepliesSplitAcrossReadsAreJoinedIntoLines()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var device = new HandDevice(port))
            {
                // The program asks for MAC, INTERFACE, NAME, DPORT and DIP in that order, each
                // only after the previous reply.
                Assert.Equal("AT+MAC=?\r\n", device.Read());
                // Cut at 3, the MAC reply arrives as "+MA" and then the rest, which must be joined
                // into one line.
                device.Send("+MAC:2C:AC:F7:9E:00:91", 3);
                Assert.Equal("AT+INTERFACE=?\r\n", device.Read());
                device.Send("+INTERFACE:2,2,0,1,1");
                Assert.Equal("AT+NAME=?\r\n", device.Read());
                // Cut inside the first character of the name, which takes two bytes.
                device.Send("+NAME:大厅", 7);
                Assert.Equal("AT+DPORT=?\r\n", device.Read());
                device.Send("+DPORT:6002");
                Assert.Equal("AT+DIP=?\r\n", device.Read());
                device.Send("+DIP:127.0.0.1");
                Assert.True(Ui.WaitFor(() => Device("2C:AC:F7:9E:00:91") != null));
                // "+NAME:" is six bytes, so byte 7 falls inside 大; the name must still decode
                // whole.
                Assert.Equal("大厅", Device("2C:AC:F7:9E:00:91").DeviceName);
            }
        }

        [Fact]
        public void ListenerDropsAConnectionItCannotReadAndKeepsAccepting()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            {
                // Clients that reset the connection as soon as it is made.
                for (int i = 0; i < 20; i++)
                    using (var client = new TcpClient { LingerState = new LingerOption(true, 0) })
                        client.Connect("127.0.0.1", port);

                // Linger on with a zero timeout makes each close reset the connection; after
                // twenty of these the listener must still accept and query this client.
                using (var device = new HandDevice(port))
                {
                    Assert.Equal("AT+MAC=?\r\n", device.Read());
                    // A MAC reply too short to read: the program closes the connection.
                    device.Send("+MAC:2C:AC");
                    // An empty string means the read returned 0 bytes because the program closed
                    // the connection.
                    Assert.Equal("", device.Read());
                }
            }
        }
    }
}
