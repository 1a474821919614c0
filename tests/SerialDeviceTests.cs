/*
 * Tests the serial path. A relay_device.py process serves a pseudo-terminal at /dev/ttyUSB9, and
 * the program opens it from the port dialog reached through 设备管理. The helpers open the port, find
 * the device's row by name among rows with an empty MAC address, and open 任务管理 with the device
 * selected once its task "Bell" is listed. The tests cover polling and going offline, running a
 * task, and saving a new task.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WinFormConfigSoft.Tests
{
    /// <summary>
    /// Serial devices through the device stand-in's pseudo-terminal; the test run has
    /// stubs/libptymodem.so preloaded, as the README's command does.
    /// </summary>
    public class SerialDeviceTests
    {
        /// <summary>
        /// The device process is told to serve this path, and the dialog's combo box is set to the
        /// same text.
        /// </summary>
        private const string Port = "/dev/ttyUSB9";

        private static RelayDevice Device()
        {
            // The device reports two outputs, two inputs and one audio channel, 9600 baud 8-N-1,
            // one file and the task "Bell". The task argument carries its own quotes because
            // RelayDevice joins its arguments with spaces.
            return new RelayDevice("--serial", Port, "--name", "Annex", "--interface", "2,2,0,1,1", "--uart", "9600,8,1,N",
                "--file", "a.mp3", "--task", "\"Bell,[CYC:1],[T:3,1|2|3,08:00:00],[DO:0,1,3,5,0,1]\"");
        }

        /// <summary>Opens the port from 设备管理's settings dialog and returns the dialog, still open.</summary>
        private static FrmNetPortAndSerialPortConfig OpenPort(ProgramSession session, RelayDevice device)
        {
            // The device prints this line once the port exists, so the dialog is only opened after
            // the path is there to be chosen.
            Assert.True(device.WaitForLine("serial port " + Port));
            session.Menu("DeviceClick");
            FrmDeviceManagement page = session.Page<FrmDeviceManagement>();
            FrmNetPortAndSerialPortConfig dialog = Ui.Modal<FrmNetPortAndSerialPortConfig>(() => Ui.Find<Button>(page, "btnConfig").PerformClick());
            Ui.Run(() =>
            {
                Ui.Find<ComboBox>(dialog, "cbSerialPort").Text = Port;
                Ui.Find<Button>(dialog, "btnOpenSerialPort").PerformClick();
            });
            // Opening is checked straight after the click, with no waiting.
            Assert.True(FrmMain.spd.GetIsOpen());
            return dialog;
        }

        private static object SerialRow(Form page, string name)
        {
            // Serial devices have an empty MacAddress cell, so a row is picked out by that
            // together with its name.
            return Ui.Run(() => Ui.Find<DataGridView>(page, "dgvOnList").Rows.Cast<DataGridViewRow>()
                .FirstOrDefault(r => (string)r.Cells["MacAddress"].Value == "" && (string)r.Cells["cDeviceName"].Value == name));
        }

        /// <summary>Opens 任务管理 and clicks the serial device's row.</summary>
        private static FrmScheduledTask OpenTaskPage(ProgramSession session)
        {
            session.Menu("TimingClick");
            FrmScheduledTask page = session.Page<FrmScheduledTask>();
            // The row must be listed before it can be clicked, and the task grid must then show
            // "Bell" before the page is returned.
            Assert.True(Ui.WaitFor(() => SerialRow(page, "Annex") != null));
            Ui.ClickRow(Ui.Run(() => Ui.Find<DataGridView>(page, "dgvOnList")), ((DataGridViewRow)SerialRow(page, "Annex")).Index);
            Assert.True(Ui.WaitFor(() => Ui.Find<DataGridView>(page, "dgvDevice").Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["cTaskName"].Value == "Bell")));
            return page;
        }

        private static string Tips(Form page)
        {
            return Ui.Run(() => Ui.Find<Label>(page, "lblTips").Visible ? Ui.Find<Label>(page, "lblTips").Text : null);
        }

        [Fact]
        public void PollingListsTheSerialDeviceAndMarksItOfflineWhenThePortCloses()
        {
            using (var device = Device())
            using (var session = new ProgramSession(ProgramSession.FreePort()))
            {
                FrmNetPortAndSerialPortConfig dialog = OpenPort(session, device);
                Assert.True(Ui.WaitFor(() => FrmMain.LstSerialDviceInfo.Any(x => x.DeviceName == "Annex" && x.IsOnLine)));
                CDeviceInfo info = FrmMain.LstSerialDviceInfo.First(x => x.DeviceName == "Annex");
                // The interface and uart arguments map to these fields. StopBit and CheckBit are
                // compared as strings, and the other fields as numbers.
                Assert.Equal(new object[] { 2, 2, 1, 9600, 8, "1", "N" }, new object[] { info.OutputChNum, info.InputChNum, info.AudioChNum, info.BaudRate, info.DataBit, info.StopBit, info.CheckBit });
                // A received STACH0 query shows that the program is polling the device over the
                // port.
                Assert.True(device.WaitForLine("<- AT+STACH0=?"));
                FrmDeviceManagement page = session.Page<FrmDeviceManagement>();
                Assert.True(Ui.WaitFor(() => SerialRow(page, "Annex") != null));

                // Clicking the same button again closes the port, which must mark the device
                // offline right away and then remove its row.
                Ui.Run(() => Ui.Find<Button>(dialog, "btnOpenSerialPort").PerformClick());
                Assert.False(FrmMain.spd.GetIsOpen());
                Assert.False(info.IsOnLine);
                Assert.True(Ui.WaitFor(() => SerialRow(page, "Annex") == null));
                Ui.Run(() => dialog.Close());
            }
        }

        [Fact]
        public void TaskRunOverSerialShowsItsResult()
        {
            using (var device = Device())
            using (var session = new ProgramSession(ProgramSession.FreePort()))
            {
                FrmNetPortAndSerialPortConfig dialog = OpenPort(session, device);
                Ui.Run(() => dialog.Close());
                FrmScheduledTask page = OpenTaskPage(session);
                // btnImplement is a PictureBox, so it is clicked rather than given PerformClick.
                Ui.Run(() => Ui.Click(Ui.Find<PictureBox>(page, "btnImplement")));
                Assert.True(Ui.WaitFor(() => Tips(page) == "任务执行成功！"));
                // Running a task sends AUTOCONT with 3 followed by the task name.
                Assert.True(device.WaitForLine("== AUTOCONT=3,Bell"));
            }
        }

        [Fact]
        public void TaskSavedOverSerialIsSentInChunksAndEndsInSaved()
        {
            using (var device = Device())
            using (var session = new ProgramSession(ProgramSession.FreePort()))
            {
                FrmNetPortAndSerialPortConfig dialog = OpenPort(session, device);
                Ui.Run(() => dialog.Close());
                FrmScheduledTask page = OpenTaskPage(session);
                FrmTaskManagementDetails details = Ui.Modal<FrmTaskManagementDetails>(() => Ui.Click(Ui.Find<PictureBox>(page, "btnAddTasks")));
                FrmNodeSelection node = Ui.Modal<FrmNodeSelection>(() => Ui.Click(Ui.Find<PictureBox>(details, "btnAddAction")));
                Ui.Run(() =>
                {
                    // rbDY with a delay of 5 adds the [DY:0,5] action to the new task.
                    Ui.Find<RadioButton>(node, "rbDY").Checked = true;
                    Ui.Find<TextBox>(node, "txtDyDelay").Text = "5";
                    Ui.Find<Button>(node, "btnConfirm").PerformClick();
                });
                Ui.Run(() =>
                {
                    Ui.Find<TextBox>(details, "txtTaskName").Text = "Night";
                    // Clicking btnSearch on the details dialog is what saves the task here; the
                    // result is then shown on the task page.
                    Ui.Find<Button>(details, "btnSearch").PerformClick();
                });

                Assert.True(Ui.WaitFor(() => Tips(page) == "保存成功！"));
                // The device must report the task as it was built: the name, the default [CYC:1]
                // and the single action.
                Assert.True(device.WaitForLine("== TASK Night,[CYC:1],[DY:0,5]"));
                // The save goes out as AUTOCONT with 2 and carries an [N:1,0] segment after the
                // task's own fields.
                Assert.Contains("<- AT+AUTOCONT=2,Night,[CYC:1],[DY:0,5],[N:1,0]", device.Lines);
                Assert.True(Ui.WaitFor(() => Ui.Find<DataGridView>(page, "dgvDevice").Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["cTaskName"].Value == "Night")));
            }
        }
    }
}
