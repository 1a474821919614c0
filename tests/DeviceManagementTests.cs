/*
 * Drives the 设备管理 page against relay_device.py processes. SelectDevice opens the page and clicks a
 * device's row, and the small helpers read or fill the page's txt* boxes and read the lblTips
 * result. The tests cover renaming a device over TCP, finding one through UDP discovery, a
 * discovery scan that meets a card with no hardware address, and the order in which settings are
 * sent over UDP. Tests that use discovery point the broadcast address at loopback and put it back
 * afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WinFormConfigSoft.Tests
{
    public class DeviceManagementTests
    {
        /// <summary>
        /// This is the order the program is expected to send settings in, one AT command per key.
        /// Each key also names the page's text box, as "txt" + key.
        /// </summary>
        private static readonly string[] ChainKeys = { "OCMOD", "KPUPLOAD", "DHCP", "IP", "GATEWAY", "MASK", "MODEL", "HEART", "DYNPORT", "DIP", "DPORT", "NAME", "NTPEN" };

        /// <summary>Opens 设备管理 and clicks the device's row once it is listed.</summary>
        private static FrmDeviceManagement SelectDevice(ProgramSession session, string mac)
        {
            // The device must be listed in the grid before its row can be clicked, hence the wait
            // on FindRow.
            session.Menu("DeviceClick");
            FrmDeviceManagement page = session.Page<FrmDeviceManagement>();
            DeviceListGrid grid = Ui.Run(() => Ui.Find<DeviceListGrid>(page, "dgvOnList"));
            Assert.True(Ui.WaitFor(() => grid.FindRow(mac) != null));
            Ui.ClickRow(grid, Ui.Run(() => grid.FindRow(mac).Index));
            return page;
        }

        private static string Field(Form page, string key)
        {
            // Every setting box follows the naming pattern txt + key, for example txtNAME or
            // txtDIP.
            return Ui.Run(() => Ui.Find<TextBox>(page, "txt" + key).Text);
        }

        private static void Fill(Form page, string key, string value)
        {
            Ui.Run(() => Ui.Find<TextBox>(page, "txt" + key).Text = value);
        }

        private static string Tips(Form page)
        {
            // Returns null while the tips label is hidden, so a wait only succeeds once a result
            // is actually shown.
            return Ui.Run(() => Ui.Find<Label>(page, "lblTips").Visible ? Ui.Find<Label>(page, "lblTips").Text : null);
        }

        [Fact]
        public void RenameAndDestinationIpOverTcpUpdateTheDeviceItsRowAndTheFile()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var device = new RelayDevice("--server", "127.0.0.1:" + port, "--mac", "2C:AC:F7:9E:00:51", "--name", "Hall", "--dip", "127.0.0.1"))
            {
                // The device connects to the program's server, and the test waits until its entry
                // reaches linkStat "3" before opening the page.
                Assert.True(Ui.WaitFor(() => FrmMain.LstDviceInfo.Any(x => x.MAC == "2C:AC:F7:9E:00:51" && x.linkStat == "3")));
                FrmDeviceManagement page = SelectDevice(session, "2C:AC:F7:9E:00:51");
                Assert.Equal("Hall", Field(page, "NAME"));
                Assert.Equal("127.0.0.1", Field(page, "DIP"));

                Fill(page, "NAME", "Lobby");
                Fill(page, "DIP", "127.0.0.9");
                // A save has to change the device itself, the shared device list, the grid row and
                // the device file, and each is checked below.
                Ui.Run(() => Ui.Find<Button>(page, "btnSave").PerformClick());

                Assert.True(Ui.WaitFor(() => Tips(page) == "保存成功！"));
                Assert.True(device.WaitForLine("== DIP=127.0.0.9"));
                Assert.True(device.WaitForLine("== NAME=Lobby"));
                CDeviceInfo info = FrmMain.LstDviceInfo.First(x => x.MAC == "2C:AC:F7:9E:00:51");
                Assert.Equal("Lobby", info.DeviceName);
                Assert.Equal("127.0.0.9", info.DIP);
                DeviceListGrid grid = Ui.Run(() => Ui.Find<DeviceListGrid>(page, "dgvOnList"));
                Assert.Equal("Lobby", Ui.Run(() => grid.FindRow("2C:AC:F7:9E:00:51").Cells["cDeviceName"].Value));
                // The device file is written as comma-separated fields: name, 在线, address, and so
                // on. The new destination IP appears as a field of its own.
                Assert.Contains("Lobby,在线,127.0.0.1,", File.ReadAllText(session.DeviceFile));
                Assert.Contains(",127.0.0.9,", File.ReadAllText(session.DeviceFile));
            }
        }

        [Fact]
        public void DeviceFoundByDiscoveryIsListed()
        {
            // Sending the broadcast to loopback lets the UDP device on this host answer the
            // discovery scan.
            NetworkRelay._radioIP = "127.0.0.1";
            try
            {
                // The device starts before the session, so it is already listening when the
                // program's discovery runs.
                using (var device = new RelayDevice("--udp", "--mac", "2C:AC:F7:9E:00:61", "--name", "Yard", "--ip", "10.77.0.9"))
                using (var session = new ProgramSession(ProgramSession.FreePort()))
                {
                    FrmDeviceManagement page = SelectDevice(session, "2C:AC:F7:9E:00:61");
                    Assert.Equal("Yard", Field(page, "NAME"));
                    Assert.Equal("10.77.0.9", Field(page, "IP"));
                    Assert.Contains(FrmMain.LstDviceInfo, x => x.MAC == "2C:AC:F7:9E:00:61");
                }
            }
            finally
            {
                NetworkRelay._radioIP = "255.255.255.255";
            }
        }

        private static void Ip(string arguments)
        {
            // Runs the ip command with the given arguments and waits for it to finish; the exit
            // code is not checked.
            using (var ip = System.Diagnostics.Process.Start("ip", arguments))
                ip.WaitForExit();
        }

        [Fact]
        public void DiscoveryPassesOverACardWithoutHardwareAddress()
        {
            // A tunnel card, as a VPN makes, has an IPv4 address and no hardware address; no
            // device answers, so the scan at the start reaches it after the namespace's two cards.
            // The program runs on its own here, with a home of its own: the test host would
            // only report an exception left unhandled on the scan's thread, which ends the program.
            Ip("tuntap add dev tun9 mode tun");
            // The tun card gets an IPv4 address but no hardware address, which is the case the
            // scan has to pass over.
            Ip("addr add 10.78.0.1/24 dev tun9");
            string home = Path.Combine(Path.GetTempPath(), "wfcs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            // The program is started as its own mono process with HOME set to a fresh temporary
            // folder, so it does not share state with the test host.
            var start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + typeof(FrmMain).Assembly.Location + "\"") { UseShellExecute = false, WorkingDirectory = home };
            start.EnvironmentVariables["HOME"] = home;
            try
            {
                using (var program = System.Diagnostics.Process.Start(start))
                {
                    // Each card is given a second.
                    Assert.False(program.WaitForExit(6000));
                    program.Kill();
                }
            }
            finally
            {
                // The tun card is deleted in finally, so a failed run does not leave it behind.
                Ip("link del tun9");
            }
        }

        [Theory]
        [InlineData(null, "保存成功！")]
        [InlineData("NTPEN", "保存失败！")]
        public void SettingsOverUdpAreSentInTheDeviceOrderAndReported(string refused, string result)
        {
            NetworkRelay._radioIP = "127.0.0.1";
            try
            {
                string[] args = { "--udp", "--mac", "2C:AC:F7:9E:00:71", "--name", "Gate" };
                // With --refuse NTPEN the device rejects the last setting in the chain, and the
                // page must then report 保存失败！.
                if (refused != null)
                    args = args.Concat(new[] { "--refuse", refused }).ToArray();
                using (var device = new RelayDevice(args))
                using (var session = new ProgramSession(ProgramSession.FreePort()))
                {
                    FrmDeviceManagement page = SelectDevice(session, "2C:AC:F7:9E:00:71");
                    foreach (string key in ChainKeys)
                        Fill(page, key, key == "NAME" ? "Gate2" : key == "DPORT" ? "6002" : "1");
                    Ui.Run(() => Ui.Find<Button>(page, "btnSave").PerformClick());

                    Assert.True(Ui.WaitFor(() => Tips(page) == result));
                    // Keeps only the set commands the device received, dropping the =? queries,
                    // and takes the key between "AT+" and "=". For example, "<- AT+DHCP=1" has '='
                    // at index 10, so Substring(6, 4) gives "DHCP".
                    string[] sent = device.Lines.Where(l => l.StartsWith("<- AT+") && !l.EndsWith("=?")).Select(l => l.Substring(6, l.IndexOf('=') - 6)).ToArray();
                    // Even when NTPEN is refused, all thirteen keys must arrive in ChainKeys
                    // order, because NTPEN is last.
                    Assert.Equal(ChainKeys, sent);
                    // Only a fully accepted save is expected to update the name shown in the grid.
                    if (refused == null)
                        Assert.Equal("Gate2", Ui.Run(() => Ui.Find<DeviceListGrid>(page, "dgvOnList").FindRow("2C:AC:F7:9E:00:71").Cells["cDeviceName"].Value));
                }
            }
            finally
            {
                NetworkRelay._radioIP = "255.255.255.255";
            }
        }
    }
}
