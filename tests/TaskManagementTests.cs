/*
 * Drives the program's task page against a RelayDevice that holds two tasks and two audio files.
 * The tests check what the page lists, which AUTOCONT codes its buttons send, and how tasks are
 * deleted, edited and saved. Each test takes a free port, opens a program session on it and
 * connects a device to it, then waits for the device to be online before opening the page through
 * the TimingClick menu. Private grid handlers of the forms are called by reflection with chosen
 * row and column arguments. Saved tasks are checked both by the device's reassembled TASK line and
 * by the chunk lines sent to it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WinFormConfigSoft.Tests
{
    public class TaskManagementTests
    {
        private const string Mac = "2C:AC:F7:9E:00:81";
        private const string Bell = "Bell,[CYC:1],[T:3,1|2|3,08:00:00],[DO:0,1,3,5,0,1]";
        private const string Alarm = "Alarm,[ST:3],[VO:0,1,2,5,1,0]";

        /// <summary>
        /// Bell is the first listed task and Alarm the second, and the files a.mp3 and b.mp3 are
        /// listed in that order as 1 and 2.
        /// </summary>
        private static RelayDevice Device(int port)
        {
            return new RelayDevice("--server", "127.0.0.1:" + port, "--mac", Mac, "--interface", "2,2,0,1,2",
                "--file", "a.mp3", "--file", "b.mp3", "--task", "\"" + Bell + "\"", "--task", "\"" + Alarm + "\"");
        }

        /// <summary>Opens 任务管理 once the device is online; the page reads the first device's files and tasks.</summary>
        private static FrmScheduledTask OpenTaskPage(ProgramSession session, int tasks = 2)
        {
            Assert.True(Ui.WaitFor(() => FrmMain.LstDviceInfo.Any(x => x.MAC == Mac && x.linkStat == "3")));
            session.Menu("TimingClick");
            FrmScheduledTask page = session.Page<FrmScheduledTask>();
            // The default of two rows matches the Bell and Alarm tasks of Device; tests whose
            // device holds a single task pass 1.
            Assert.True(Ui.WaitFor(() => TaskNames(page).Length == tasks));
            return page;
        }

        /// <summary>Opens the task editor on a listed task, as a double click on its row does.</summary>
        private static FrmTaskManagementDetails EditTask(FrmScheduledTask page, string name)
        {
            SelectTask(page, name);
            DataGridView tasks = Ui.Run(() => Ui.Find<DataGridView>(page, "dgvDevice"));
            // The event arguments always name column 1 of row 0; every caller edits Bell or a
            // device's only task, both of which sit in row 0, and SelectTask sets the current row
            // first.
            return Ui.Modal<FrmTaskManagementDetails>(() => typeof(FrmScheduledTask).GetMethod("dgvDevice_CellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(page, new object[] { tasks, new DataGridViewCellEventArgs(1, 0) }));
        }

        private static string[] TaskNames(FrmScheduledTask page)
        {
            return Ui.Run(() => Ui.Find<DataGridView>(page, "dgvDevice").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["cTaskName"].Value).ToArray());
        }

        private static string Tips(Form page)
        {
            // Returns null while the label is hidden, so a wait for a tip cannot be met by text
            // left in a hidden label.
            return Ui.Run(() => Ui.Find<Label>(page, "lblTips").Visible ? Ui.Find<Label>(page, "lblTips").Text : null);
        }

        private static void SelectTask(FrmScheduledTask page, string name)
        {
            Ui.Run(() =>
            {
                DataGridView tasks = Ui.Find<DataGridView>(page, "dgvDevice");
                // First throws when no row has the name, so a missing task fails the test here
                // rather than later.
                tasks.CurrentCell = tasks.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["cTaskName"].Value == name).Cells["cTaskName"];
            });
        }

        /// <summary>Adds a step through FrmNodeSelection, opened by one of the details' add buttons.</summary>
        private static void AddStep(FrmTaskManagementDetails details, string addButton, string kind, Action<FrmNodeSelection> fill)
        {
            // btnAddAction adds to the dgvExecOutPut grid and btnAddAction2 to dgvExecOutPut2, as
            // the RST step in the save test shows; kind is the name of the radio button for the
            // step type.
            FrmNodeSelection node = Ui.Modal<FrmNodeSelection>(() => Ui.Click(Ui.Find<PictureBox>(details, addButton)));
            Ui.Run(() =>
            {
                Ui.Find<RadioButton>(node, kind).Checked = true;
                fill(node);
                Ui.Find<Button>(node, "btnConfirm").PerformClick();
            });
        }

        private static string[] Cells(FrmTaskManagementDetails details, string grid, string column)
        {
            // Value.ToString means an empty cell in the column throws rather than yielding null.
            return Ui.Run(() => Ui.Find<DataGridView>(details, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray());
        }

        [Fact]
        public void SelectingTheDeviceListsItsFilesAndTasks()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var device = Device(port))
            {
                FrmScheduledTask page = OpenTaskPage(session);
                DataGridView devices = Ui.Run(() => Ui.Find<DataGridView>(page, "dgvOnList"));
                // Clicking the first device row is expected to read its tasks again into the same
                // two names, in the device's order.
                Ui.ClickRow(devices, 0);
                Assert.True(Ui.WaitFor(() => TaskNames(page).SequenceEqual(new[] { "Bell", "Alarm" })));
                // fileNameInfos is static, so it holds the files of the device last read; the
                // display names number the files from 1 in the order they were given.
                Assert.Equal(new[] { "1 a.mp3", "2 b.mp3" }, FrmScheduledTask.fileNameInfos.Select(f => f.DisFileName));
                DataGridViewRow bell = Ui.Run(() => Ui.Find<DataGridView>(page, "dgvDevice").Rows[0]);
                // Bell's condition [T:3,1|2|3,08:00:00] is shown as the days 1, 2 and 3 followed
                // by the time, and its [DO:0,1,...] step as channel DO1.
                Assert.Equal("每周一、二、三08:00:00启动任务；", Ui.Run(() => bell.Cells["cCondition"].Value));
                Assert.Equal("DO1", Ui.Run(() => bell.Cells["cChannel"].Value));
            }
        }

        [Fact]
        public void TaskButtonsSendTheirCodesAndShowTheResult()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var device = Device(port))
            {
                FrmScheduledTask page = OpenTaskPage(session);
                SelectTask(page, "Alarm");
                // Each tuple holds the button, the AUTOCONT code the device must receive with the
                // task name, and the tip the page must show once it replies; codes 3 to 7 run in
                // order.
                var buttons = new[] { Tuple.Create("btnImplement", "3", "任务执行成功！"), Tuple.Create("btnReboot", "4", "重新启动任务成功！"),
                    Tuple.Create("btnWaitStop", "5", "等待停止任务成功！"), Tuple.Create("btnStop", "6", "停止任务成功！"), Tuple.Create("btnExitTask", "7", "退出任务成功！") };
                foreach (var button in buttons)
                {
                    Ui.Run(() => Ui.Click(Ui.Find<PictureBox>(page, button.Item1)));
                    Assert.True(device.WaitForLine("== AUTOCONT=" + button.Item2 + ",Alarm"));
                    Assert.True(Ui.WaitFor(() => Tips(page) == button.Item3));
                    // TcpServer clears the pending command only after the tip shows; a click
                    // sooner than that would lose its reply.
                    Assert.True(Ui.WaitFor(() => TcpServer.cModel == ""));
                }

                // A task the device does not hold is refused.
                Ui.Run(() => Ui.Find<DataGridView>(page, "dgvDevice").CurrentRow.Cells["cTaskName"].Value = "Ghost");
                // Only the grid cell was renamed while the device still holds Alarm, so the
                // command names a task the device lacks and the failure tip is expected.
                Ui.Run(() => Ui.Click(Ui.Find<PictureBox>(page, "btnImplement")));
                Assert.True(Ui.WaitFor(() => Tips(page) == "任务执行失败！"));
            }
        }

        [Fact]
        public void DeleteRemovesTheTaskAndReadsTheListAgain()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var device = Device(port))
            {
                FrmScheduledTask page = OpenTaskPage(session);
                DataGridView tasks = Ui.Run(() => Ui.Find<DataGridView>(page, "dgvDevice"));
                // dgvDevice_CellClick is called with the cDelete column of row 0, which is Bell;
                // its confirmation opens as a modal form whose Yes button is pressed by its text.
                Form question = Ui.Modal<Form>(() => typeof(FrmScheduledTask).GetMethod("dgvDevice_CellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(page, new object[] { tasks, new DataGridViewCellEventArgs(tasks.Columns["cDelete"].Index, 0) }));
                Ui.Run(() => question.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick());

                // Deleting sends AUTOCONT code 1 with the task name, and the list is then read
                // again, leaving only Alarm.
                Assert.True(device.WaitForLine("== AUTOCONT=1,Bell"));
                Assert.True(Ui.WaitFor(() => Tips(page) == "删除成功！" && TaskNames(page).SequenceEqual(new[] { "Alarm" })));
            }
        }

        [Fact]
        public void NewTaskWithConditionAndEveryKindOfStepIsSavedInChunks()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var device = Device(port))
            {
                FrmScheduledTask page = OpenTaskPage(session);
                FrmTaskManagementDetails details = Ui.Modal<FrmTaskManagementDetails>(() => Ui.Click(Ui.Find<PictureBox>(page, "btnAddTasks")));
                Ui.Run(() => Ui.Find<TextBox>(details, "txtTaskName").Text = "Morning");

                FrmAddCondition condition = Ui.Modal<FrmAddCondition>(() => Ui.Click(Ui.Find<PictureBox>(details, "btnAddCondition")));
                Ui.Run(() =>
                {
                    Ui.Find<CheckBox>(condition, "ckTimingControl").Checked = true;
                    Ui.Find<RadioButton>(condition, "rbweekly").Checked = true;
                    Ui.Find<CheckBox>(condition, "ckWeek1").Checked = true;
                    Ui.Find<CheckBox>(condition, "ckWeek5").Checked = true;
                    // Weekly timing on boxes 1 and 5 at 07:30:00 becomes [T:3,1|5,07:30:00]; the
                    // date part of the picker's value does not appear in the condition.
                    Ui.Find<DateTimePicker>(condition, "dtselector").Value = new DateTime(2026, 12, 15, 7, 30, 0);
                    Ui.Find<Button>(condition, "btnConfirm").PerformClick();
                });

                AddStep(details, "btnAddAction", "rbDO", n =>
                {
                    // Index 1 of the channel list is DO2, and the infinite box writes 1000000 as
                    // the step's last field instead of a count, as the [DO:0,2,6,5,0,1000000]
                    // assertion shows.
                    Ui.Find<ComboBox>(n, "cbDoChannel").SelectedIndex = 1;
                    Ui.Find<ComboBox>(n, "cbDoAction").SelectedIndex = 6;
                    Ui.Find<TextBox>(n, "txtDoDelay").Text = "5";
                    Ui.Find<CheckBox>(n, "ckDoInfinite").Checked = true;
                });
                AddStep(details, "btnAddAction", "rbVO", n =>
                {
                    // File index 1 is b.mp3, the output shown for this step; volume 20, loop 2 and
                    // delay 3 appear in that order at the end of [VO:0,1,2,20,2,3].
                    Ui.Find<ComboBox>(n, "cbVoFile").SelectedIndex = 1;
                    Ui.Find<TextBox>(n, "txtVoVolume").Text = "20";
                    Ui.Find<TextBox>(n, "txtVoLoop").Text = "2";
                    Ui.Find<TextBox>(n, "txtVoDelay").Text = "3";
                });
                // Enough waits that the task needs more than one chunk of 400 bytes.
                for (int i = 1; i <= 36; i++)
                    AddStep(details, "btnAddAction", "rbDY", n => Ui.Find<TextBox>(n, "txtDyDelay").Text = (10 + i).ToString());
                // The reset step is added through the second add button and lands in
                // dgvExecOutPut2, and it is written after all steps of the first grid in the saved
                // task.
                AddStep(details, "btnAddAction2", "rbRST", n => Ui.Find<RadioButton>(n, "rbRstNetwork").Checked = true);

                Assert.Equal(new[] { "[T:3,1|5,07:30:00]" }, Cells(details, "dgvExecConditionsList", "aMsg"));
                Assert.Equal("每周一、五07:30:00", Cells(details, "dgvExecConditionsList", "aTriggerCondition")[0]);
                string[] run = Cells(details, "dgvExecOutPut", "cMsg");
                Assert.Equal("[DO:0,2,6,5,0,1000000]", run[0]);
                Assert.Equal("[VO:0,1,2,20,2,3]", run[1]);
                // The waits take delays 10 + i for i from 1 to 36, so they run from 11 to 46 and
                // the first is [DY:0,11].
                Assert.Equal("[DY:0,11]", run[2]);
                Assert.Equal(new[] { "DO2", "VO1", "DY" }, Cells(details, "dgvExecOutPut", "cChannel").Take(3));
                Assert.Equal(new[] { "循环", "b.mp3", "延时等待" }, Cells(details, "dgvExecOutPut", "cOutput").Take(3));
                Assert.Equal(new[] { "[RST:1,1]" }, Cells(details, "dgvExecOutPut2", "cMsg2"));

                // btnSearch is the button that saves the task.
                Ui.Run(() => Ui.Find<Button>(details, "btnSearch").PerformClick());

                Assert.True(Ui.WaitFor(() => Tips(page) == "保存成功！" && TaskNames(page).Contains("Morning")));
                // The device reassembles the chunks into one line: the name, [CYC:1] though no
                // loop count was entered, the condition, the first grid's steps in order and then
                // the second grid's.
                string expected = "Morning,[CYC:1],[T:3,1|5,07:30:00],[DO:0,2,6,5,0,1000000],[VO:0,1,2,20,2,3],"
                    + string.Join(",", Enumerable.Range(11, 36).Select(s => "[DY:0," + s + "]")) + ",[RST:1,1]";
                Assert.True(device.WaitForLine("== TASK " + expected));
                // Every chunk repeats the name after AUTOCONT=2 and ends with [N:count,index],
                // here [N:2,0] and then [N:2,1].
                string[] chunks = device.Lines.Where(l => l.StartsWith("<- AT+AUTOCONT=2,Morning,")).ToArray();
                Assert.Equal(2, chunks.Length);
                Assert.EndsWith(",[N:2,0]", chunks[0]);
                Assert.EndsWith(",[N:2,1]", chunks[1]);
            }
        }

        [Fact]
        public void EditingATaskDeletesItUnderItsOldNameBeforeSavingIt()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var device = Device(port))
            {
                FrmScheduledTask page = OpenTaskPage(session);
                FrmTaskManagementDetails details = EditTask(page, "Bell");
                // Bell's one step is read from the device into the first execution grid.
                Assert.Equal(new[] { "[DO:0,1,3,5,0,1]" }, Cells(details, "dgvExecOutPut", "cMsg"));

                // The step opens in FrmNodeSelection with its values; a changed delay replaces it.
                FrmNodeSelection node = Ui.Modal<FrmNodeSelection>(() => typeof(FrmTaskManagementDetails).GetMethod("dgvExecOutPut_CellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(details, new object[] { null, new DataGridViewCellEventArgs(0, 0) }));
                Ui.Run(() =>
                {
                    Assert.Equal("DO1", Ui.Find<ComboBox>(node, "cbDoChannel").Text);
                    Assert.Equal("点动开", Ui.Find<ComboBox>(node, "cbDoAction").Text);
                    // The delay is the fourth field, so 5 becomes 8 in [DO:0,1,3,8,0,1].
                    Ui.Find<TextBox>(node, "txtDoDelay").Text = "8";
                    Ui.Find<Button>(node, "btnConfirm").PerformClick();
                });
                Assert.Equal(new[] { "[DO:0,1,3,8,0,1]" }, Cells(details, "dgvExecOutPut", "cMsg"));

                Ui.Run(() =>
                {
                    Ui.Find<TextBox>(details, "txtTaskName").Text = "Bell2";
                    Ui.Find<Button>(details, "btnSearch").PerformClick();
                });

                Assert.True(Ui.WaitFor(() => Tips(page) == "保存成功！" && TaskNames(page).SequenceEqual(new[] { "Alarm", "Bell2" })));
                // Only delete (code 1) and save (code 2) lines are kept; the first must remove
                // Bell, and the second must carry Bell2 with the condition kept and a single chunk
                // marked [N:1,0].
                string[] sent = device.Lines.Where(l => l.StartsWith("<- AT+AUTOCONT=1,") || l.StartsWith("<- AT+AUTOCONT=2,")).ToArray();
                Assert.Equal("<- AT+AUTOCONT=1,Bell", sent[0]);
                Assert.Equal("<- AT+AUTOCONT=2,Bell2,[CYC:1],[T:3,1|2|3,08:00:00],[DO:0,1,3,8,0,1],[N:1,0]", sent[1]);
            }
        }

        [Fact]
        public void ConditionDialogKeepsAOneDayWeekAndATwoDigitInput()
        {
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var device = new RelayDevice("--server", "127.0.0.1:" + port, "--mac", Mac, "--interface", "2,12,0,1,2",
                "--task", "\"Weekly,[CYC:1],[T:3,2,08:00:00],[DY:0,5]\""))
            {
                // The device holds only the Weekly task, so the page waits for one row.
                FrmTaskManagementDetails details = EditTask(OpenTaskPage(session, 1), "Weekly");

                // A weekly condition on Tuesday alone opens as weekly, with its day and time.
                FrmAddCondition condition = Ui.Modal<FrmAddCondition>(() => typeof(FrmTaskManagementDetails).GetMethod("dgvExecConditionsList_CellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(details, new object[] { null, new DataGridViewCellEventArgs(0, 0) }));
                Ui.Run(() =>
                {
                    Assert.True(Ui.Find<RadioButton>(condition, "rbweekly").Checked);
                    Assert.True(Ui.Find<CheckBox>(condition, "ckWeek2").Checked);
                    Ui.Find<Button>(condition, "btnConfirm").PerformClick();
                });
                // Confirming without changes writes the single-day condition back as
                // [T:3,2,08:00:00].
                Assert.Equal(new[] { "[T:3,2,08:00:00]" }, Cells(details, "dgvExecConditionsList", "aMsg"));

                // The device has twelve inputs; DI12 is written as channel 12.
                condition = Ui.Modal<FrmAddCondition>(() => Ui.Click(Ui.Find<PictureBox>(details, "btnAddCondition")));
                Ui.Run(() =>
                {
                    Ui.Find<CheckBox>(condition, "ckSwitchingValue").Checked = true;
                    // Index 11 is the twelfth input; with ckYSignal checked the condition ends in
                    // 1, and it is appended after the weekly condition as row 1.
                    Ui.Find<ComboBox>(condition, "cbSwitching").SelectedIndex = 11;
                    Ui.Find<CheckBox>(condition, "ckYSignal").Checked = true;
                    Ui.Find<Button>(condition, "btnConfirm").PerformClick();
                });
                Assert.Equal("[DI:3,12,1]", Cells(details, "dgvExecConditionsList", "aMsg")[1]);
                // Closed as a user would: while it is open, the main window refuses to close.
                Ui.Run(() => details.Close());
            }
        }

        [Fact]
        public void SaveRefusesAnEmptyTaskAndAnnouncesTheChunksItSends()
        {
            // 806 bytes of items: the first chunk runs past 400 bytes and takes all but 391, so
            // two chunks are sent.
            string items = "[CYC:1]," + string.Join(",", Enumerable.Repeat("[DO:0,1,3,5,0,1]", 47));
            // The items come to 8 + 47 × 16 + 46 commas = 806 characters, all of one byte each.
            int port = ProgramSession.FreePort();
            using (var session = new ProgramSession(port))
            using (var device = new RelayDevice("--server", "127.0.0.1:" + port, "--mac", Mac, "--task", "\"Long," + items + "\""))
            {
                FrmScheduledTask page = OpenTaskPage(session, 1);

                FrmTaskManagementDetails details = Ui.Modal<FrmTaskManagementDetails>(() => Ui.Click(Ui.Find<PictureBox>(page, "btnAddTasks")));
                Ui.Run(() =>
                {
                    Ui.Find<TextBox>(details, "txtTaskName").Text = "Empty";
                    // With no condition or step and the loop count cleared, saving is refused with
                    // a message box found by its caption, and the editor stays open until it is
                    // closed here.
                    Ui.Find<TextBox>(details, "txtTaskLoopCount").Text = "";
                });
                Form refusal = Ui.Modal<Form>(() => Ui.Find<Button>(details, "btnSearch").PerformClick(), "语音播报");
                Ui.Run(() => refusal.Close());
                Ui.Run(() => details.Close());

                details = EditTask(page, "Long");
                // Saving the unchanged Long task sends it again; the device must reassemble the
                // same items from two chunks.
                Ui.Run(() => Ui.Find<Button>(details, "btnSearch").PerformClick());
                Assert.True(device.WaitForLine("== TASK Long," + items));
                string[] chunks = device.Lines.Where(l => l.StartsWith("<- AT+AUTOCONT=2,")).ToArray();
                Assert.Equal(2, chunks.Length);
                Assert.EndsWith(",[N:2,0]", chunks[0]);
                Assert.EndsWith(",[N:2,1]", chunks[1]);
            }
        }
    }
}
