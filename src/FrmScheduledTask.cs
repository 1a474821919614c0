using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace WinFormConfigSoft
{
    public partial class FrmScheduledTask : Form
    {
        
        /// <summary>
        /// Paint styles are set before InitializeComponent builds the controls; UserPaint,
        /// AllPaintingInWmPaint and DoubleBuffer together make the form paint off-screen to reduce
        /// flicker.
        /// </summary>
        public FrmScheduledTask()
        {
            this.SetStyle(ControlStyles.UserPaint, true);//通知框架，希望由控件自身进行绘制，而不是由操作系统来完成。
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);//通知框架，用户界面应接收双击事件
            this.SetStyle(ControlStyles.DoubleBuffer, true);//该控件在绘制之前通过使用双缓冲（在内存中进行绘制然后发送到屏幕）消除闪烁。
            InitializeComponent();
        }
        /// <summary>
        /// Target of the toolbar buttons, the delete link and the refresh after a result. It is
        /// replaced on each device-row click and by GetFirstDevInfo, and starts as an empty
        /// CDeviceInfo so it is not null before any selection.
        /// </summary>
        public CDeviceInfo devInfo = new CDeviceInfo();
        /// <summary>
        /// Wires this form into NetworkRelay's static delegates; until this runs the receive code
        /// has nothing here to call, and each assignment replaces whatever delegate was stored
        /// before.
        /// </summary>
        private void FrmScheduledTask_Load(object sender, EventArgs e)
        {
            // Resets the shared execution status and the MAC scratch list, so a newly loaded form
            // starts without leftovers.
            NetworkRelay.exeStatus = enExeStatus.NULL;
            macList.Clear();
            //将实时回复设备心跳的新函数传给通知事件
            NetworkRelay.ReplyDevACK = ReplyDevACK;
            //将显示设备方法载入委托显示
            NetworkRelay.FrmScheduledTaskShowAutoConnecDevInfo = ShowAutoConnectDev;
            // Serial devices get their own list callback; the next two entries feed timeout status
            // updates and "device just reported" updates into the same grid refresh.
            NetworkRelay.ShowAutoConnectSerialDev2 = ShowAutoConnectSerialDev2;
            NetworkRelay.FrmScheduledTaskDeviceShow = ShowTimeoutDevices;
            NetworkRelay.FrmScheduledRealResetDevStatus = FrmScheduledRealResetDevStatus;
            
            // Serial and network task-list replies both end in ShowTaskInfo; the two entry points
            // differ only in how they check the reply against the selected row.
            NetworkRelay.SerialPortShowDevTaskInfo = ScheduledTaskRead;
            NetworkRelay.NetWorkShowDevTaskInfo = NetWorkScheduledTaskRead;
            NetworkRelay.ShowResultMsg = ShowResultMsg;
            NetworkRelay.GetAudioNumber = GetAudioNumber;
            NetworkRelay.RefreshDevTasks = RefreshDevTasks;
            NetworkRelay.ShowIssuedMsg = ShowIssuedMsg;
            // Arms a one-time auto-selection: the next device-list update that finds row 0
            // selected and online loads that device's tasks and clears this flag.
            NetworkRelay.FrmScheduledTaskIsFirst = true;
        }

        /// <summary>
        /// Takes a network task-list reply and drops it unless its MAC matches the selected device
        /// row, so replies from other devices never mix into the task grid.
        /// </summary>
        private void NetWorkScheduledTaskRead(string msg, string mac)
        {
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
            {
                // With no device rows there is no selection to compare against, so the reply is
                // ignored.
                if (dgvOnList.Rows.Count == 0) return;
                if (dgvOnList.SelectedRows[0].Cells["MacAddress"].Value.ToString() != mac) return;
                ShowTaskInfo(msg);
            }));
        }

        /// <summary>
        /// Shows a status text from outside code in the bottom tip label, switching to the UI
        /// thread first.
        /// </summary>
        private void ShowIssuedMsg(string msg)
        {
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
            {
                lblTips.Text = msg;
                lblTips.Visible = true;
            }));
        }

        
        //更新自动连接串口的设备到列表
        private void ShowAutoConnectSerialDev2(List<CDeviceInfo> infos)
        {
            // Runs in two passes on the UI thread. The first pass removes the rows of devices
            // reported offline, and the second appends rows for online devices not yet listed.
            // Serial devices are matched by DeviceName, not MAC, because their rows carry an empty
            // MAC.
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b) {
                List<string> serialNameList = new List<string>();
                List<int> delIndex = new List<int>();
                // Set when an offline device is the currently selected row, so its task grid is
                // emptied together with the row.
                bool isNeedSelect = false;
                //去除串口已经断开的设备
                if (infos != null)
                {
                    for (int j = 0; j < infos.Count; j++)
                    {
                        // Offline entries only collect names here; rows are removed after the scan
                        // so row indices stay valid while looping.
                        if (!infos[j].IsOnLine)
                        {
                            //判断如果该设备是当前选中的表格中的设备，则清空相关表格信息
                            if (dgvOnList.Rows.Count > 0 && dgvOnList.SelectedRows.Count > 0)
                            {
                                if (infos[j].DeviceName.Equals(dgvOnList.SelectedRows[0].Cells["cDeviceName"].Value.ToString()))
                                {
                                    isNeedSelect = true;
                                }
                            }
                            serialNameList.Add(infos[j].DeviceName);
                        }
                    }
                    //将现有设备中与断开连接设备相匹配的索引插入待移除列表;
                    for (int k = 0; k < dgvOnList.Rows.Count; k++)
                    {
                        if (serialNameList.Contains(dgvOnList.Rows[k].Cells["cDeviceName"].Value))
                            delIndex.Add(k);
                    }
                    //将待移除索引列表数据从大到小排列
                    delIndex.Sort((x, y) => -x.CompareTo(y));
                    //移除已断开连接的设备列表信息
                    foreach (var item in delIndex)
                    {
                        dgvOnList.Rows.RemoveAt(item);
                        if (isNeedSelect) dgvDevice.Rows.Clear();
                    }
                }

                // A null or empty device list leaves the grid unchanged and skips the first-device
                // check.
                if (infos != null && infos.Count > 0)
                {
                    // serNameList is refilled from the current rows on each call and cleared
                    // afterwards, so it only serves as a set of names already shown.
                    for (int i = 0; i < dgvOnList.Rows.Count; i++)
                    {
                        if (!serNameList.Contains(dgvOnList.Rows[i].Cells["cDeviceName"].Value.ToString()))
                        {
                            serNameList.Add(dgvOnList.Rows[i].Cells["cDeviceName"].Value.ToString());
                        }
                    }

                    // Only online devices that are not yet listed are appended; rows that are
                    // already listed are not updated here.
                    for (int i = 0; i < infos.Count; i++)
                    {
                        if (!serNameList.Contains(infos[i].DeviceName))
                        {
                            //如果是在线设备，才更新列表
                            if (infos[i].IsOnLine)
                            {
                                var index = dgvOnList.Rows.Add();
                                // The shown number is the 1-based row index at the time the row is
                                // added.
                                dgvOnList.Rows[index].Cells["cSerialNumber"].Value = (index + 1);
                                dgvOnList.Rows[index].Cells["cDeviceName"].Value = infos[i].DeviceName;
                                dgvOnList.Rows[index].Cells["cIP"].Value = "";
                                dgvOnList.Rows[index].Cells["cDIP"].Value = "";
                                // The empty MAC is what later marks this row as a serial device in
                                // the click handler and in GetFirstDevInfo.
                                dgvOnList.Rows[index].Cells["MacAddress"].Value = "";
                                // Tag 3 is the online marker; the click handler and
                                // GetFirstDevInfo treat a Tag of 0 as offline.
                                dgvOnList.Rows[index].Cells["colIcon"].Tag = 3;
                                dgvOnList.Rows[index].Cells["colIcon"].Value = Properties.Resources.icon_SerialPort_OnLine;
                            }
                        }
                    }
                    serNameList.Clear();
                    //如果是第一次显示设备，设置默认选中第一个设备
                    if (NetworkRelay.FrmScheduledTaskIsFirst)
                    {
                        GetFirstDevInfo();
                    }
                }
            }));
        }

        //根据输入的设备，读取该设备的任务信息（修改任务后）
        private void RefreshDevTasks(CDeviceInfo info)
        {
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
            {
                if (info.IP.Equals("255.255.255.255")) {
                    ReadSerialTasks();
                }else{
                    ReadTasks(info);
                }
            }));
        }
        //显示操作结果
        private void ShowResultMsg(string msg,string type,CDeviceInfo info)
        {
            // Maps a reply and an operation type to a success or failure tip. The reply counts as
            // success when it contains "OK" anywhere. Only a delete reloads the task list, and it
            // does so in both branches, so the grid shows what the device now holds.
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
            {
                if (msg.Contains("OK"))
                {
                    switch (type)
                    {
                        case "DelTask":
                            lblTips.Text = "删除成功！";
                            lblTips.Visible = true;
                            //删除后重新获取任务列表
                            if (info.IP.Equals("255.255.255.255")){
                                ReadSerialTasks();
                            }
                            else
                            {
                                ReadTasks(info);
                            }
                            break;
                        case "ImplementTask":
                            lblTips.Text = "任务执行成功！";
                            lblTips.Visible = true;
                            break;
                        case "StopTask":
                            lblTips.Text = "停止任务成功！";
                            lblTips.Visible = true;
                            break;
                        case "Reboot":
                            lblTips.Text = "重新启动任务成功！";
                            lblTips.Visible = true;
                            break;
                        case "WaitStop":
                            lblTips.Text = "等待停止任务成功！";
                            lblTips.Visible = true;
                            break;
                        case "ExitTask":
                            lblTips.Text = "退出任务成功！";
                            lblTips.Visible = true;
                            break;
                        // An unknown type leaves the tip unchanged.
                        default:
                            break;
                    }
                }
                else
                {
                    switch (type)
                    {
                        case "DelTask":
                            lblTips.Text = "删除失败！";
                            lblTips.Visible = true;
                            //删除后重新获取任务列表
                            if (info.IP.Equals("255.255.255.255"))
                            {
                                ReadSerialTasks();
                            }
                            else
                            {
                                ReadTasks(info);
                            }
                            break;
                        case "ImplementTask":
                            lblTips.Text = "任务执行失败！";
                            lblTips.Visible = true;
                            break;
                        case "StopTask":
                            lblTips.Text = "停止任务失败！";
                            lblTips.Visible = true;
                            break;
                        case "Reboot":
                            lblTips.Text = "重新启动任务失败！";
                            lblTips.Visible = true;
                            break;
                        case "WaitStop":
                            lblTips.Text = "等待停止任务失败！";
                            lblTips.Visible = true;
                            break;
                        case "ExitTask":
                            lblTips.Text = "退出任务失败！";
                            lblTips.Visible = true;
                            break;
                        default:
                            break;
                    }
                }
            }));
        }
        //串口接收处理程序显示
        private void ScheduledTaskRead(string msg,string mac) {
            // Serial replies are passed with an empty MAC, so they are shown only while the
            // selected row is a serial device, whose MAC cell is empty.
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
            {
                //如果串口号和当前选中的不一样，则不显示数据
                if (dgvOnList.SelectedRows[0].Cells["MacAddress"].Value.ToString() != mac)
                { return; }
                ShowTaskInfo(msg);
            }));
        }

        /// <summary>
        /// Parses a task-list reply and merges it into dgvDevice. Each CRLF-separated line is one
        /// task segment: the task name, then bracketed fields split on ",[", each tagged V:, T:,
        /// DI:, DO:, VO:, ST:, RST:, DY: or CYC:. Lines that share a task name merge into one row
        /// by appending to its condition and raw-message cells. It must run on the UI thread, and
        /// both callers invoke it there.
        /// </summary>
        private void ShowTaskInfo(string msg) 
        {           
            if (!string.IsNullOrEmpty(msg))
            {
                // A reply that holds only the prefix carries no task and is ignored.
                if (msg.Equals("+AUTOCONT:\r\n")) return;
                string[] str = msg.Split(new string[] { "\r\n" }, StringSplitOptions.None);                
                foreach (var item in str)
                {
                    if (string.IsNullOrEmpty(item))
                    {
                        continue;
                    }
                    ScheduledTasksClass st = new ScheduledTasksClass();

                    // Example: "+AUTOCONT:Task1,[T:1,1|2,08:00],[DO:1,1]" splits into "Task1",
                    // "T:1,1|2,08:00]" and "DO:1,1]". Element 0 is the task name, and the tag loop
                    // below scans it as well.
                    string[] strArry = item.Replace("+AUTOCONT:", "").Trim().Split(new string[] { ",[" }, StringSplitOptions.None);
                    st.TaskName = strArry[0];
                    // recMsg rebuilds each recognised field as "[field," so the cRecMsg cell holds
                    // the raw task text that the edit dialog receives.
                    string recMsg = "" ;//接收信息  
                                        //V:任务有效期 T:限时任务 DI:DI触发 DO:DO 指令  VO:音频指令 ST:开机触发

                    for (int i = 0; i < strArry.Length; i++)
                    {                      
                        // V: holds a start and an end date separated by a comma, and both are
                        // reformatted as yyyy/MM/dd. Convert.ToDateTime throws on text it cannot
                        // parse.
                        if (strArry[i].Contains("V:"))
                        {
                            var tmp1 = strArry[i].Replace("V:", "").Replace("]", "").Split(new char[] { ',' });
                            var startTime = Convert.ToDateTime(tmp1[0]).ToString("yyyy/MM/dd");
                            var endTime = Convert.ToDateTime(tmp1[1]).ToString("yyyy/MM/dd");
                            st.Validity = startTime + "-" + endTime;
                            //接收内容
                            recMsg += "[" + strArry[i] + ",";
                        }
                        else if (strArry[i].Contains("T:") && !strArry[i].Contains("ST:"))
                        {                            
                                // The ST: exclusion above keeps power-on fields out of this
                                // branch, since "ST:" also contains "T:". The fields are the mode,
                                // a weekday list joined by '|', and a time. A list starting with
                                // "7" adds no day text, a list with seven entries reads as every
                                // day, and otherwise NetworkRelay.GetWeek names the days.
                                var tmp1 = strArry[i].Replace("T:", "").Replace("]","").Split(new char[] { ',' });
                                var wk = tmp1[1].Split(new char[] { '|' });
                                if (!wk[0].Equals("7")) {
                                    if (wk.Length == 7)
                                    {
                                        st.Condition += "每天";
                                    }
                                    else
                                    {
                                        st.Condition += NetworkRelay.GetWeek(wk);
                                    }
                                }                                
                                // Example: "1,1|2,08:00" appends GetWeek(["1","2"]), then "08:00",
                                // then the working-mode text for "1" and a full-width semicolon.
                                st.Condition += tmp1[2];
                                st.Condition += NetworkRelay.GetWorkingMode(tmp1[0]) + "；";
                                //接收内容
                                recMsg += "[" + strArry[i] + ",";
                        }
                        else if (strArry[i].Contains("DI:"))
                        {
                            // DI fields are mode, input number and level. A level of "0" reads as
                            // no signal and anything else as signal present, so "1,3,1" gives DI3
                            // with signal, followed by the mode text for "1".
                            var tmp1 = strArry[i].Replace("DI:", "").Replace("]", "").Split(new char[] { ',' });
                            st.Condition += "DI" + tmp1[1];
                            st.Condition += (tmp1[2] == "0" ? "无信号" : "有信号");
                            st.Condition += NetworkRelay.GetWorkingMode(tmp1[0]) + "；";
                            //接收内容
                            recMsg += "[" + strArry[i] + ",";
                        }
                        else if (strArry[i].Contains("DO:"))
                        {
                            var tmp1 = strArry[i].Replace("DO:", "").Replace("]", "").Split(new char[] { ',' });
                            // Output channels collect into one list separated by "、" and skip a
                            // channel already named; the trailing separator is cut off when the
                            // row is built.
                            if (string.IsNullOrEmpty(st.Channel))
                            {
                                st.Channel += "DO" + tmp1[1] + "、";
                            }
                            else
                            {
                                if (!st.Channel.Contains("DO" + tmp1[1]))
                                    st.Channel += "DO" + tmp1[1] + "、";
                            }
                            //接收内容
                            recMsg += "[" + strArry[i] + ",";
                        }
                        else if (strArry[i].Contains("VO:"))
                        {
                            // Same as the DO branch, for VO channels, which share the same channel
                            // list.
                            var tmp1 = strArry[i].Replace("VO:", "").Replace("]", "").Split(new char[] { ',' });
                            if (string.IsNullOrEmpty(st.Channel))
                            {
                                st.Channel += "VO" + tmp1[1] + "、";
                            }
                            else
                            {
                                if (!st.Channel.Contains("VO" + tmp1[1]))
                                    st.Channel += "VO" + tmp1[1] + "、";
                            }
                            //接收内容
                            recMsg += "[" + strArry[i] + ",";
                        }
                        else if (strArry[i].Contains("ST:") && !strArry[i].Contains("RST:"))
                        {
                            // Power-on trigger: only the mode field is used. RST: fields are
                            // excluded above because they also contain "ST:".
                            var tmp1 = strArry[i].Replace("ST:", "").Replace("]", "").Split(new char[] { ',' });
                            st.Condition += "设备上电或重启后";
                            st.Condition += NetworkRelay.GetWorkingMode(tmp1[0]) + "；";
                            //接收内容
                            recMsg += "[" + strArry[i] + ",";
                        }else if (strArry[i].Contains("RST:"))
                        {                      
                            //接收内容
                            recMsg += "[" + strArry[i] + ",";
                        }
                        else if (strArry[i].Contains("DY:"))
                        {
                            //接收内容
                            recMsg += "[" + strArry[i] + ",";
                        }else if (strArry[i].Contains("CYC:"))
                        {
                            //接收内容
                            recMsg += "[" + strArry[i] + ",";
                        }
                    }
                    //如果不为空，则显示到列表
                    if (st != null)
                    {
                        // The set of names already in the grid is rebuilt for every parsed line,
                        // so earlier lines of the same reply count as present.
                        taskNameList.Clear();
                        for (int j = 0; j < dgvDevice.Rows.Count; j++)
                        {
                            var tt = dgvDevice.Rows[j].Cells["cTaskName"].Value.ToString();
                            if (!taskNameList.Contains(tt))
                            {
                                taskNameList.Add(tt);
                            }
                        }
                        if (!taskNameList.Contains(st.TaskName)){
                                // A new task name gets a new row. The channel list drops its
                                // trailing "、", a null channel shows as empty, and a missing
                                // validity shows as 永久.
                                int index = dgvDevice.Rows.Add();
                                dgvDevice.Rows[index].Cells["cNumber"].Value = (index + 1);
                                dgvDevice.Rows[index].Cells["cTaskName"].Value = st.TaskName;
                                dgvDevice.Rows[index].Cells["cChannel"].Value = st.Channel == null ? "" : st.Channel.Substring(0, st.Channel.Length - 1);
                                dgvDevice.Rows[index].Cells["cCondition"].Value = st.Condition;
                                dgvDevice.Rows[index].Cells["cValidity"].Value = st.Validity == null ? "永久" : st.Validity;
                                // cRecMsg stores the name plus the raw fields, so later lines of
                                // the same task can append to it.
                                dgvDevice.Rows[index].Cells["cRecMsg"].Value = st.TaskName + "," + recMsg;
                            
                        }
                        else
                        {
                            // A repeated name appends this line's conditions and raw fields to the
                            // first row with that name; channel and validity keep the values from
                            // the first line.
                            for (int j = 0; j < dgvDevice.Rows.Count; j++)
                            {
                                if (dgvDevice.Rows[j].Cells["cTaskName"].Value.ToString().Equals(st.TaskName))
                                {
                                    dgvDevice.Rows[j].Cells["cCondition"].Value = dgvDevice.Rows[j].Cells["cCondition"].Value?.ToString() + (st.Condition == null ? "" : st.Condition);
                                    dgvDevice.Rows[j].Cells["cRecMsg"].Value = dgvDevice.Rows[j].Cells["cRecMsg"].Value?.ToString() + recMsg;
                                    break;
                                }
                            }
                                
                            
                        }
                        
                    }
                }
            }

            
        }

        //重新在窗体显示设备信息
        private void FrmScheduledRealResetDevStatus(String mac)
        {
            // Marks the device with this MAC as just heard from: it stamps RecDt, forces linkStat
            // to "3" on the shared entry in FrmMain.LstDviceInfo, and pushes only that device
            // through the grid update. onlineDevice is cleared first, so it holds at most this one
            // device, and an unknown MAC leaves it empty, in which case the update does nothing.
            onlineDevice.Clear();
            //通过输入的mac地址去全局设备列表获取设备信息
            var info = FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC == mac);
            
            if (info != null)
            {
                info.RecDt = DateTime.Now;
                if (info.linkStat.Equals("3"))
                {
                    if (!onlineDevice.Contains(info))
                    {
                        onlineDevice.Add(info);
                    }
                }else
                {
                    info.linkStat = "3";
                    if (!onlineDevice.Contains(info))
                    {
                        onlineDevice.Add(info);
                    }
                }
            }
            // Only the grid update is marshalled; the status fields above are written on the
            // calling thread.
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
            {
                UpdateFrmScheduledTaskDeviceShow(onlineDevice);
            }));
                
        }

        //超时检测线程刷新超时设备的状态；界面已关闭时Invoke抛出的异常只记录
        private void ShowTimeoutDevices(List<CDeviceInfo> infos)
        {
            // Control.Invoke rethrows exceptions raised inside the update as well, so those are
            // also only printed to the debug output.
            try
            {
                this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
                {
                    UpdateFrmScheduledTaskDeviceShow(infos);
                }));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print("异常位置：FrmScheduledTask ---->> ShowTimeoutDevices，异常信息：{0}", ex.Message);
            }
        }

        //用于将传进来的设备信息list在表格中定时更新其状态
        private void UpdateFrmScheduledTaskDeviceShow(List<CDeviceInfo> infos)
        {
            // This touches the grid with no Invoke, so callers must already be on the UI thread,
            // as FrmScheduledRealResetDevStatus and ShowTimeoutDevices arrange.
            if (infos.Count > 0)
            {
                // Rows are matched to devices by MAC. A row changes only when its Tag text differs
                // from linkStat, and then Tag becomes 3 for "3" and 0 otherwise. Example: Tag 3
                // with linkStat "0" becomes Tag 0 with the offline network icon.
                for (int i = 0; i < dgvOnList.Rows.Count; i++)
                {
                    string mac = dgvOnList.Rows[i].Cells["MacAddress"].Value.ToString();
                    var devInfo = infos.FirstOrDefault(x => x.MAC == mac);
                    if (devInfo != null)
                    {
                        if (dgvOnList.Rows[i].Cells["colIcon"].Tag.ToString() != devInfo.linkStat)
                        {
                            dgvOnList.Rows[i].Cells["colIcon"].Tag = devInfo.linkStat == "3"? 3 : 0;
                            //更新设备状态
                            dgvOnList.Rows[i].Cells["colIcon"].Value = (devInfo.linkStat == "3" ? Properties.Resources.icon_NetWork_OnLine : Properties.Resources.icon_NetWork);

                        }
                    }

                }
                //如果是第一次显示设备，设置默认选中第一个设备
                if (NetworkRelay.FrmScheduledTaskIsFirst)
                {
                    GetFirstDevInfo();
                }
            }
        }
        /// <summary>
        /// Heartbeat handler: a message that trims to "AT" is answered with "AT+ACK" at the
        /// sender's address. Host and port come from the remote endpoint text split on ':'; for
        /// example, "A:5000" gives host A and port 5000.
        /// </summary>
        private void ReplyDevACK(Socket client, string mac, string msg)
        {
            string[] tmp = client.RemoteEndPoint.ToString().Split(new char[] { ':' });
            //如果为心跳包，实时回复心跳包
            if (msg.Trim().Equals("AT"))
            {
                string ss = "AT+ACK\r\n";
                ((TcpServer)FrmMain.assistant.TcpIp).sendData(tmp[0], Convert.ToInt32(tmp[1]), ss);
            }
        }
        //更新自动连接设备列表
        private void ShowAutoConnectDev(List<CDeviceInfo> infos)
        {
            // Appends network devices whose MAC is not already shown; existing rows are left as
            // they are. macList is refilled from the rows first and cleared at the end, so it
            // lives only for this call.
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
            {
                if (infos != null && infos.Count > 0)
                {
                    for (int i = 0; i < dgvOnList.Rows.Count; i++)
                    {
                        if (!macList.Contains(dgvOnList.Rows[i].Cells["MacAddress"].Value.ToString()))
                        {
                            macList.Add(dgvOnList.Rows[i].Cells["MacAddress"].Value.ToString());
                        }
                    }

                    if (infos != null && infos.Count > 0)
                    {
                        for (int i = 0; i < infos.Count; i++)
                        {
                            if (!macList.Contains(infos[i].MAC))
                            {
                                var index = dgvOnList.Rows.Add();
                                dgvOnList.Rows[index].Cells["cSerialNumber"].Value = (index + 1);
                                dgvOnList.Rows[index].Cells["cDeviceName"].Value = infos[i].DeviceName;
                                dgvOnList.Rows[index].Cells["cIP"].Value = infos[i].IP;
                                dgvOnList.Rows[index].Cells["cDIP"].Value = infos[i].DIP;
                                dgvOnList.Rows[index].Cells["MacAddress"].Value = infos[i].MAC;
                                // linkStat "3" gives Tag 3 and the online icon; any other value
                                // gives Tag 0 and the offline icon, and the click handler then
                                // refuses to load that device.
                                dgvOnList.Rows[index].Cells["colIcon"].Tag = (infos[i].linkStat == "3" ? 3 : 0);
                                dgvOnList.Rows[index].Cells["colIcon"].Value =  (infos[i].linkStat == "3" ? Properties.Resources.icon_NetWork_OnLine : Properties.Resources.icon_NetWork);
                            }
                        }
                    }


                    macList.Clear();
                    //如果是第一次显示设备，设置默认选中第一个设备
                    if (NetworkRelay.FrmScheduledTaskIsFirst)
                    {
                        GetFirstDevInfo();

                    }

                }
            }));
        }      

        //选择查看设备的任务详细.
        private void dgvOnList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //获取当前行数
            var row = e.RowIndex;
            // Header clicks arrive with RowIndex -1 and are ignored. InitControl then clears the
            // file list, the task grid and the tip before a new device is loaded.
            if (row > 99999 || row < 0) return;
            InitControl();
            //如果为下线设备，则清空改任务信息
            if (dgvOnList.Rows[row].Cells["colIcon"].Tag.ToString() == "0")
            {
                // Rows tagged 0 are offline: the user is told, and the task grid stays empty.
                MessageBox.Show("该设备已断开连接！");
                dgvDevice.Rows.Clear();
            }else
            {
                //先获取当前选中设备的mac地址
                var mac = dgvOnList.Rows[row].Cells["MacAddress"].Value.ToString();
                //如果为空，则是串口设备，获取设备信息直接用第一个
                if (string.IsNullOrEmpty(mac) && FrmMain.LstSerialDviceInfo.Count > 0)
                {
                    // A serial row uses the first serial device entry. Its reads run on a new
                    // thread because ManualSend returns the reply directly and the pause would
                    // otherwise hold the UI; the results reach the grid through delegates that
                    // Invoke back.
                    devInfo = FrmMain.LstSerialDviceInfo[0];
                    new Thread(() =>
                    {
                        ReadSerialAudioNumber();
                    }).Start();
                }
                else
                {
                    //反之，从缓存中找到当前mac地址的设备并进行操作
                    devInfo = FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC.Equals(mac));
                    if (devInfo != null)
                    {
                        // Network reads only send requests; the file-list and task replies arrive
                        // later through the registered delegates.
                        ReadAudioNumber(devInfo);
                        ReadTasks(devInfo);
                    }
                }
            }            
        }
        //读取该设备的列表数
        private void ReadAudioNumber(CDeviceInfo cDevInfo)
        {            
            // Only sends the file-list query; nothing here waits for the reply.
            var str = "AT+FILEINFO0=?\r\n";
            ((TcpServer)FrmMain.assistant.TcpIp).sendData(cDevInfo.IP, cDevInfo.Port, str);

        }
        //读取串口设备的文件数据
        private void ReadSerialAudioNumber()
        {
            // Runs the file-list query, a 200 ms pause and then the task-list query, in sequence
            // on the caller's thread, and passes each reply straight to the same delegates the
            // network path uses. The empty MAC argument matches serial rows in ScheduledTaskRead.
            var str = "AT+FILEINFO0=?\r\n";
            // Serial commands are sent as GB2312 bytes, so Chinese task names are encoded that
            // way.
            var buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str);
            string msg = FrmMain.spd.ManualSend(buffer);
            NetworkRelay.GetAudioNumber?.Invoke(msg);
            System.Threading.Thread.Sleep(200);
            var str2 = "AT+AUTOCONT=0\r\n";
            var buffer2 = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str2);
            var msg2 = FrmMain.spd.ManualSend(buffer2);
            NetworkRelay.SerialPortShowDevTaskInfo?.Invoke(msg2,"");
        }
        //解析音频数据列表
        private void GetAudioNumber(string str)
        {            
            // Parses +FILEINFO lines into fileNameInfos. Each line splits on ':'; the digits
            // before it give the file number, and the second comma field after it gives the name.
            // Example: "+FILEINFO3:x,song" gives number 3, name "song" and display text "3 song".
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
            {
                if (str.Contains("+FILEINFO"))
                {
                    var strArry = str.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    foreach (var item in strArry)
                    {
                        if (item.Contains("+FILEINFO"))
                        {
                            if (!string.IsNullOrEmpty(item.Split(':')[1]))
                            {
                                var tmp1 = item.Split(':');
                                // A payload shorter than 3 characters ends parsing of the whole
                                // reply, not just of this line.
                                if (tmp1[1].Length < 3) return;
                                string tmpString = System.Text.RegularExpressions.Regex.Replace(tmp1[0], "[^0-9]+", "");
                                int tmp1_1 = Int32.Parse(tmpString);
                                // fileNameIndex keeps the first file number seen, as long as it is
                                // still 0.
                                if (fileNameIndex == 0) fileNameIndex = tmp1_1;
                                var tmp1_2 = tmp1[1].Split(',');
                                // Cuts the field to the length of its trimmed text, which drops
                                // trailing whitespace.
                                var tmp1_3 = tmp1_2[1].Substring(0, tmp1_2[1].Trim().Length);

                                // fileNameInfos is static, so entries outlive this form instance
                                // until InitControl clears them.
                                fileNameInfos.Add(new FileNameInfo(tmp1_1, tmp1_3, string.Format("{0} {1}", tmp1_1, tmp1_3)));
                            }
                        }

                    }
                }
            }));
        }
        /// <summary>
        /// Digits before ':' give a channel number, which is added to the static oCCHInfos as
        /// "DI&lt;n&gt;" unless an entry with that Id already exists. The first comma field after
        /// ':' is converted to an int, so non-numeric text throws before the list is touched.
        /// </summary>
        private void GetOCCH(string cmd)
        {
            var tmp1 = cmd.Split(':');
            string tmpString = System.Text.RegularExpressions.Regex.Replace(tmp1[0], "[^0-9]+", "");
            var ch = Convert.ToInt32(tmpString);
            var tmp2 = tmp1[1].Split(',');
            var ist = Convert.ToInt32(tmp2[0]);            
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
            {
                List<int> id = new List<int>();
                for (int i = 0; i < oCCHInfos.Count; i++)
                {
                    id.Add(oCCHInfos[i].Id);
                }
                if (!id.Contains(ch))
                    oCCHInfos.Add(new OCCHInfo(ch, string.Format("DI{0}", ch)));

            }));
        }
        /// <summary>
        /// Same pattern as GetOCCH for sTACHInfos with "DO&lt;n&gt;" labels. The second value joins
        /// every digit after ':', so "1,2" yields 12.
        /// </summary>
        private void GetSTACH(string cmd)
        {
            var tmp1 = cmd.Split(':');
            string tmpString = System.Text.RegularExpressions.Regex.Replace(tmp1[0], "[^0-9]+", "");
            var ch = Convert.ToInt32(tmpString);
            string tmpString2 = System.Text.RegularExpressions.Regex.Replace(tmp1[1], "[^0-9]+", "");
            var mode = Convert.ToInt32(tmpString2);
            this.Invoke(new EventHandler(delegate (Object a, EventArgs b)
            {
                
                List<int> id = new List<int>();
                for (int i = 0; i < sTACHInfos.Count; i++)
                {
                    id.Add(sTACHInfos[i].Id);
                }
                if (!id.Contains(ch))
                    sTACHInfos.Add(new STACHInfo(ch, string.Format("DO{0}", ch)));

            }));
        }

        //查询该设备的任务列表
        private void ReadTasks(CDeviceInfo info)
        {
            // The grid is cleared before the query so the reply rebuilds it; ShowTaskInfo would
            // otherwise merge lines into the old rows by task name.
            if (dgvDevice.Rows.Count > 0) dgvDevice.Rows.Clear();
            string str1 = "AT+AUTOCONT=0\r\n";
            ((TcpServer)FrmMain.assistant.TcpIp).sendData(info.IP, info.Port, str1);
        }
        //查询串口设备的任务列表
        private void ReadSerialTasks()
        {
            // Serial form of ReadTasks: the reply returns synchronously and goes through the
            // serial display delegate with an empty MAC.
            if (dgvDevice.Rows.Count > 0) dgvDevice.Rows.Clear();
            var str1 = "AT+AUTOCONT=0\r\n";
            var buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str1);
            string msg = FrmMain.spd.ManualSend(buffer);
            NetworkRelay.SerialPortShowDevTaskInfo?.Invoke(msg,"");
        }

        /// <summary>
        /// Resets the per-device view; the static file list is emptied too, so the next +FILEINFO
        /// reply fills it fresh.
        /// </summary>
        private void InitControl()
        {
            if (fileNameInfos.Count > 0) fileNameInfos.Clear();
            dgvDevice.Rows.Clear();
            lblTips.Text = "";
            lblTips.Visible = false;
        }
        //执行任务
        private void btnImplement_Click(object sender, EventArgs e)
        {
            // Only left-button clicks send the command.
            var mouseEventArgs = (MouseEventArgs)e;
            if (mouseEventArgs.Button != MouseButtons.Left) return;
            // Needs at least one task row; the selected task's name is sent to devInfo.
            if (dgvDevice.Rows.Count == 0) return;
            var tmp = dgvDevice.SelectedRows[0].Cells["cTaskName"].Value.ToString();
            // Code 3 runs the task. Restart, wait-stop, stop, exit and delete send 4, 5, 6, 7 and
            // 1 with the same name argument.
            var str1 = string.Format("AT+AUTOCONT=3,{0}\r\n", tmp);
            // Serial path: the reply from ManualSend is reported at once through ShowResultMsg.
            // TCP path: sendData is given the same type tag and device.
            if (devInfo.IP.Equals("255.255.255.255")) {
                var buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str1);
                var msg2 = FrmMain.spd.ManualSend(buffer);
                NetworkRelay.ShowResultMsg?.Invoke(msg2,"ImplementTask",devInfo);
            }else{
                FrmMain.assistant.TcpIp.sendData(devInfo.IP, devInfo.Port, str1,"ImplementTask",devInfo);
            }
        }
        //停止任务
        private void btnStop_Click(object sender, EventArgs e)
        {
            var mouseEventArgs = (MouseEventArgs)e;
            if (mouseEventArgs.Button != MouseButtons.Left) return;
            if (dgvDevice.Rows.Count == 0) return;
            var tmp = dgvDevice.SelectedRows[0].Cells["cTaskName"].Value.ToString();
            // Code 6 for the selected task; routing is the same as in btnImplement_Click.
            string str1 = string.Format("AT+AUTOCONT=6,{0}\r\n", tmp);
            if (devInfo.IP.Equals("255.255.255.255"))
            {
                var buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str1);
                var msg2 = FrmMain.spd.ManualSend(buffer);
                NetworkRelay.ShowResultMsg?.Invoke(msg2,"StopTask",devInfo);
            }
            else
            {
                FrmMain.assistant.TcpIp.sendData(devInfo.IP, devInfo.Port, str1,"StopTask",devInfo);
            }
        }
        //编辑任务
        FrmTaskManagementDetails frmTask = null;
        /// <summary>
        /// Wired to the add-task button: opens the task editor modally with an empty task for the
        /// selected device's MAC, which is empty for a serial device.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            var mouseEventArgs = (MouseEventArgs)e;
            if (mouseEventArgs.Button != MouseButtons.Left) return;
            if (dgvOnList.Rows.Count == 0 || dgvOnList == null) return;
            if (dgvOnList.SelectedRows.Count == 0) return;
            var mac = dgvOnList.SelectedRows[0].Cells["MacAddress"].Value.ToString();
            frmTask = new FrmTaskManagementDetails("",mac);
            frmTask.ShowDialog();
        }
        //双击任务，进行编辑
        private void dgvDevice_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {            
            // Opens the editor on the selected task's raw fields (cRecMsg) for the selected
            // device.
            var row = e.RowIndex;
            if (row > 99999 || row < 0) return;
            var mac = dgvOnList.SelectedRows[0].Cells["MacAddress"].Value.ToString();
            var strTask = dgvDevice.SelectedRows[0].Cells["cRecMsg"].Value.ToString();
            frmTask = new FrmTaskManagementDetails(strTask, mac);
            frmTask.ShowDialog();
        }

        /// <summary>
        /// Loads the first device only when row 0 is selected and online; otherwise it returns with
        /// FrmScheduledTaskIsFirst still set, so a later list update tries again. It runs on the UI
        /// thread from the list callbacks, so the serial read and the 200 ms sleep here hold the UI
        /// while they run.
        /// </summary>
        private void GetFirstDevInfo()
        {
            if (dgvOnList.SelectedRows.Count == 0 || dgvOnList == null) return;
            if (dgvOnList.SelectedRows[0].Index != 0) return;
            if (dgvOnList.SelectedRows[0].Cells["colIcon"].Tag.ToString()  == "0") return;
            // Cleared once the checks pass, so only one first-device load happens.
            NetworkRelay.FrmScheduledTaskIsFirst = false;
            //读取选中设备的信息
            var mac = dgvOnList.SelectedRows[0].Cells["MacAddress"].Value.ToString();
            //如果为空则为串口设备，获取第一个串口设备，直接获取它的设备信息
            if (string.IsNullOrEmpty(mac))
            {
                ReadSerialAudioNumber();
            }
            else
            {
                devInfo = FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC.Equals(mac));
                if (devInfo != null)
                {
                    ReadAudioNumber(devInfo);
                    // The pause separates the file-list query from the task query sent to the same
                    // device.
                    System.Threading.Thread.Sleep(200);
                    ReadTasks(devInfo);
                }
            }

        }
        //重新启动任务
        private void btnReboot_Click(object sender, EventArgs e)
        {
            var mouseEventArgs = (MouseEventArgs)e;
            if (mouseEventArgs.Button != MouseButtons.Left) return;
            if (dgvDevice.Rows.Count == 0) return;
            var tmp = dgvDevice.SelectedRows[0].Cells["cTaskName"].Value.ToString();
            // Code 4 for the selected task, reported as "Reboot".
            var str1 = string.Format("AT+AUTOCONT=4,{0}\r\n", tmp);
            if (devInfo.IP.Equals("255.255.255.255"))
            {
                var buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str1);
                var msg2 = FrmMain.spd.ManualSend(buffer);
                NetworkRelay.ShowResultMsg?.Invoke(msg2, "Reboot", devInfo);
            }
            else
            {
                FrmMain.assistant.TcpIp.sendData(devInfo.IP, devInfo.Port, str1, "Reboot", devInfo);
            }
        }
        //等待停止
        private void btnWaitStop_Click(object sender, EventArgs e)
        {
            var mouseEventArgs = (MouseEventArgs)e;
            if (mouseEventArgs.Button != MouseButtons.Left) return;
            if (dgvDevice.Rows.Count == 0) return;
            var tmp = dgvDevice.SelectedRows[0].Cells["cTaskName"].Value.ToString();
            // Code 5 for the selected task, reported as "WaitStop".
            var str1 = string.Format("AT+AUTOCONT=5,{0}\r\n", tmp);
            if (devInfo.IP.Equals("255.255.255.255"))
            {
                var buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str1);
                var msg2 = FrmMain.spd.ManualSend(buffer);
                NetworkRelay.ShowResultMsg?.Invoke(msg2, "WaitStop", devInfo);
            }
            else
            {
                FrmMain.assistant.TcpIp.sendData(devInfo.IP, devInfo.Port, str1, "WaitStop", devInfo);
            }
        }
        //退出任务
        private void btnExitTask_Click(object sender, EventArgs e)
        {
            var mouseEventArgs = (MouseEventArgs)e;
            if (mouseEventArgs.Button != MouseButtons.Left) return;
            if (dgvDevice.Rows.Count == 0) return;
            var tmp = dgvDevice.SelectedRows[0].Cells["cTaskName"].Value.ToString();
            // Code 7 for the selected task, reported as "ExitTask".
            var str1 = string.Format("AT+AUTOCONT=7,{0}\r\n", tmp);
            if (devInfo.IP.Equals("255.255.255.255"))
            {
                var buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str1);
                var msg2 = FrmMain.spd.ManualSend(buffer);
                NetworkRelay.ShowResultMsg?.Invoke(msg2, "ExitTask", devInfo);
            }
            else
            {
                FrmMain.assistant.TcpIp.sendData(devInfo.IP, devInfo.Port, str1, "ExitTask", devInfo);
            }
        }

        //操作任务表格，编辑删除
        private void dgvDevice_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row -1) are ignored. curRowIndex records the clicked row, and the
            // column name decides the action: cDelete and cEdit are the two link columns.
            var row = e.RowIndex;
            if (row > 99999 || row < 0) return;
            curRowIndex = row;
            var columnName = dgvDevice.Columns[e.ColumnIndex].Name;
            switch (columnName)
            {
                //删除按钮
                case "cDelete":
                    var tmp = dgvDevice.Rows[row].Cells["cTaskName"].Value.ToString();
                    var str1 = string.Format("AT+AUTOCONT=1,{0}\r\n", tmp);
                    // The confirmation comes after the command is built and before anything is
                    // sent; answering No sends nothing.
                    DialogResult dialogResult = MessageBox.Show("是否删除选中任务？", "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (dialogResult == DialogResult.No) return;
                    //向设备发送删除以选中的任务
                    if (devInfo.IP.Equals("255.255.255.255"))
                    {
                        var buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str1);
                        var msg2 = FrmMain.spd.ManualSend(buffer);
                        // ShowResultMsg reloads the task list after a delete whether it succeeded
                        // or failed.
                        NetworkRelay.ShowResultMsg?.Invoke(msg2, "DelTask",devInfo);
                    }else{
                        FrmMain.assistant.TcpIp.sendData(devInfo.IP, devInfo.Port, str1, "DelTask", devInfo);
                    }
                    break;
                case "cEdit":
                    // Edit passes the clicked row's raw fields and the selected device's MAC to
                    // the editor.
                    var strTask = dgvDevice.Rows[row].Cells["cRecMsg"].Value.ToString();
                    var mac = dgvOnList.SelectedRows[0].Cells["MacAddress"].Value.ToString();
                    frmTask = new FrmTaskManagementDetails(strTask,mac);
                    frmTask.ShowDialog();
                    break;
                default:
                    break;
            }
        }
    }
}
