/*
 * A borderless WinForms dialog for editing two groups of settings: the network card with its IP,
 * gateway, subnet mask and listening port, and the serial port parameters. On load it lists usable
 * network cards and local serial ports, fills the fixed option lists, then overlays the values
 * saved earlier through CRegEditCtl as comma-separated strings. Save restarts FrmMain.assistant
 * when the IP or port changed, then writes both strings back. The serial button opens or closes
 * FrmMain.spd, starts or stops FrmMain's read thread, and locks the serial combos while the port
 * is open; that lock is what gets saved as OPEN or SHUT. Dragging the top panel moves the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Diagnostics;

namespace WinFormConfigSoft
{
    /// <summary>
    /// Works on shared state held elsewhere: NetworkRelay's card list and selected-card record, and
    /// FrmMain's serial port object, listener, read thread and device list.
    /// </summary>
    public class FrmNetPortAndSerialPortConfig : Form
    {
        public FrmNetPortAndSerialPortConfig()
        {
            InitializeComponent();
            // Load is wired here rather than in InitializeComponent, so its handler runs once,
            // just before the form is first shown, after all controls exist.
            Load += FrmNetPortAndSerialPortConfig_Load;
        }

        #region 变量

        #region 网络变量


        /// <summary>
        /// 原网络电脑IP
        /// </summary>
        public string olddIp = "";

        /// <summary>
        /// 原网络端口
        /// </summary>
        public string oldPort = "";

        #endregion

        #endregion

        #region 加载

        /// <summary>
        /// 加载程序
        /// </summary>
        private void FrmNetPortAndSerialPortConfig_Load(object sender, EventArgs e)
        {

            //主要信息
            ShowNetCardInfo();
            // The lists must be filled before ReadSerialConfigFile, because setting Text on a
            // DropDownList combo selects a matching item. ShowNetCardInfo must also run before
            // ReadNetConfigFile, for the same reason.
            InitComboBox();

            //历史配置
            ReadNetConfigFile();
            // ReadNetConfigFile selects the stored card, which makes
            // cbNetCard_SelectedIndexChanged refill the IP and gateway from the live card list.
            // Only the port and subnet mask come from the stored string.
            ReadSerialConfigFile();

            //记录网络端口
            oldPort = txtdPort.Text.Trim();
            // The snapshot is taken after the stored values are applied, so btnSave_Click compares
            // against what the dialog showed on opening, not against blank boxes.
            olddIp = txtdIP.Text.Trim();
        }

        /// <summary>
        /// 初始化下拉列表
        /// </summary>
        private void InitComboBox()
        {
            // Each Init method clears its combo before refilling it, so calling this again does
            // not duplicate items.
            InitCbSerialPort();
            InitCbBaudRate();
            InitCbCheckBit();
            InitCbDataBit();
            InitCbStopBit();
        }
        #endregion

        #region 界面

        #region 串口

        /// <summary>
        /// 初始化串口号
        /// </summary>
        public void InitCbSerialPort()
        {
            if (cbSerialPort.Items.Count > 0) cbSerialPort.Items.Clear();
            // The names come back in the order the system reports them, and the first one becomes
            // the default selection.
            string[] serialPorts = SerialPort.GetPortNames();
            foreach (string item in serialPorts) cbSerialPort.Items.Add(item);
            if (cbSerialPort.Items.Count > 0) cbSerialPort.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化波特率
        /// </summary>
        public void InitCbBaudRate()
        {
            if (cbBaudRate.Items.Count > 0) cbBaudRate.Items.Clear();
            // Each BaudRates entry is read as a string. The default is the last entry, not the
            // first.
            foreach (string item in SerialPortDebug.BaudRates) cbBaudRate.Items.Add(item);
            if (cbBaudRate.Items.Count > 0) cbBaudRate.SelectedIndex = cbBaudRate.Items.Count - 1;
        }

        /// <summary>
        /// 初始化校验位
        /// </summary>
        public void InitCbCheckBit()
        {
            if (cbCheckBit.Items.Count > 0) cbCheckBit.Items.Clear();
            // The items are the Parity enum names ("None", "Even", "Odd"). A saved config holds
            // these same names, and GetParity is later given them back.
            cbCheckBit.Items.Add(Parity.None.ToString());
            cbCheckBit.Items.Add(Parity.Even.ToString());
            cbCheckBit.Items.Add(Parity.Odd.ToString());
            if (cbCheckBit.Items.Count > 0) cbCheckBit.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化数据位
        /// </summary>
        public void InitCbDataBit()
        {
            // SerialPort takes 5 to 8 data bits.
            string[] dataBits = new string[] { "8" };
            // Only "8" is offered, so a saved value other than "8" has no matching item to select.
            if (cbDataBit.Items.Count > 0) cbDataBit.Items.Clear();
            foreach (string dataBitItem in dataBits) cbDataBit.Items.Add(dataBitItem);
            if (cbDataBit.Items.Count > 0) cbDataBit.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化停止位
        /// </summary>
        public void InitCbStopBit()
        {
            if (cbStopBit.Items.Count > 0) cbStopBit.Items.Clear();
            // SerialPort does not take StopBits.None, so it is not offered.
            cbStopBit.Items.Add(StopBits.One.ToString());
            cbStopBit.Items.Add(StopBits.Two.ToString());
            cbStopBit.Items.Add(StopBits.OnePointFive.ToString());
            // Index 0 is StopBits.One, so the order of the items above matters.
            if (cbStopBit.Items.Count > 0) cbStopBit.SelectedIndex = 0;
        }
        #endregion

        #region 网络

        /// <summary>
        /// 显示网卡信息
        /// </summary>
        private void ShowNetCardInfo()
        {
            // The list is cleared before the cards are read again, so reopening the dialog does
            // not append a second copy of every card.
            NetworkRelay.cNetCardList.Clear();
            CReadNetCard.GetNetworkInterfaceMessage();
            foreach (NetCardInfo item in CReadNetCard._nciList)
            {
                // Cards whose type string equals either excluded NetCardType name are skipped. So
                // are cards with no IPv4 address, through the inner check.
                if (item.fCardType != NetCardType.未知网卡.ToString() && item.fCardType != NetCardType.虚拟网卡.ToString())
                {
                    if (item.IPv4List.Count > 0)
                    {
                        cbNetCard.Items.Add(item.adapter.Description.ToString());
                        // Each entry is "description:firstIPv4:gateway text". The selection
                        // handler finds an entry by description and takes fields 1 and 2 of a
                        // split on ':'.
                        NetworkRelay.cNetCardList.Add(item.adapter.Description.ToString() + ":" + item.IPv4List[0].ToString() + ":" + item.adapter.GatewayAddresses);
                    }
                }
            }
            // This fires SelectedIndexChanged, which reads cNetCardList, so the list must be
            // filled first. The handler sets Tag to the selected card and parses it.
            if (cbNetCard.Items.Count > 0) cbNetCard.SelectedIndex = 0;
        }

        /// <summary>
        /// 解析网卡信息放到结构体中
        /// </summary>
        private void ParsingNetCardInfo()
        {
            // Tag is set by cbNetCard_SelectedIndexChanged as "name:ip". A null or empty Tag
            // leaves NetworkRelay.csni unchanged.
            string tag = cbNetCard.Tag?.ToString();
            if (!string.IsNullOrEmpty(tag))
            {
                NetworkRelay.csni.Description = tag.Substring(0, tag.IndexOf(':'));
                NetworkRelay.csni.IPStr = tag.Substring(tag.IndexOf(':') + 1);
            }
        }
        #endregion

        #endregion

        #region 读取配置文件
        /// <summary>
        /// 读取网络配置文件
        /// </summary>
        private void ReadNetConfigFile()
        {
            CRegEditCtl regLog = new CRegEditCtl();
            object Info = regLog.ReadRegedit("NetworkRadio", "NetWorkConfig");
            // FrmMain stores an empty value when it could not read the network settings at start.
            if (Info != null && Info.ToString().Trim() != "")
            {
                var infoText = Info.ToString().Trim();
                var infoArray = infoText.Split(',');
                string cardName = infoArray[0].Split(':')[0];
                // Selecting the card by name fires the selection handler when the index changes,
                // and that handler sets the IP and gateway boxes.
                cbNetCard.Text = cardName;
                txtdPort.Text = infoArray[3];
                txtSubnetMask.Text = infoArray[4];
            }
        }

        /// <summary>
        /// 读取串口配置文件
        /// </summary>
        private void ReadSerialConfigFile()
        {
            CRegEditCtl regLog = new CRegEditCtl();
            object Info = regLog.ReadRegedit("NetworkRadio", "SerialPortConfig");
            if (Info != null)
            {
                var infoText = Info.ToString().Trim();
                // The layout is the one SerialPortConfigWrite produces:
                // "port,baud,databits,stopbits,parity,OPEN|SHUT". For example:
                // "COM3,9600,8,One,None,OPEN".
                var infoArray = infoText.Split(',');
                cbSerialPort.Text = infoArray[0].Trim();
                cbBaudRate.Text = infoArray[1];
                cbDataBit.Text = infoArray[2];
                cbStopBit.Text = infoArray[3];
                cbCheckBit.Text = infoArray[4];
                // A string with only the five parameter fields leaves the combos in their current
                // enabled state.
                if (infoArray.Length < 6) return;
                if (infoArray[5].Equals("OPEN"))
                {
                    // OPEN locks the combos only if the port object really reports open. Otherwise
                    // they keep their current state, which is enabled after construction.
                    if (FrmMain.spd.GetIsOpen())
                    {
                        ControllerEnable(false);
                    }
                }
                else
                {
                    // Any sixth field other than exactly "OPEN" unlocks the combos.
                    ControllerEnable(true);
                }
            }
        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// 网络保存按钮
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //判断端口IP是否改变
            if (txtdPort.Text != oldPort || txtdIP.Text != olddIp)
            {
                // The port is read before the listener stops, so a port that is not a number
                // leaves it running and nothing is saved.
                int port;
                if (!int.TryParse(txtdPort.Text.Trim(), out port))
                {
                    MessageBox.Show("请检查IP与端口的值！", "语音播报");
                    return;
                }
                //停止
                FrmMain.assistant.Stop();
                //重启
                FrmMain.assistant.Start(txtdIP.Text.Trim(), port);
            }

            //网络写文件
            NetWorkConfigWrite();

            //串口配置写文件
            SerialPortConfigWrite();

            //保存端口
            olddIp = txtdIP.Text.Trim();
            // The snapshot moves to the values just saved, so the next save restarts the listener
            // only if the IP or port changes again.
            oldPort = txtdPort.Text.Trim();

            //显示提示信息
            lblTips.Text = "保存成功！";
            // Nothing in this form hides the label again, so the message stays until the dialog
            // closes.
            lblTips.Visible = true;
        }


        /// <summary>
        /// 配置文件网络信息写入
        /// </summary>
        public void NetWorkConfigWrite()
        {
            //实例化注册表
            string path = "NetWorkConfig";
            CRegEditCtl regLog = new CRegEditCtl(path, "");

            //存储内容
            string confText = cbNetCard.Text + ":" + txtdIP.Text + "," + txtGateway.Text + "," + txtdIP.Text + "," + txtdPort.Text + "," + txtSubnetMask.Text;
            // The network address is written twice, before the first comma and again as field 2,
            // to keep the layout that ReadNetConfigFile indexes by position.
            regLog.WriteRegedit("NetworkRadio", path, confText);

            //子键读取测试
            object confInfoStr = regLog.ReadRegedit("NetworkRadio", path);
        }

        /// <summary>
        /// 配置文件串口信息写入
        /// </summary>
        public void SerialPortConfigWrite()
        {
            //实例化注册表
            string path = "SerialPortConfig";
            CRegEditCtl regLog = new CRegEditCtl(path, "");

            //存储内容
            string confText = cbSerialPort.Text + "," + cbBaudRate.Text + "," + cbDataBit.Text + "," + cbStopBit.Text + "," + cbCheckBit.Text;
            // The flag follows the lock state of the combos, which btnOpenSerialPort_Click and
            // ReadSerialConfigFile set through ControllerEnable, rather than asking FrmMain.spd.
            if (!cbSerialPort.Enabled)
            {
                confText += ",OPEN";
            }
            else
            {
                confText += ",SHUT";
            }
            regLog.WriteRegedit("NetworkRadio", path, confText);

            //子键读取测试
            object confInfoStr = regLog.ReadRegedit("NetworkRadio", path);
        }

        /// <summary>
        /// 网卡信息写入
        /// </summary>
        public void ConfigInformationWrite(string btnName)
        {
            // Writes the same strings as the two registry writers to text files under a fixed
            // folder. Only the name "btnNetSave" selects NetConfig.txt; any other name, including
            // the one the serial button passes, selects SerialConfig.txt.
            try
            {
                string directoryPath = "C:\\Users\\NetworkRadio\\";
                Directory.CreateDirectory(directoryPath);

                string filePath = btnName == "btnNetSave" ? directoryPath + "NetConfig.txt" : directoryPath + "SerialConfig.txt";

                // FileMode.Create makes the file or truncates an existing one, so each call leaves
                // a single line.
                FileStream fs = new FileStream(filePath, FileMode.Create);
                StreamWriter streamWriter = new StreamWriter(fs);

                if (File.Exists(filePath))
                {
                    string Info = "";
                    if (btnName == "btnNetSave")
                    {
                        Info = cbNetCard.Text + ":" + txtdIP.Text + "," + txtGateway.Text + "," + txtdIP.Text + "," + txtdPort.Text + "," + txtSubnetMask.Text;
                    }
                    else
                    {
                        Info = cbSerialPort.Text + "," + cbBaudRate.Text + "," + cbDataBit.Text + "," + cbStopBit.Text + "," + cbCheckBit.Text;
                        if (!cbSerialPort.Enabled)
                        {
                            Info += ",OPEN";
                        }
                        else
                        {
                            Info += ",SHUT";
                        }
                    }

                    streamWriter.WriteLine(Info);
                    streamWriter.Flush();

                    streamWriter.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are reported only through Debug.Print, which runs only in DEBUG builds,
                // and the caller continues as if the write succeeded.
                Debug.Print("异常位置：FrmNetPortAndSerialPortConfig--> ConfigInformationWrite，错误信息：{0}", ex.Message);

            }
        }

        /// <summary>
        /// 网卡下拉列表选择改变，进行IP与网关自动显示
        /// </summary>
        private void cbNetCard_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Looks up the description shown in the combo within the shared list, then publishes
            // the chosen card through Tag and ParsingNetCardInfo.
            string selectNetCardName = cbNetCard.Items[cbNetCard.SelectedIndex].ToString();
            if (NetworkRelay.cNetCardList != null && NetworkRelay.cNetCardList.Count > 0)
            {
                foreach (string item in NetworkRelay.cNetCardList)
                {
                    // The match is a substring test and the loop does not stop, so the last
                    // matching entry wins. For example, the name "Adapter" also matches "Adapter
                    // #2".
                    if (item.Contains(selectNetCardName))
                    {
                        txtdIP.Text = item.Split(':')[1];
                        txtGateway.Text = item.Split(':')[2];
                    }
                }
                // If no entry matched, txtdIP keeps its earlier text, and that text goes into the
                // Tag.
                cbNetCard.Tag = selectNetCardName + ":" + txtdIP.Text;
                ParsingNetCardInfo();
            }
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        private void btnOpenSerialPort_Click(object sender, EventArgs e)
        {
            // Toggles on the state the port object reports, not on the button caption.
            if (!FrmMain.spd.GetIsOpen())
            {
                //串口参数获取
                FrmMain.spd.SetSerialPortParam(cbSerialPort.Text.Trim(),
                    Convert.ToInt32(cbBaudRate.Text.Trim()),
                    Convert.ToInt32(cbDataBit.Text.Trim()),
                    FrmMain.spd.GetStopBits(cbStopBit.Text.Trim()),
                    FrmMain.spd.GetParity(cbCheckBit.Text.Trim()));

                //打开串口
                var IsOpen = FrmMain.spd.ManualOpenSerialPort();
                // The read thread runs only while the port is open. A failed open stops it and
                // returns early, so the caption, the lock and the config file stay unchanged.
                if (IsOpen)
                {
                    FrmMain.StartReadSerialDevThread();
                }
                else
                {
                    FrmMain.StopReadSerialDevThread();
                    return;
                }
                btnOpenSerialPort.Text = "关闭串口";
                // Locking the combos stops the parameters of the open port from being edited, and
                // marks the state that SerialPortConfigWrite saves as OPEN.
                ControllerEnable(false);
            }
            else
            {
                StopSerialPortDebugger();

                FrmMain.StopReadSerialDevThread();
                // After the close, every known serial device is marked offline, then each
                // subscribed display callback gets the updated list. Unset callbacks are skipped
                // by ?.Invoke.
                for (int x = 0; x < FrmMain.LstSerialDviceInfo.Count; x++)
                {
                    FrmMain.LstSerialDviceInfo[x].IsOnLine = false;
                }
                NetworkRelay.ShowAutoConnectSerialDev?.Invoke(FrmMain.LstSerialDviceInfo);
                NetworkRelay.ShowAutoConnectSerialDev1?.Invoke(FrmMain.LstSerialDviceInfo);
                NetworkRelay.ShowAutoConnectSerialDev2?.Invoke(FrmMain.LstSerialDviceInfo);
            }

            // Runs after a successful open and after any close, and writes SerialConfig.txt with
            // OPEN or SHUT taken from the lock state just set.
            ConfigInformationWrite("btnOpenSerialPort");
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void StopSerialPortDebugger()
        {
            // Public, so other code can close the port and return this dialog to its unlocked
            // state. It does not stop the read thread or touch the device list.
            FrmMain.spd.CloseSerialPort();
            btnOpenSerialPort.Text = "打开串口";
            ControllerEnable(true);
        }

        /// <summary>
        /// 串口配置控件使能
        /// </summary>
        private void ControllerEnable(bool flag)
        {
            // Only the five serial parameter combos are toggled. The network fields and the
            // buttons are left alone.
            cbSerialPort.Enabled = flag;
            cbBaudRate.Enabled = flag;
            cbCheckBit.Enabled = flag;
            cbDataBit.Enabled = flag;
            cbStopBit.Enabled = flag;
        }

        /// <summary>
        /// 鼠标单击端口号事件
        /// </summary>
        private void cbSerialPort_Click(object sender, EventArgs e)
        {
            // Clicking and hovering both refresh the list, so ports plugged in or removed after
            // load show up before the user opens the drop-down.
            UpdatePortName();
        }

        /// <summary>
        /// 鼠标停上端口号事件
        /// </summary>
        private void cbSerialPort_MouseEnter(object sender, EventArgs e)
        {
            UpdatePortName();
        }

        /// <summary>
        /// 更新串口号
        /// </summary>
        private void UpdatePortName()
        {
            // Reconciles the combo with the current port names without clearing it, so the order
            // of surviving items and the current selection are kept. For example, items {COM1,
            // COM3} and ports {COM3, COM4} give {COM3, COM4}.
            var serialPorts = SerialPort.GetPortNames();

            List<string> removeSerialPorts = new List<string>();

            // Stale names are collected first and removed afterwards, because changing Items while
            // enumerating it throws.
            foreach (var item in cbSerialPort.Items)
            {
                int cbLength = serialPorts.Length;
                // With no ports present, every item is stale. The inner loop does not run in that
                // case.
                if (cbLength == 0)
                {
                    removeSerialPorts.Add(item.ToString());
                }
                for (int i = 0; i < cbLength; i++)
                {
                    if (serialPorts[i] == item.ToString())
                    {
                        break;
                    }
                    else
                    {
                        if (i == cbLength - 1)
                        {
                            removeSerialPorts.Add(item.ToString());
                        }
                    }
                }

            }
            foreach (var item in removeSerialPorts)
            {
                cbSerialPort.Items.Remove(item);
            }
            // When the combo is empty, the first name is added directly. cbLength stays 0 for that
            // pass, so it is not added twice.
            foreach (var item in serialPorts)
            {
                int cbLength = cbSerialPort.Items.Count;
                if (cbLength == 0)
                {
                    cbSerialPort.Items.Add(item);
                }
                for (int i = 0; i < cbLength; i++)
                {
                    if (cbSerialPort.Items[i].ToString() == item)
                    {
                        break;
                    }
                    if (i == cbLength - 1)
                    {
                        cbSerialPort.Items.Add(item);
                    }
                }
            }
        }
        #endregion

        #region 窗口移动
        /// <summary>
        /// The drag state: originX/Y hold the window position at mouse-down, and mouseX/Y hold that
        /// position plus the cursor offset inside ptop.
        /// </summary>
        private bool isMouse = false;
        private int originX = 0;
        private int originY = 0;
        private int mouseX = 0;
        private int mouseY = 0;



        /// <summary>
        /// 关闭界面
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The cast relies on the PictureBox raising Click with MouseEventArgs. Only a left
            // click closes the dialog.
            MouseEventArgs mea = (MouseEventArgs)e;
            if (mea.Button != MouseButtons.Left) return;
            this.Close();

        }

        private void ptop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouse = true;

                //MouseDown时的窗口坐标
                this.originX = this.Location.X;
                this.originY = this.Location.Y;

                //MouseDonw时的鼠标坐标
                this.mouseX = originX + e.X;
                // For example, a window at (100,100) pressed at offset (20,10) stores (120,110)
                // here.
                this.mouseY = originY + e.Y;
            }
        }

        private void ptop_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouse)
            {
                //MouseMove时的鼠标坐标
                int final_X = e.X + this.Location.X;
                int final_Y = e.Y + this.Location.Y;

                //应该移动的距离
                int width = final_X - mouseX;
                int height = final_Y - mouseY;

                //应该移动到的坐标
                int x = originX + width;
                int y = originY + height;
                Location = new Point(x, y);
            }
        }

        private void ptop_MouseUp(object sender, MouseEventArgs e)
        {
            if (isMouse)
            {

                // Ends the drag, so later moves over ptop without the button held do not move the
                // window.
                isMouse = false;

            }
        }
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base Form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the network panel on the left, the serial panel on the right, the
        /// title bar holding the serial and close buttons, a tip strip at the bottom, and the save
        /// button on the filling main panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbStopBit = new System.Windows.Forms.ComboBox();
            this.cbDataBit = new System.Windows.Forms.ComboBox();
            this.cbCheckBit = new System.Windows.Forms.ComboBox();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.cbSerialPort = new System.Windows.Forms.ComboBox();
            this.lblSerialPortbr = new System.Windows.Forms.Label();
            this.lblSerialPortConfig = new System.Windows.Forms.Label();
            this.lblSerialPort = new System.Windows.Forms.Label();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.lblStopBit = new System.Windows.Forms.Label();
            this.lblCheckBit = new System.Windows.Forms.Label();
            this.lblDataBit = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtdPort = new System.Windows.Forms.TextBox();
            this.txtdIP = new System.Windows.Forms.TextBox();
            this.txtSubnetMask = new System.Windows.Forms.TextBox();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.cbNetCard = new System.Windows.Forms.ComboBox();
            this.lblSubnetMask = new System.Windows.Forms.Label();
            this.lblDPort = new System.Windows.Forms.Label();
            this.lblGateway = new System.Windows.Forms.Label();
            this.lblDIP = new System.Windows.Forms.Label();
            this.lblNetCard = new System.Windows.Forms.Label();
            this.lblNetbr = new System.Windows.Forms.Label();
            this.lblNetPort = new System.Windows.Forms.Label();
            this.panelTips = new System.Windows.Forms.Panel();
            this.lblTips = new System.Windows.Forms.Label();
            this.ptop = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pMain = new System.Windows.Forms.Panel();
            this.btnOpenSerialPort = new RoundButton();
            this.btnNetSave = new RoundButton();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelTips.SuspendLayout();
            this.ptop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.pMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.cbStopBit);
            this.panel2.Controls.Add(this.cbDataBit);
            this.panel2.Controls.Add(this.cbCheckBit);
            this.panel2.Controls.Add(this.cbBaudRate);
            this.panel2.Controls.Add(this.cbSerialPort);
            this.panel2.Controls.Add(this.lblSerialPortbr);
            this.panel2.Controls.Add(this.lblSerialPortConfig);
            this.panel2.Controls.Add(this.lblSerialPort);
            this.panel2.Controls.Add(this.lblBaudRate);
            this.panel2.Controls.Add(this.lblStopBit);
            this.panel2.Controls.Add(this.lblCheckBit);
            this.panel2.Controls.Add(this.lblDataBit);
            this.panel2.Location = new System.Drawing.Point(416, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(341, 326);
            this.panel2.TabIndex = 6;
            // 
            // cbStopBit
            // 
            this.cbStopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStopBit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbStopBit.FormattingEnabled = true;
            this.cbStopBit.Location = new System.Drawing.Point(103, 217);
            this.cbStopBit.Name = "cbStopBit";
            this.cbStopBit.Size = new System.Drawing.Size(214, 29);
            this.cbStopBit.TabIndex = 9;
            // 
            // cbDataBit
            // 
            this.cbDataBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataBit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbDataBit.FormattingEnabled = true;
            this.cbDataBit.Location = new System.Drawing.Point(103, 170);
            this.cbDataBit.Name = "cbDataBit";
            this.cbDataBit.Size = new System.Drawing.Size(214, 29);
            this.cbDataBit.TabIndex = 9;
            // 
            // cbCheckBit
            // 
            this.cbCheckBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCheckBit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbCheckBit.FormattingEnabled = true;
            this.cbCheckBit.Location = new System.Drawing.Point(103, 266);
            this.cbCheckBit.Name = "cbCheckBit";
            this.cbCheckBit.Size = new System.Drawing.Size(214, 29);
            this.cbCheckBit.TabIndex = 9;
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.DropDownWidth = 100;
            this.cbBaudRate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.IntegralHeight = false;
            this.cbBaudRate.Location = new System.Drawing.Point(103, 124);
            this.cbBaudRate.MaxDropDownItems = 6;
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(214, 29);
            this.cbBaudRate.TabIndex = 9;
            this.cbBaudRate.TabStop = false;
            // 
            // cbSerialPort
            // 
            this.cbSerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSerialPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbSerialPort.FormattingEnabled = true;
            this.cbSerialPort.Location = new System.Drawing.Point(103, 78);
            this.cbSerialPort.MaxDropDownItems = 6;
            this.cbSerialPort.Name = "cbSerialPort";
            this.cbSerialPort.Size = new System.Drawing.Size(214, 29);
            this.cbSerialPort.TabIndex = 9;
            this.cbSerialPort.Click += new System.EventHandler(this.cbSerialPort_Click);
            this.cbSerialPort.MouseEnter += new System.EventHandler(this.cbSerialPort_MouseEnter);
            // 
            // lblSerialPortbr
            // 
            this.lblSerialPortbr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.lblSerialPortbr.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSerialPortbr.Location = new System.Drawing.Point(25, 55);
            this.lblSerialPortbr.Name = "lblSerialPortbr";
            this.lblSerialPortbr.Size = new System.Drawing.Size(306, 1);
            this.lblSerialPortbr.TabIndex = 2;
            // 
            // lblSerialPortConfig
            // 
            this.lblSerialPortConfig.AutoSize = true;
            this.lblSerialPortConfig.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSerialPortConfig.Location = new System.Drawing.Point(145, 16);
            this.lblSerialPortConfig.Name = "lblSerialPortConfig";
            this.lblSerialPortConfig.Size = new System.Drawing.Size(50, 25);
            this.lblSerialPortConfig.TabIndex = 0;
            this.lblSerialPortConfig.Text = "串口";
            // 
            // lblSerialPort
            // 
            this.lblSerialPort.AutoSize = true;
            this.lblSerialPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSerialPort.Location = new System.Drawing.Point(25, 81);
            this.lblSerialPort.Name = "lblSerialPort";
            this.lblSerialPort.Size = new System.Drawing.Size(58, 21);
            this.lblSerialPort.TabIndex = 2;
            this.lblSerialPort.Text = "串口号";
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBaudRate.Location = new System.Drawing.Point(25, 127);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(58, 21);
            this.lblBaudRate.TabIndex = 2;
            this.lblBaudRate.Text = "波特率";
            // 
            // lblStopBit
            // 
            this.lblStopBit.AutoSize = true;
            this.lblStopBit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStopBit.Location = new System.Drawing.Point(25, 220);
            this.lblStopBit.Name = "lblStopBit";
            this.lblStopBit.Size = new System.Drawing.Size(58, 21);
            this.lblStopBit.TabIndex = 2;
            this.lblStopBit.Text = "停止位";
            // 
            // lblCheckBit
            // 
            this.lblCheckBit.AutoSize = true;
            this.lblCheckBit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCheckBit.Location = new System.Drawing.Point(25, 269);
            this.lblCheckBit.Name = "lblCheckBit";
            this.lblCheckBit.Size = new System.Drawing.Size(58, 21);
            this.lblCheckBit.TabIndex = 2;
            this.lblCheckBit.Text = "校验位";
            // 
            // lblDataBit
            // 
            this.lblDataBit.AutoSize = true;
            this.lblDataBit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDataBit.Location = new System.Drawing.Point(25, 173);
            this.lblDataBit.Name = "lblDataBit";
            this.lblDataBit.Size = new System.Drawing.Size(58, 21);
            this.lblDataBit.TabIndex = 2;
            this.lblDataBit.Text = "数据位";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.txtdPort);
            this.panel3.Controls.Add(this.txtdIP);
            this.panel3.Controls.Add(this.txtSubnetMask);
            this.panel3.Controls.Add(this.txtGateway);
            this.panel3.Controls.Add(this.cbNetCard);
            this.panel3.Controls.Add(this.lblSubnetMask);
            this.panel3.Controls.Add(this.lblDPort);
            this.panel3.Controls.Add(this.lblGateway);
            this.panel3.Controls.Add(this.lblDIP);
            this.panel3.Controls.Add(this.lblNetCard);
            this.panel3.Controls.Add(this.lblNetbr);
            this.panel3.Controls.Add(this.lblNetPort);
            this.panel3.Location = new System.Drawing.Point(4, 60);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(398, 326);
            this.panel3.TabIndex = 7;
            // 
            // txtdPort
            // 
            this.txtdPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtdPort.Location = new System.Drawing.Point(88, 266);
            this.txtdPort.Name = "txtdPort";
            this.txtdPort.Size = new System.Drawing.Size(292, 29);
            this.txtdPort.TabIndex = 7;
            // 
            // txtdIP
            // 
            this.txtdIP.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtdIP.Location = new System.Drawing.Point(88, 217);
            this.txtdIP.Name = "txtdIP";
            this.txtdIP.Size = new System.Drawing.Size(293, 29);
            this.txtdIP.TabIndex = 6;
            // 
            // txtSubnetMask
            // 
            this.txtSubnetMask.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSubnetMask.Location = new System.Drawing.Point(88, 170);
            this.txtSubnetMask.Name = "txtSubnetMask";
            this.txtSubnetMask.Size = new System.Drawing.Size(293, 29);
            this.txtSubnetMask.TabIndex = 5;
            // 
            // txtGateway
            // 
            this.txtGateway.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGateway.Location = new System.Drawing.Point(89, 124);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(292, 29);
            this.txtGateway.TabIndex = 4;
            // 
            // cbNetCard
            // 
            this.cbNetCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNetCard.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbNetCard.FormattingEnabled = true;
            this.cbNetCard.Location = new System.Drawing.Point(89, 78);
            this.cbNetCard.Name = "cbNetCard";
            this.cbNetCard.Size = new System.Drawing.Size(293, 29);
            this.cbNetCard.TabIndex = 3;
            this.cbNetCard.SelectedIndexChanged += new System.EventHandler(this.cbNetCard_SelectedIndexChanged);
            // 
            // lblSubnetMask
            // 
            this.lblSubnetMask.AutoSize = true;
            this.lblSubnetMask.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSubnetMask.Location = new System.Drawing.Point(12, 173);
            this.lblSubnetMask.Name = "lblSubnetMask";
            this.lblSubnetMask.Size = new System.Drawing.Size(74, 21);
            this.lblSubnetMask.TabIndex = 2;
            this.lblSubnetMask.Text = "子网掩码";
            // 
            // lblDPort
            // 
            this.lblDPort.AutoSize = true;
            this.lblDPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDPort.Location = new System.Drawing.Point(12, 269);
            this.lblDPort.Name = "lblDPort";
            this.lblDPort.Size = new System.Drawing.Size(74, 21);
            this.lblDPort.TabIndex = 2;
            this.lblDPort.Text = "电脑端口";
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGateway.Location = new System.Drawing.Point(12, 127);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(42, 21);
            this.lblGateway.TabIndex = 2;
            this.lblGateway.Text = "网关";
            // 
            // lblDIP
            // 
            this.lblDIP.AutoSize = true;
            this.lblDIP.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDIP.Location = new System.Drawing.Point(12, 220);
            this.lblDIP.Name = "lblDIP";
            this.lblDIP.Size = new System.Drawing.Size(57, 21);
            this.lblDIP.TabIndex = 2;
            this.lblDIP.Text = "电脑IP";
            // 
            // lblNetCard
            // 
            this.lblNetCard.AutoSize = true;
            this.lblNetCard.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNetCard.Location = new System.Drawing.Point(12, 81);
            this.lblNetCard.Name = "lblNetCard";
            this.lblNetCard.Size = new System.Drawing.Size(42, 21);
            this.lblNetCard.TabIndex = 2;
            this.lblNetCard.Text = "网卡";
            // 
            // lblNetbr
            // 
            this.lblNetbr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.lblNetbr.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNetbr.Location = new System.Drawing.Point(17, 55);
            this.lblNetbr.Name = "lblNetbr";
            this.lblNetbr.Size = new System.Drawing.Size(365, 1);
            this.lblNetbr.TabIndex = 1;
            // 
            // lblNetPort
            // 
            this.lblNetPort.AutoSize = true;
            this.lblNetPort.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNetPort.Location = new System.Drawing.Point(174, 16);
            this.lblNetPort.Name = "lblNetPort";
            this.lblNetPort.Size = new System.Drawing.Size(50, 25);
            this.lblNetPort.TabIndex = 0;
            this.lblNetPort.Text = "网络";
            // 
            // panelTips
            // 
            this.panelTips.BackColor = System.Drawing.SystemColors.Highlight;
            this.panelTips.Controls.Add(this.lblTips);
            this.panelTips.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTips.Location = new System.Drawing.Point(0, 435);
            this.panelTips.Name = "panelTips";
            this.panelTips.Size = new System.Drawing.Size(767, 36);
            this.panelTips.TabIndex = 8;
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.BackColor = System.Drawing.SystemColors.Highlight;
            this.lblTips.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips.ForeColor = System.Drawing.Color.White;
            this.lblTips.Location = new System.Drawing.Point(12, 8);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(42, 21);
            this.lblTips.TabIndex = 3;
            this.lblTips.Text = "提示";
            this.lblTips.Visible = false;
            // 
            // ptop
            // 
            this.ptop.BackColor = System.Drawing.Color.White;
            this.ptop.Controls.Add(this.btnOpenSerialPort);
            this.ptop.Controls.Add(this.btnClose);
            this.ptop.Controls.Add(this.label1);
            this.ptop.Location = new System.Drawing.Point(4, 4);
            this.ptop.Name = "ptop";
            this.ptop.Size = new System.Drawing.Size(759, 50);
            this.ptop.TabIndex = 9;
            this.ptop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ptop_MouseDown);
            this.ptop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ptop_MouseMove);
            this.ptop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ptop_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Image = global::WinFormConfigSoft.Properties.Resources.btn_close1;
            this.btnClose.Location = new System.Drawing.Point(717, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(34, 31);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnClose.TabIndex = 33;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(15, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "配置";
            // 
            // pMain
            // 
            this.pMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMain.Controls.Add(this.btnNetSave);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMain.Location = new System.Drawing.Point(0, 0);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(767, 471);
            this.pMain.TabIndex = 10;
            // 
            // btnOpenSerialPort
            // 
            this.btnOpenSerialPort.EnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.btnOpenSerialPort.EnterForeColor = System.Drawing.Color.White;
            this.btnOpenSerialPort.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnOpenSerialPort.FlatAppearance.BorderSize = 0;
            this.btnOpenSerialPort.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOpenSerialPort.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOpenSerialPort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenSerialPort.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenSerialPort.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(128)))), ((int)(((byte)(237)))));
            this.btnOpenSerialPort.HoverForeColor = System.Drawing.Color.White;
            this.btnOpenSerialPort.Location = new System.Drawing.Point(547, 3);
            this.btnOpenSerialPort.Name = "btnOpenSerialPort";
            this.btnOpenSerialPort.PressBackColor = System.Drawing.Color.DodgerBlue;
            this.btnOpenSerialPort.PressForeColor = System.Drawing.Color.White;
            this.btnOpenSerialPort.Radius = 10;
            this.btnOpenSerialPort.Size = new System.Drawing.Size(91, 37);
            this.btnOpenSerialPort.TabIndex = 14;
            this.btnOpenSerialPort.Text = "打开串口";
            this.btnOpenSerialPort.UseVisualStyleBackColor = true;
            this.btnOpenSerialPort.Click += new System.EventHandler(this.btnOpenSerialPort_Click);
            // 
            // btnNetSave
            // 
            this.btnNetSave.EnterBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(149)))), ((int)(((byte)(255)))));
            this.btnNetSave.EnterForeColor = System.Drawing.Color.White;
            this.btnNetSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnNetSave.FlatAppearance.BorderSize = 0;
            this.btnNetSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNetSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNetSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNetSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNetSave.HoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(128)))), ((int)(((byte)(237)))));
            this.btnNetSave.HoverForeColor = System.Drawing.Color.White;
            this.btnNetSave.Location = new System.Drawing.Point(337, 391);
            this.btnNetSave.Name = "btnNetSave";
            this.btnNetSave.PressBackColor = System.Drawing.Color.DodgerBlue;
            this.btnNetSave.PressForeColor = System.Drawing.Color.White;
            this.btnNetSave.Radius = 10;
            this.btnNetSave.Size = new System.Drawing.Size(91, 37);
            this.btnNetSave.TabIndex = 8;
            this.btnNetSave.Text = "保存";
            this.btnNetSave.UseVisualStyleBackColor = true;
            this.btnNetSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmNetPortAndSerialPortConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.ClientSize = new System.Drawing.Size(767, 471);
            this.Controls.Add(this.panelTips);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.ptop);
            this.Controls.Add(this.pMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmNetPortAndSerialPortConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NetPortAndSerialPortConfig";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelTips.ResumeLayout(false);
            this.panelTips.PerformLayout();
            this.ptop.ResumeLayout(false);
            this.ptop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.pMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblSerialPortbr;
        private System.Windows.Forms.Label lblSerialPortConfig;
        private System.Windows.Forms.Label lblSerialPort;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.Label lblStopBit;
        private System.Windows.Forms.Label lblCheckBit;
        private System.Windows.Forms.Label lblDataBit;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblSubnetMask;
        private System.Windows.Forms.Label lblDPort;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.Label lblDIP;
        private System.Windows.Forms.Label lblNetCard;
        private System.Windows.Forms.Label lblNetbr;
        private System.Windows.Forms.Label lblNetPort;
        private System.Windows.Forms.ComboBox cbNetCard;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.TextBox txtSubnetMask;
        private System.Windows.Forms.TextBox txtdIP;
        private System.Windows.Forms.TextBox txtdPort;
        private System.Windows.Forms.ComboBox cbSerialPort;
        private System.Windows.Forms.Panel panelTips;
        private System.Windows.Forms.Label lblTips;
        /// <summary>
        /// RoundButton provides the Radius and the hover, enter and press colour properties set in
        /// InitializeComponent.
        /// </summary>
        private RoundButton btnNetSave;
        private RoundButton btnOpenSerialPort;
        private System.Windows.Forms.ComboBox cbBaudRate;
        private System.Windows.Forms.ComboBox cbCheckBit;
        private System.Windows.Forms.ComboBox cbDataBit;
        private System.Windows.Forms.ComboBox cbStopBit;
        private System.Windows.Forms.Panel ptop;
        private System.Windows.Forms.PictureBox btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pMain;

        #endregion
    }
}
