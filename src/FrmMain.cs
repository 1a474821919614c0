/*
 * The main borderless window. On load it ensures a data folder exists, settles the network
 * settings in the registry, loads cached device records, starts the Ethernet helper, and may start
 * a background thread that polls a serial port with AT commands. Two static lists, LstDviceInfo
 * and LstSerialDviceInfo, hold the network and serial devices. The TCP helper looks devices up
 * through the ShowMac and ShowSerialDev callbacks, and the poll thread adds to LstSerialDviceInfo
 * and pushes it to NetworkRelay callbacks. Menu clicks swap a child page into panelMain and hand
 * it both lists. A second thread keeps enabling or disabling the menu by execution status until
 * FormClosing stops it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 设备信息
        /// </summary>
        public static List<CDeviceInfo> LstDviceInfo = new List<CDeviceInfo>();

        /// <summary>
        /// 串口设备配置
        /// </summary>
        public static List<CDeviceInfo> LstSerialDviceInfo = new List<CDeviceInfo>();

        /// <summary>
        /// 以太网连接助手
        /// </summary>
        public static DebuggingAssistant assistant = new DebuggingAssistant();

        /// <summary>
        /// 串口助手
        /// </summary>
        public static SerialPortDebug spd = new SerialPortDebug();

        /// <summary>
        /// 实时控制选中标志位
        /// </summary>
        private bool IsRealSelected = true;

        /// <summary>
        /// 任务管理选中标志位
        /// </summary>
        private bool IsTimingSelected = false;

        /// <summary>
        /// 设备管理选中标志位
        /// </summary>
        private bool IsDevicceSelected = false;

        /// <summary>
        /// 日志管理选中标志位
        /// </summary>
        private bool IsLogsSelected = false;

        /// <summary>
        /// 当前的网络信息
        /// </summary>
        public string strConfigInformation = "";

        /// <summary>
        /// 串口读取设备信息
        /// </summary>
        private static Thread CreateReadSerialDevInfo = null;

        /// <summary>
        /// 设备管理
        /// </summary>
        FrmDeviceManagement fd = null;

        /// <summary>
        /// 日志窗口
        /// </summary>
        FrmShowLogs fl = null;

        #region 最大化最小化关闭窗口 panelTitle

        /// <summary>
        /// Drag state shared by the three panelTitle handlers: set on a left press, read while
        /// moving, cleared on release.
        /// </summary>
        private bool isMouse = false; //鼠标移动标志位
        private int originX = 0;      //窗口移动前 原始坐标
        private int originY = 0;      //窗口移动前 原始坐标
        private int mouseX = 0;       //鼠标按下的 坐标
        private int mouseY = 0;       //鼠标按下的 坐标

        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public FrmMain()
        {
            // Load is hooked after the designer code runs, so FrmMain_Load does the startup work
            // when the form is first shown.
            InitializeComponent();
            this.Load += new EventHandler(FrmMain_Load);
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            this.Icon = global::WinFormConfigSoft.Properties.Resources.LOGO;

            //以太网连接助手，以太网获取设备信息/UDP已经获取
            CreateFolder();//文件夹创建

            NetworkRelay.ShowNetCardInfo();//根据IP获取计算机当前的网络配置信息
            // Must come before EstablishTCPConnection, because this call fills
            // strConfigInformation, which that method splits to get the IP and port.
            NetConfigInfoWrite();//写网络配置到注册表

            // Emptied before ReadDeviceFile so the cache file is the only starting source;
            // ReadDeviceFile skips MACs already in this list.
            lock (LstDviceInfo)
                LstDviceInfo.Clear();//清空列表

            // Set before EstablishTCPConnection starts the helper, so messages that arrive right
            // after the start already find a handler.
            assistant.ShowMac = new DelegateInterface.DelegateShowDevice(ShowMac);//TCP接收信息处理

            assistant.ShowSerialDev = new DelegateInterface.DelegateShowSerialDev(ShowSerialDev);

            // Registered before StartUpdateControlThread, whose loop calls
            // NetworkRelay.UpdateControl; while it is null, the ?.Invoke there does nothing.
            NetworkRelay.UpdateControl = new NetworkRelay.UpdateControlEnabled(ControlEnabled);

            // Loaded before RealClick so the real-time page receives the cached devices as soon as
            // it is shown.
            ReadDeviceFile();//读缓存文件并显示

            RealClick();//菜单切换，显示实时界面

            EstablishTCPConnection();//TCP连接，数据交互，用于以太网获取设备信息

            // May start the serial poll thread, but only when the saved serial config is marked
            // OPEN and the port opens.
            GetSerialPortInfo();//串口获取设备信息

            StartUpdateControlThread();

            NetworkRelay.StartDeviceTimeoutThread();

            NetworkRelay.AskGetCmd(enExeStatus.STARTRADIO);

            System.Windows.Forms.Screen curScreen = Screen.PrimaryScreen;
            // A borderless form maximized without MaximizedBounds covers the taskbar. Limiting it
            // to the primary screen's working area keeps the taskbar visible when btn_max_Click
            // maximizes the window.
            this.MaximizedBounds = curScreen.WorkingArea;
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        private void CreateFolder()
        {
            try
            {
                // ReadDeviceFile reads InitData.txt from this same folder. CreateDirectory returns
                // normally when the folder already exists.
                string strFolderPath = @"C:\Users\NetworkRadio\";
                System.IO.Directory.CreateDirectory(strFolderPath);
            }
            catch (Exception ex)
            {
                // Failure is only logged; ReadDeviceFile then finds no file and starts with an
                // empty list.
                System.Diagnostics.Debug.Print("异常位置：FrmMain--> CreateFolder，错误信息：{0}", ex.Message);
            }
        }

        /// <summary>
        /// 串口网络获取设备信息
        /// </summary>
        /// <param name="name"></param>
        private CDeviceInfo ShowSerialDev(string name)
        {
            try
            {
                // Matches the trimmed name against DeviceName exactly, with case counting. A null
                // name throws here; the catch then returns null.
                CDeviceInfo lst = LstSerialDviceInfo.FirstOrDefault(x => x.DeviceName == name.Trim());

                if (lst == null)
                {
                    // An unknown name gets a blank record that is not added to LstSerialDviceInfo,
                    // so an unmatched name gives the caller a usable object, not null.
                    lst = new CDeviceInfo();
                }
                return lst;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print("异常位置：FrmDeviceInformation-->ShowMac，错误信息：{0}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取串口设备信息
        /// </summary>
        private void GetSerialPortInfo()
        {
            try
            {
                CRegEditCtl rctl = new CRegEditCtl();

                // Expected form is port,baud,data bits,stop bits,parity,state: six comma fields,
                // and the sixth must read exactly OPEN. Any other value, or a missing key, returns
                // without touching the port.
                object readVal = rctl.ReadRegedit("NetworkRadio", "SerialPortConfig");//串口配置
                if (readVal == null) return;
                if (string.IsNullOrEmpty(readVal.ToString())) return;
                string[] vSplit = readVal.ToString().Split(',');
                if (vSplit.Length < 6) return;
                if (!vSplit[5].Equals("OPEN")) return;
                // Baud and data bits go through Convert.ToInt32. Non-numeric text throws into the
                // catch, which leaves the port unopened and no poll thread running.
                spd.SetSerialPortParam(vSplit[0], Convert.ToInt32(vSplit[1]), Convert.ToInt32(vSplit[2]), spd.GetStopBits(vSplit[3]), spd.GetParity(vSplit[4]));

                // The poll thread starts only when the port opened. On failure,
                // StopReadSerialDevThread aborts any running poll thread and clears the field.
                bool flag = spd.AutoOpenSerialPort();
                if (flag)
                {
                    StartReadSerialDevThread();
                }
                else
                {
                    StopReadSerialDevThread();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print("异常位置：FrmMain ---->> GetSerialPortInfo，异常信息：{0}", ex.Message);
            }
        }

        /// <summary>
        /// 读文件
        /// </summary>
        private void ReadDeviceFile()
        {
            try
            {
                string filePath = @"C:\Users\NetworkRadio\InitData.txt";
                // A missing file means an empty start, not an error.
                if (System.IO.File.Exists(filePath))//判断文件存在
                {
                    System.IO.FileStream sm = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                    System.IO.StreamReader sr = new System.IO.StreamReader(sm, System.Text.Encoding.UTF8);

                    string strData = sr.ReadToEnd();
                    // Closed as soon as the text is read, so a bad line below leaves no file open.
                    sr.Close();
                    sm.Close();
                    // Records are separated by CRLF exactly. A trailing CRLF yields an empty
                    // entry, which the next check skips.
                    string[] strArr = strData.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    foreach (string lstStr in strArr)
                    {
                        if (string.IsNullOrEmpty(lstStr)) continue;
                        // Each record needs at least 12 comma fields: name, field 1 (not read),
                        // IP, port, DIP, DPort, MAC, then output, input, AI, TTS and audio channel
                        // counts. A shorter line or a non-numeric number throws. Because the catch
                        // is outside the loop, the remaining lines are then not read.
                        string[] lst = lstStr.Split(',');
                        // MAC, field 6, is the key. A later record with the same MAC is skipped,
                        // so the first one in the file wins.
                        CDeviceInfo ci = LstDviceInfo.FirstOrDefault(x => x.MAC == lst[6]);
                        if (ci == null)
                        {
                            CDeviceInfo dt = new CDeviceInfo();
                            dt.DeviceName = lst[0];
                            // Every cached device starts with linkStat "0", whatever the file
                            // holds.
                            dt.linkStat = "0";
                            dt.IP = lst[2];
                            dt.Port = Convert.ToInt32(lst[3]);
                            dt.DIP = lst[4];
                            dt.DPort = Convert.ToInt32(lst[5]);
                            dt.MAC = lst[6];
                            dt.OutputChNum = Convert.ToInt32(lst[7]);
                            dt.InputChNum = Convert.ToInt32(lst[8]);
                            dt.AiChNum = Convert.ToInt32(lst[9]);
                            dt.TtsChNum = Convert.ToInt32(lst[10]);
                            dt.AudioChNum = Convert.ToInt32(lst[11]);
                            lock (LstDviceInfo)
                                LstDviceInfo.Add(dt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print("异常位置：FrmDeviceInformation--> ReadDeviceFile，错误信息：{0}", ex.Message);
            }
        }

        /// <summary>
        /// TCP获取设备信息
        /// </summary>
        /// <param name="client"></param>
        /// <param name="msg"></param>
        private CDeviceInfo ShowMac(Socket client, string msg)
        {
            try
            {
                // The MAC is the message text before the first carriage return; with no CR, the
                // whole message is used. For example, "AB\r\nxyz" gives "AB".
                string strmac = msg.Split('\r')[0];
                CDeviceInfo lst = LstDviceInfo.FirstOrDefault(x => x.MAC == strmac);

                if (lst == null)
                {
                    // An unknown MAC gets a fresh record that is not stored in LstDviceInfo; it
                    // still carries the socket back to the caller.
                    lst = new CDeviceInfo();
                }
                // Also set on a found record, so a device that reconnects has its previous socket
                // replaced by the new one.
                lst.TcpClient = client;

                return lst;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print("异常位置：FrmDeviceInformation-->ShowMac，错误信息：{0}", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_close_Click(object sender, EventArgs e)
        {
            // The cast holds because a mouse click on these controls raises Click with
            // MouseEventArgs. Only the left button acts, here and in the other menu and title-bar
            // click handlers.
            MouseEventArgs e1 = (MouseEventArgs)e; // 类型转换,转换为MouseEventArgs类型
            if (e1.Button == MouseButtons.Left)// 判断按键是否为左键
            {
                this.Close();
            }
        }

        /// <summary>
        /// 最大窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_max_Click(object sender, EventArgs e)
        {
            MouseEventArgs e1 = (MouseEventArgs)e; // 类型转换,转换为MouseEventArgs类型
            if (e1.Button == MouseButtons.Left)// 判断按键是否为左键
            {
                // The designer sets Tag to the string "1", and this method later sets the ints 2
                // and 1; comparing ToString() treats both alike. "1" means the window is normal,
                // so this branch maximizes it and shows the restore icon.
                if (btn_max.Tag.ToString() == "1")//恢复窗口
                {
                    this.btn_max.Image = global::WinFormConfigSoft.Properties.Resources.icon_recovery;
                    // The working-area bounds set in FrmMain_Load limit this maximize.
                    this.WindowState = FormWindowState.Maximized;
                    this.btn_max.Tag = 2;
                }
                else//最大化窗口
                {
                    this.btn_max.Image = global::WinFormConfigSoft.Properties.Resources.icon_max;
                    this.WindowState = FormWindowState.Normal;
                    this.btn_max.Tag = 1;
                }
            }
        }

        /// <summary>
        /// 最小化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_min_Click(object sender, EventArgs e)
        {
            MouseEventArgs e1 = (MouseEventArgs)e; // 类型转换,转换为MouseEventArgs类型
            if (e1.Button == MouseButtons.Left)// 判断按键是否为左键
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// 实时控制-Logo点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_real_Click(object sender, EventArgs e)
        {
            MouseEventArgs e1 = (MouseEventArgs)e; // 类型转换,转换为MouseEventArgs类型
            if (e1.Button == MouseButtons.Left)// 判断按键是否为左键
            {
                RealClick();
            }
        }

        /// <summary>
        /// 任务管理-Logo点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_timing_Click(object sender, EventArgs e)
        {
            MouseEventArgs e1 = (MouseEventArgs)e; // 类型转换,转换为MouseEventArgs类型
            if (e1.Button == MouseButtons.Left)// 判断按键是否为左键
            {
                TimingClick();
            }
        }

        /// <summary>
        /// 设备管理-Logo点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_device_Click(object sender, EventArgs e)
        {
            MouseEventArgs e1 = (MouseEventArgs)e; // 类型转换,转换为MouseEventArgs类型
            if (e1.Button == MouseButtons.Left)// 判断按键是否为左键
            {
                DeviceClick();
            }
        }

        /// <summary>
        /// 日志窗口-标签点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLogs_Click(object sender, EventArgs e)
        {
            LogsClick();
        }

        /// <summary>
        /// 日志窗口-图标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_logs_Click(object sender, EventArgs e)
        {
            MouseEventArgs e1 = (MouseEventArgs)e; // 类型转换,转换为MouseEventArgs类型
            if (e1.Button == MouseButtons.Left)// 判断按键是否为左键
            {
                LogsClick();
            }
        }

        /// <summary>
        /// 设备管理点击函数
        /// </summary>
        private void DeviceClick()
        {
            // The chosen entry gets black text and its selected icon. The other three go back to
            // grey 178,178,178, the same grey the designer gives unselected labels.
            lblDevice.ForeColor = Color.Black;
            img_device.Image = global::WinFormConfigSoft.Properties.Resources.icon_device_selected;
            lblReal.ForeColor = Color.FromArgb(178, 178, 178);
            img_real.Image = global::WinFormConfigSoft.Properties.Resources.icon_real;
            lblTiming.ForeColor = Color.FromArgb(178, 178, 178);
            img_timing.Image = global::WinFormConfigSoft.Properties.Resources.icon_timing;
            lblLogs.ForeColor = Color.FromArgb(178, 178, 178);
            img_logs.Image = global::WinFormConfigSoft.Properties.Resources.icon_logs;

            // The MouseLeave helpers read these flags, so the selected entry keeps its highlight
            // when the pointer leaves it.
            IsDevicceSelected = true;
            IsTimingSelected = false;
            IsRealSelected = false;
            IsLogsSelected = false;

            // Clear detaches the previous page from panelMain without disposing it.
            panelMain.Controls.Clear();
            //窗体初始化
            if (fd == null)
                fd = new FrmDeviceManagement();

            // The device page is created once and reused, so its state survives tab switches.
            // TopLevel must be false before a Form can be given a Parent inside panelMain.
            fd.TopLevel = false;
            fd.Parent = panelMain;
            fd.Dock = DockStyle.Fill;
            fd.Show();

            // After the page is shown, both lists are pushed through NetworkRelay callbacks;
            // ?.Invoke skips any callback nobody has set. Each page has its own pair: here the
            // device-info callback and ShowAutoConnectSerialDev1.
            NetworkRelay.FrmDeviceInformationShowAutoConnectDevInfo?.Invoke(LstDviceInfo);
            NetworkRelay.ShowAutoConnectSerialDev1?.Invoke(LstSerialDviceInfo);
        }

        /// <summary>
        /// 实时控制点击函数
        /// </summary>
        private void RealClick()
        {
            lblReal.ForeColor = Color.Black;
            img_real.Image = global::WinFormConfigSoft.Properties.Resources.icon_real_selected;
            lblDevice.ForeColor = Color.FromArgb(178, 178, 178);
            img_device.Image = global::WinFormConfigSoft.Properties.Resources.icon_device;
            lblTiming.ForeColor = Color.FromArgb(178, 178, 178);
            img_timing.Image = global::WinFormConfigSoft.Properties.Resources.icon_timing;
            lblLogs.ForeColor = Color.FromArgb(178, 178, 178);
            img_logs.Image = global::WinFormConfigSoft.Properties.Resources.icon_logs;

            IsRealSelected = true;
            IsDevicceSelected = false;
            IsTimingSelected = false;
            IsLogsSelected = false;

            panelMain.Controls.Clear();
            //窗体初始化
            FrmRealTime fr = new FrmRealTime();
            // Unlike the device page, a new FrmRealTime is built on every switch, so this page
            // starts fresh each time.
            fr.TopLevel = false;
            fr.Parent = panelMain;
            fr.Dock = DockStyle.Fill;
            fr.Show();

            // The real-time page's pair of callbacks: FrmRealTimeShowAutoConnectDevInfo and
            // ShowAutoConnectSerialDev without a suffix.
            NetworkRelay.FrmRealTimeShowAutoConnectDevInfo?.Invoke(LstDviceInfo);
            NetworkRelay.ShowAutoConnectSerialDev?.Invoke(LstSerialDviceInfo);
        }

        /// <summary>
        /// 任务管理点击函数
        /// </summary>
        private void TimingClick()
        {
            lblTiming.ForeColor = Color.Black;
            img_timing.Image = global::WinFormConfigSoft.Properties.Resources.icon_timing_selected;
            lblReal.ForeColor = Color.FromArgb(178, 178, 178);
            img_real.Image = global::WinFormConfigSoft.Properties.Resources.icon_real;
            lblDevice.ForeColor = Color.FromArgb(178, 178, 178);
            img_device.Image = global::WinFormConfigSoft.Properties.Resources.icon_device;
            lblLogs.ForeColor = Color.FromArgb(178, 178, 178);
            img_logs.Image = global::WinFormConfigSoft.Properties.Resources.icon_logs;

            IsTimingSelected = true;
            IsRealSelected = false;
            IsDevicceSelected = false;
            IsLogsSelected = false;

            panelMain.Controls.Clear();

            //窗体初始化
            FrmScheduledTask ft = new FrmScheduledTask();
            // Also rebuilt on each switch. Its callbacks are the ScheduledTask one and
            // ShowAutoConnectSerialDev2.
            ft.TopLevel = false;
            ft.Parent = panelMain;
            ft.Dock = DockStyle.Fill;
            ft.Show();

            NetworkRelay.FrmScheduledTaskShowAutoConnecDevInfo?.Invoke(LstDviceInfo);
            NetworkRelay.ShowAutoConnectSerialDev2?.Invoke(LstSerialDviceInfo);
        }

        /// <summary>
        /// 日志窗口点击函数
        /// </summary>
        private void LogsClick()
        {
            // The log window is a separate top-level window, not placed in panelMain, and it
            // leaves the menu selection unchanged. Closing a form opened with Show disposes it, so
            // a disposed instance is replaced with a new one; a live one is shown again.
            if (fl == null)
            {
                fl = new FrmShowLogs();
            }
            else if (fl != null && fl.IsDisposed)//窗体被关闭时为<True>
            {
                fl = new FrmShowLogs();
            }


            fl.Show();
        }

        /// <summary>
        /// 设备管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblDevice_MouseMove(object sender, MouseEventArgs e)
        {
            DeviceMouseMove();
        }

        /// <summary>
        /// 设备管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblDevice_MouseLeave(object sender, EventArgs e)
        {
            DeviceMouseLeave();
        }

        /// <summary>
        /// 设备管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_device_MouseMove(object sender, MouseEventArgs e)
        {
            DeviceMouseMove();
        }

        /// <summary>
        /// 设备管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_device_MouseLeave(object sender, EventArgs e)
        {
            DeviceMouseLeave();
        }

        /// <summary>
        /// 任务管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTiming_MouseMove(object sender, MouseEventArgs e)
        {
            TimingMouseMove();
        }

        /// <summary>
        /// 任务管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_timing_MouseMove(object sender, MouseEventArgs e)
        {
            TimingMouseMove();
        }

        /// <summary>
        /// 任务管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblTiming_MouseLeave(object sender, EventArgs e)
        {
            TimingMouseLeave();
        }

        /// <summary>
        /// 任务管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_timing_MouseLeave(object sender, EventArgs e)
        {
            TimingMouseLeave();
        }

        /// <summary>
        /// 实时控制鼠标移动标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblReal_MouseMove(object sender, MouseEventArgs e)
        {
            RealMouseMove();
        }

        /// <summary>
        /// 实时控制鼠标移动图标函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_real_MouseMove(object sender, MouseEventArgs e)
        {
            RealMouseMove();
        }

        /// <summary>
        /// 实时控制鼠标离开标签函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblReal_MouseLeave(object sender, EventArgs e)
        {
            RealMouseLeave();
        }

        /// <summary>
        /// 实时控制鼠标离开图标函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_real_MouseLeave(object sender, EventArgs e)
        {
            RealMouseLeave();
        }

        /// <summary>
        /// 设备管理-鼠标移动函数
        /// </summary>
        private void DeviceMouseMove()
        {
            // Hover always highlights; the matching MouseLeave helper decides whether to undo it.
            lblDevice.ForeColor = Color.Black;
            img_device.Image = global::WinFormConfigSoft.Properties.Resources.icon_device_selected;
        }

        /// <summary>
        /// 设备管理-鼠标移动离开函数
        /// </summary>
        private void DeviceMouseLeave()
        {
            // Only an unselected tab goes back to grey, so hovering over the selected tab and
            // leaving it keeps it black.
            if (!IsDevicceSelected)
            {
                lblDevice.ForeColor = Color.FromArgb(178, 178, 178);
                img_device.Image = global::WinFormConfigSoft.Properties.Resources.icon_device;
            }
        }

        /// <summary>
        /// 任务管理-鼠标移动函数
        /// </summary>
        private void TimingMouseMove()
        {
            // Same hover highlight for the task entry; TimingMouseLeave undoes it unless the task
            // page is selected.
            lblTiming.ForeColor = Color.Black;
            img_timing.Image = global::WinFormConfigSoft.Properties.Resources.icon_timing_selected;
        }

        /// <summary>
        /// 任务管理-鼠标移动离开函数
        /// </summary>
        private void TimingMouseLeave()
        {
            if (!IsTimingSelected)
            {
                lblTiming.ForeColor = Color.FromArgb(178, 178, 178);
                img_timing.Image = global::WinFormConfigSoft.Properties.Resources.icon_timing;
            }
        }

        /// <summary>
        /// 实时控制-鼠标移动函数
        /// </summary>
        private void RealMouseMove()
        {
            // Hover highlight for the real-time entry, which is the selected one at startup
            // because IsRealSelected starts true.
            lblReal.ForeColor = Color.Black;
            img_real.Image = global::WinFormConfigSoft.Properties.Resources.icon_real_selected;
        }

        /// <summary>
        /// 实时控制-鼠标离开函数
        /// </summary>
        private void RealMouseLeave()
        {
            if (!IsRealSelected)
            {
                lblReal.ForeColor = Color.FromArgb(178, 178, 178);
                img_real.Image = global::WinFormConfigSoft.Properties.Resources.icon_real;
            }
        }

        /// <summary>
        /// 日志管理-标签鼠标移动函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLogs_MouseMove(object sender, MouseEventArgs e)
        {
            LogsMouseMove();
        }

        /// <summary>
        /// 日志管理-标签鼠标离开函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLogs_MouseLeave(object sender, EventArgs e)
        {
            LogsMouseLeave();
        }

        /// <summary>
        /// 日志管理-图标鼠标移动函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_logs_MouseMove(object sender, MouseEventArgs e)
        {
            LogsMouseMove();
        }

        /// <summary>
        /// 日志管理-图标鼠标离开函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void img_logs_MouseLeave(object sender, EventArgs e)
        {
            LogsMouseLeave();
        }

        /// <summary>
        /// 日志管理-鼠标移动函数
        /// </summary>
        private void LogsMouseMove()
        {
            lblLogs.ForeColor = Color.Black;
            img_logs.Image = global::WinFormConfigSoft.Properties.Resources.icon_logs_selected;
        }

        /// <summary>
        /// 日志管理-鼠标离开函数
        /// </summary>
        private void LogsMouseLeave()
        {
            // IsLogsSelected is only ever assigned false in this class, so leaving the log entry
            // always greys it again.
            if (!IsLogsSelected)
            {
                lblLogs.ForeColor = Color.FromArgb(178, 178, 178);
                img_logs.Image = global::WinFormConfigSoft.Properties.Resources.icon_logs;
            }
        }

        /// <summary>
        /// 根据IP算出当前的网卡信息
        /// </summary>
        /// <returns></returns>
        private string GetNetWorkCard()
        {
            // The result has the form "adapter description:first IPv4 address". It stays empty
            // when no adapter qualifies.
            string NetWorkCard = "";// 网卡信息

            // 获取所有网卡信息
            CReadNetCard.GetNetworkInterfaceMessage();

            // 查找已连接网络的物理网卡
            foreach (NetCardInfo m in CReadNetCard._nciList)
            {
                // 过滤出有线网卡和无线网卡
                // 忽略未知网卡和虚拟网卡
                if (m.fCardType != NetCardType.未知网卡.ToString() && m.fCardType != NetCardType.虚拟网卡.ToString())
                {
                    // There is no break, so each qualifying adapter overwrites the result and the
                    // last wired or wireless adapter with an IPv4 address wins.
                    if (m.IPv4List.Count > 0)
                    {
                        NetWorkCard = m.adapter.Description.ToString() + ":" + m.IPv4List[0].ToString();
                    }
                }
            }

            return NetWorkCard;
        }

        /// <summary>
        /// IPv4获取函数
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIP()
        {
            string LocalIP = "";
            // Resolves the host's own name. Each IPv4 address overwrites the previous one, so the
            // last in AddressList is returned, or an empty string if there is none.
            IPHostEntry IpEntry = Dns.GetHostEntry(Dns.GetHostName());

            foreach (IPAddress IpAddress in IpEntry.AddressList)
            {
                if (IpAddress.AddressFamily == AddressFamily.InterNetwork)
                {
                    LocalIP = IpAddress.ToString();
                }
            }

            return LocalIP;
        }

        /// <summary>
        /// 获取网关
        /// </summary>
        /// <returns></returns>
        private string GetGateway()
        {
            string strGateway = "";

            //获取本地计算机上的网络接口对象
            NetworkInterface[] nWorkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

            // Stops at the first interface whose IPv4 gateway answers NetworkRelay.IsPingIP. A
            // gateway that does not answer is passed over, and an empty result means none
            // answered.
            foreach (NetworkInterface nface in nWorkInterfaces)
            {
                IPInterfaceProperties ipProperties = nface.GetIPProperties();
                GatewayIPAddressInformationCollection gatewayAddresses = ipProperties.GatewayAddresses;

                foreach (var item in gatewayAddresses)
                {
                    if (item.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        bool flag = NetworkRelay.IsPingIP(item.Address.ToString());

                        if (flag)
                        {
                            strGateway = item.Address.ToString();
                            break;
                        }
                    }
                }

                // The inner break only leaves the gateway loop; this one ends the scan of
                // interfaces.
                if (strGateway.Length > 0)
                {
                    break;
                }
            }

            return strGateway;
        }

        /// <summary>
        /// 获取子网掩码
        /// </summary>
        /// <returns></returns>
        public static string GetSubnetMask()
        {
            string[] SubnetMask = null;

            // WMI query for adapters that have IP enabled; each row carries its IPSubnet array.
            ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = 'TRUE'");
            ManagementObjectCollection queryCollection = query.Get();
            foreach (ManagementObject mo in queryCollection)
            {
                // Each adapter overwrites the array, so the mask comes from the last adapter the
                // query returns, taking its first entry.
                SubnetMask = (string[])mo["IPSubnet"];
            }

            // With no IP-enabled adapter the array stays null and this line throws; the catch in
            // GetConfigInformation absorbs it.
            return SubnetMask[0];
        }

        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <returns></returns>
        private string GetConfigInformation()
        {
            try
            {
                CRegEditCtl rctl = new CRegEditCtl();

                // A saved value is reused as it is, so the detection below runs only when nothing
                // has been saved. NetConfigInfoWrite then stores the result, and later runs take
                // this branch.
                object readVal = rctl.ReadRegedit("NetworkRadio", "NetWorkConfig");
                if (readVal != null)
                {
                    string[] str = readVal.ToString().Split(',');
                    // Only the first five fields are kept. Fewer than five makes the indexing
                    // throw, which leaves strConfigInformation unchanged (empty on the first
                    // load).
                    strConfigInformation = str[0] + "," + str[1] + "," + str[2] + "," + str[3] + "," + str[4];
                }
                else
                {
                    string NetWorkCard = GetNetWorkCard();
                    string Gateway = GetGateway();
                    string LocalIP = GetLocalIP();
                    // Default port when nothing is saved; EstablishTCPConnection reads it as field
                    // 3.
                    string port = "6002";
                    string SubnetMask = GetSubnetMask();

                    // Field order is card, gateway, local IP, port, mask. EstablishTCPConnection
                    // depends on positions 2 and 3.
                    strConfigInformation = string.Format("{0},{1},{2},{3},{4}", NetWorkCard, Gateway, LocalIP, port, SubnetMask);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print("异常位置：FrmAudioPlaySet ---->> InitControls，异常信息：{0}", ex.Message);
            }

            return strConfigInformation;
        }

        /// <summary>
        /// 网络配置信息写入
        /// </summary>
        private void NetConfigInfoWrite()
        {
            // Stores back whatever was read or detected, so the registry holds the same string
            // this run connects with.
            string strPath = GetConfigInformation();// NetWorkCard,Gateway,LocalIP,port,SubnetMask

            string key = $"NetWorkConfig";//数据项
            CRegEditCtl rctl = new CRegEditCtl(key, "");

            //写
            rctl.WriteRegedit("NetworkRadio", key, strPath);

            //读
            object readVal = rctl.ReadRegedit("NetworkRadio", key);
            if (readVal == null) { }
        }

        /// <summary>
        /// 以太网连接
        /// </summary>
        public void EstablishTCPConnection()
        {
            try
            {
                // An empty config string skips the connection without any message.
                if (!string.IsNullOrEmpty(strConfigInformation))
                {
                    string[] str = strConfigInformation.Split(',');
                    // Uses the local IP from field 2 and the port from field 3. A missing field, a
                    // non-numeric port, or any exception from Start shows the message box.
                    assistant.Start(str[2].Trim(), Convert.ToInt32(str[3].Trim()));
                }
            }
            catch
            {
                MessageBox.Show("请检查IP与端口的值！");
            }
        }

        #region 最大化最小化关闭窗口

        private void panelTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouse = true;
                originX = this.Location.X;   //记录移动前的窗口坐标
                originY = this.Location.Y;
                // e.X is relative to panelTitle, which sits at the form's top-left on a borderless
                // form, so originX + e.X is the cursor's screen X. Example: form at X 100, press
                // at e.X 20, gives mouseX 120.
                mouseX = this.originX + e.X; //记录当前鼠标按下去的坐标
                mouseY = this.originY + e.Y;
            }
        }

        private void panelTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouse)
            {
                // Cursor's current screen X minus its X at the press. Continuing the example:
                // pointer at e.X 30 with the form still at 100 gives addX 10, newX 110. After the
                // move the same pointer reads e.X 20, addX stays 10, so the form does not drift.
                int addX = e.X + this.Location.X - mouseX;     //计算鼠标移动了多少; 
                int addY = e.Y + this.Location.Y - mouseY;

                int newX = originX + addX;                   //通过 让当前窗口相对于屏幕 移动 取代 鼠标位移来控制窗口移动
                int newY = originY + addY;
                this.Location = new Point(newX, newY);
            }
        }

        private void panelTitle_MouseUp(object sender, MouseEventArgs e)
        {
            if (isMouse)
            {
                // Release ends the drag; later moves over the panel are ignored until the next
                // left press.
                isMouse = false;
            }
        }

        #endregion

        /// <summary>
        /// 开启串口读取设备信息线程
        /// </summary>
        public static void StartReadSerialDevThread()
        {
            // A background thread, so it does not keep the process alive after the main form
            // closes.
            FrmMain.CreateReadSerialDevInfo = new Thread(FrmMain.ReadSerialDevInfo);
            FrmMain.CreateReadSerialDevInfo.IsBackground = true;
            FrmMain.CreateReadSerialDevInfo.Start();
        }

        /// <summary>
        /// 停止串口读取设备信息线程
        /// </summary>
        public static void StopReadSerialDevThread()
        {
            // Does nothing when no thread was started. Otherwise it aborts the thread and clears
            // the field, so the next start creates a new one.
            if (FrmMain.CreateReadSerialDevInfo == null) return;
            FrmMain.CreateReadSerialDevInfo.Abort();
            FrmMain.CreateReadSerialDevInfo = null;
        }

        /// <summary>
        /// 串口读取设备信息
        /// </summary>
        private static void ReadSerialDevInfo()
        {
            // Lst is never assigned here, so every call passes null; ReadSerialDevName only
            // reassigns its own copy of the parameter.
            CDeviceInfo Lst = null;
            while (true)
            {
                try
                {
                    // One poll every 1.5 s. The sleep comes first, so the first query is sent 1.5
                    // s after the thread starts.
                    Thread.Sleep(1500);
                    // In these two NetworkRelay states no AT query is sent, but the lists are
                    // still pushed below.
                    if (NetworkRelay.exeStatus == enExeStatus.SETDOWNFILEASK || NetworkRelay.exeStatus == enExeStatus.CANCELDOWNLOADFILE)
                    { }
                    else
                    {
                        ReadSerialDevName(Lst);
                    }

                    // Pushed on every cycle, queried or not, so offline flags set in
                    // ReadSerialDevName reach all three pages.
                    NetworkRelay.ShowAutoConnectSerialDev?.Invoke(LstSerialDviceInfo);
                    NetworkRelay.ShowAutoConnectSerialDev1?.Invoke(LstSerialDviceInfo);
                    NetworkRelay.ShowAutoConnectSerialDev2?.Invoke(LstSerialDviceInfo);

                }
                catch (Exception ex)
                {
                    // An error ends only the current cycle; it is logged and polling goes on.
                    System.Diagnostics.Debug.Print("异常位置：FrmMain >>> ReadSerialDevInfo，错误信息：{0}", ex.Message);
                }
            }
        }

        /// <summary>
        /// 检查设备应答超时
        /// </summary>
        public static void ReadSerialDevName(CDeviceInfo lst)
        {
            //读设备名称AT+NAME
            string msg;
            byte[] msgData;
            // When the port has not been created, or is closed, every known serial device is
            // marked offline and nothing is sent.
            if (spd.sp == null)//判断是否初始化
            {
                for (int i = 0; i < LstSerialDviceInfo.Count; i++)
                {
                    LstSerialDviceInfo[i].IsOnLine = false;
                }
            }
            else if (!spd.sp.IsOpen)//判断是否打开
            {
                for (int i = 0; i < LstSerialDviceInfo.Count; i++)
                {
                    LstSerialDviceInfo[i].IsOnLine = false;
                }
            }
            else
            {
                //串口接口1设备超时标记
                for (int i = 0; i < LstSerialDviceInfo.Count; i++)
                {
                    // Devices whose SerialIsTimeout reports true go offline. A device that answers
                    // the name query below is marked online again, with SerialRecDt refreshed.
                    if (LstSerialDviceInfo[i].SerialIsTimeout())
                    {
                        LstSerialDviceInfo[i].IsOnLine = false;
                    }
                }

                //串口接口1读名称
                msg = "AT+NAME=?\r\n";//串口配置获取
                // Commands are encoded as GB2312 bytes; for these all-ASCII commands those are the
                // same bytes as ASCII.
                msgData = Encoding.GetEncoding("gb2312").GetBytes(msg);
                // The reply comes back as text; each step below looks for its expected prefix and
                // does nothing more when the prefix is absent.
                string str = spd.AutoSendReadDevInfo(msgData);

                //命令已收到+NAME:001C5CB44BD0
                if (str.Contains("+NAME:"))
                {
                    //+NAME:001C5CB44BD0
                    string curName = str.Split(new string[] { "+NAME:" }, StringSplitOptions.None)[1].Trim();
                    // The name is everything after "+NAME:", trimmed and matched exactly. A known
                    // name takes the refresh branch; an unknown one starts the discovery queries
                    // below.
                    lst = LstSerialDviceInfo.FirstOrDefault(x => x.DeviceName.Equals(curName));
                    if (lst == null)
                    {
                        // A new device joins LstSerialDviceInfo only after the INTERFACE and UART
                        // replies both come back with their prefixes. If either is missing, the
                        // record is dropped and the device is found again on a later cycle.
                        lst = new CDeviceInfo();
                        lst.DeviceName = curName;

                        //读输入输出通道数AT+INTERFACE
                        msg = "AT+INTERFACE=?\r\n";//串口配置获取
                        msgData = Encoding.GetEncoding("gb2312").GetBytes(msg);
                        str = spd.AutoSendReadDevInfo(msgData);

                        if (str.Contains("+INTERFACE:"))
                        {
                            if (lst != null)
                            {
                                // Split on ':' and then ','. Example: "+INTERFACE:2,2,1,1,0" gives
                                // five fields, so output 2, input 2, AI 1, TTS 1, audio 0. Four
                                // fields set the first four counts, six add keyboard, seven add
                                // the ping-IP count, and any other length sets none.
                                string[] str1 = str.Trim().Split(':');
                                string[] str2 = str1[1].Split(',');
                                if (str2.Length >= 4)
                                {
                                    if (str2.Length == 4)
                                    {
                                        lst.OutputChNum = Convert.ToInt32(str2[0]);
                                        lst.InputChNum = Convert.ToInt32(str2[1]);
                                        lst.AiChNum = Convert.ToInt32(str2[2]);
                                        lst.TtsChNum = Convert.ToInt32(str2[3]);
                                    }
                                    else if (str2.Length == 5)
                                    {
                                        lst.OutputChNum = Convert.ToInt32(str2[0]);
                                        lst.InputChNum = Convert.ToInt32(str2[1]);
                                        lst.AiChNum = Convert.ToInt32(str2[2]);
                                        lst.TtsChNum = Convert.ToInt32(str2[3]);
                                        lst.AudioChNum = Convert.ToInt32(str2[4]);
                                    }
                                    else if (str2.Length == 6)
                                    {
                                        lst.OutputChNum = Convert.ToInt32(str2[0]);
                                        lst.InputChNum = Convert.ToInt32(str2[1]);
                                        lst.AiChNum = Convert.ToInt32(str2[2]);
                                        lst.TtsChNum = Convert.ToInt32(str2[3]);
                                        lst.AudioChNum = Convert.ToInt32(str2[4]);
                                        lst.KeyboardChNum = Convert.ToInt32(str2[5]);
                                    }
                                    else if (str2.Length == 7)
                                    {
                                        lst.OutputChNum = Convert.ToInt32(str2[0]);
                                        lst.InputChNum = Convert.ToInt32(str2[1]);
                                        lst.AiChNum = Convert.ToInt32(str2[2]);
                                        lst.TtsChNum = Convert.ToInt32(str2[3]);
                                        lst.AudioChNum = Convert.ToInt32(str2[4]);
                                        lst.KeyboardChNum = Convert.ToInt32(str2[5]);
                                        lst.PingIpNum = Convert.ToInt32(str2[6]);
                                    }
                                }
                            }

                            //读串口配置AT+UART
                            msg = "AT+UART=?\r\n";//串口配置获取
                            msgData = Encoding.GetEncoding("gb2312").GetBytes(msg);
                            str = spd.AutoSendReadDevInfo(msgData);

                            if (str.Contains("+UART:"))
                            {
                                if (lst != null)
                                {
                                    //+UART:115200,8,1,N
                                    string[] uartFields = str.Replace("+UART:", "").Trim().Split(',');
                                    // Baud and data bits must be numeric, or the cycle throws
                                    // before the device is added. Stop and check bits are kept as
                                    // the reply's text.
                                    lst.BaudRate = Convert.ToInt32(uartFields[0]);
                                    lst.DataBit = Convert.ToInt32(uartFields[1]);
                                    lst.StopBit = uartFields[2];
                                    lst.CheckBit = uartFields[3];
                                    lst.IsOnLine = true;
                                    lst.SerialRecDt = DateTime.Now;
                                    // This is the only place a new serial device enters the list,
                                    // already online with a fresh timestamp. The pages are told at
                                    // once rather than waiting for the loop's next push.
                                    LstSerialDviceInfo.Add(lst);

                                    NetworkRelay.ShowAutoConnectSerialDev?.Invoke(LstSerialDviceInfo);
                                    NetworkRelay.ShowAutoConnectSerialDev1?.Invoke(LstSerialDviceInfo);
                                    NetworkRelay.ShowAutoConnectSerialDev2?.Invoke(LstSerialDviceInfo);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A known device answered: it goes back online and its timeout reference
                        // is reset.
                        lst.IsOnLine = true;
                        lst.SerialRecDt = DateTime.Now;

                        //读发送音量AT+STACH0
                        if (lst.OutputChNum > 0)
                        {
                            // STACH0 is asked only when the device has output channels and OCCH0
                            // only when it has input channels. Both replies go unparsed to
                            // NetworkRelay callbacks.
                            msg = $"AT+STACH0=?\r\n";//串口配置获取
                            msgData = Encoding.GetEncoding("gb2312").GetBytes(msg);
                            str = spd.AutoSendReadDevInfo(msgData);
                            NetworkRelay.SerialShowSTACH?.Invoke(str);

                            //读接收声控增益AT+OCCH0

                            if (lst.InputChNum > 0)
                            {
                                msg = $"AT+OCCH0=?\r\n";
                                msgData = Encoding.GetEncoding("gb2312").GetBytes(msg);

                                str = spd.AutoSendReadDevInfo(msgData);
                                NetworkRelay.SerialShowOCCH?.Invoke(str);
                            }
                        }
                        else if (lst.InputChNum > 0)
                        {
                            // A device with input channels but no outputs still gets the OCCH0
                            // query.
                            msg = $"AT+OCCH0=?\r\n";
                            msgData = Encoding.GetEncoding("gb2312").GetBytes(msg);

                            str = spd.AutoSendReadDevInfo(msgData);
                            NetworkRelay.SerialShowOCCH?.Invoke(str);
                        }
                    }
                }
            }
        }

        #region 根据设备状态来动态更新UI界面控件
        /// <summary>
        /// 更新UI线程
        /// </summary>
        Thread UpdateControlThread = null;

        /// <summary>
        /// 开启更新UI线程
        /// </summary>
        public void StartUpdateControlThread()
        {
            // Stopping first keeps a single loop running: clearing the field ends the old loop,
            // and Stop waits for it to exit.
            StopUpdateControlThread();
            UpdateControlThread = new Thread(new ThreadStart(UpdateControl));
            UpdateControlThread.IsBackground = true;
            UpdateControlThread.Start();
        }

        /// <summary>
        /// 关闭更新UI线程
        /// </summary>
        private void StopUpdateControlThread()
        {
            // Nothing to do if the loop was never started or has already been stopped.
            if (UpdateControlThread == null) return;
            // The loop ends once the field no longer names its thread, and the thread is waited
            // for. Its last Invoke needs this UI thread, so messages are handled meanwhile. (An
            // abort can crash Mono on Arm when it lands while the thread runs.)
            Thread thread = UpdateControlThread;
            UpdateControlThread = null;
            while (!thread.Join(10))
                Application.DoEvents();
        }

        /// <summary>
        /// 根据执行状态更新控件
        /// </summary>
        private void UpdateControl()
        {
            // Runs until StopUpdateControlThread clears the field. There is no sleep; each pass
            // blocks in ControlEnabled's Invoke until the UI thread runs it, so the loop keeps
            // pace with the UI message loop.
            while (UpdateControlThread == Thread.CurrentThread)
            {
                // The menu is disabled only in SETDOWNFILEASK; every other state enables it again.
                if (NetworkRelay.exeStatus == enExeStatus.SETDOWNFILEASK)
                {
                    NetworkRelay.UpdateControl?.Invoke(false);
                }
                else
                {
                    NetworkRelay.UpdateControl?.Invoke(true);
                }
            }
        }

        /// <summary>
        /// UI更新控制函数
        /// </summary>
        public void ControlEnabled(bool flag)
        {
            // Invoke runs the delegate on the UI thread and waits for it to finish, which is why
            // StopUpdateControlThread pumps messages while it joins. The log entries are not
            // touched, so the log window can still be opened while the other entries are disabled.
            this.Invoke(new EventHandler(delegate
            {
                img_real.Enabled = flag;
                img_timing.Enabled = flag;
                img_device.Enabled = flag;

                lblReal.Enabled = flag;
                lblTiming.Enabled = flag;
                lblDevice.Enabled = flag;
            }));
        }

        #endregion

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The thread is stopped and has ended before the form's handle goes away, so Invoke is
            // not called on a disposed form.
            StopUpdateControlThread();
        }
    }
}
