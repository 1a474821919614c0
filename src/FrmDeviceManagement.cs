using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 设备管理界面：设备列表，选中设备的网络参数，网络与串口配置
    /// </summary>
    public class FrmDeviceManagement : Form
    {
        /// <summary>
        /// 参数输入框，按设置命令的关键字
        /// </summary>
        private Dictionary<string, TextBox> fields = new Dictionary<string, TextBox>();

        public FrmDeviceManagement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载时把设备列表的显示方法与参数的读写挂到通讯的委托上
        /// </summary>
        private void FrmDeviceManagement_Load(object sender, EventArgs e)
        {
            NetworkRelay.FrmDeviceInformationShowAutoConnectDevInfo = dgvOnList.ShowNetworkDevices;
            NetworkRelay.DeviceShowCallBack = dgvOnList.ShowDeviceStates;
            NetworkRelay.ResetRecTime = dgvOnList.ResetRecTime;
            NetworkRelay.ShowAutoConnectSerialDev1 = dgvOnList.ShowSerialDevices;
            NetworkRelay.ShowDeviceInfo = ShowDeviceInfo;
            NetworkRelay.ModifyDeviceInfos = ModifyDeviceInfos;
            NetworkRelay.UdpModifyDevice = UdpModifyDevice;

            NetworkRelay.SetGetOCMOD = val => SetGet("OCMOD", val);
            NetworkRelay.SetGetKpUpload = val => SetGet("KPUPLOAD", val);
            NetworkRelay.SetGetDHCP = val => SetGet("DHCP", val);
            NetworkRelay.SetGetIP = val => SetGet("IP", val);
            NetworkRelay.SetGetGateWay = val => SetGet("GATEWAY", val);
            NetworkRelay.SetGetMask = val => SetGet("MASK", val);
            NetworkRelay.SetGetModel = val => SetGet("MODEL", val);
            NetworkRelay.SetGetHeart = val => SetGet("HEART", val);
            NetworkRelay.SetGetDynPort = val => SetGet("DYNPORT", val);
            NetworkRelay.SetGetDIP = val => SetGet("DIP", val);
            NetworkRelay.SetGetDPort = val => SetGet("DPORT", val);
            NetworkRelay.SetGetName = val => SetGet("NAME", val);
            NetworkRelay.SetGetNTPEN = val => SetGet("NTPEN", val);

            // 启动时的广播查找可能在本界面打开前已读完设备
            List<string> readMacs;
            lock (NetworkRelay.devAtLinkLock)
            {
                readMacs = NetworkRelay._dicCDviceATLink.Where(x => x.Value.isEnd).Select(x => x.Key).ToList();
            }
            foreach (string mac in readMacs)
                ShowDeviceInfo(mac);
        }

        /// <summary>
        /// 参数的读写：有值时写入输入框，无值时返回输入框的内容
        /// </summary>
        private string SetGet(string key, string val)
        {
            return (string)this.Invoke(new Func<string>(delegate
            {
                if (val != null)
                    fields[key].Text = val;
                return fields[key].Text.Trim();
            }));
        }

        /// <summary>
        /// 广播查找读完一个设备：加入设备列表并显示
        /// </summary>
        private void ShowDeviceInfo(string mac)
        {
            CDeviceInfo info;
            lock (FrmMain.LstDviceInfo)
            {
                info = FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC == mac);
                if (info == null)
                {
                    info = NetworkRelay._dicCDviceInfo[mac];
                    FrmMain.LstDviceInfo.Add(info);
                }
            }
            dgvOnList.ShowNetworkDevices(new List<CDeviceInfo>() { info });
        }

        /// <summary>
        /// 选中设备：显示读到的名称、IP、目的端口与目的IP，其余参数待填写
        /// </summary>
        private void dgvOnList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            CDeviceInfo info = DeviceAt(e.RowIndex);
            foreach (TextBox box in fields.Values)
                box.Text = "";
            if (info == null) return;
            NetworkRelay.SetGetName(info.DeviceName);
            NetworkRelay.SetGetIP(info.IP);
            NetworkRelay.SetGetDPort(info.DPort.ToString());
            NetworkRelay.SetGetDIP(info.DIP);
        }

        /// <summary>
        /// 某行的网络设备(串口设备的行返回null)
        /// </summary>
        private CDeviceInfo DeviceAt(int row)
        {
            string mac = (string)dgvOnList.Rows[row].Cells["MacAddress"].Value;
            return FrmMain.LstDviceInfo.FirstOrDefault(x => !string.IsNullOrEmpty(mac) && x.MAC == mac);
        }

        /// <summary>
        /// 保存到设备：TCP连接的设备设置目的IP与名称，广播查找到的设备依次设置全部网络参数
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (dgvOnList.SelectedRows.Count == 0) return;
            CDeviceInfo info = DeviceAt(dgvOnList.SelectedRows[0].Index);
            if (info == null) return;
            TcpServer tcpServer = FrmMain.assistant.TcpIp as TcpServer;
            lblTips.Visible = false;

            if (tcpServer != null && tcpServer.dicClient.ContainsKey(info.IP + ":" + info.Port))
            {
                if (IsEmpty("DIP", "NAME")) return;
                string cmd = string.Format("AT+DIP={0}\r\n", NetworkRelay.SetGetDIP());
                tcpServer.sendData(info.IP, info.Port, cmd, NetworkRelay.SetGetName(), enExeStatus.SETDIPASK);
            }
            else if (NetworkRelay._dicCDviceInfo.ContainsKey(info.MAC))
            {
                // 无输出通道的设备不设置KPUPLOAD
                string[] keys = fields.Keys.Where(x => x != "KPUPLOAD" || info.OutputChNum > 0).ToArray();
                if (IsEmpty(keys)) return;
                NetworkRelay.SendSetCmd(info.MAC, info.IP, enExeStatus.SETOCMODASK, "OCMOD", NetworkRelay.SetGetOCMOD, NetworkRelay.aesEN);
            }
            else
            {
                MessageBox.Show("该设备已断开连接！");
            }
        }

        /// <summary>
        /// 必填参数为空时提示
        /// </summary>
        private bool IsEmpty(params string[] keys)
        {
            string key = keys.FirstOrDefault(x => fields[x].Text.Trim() == "");
            if (key == null) return false;
            MessageBox.Show(string.Format("{0}不能为空！", fields[key].Tag), "语音播报");
            return true;
        }

        /// <summary>
        /// TCP设置命令得到应答：更新设备信息、列表与缓存文件
        /// </summary>
        private void ModifyDeviceInfos(string cmd)
        {
            CDeviceInfo info = FrmMain.LstDviceInfo.FirstOrDefault(x => x.IP == TcpServer.cIp && x.Port == TcpServer.cPort);
            if (info == null) return;
            string value = cmd.Split('=')[1].Trim();
            if (cmd.StartsWith("AT+DIP="))
            {
                info.DIP = value;
            }
            else
            {
                info.DeviceName = value;
                ShowTips("保存成功！");
            }
            dgvOnList.ShowNetworkDevices(new List<CDeviceInfo>() { info });
            ((TcpServer)FrmMain.assistant.TcpIp).DeviceInfoWrite(FrmMain.LstDviceInfo);
        }

        /// <summary>
        /// 广播设置结束：显示结果，成功时更新设备信息与列表
        /// </summary>
        private void UdpModifyDevice(string msg)
        {
            CDeviceInfo info = FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC == CfgSetReSend.SendMac);
            if (info != null && msg == "保存成功！")
            {
                info.DeviceName = NetworkRelay.SetGetName();
                info.IP = NetworkRelay.SetGetIP();
                info.DIP = NetworkRelay.SetGetDIP();
                info.DPort = Convert.ToInt32(NetworkRelay.SetGetDPort());
                dgvOnList.ShowNetworkDevices(new List<CDeviceInfo>() { info });
            }
            ShowTips(msg);
        }

        private void ShowTips(string msg)
        {
            this.Invoke(new EventHandler(delegate
            {
                lblTips.Text = msg;
                lblTips.Visible = true;
            }));
        }

        /// <summary>
        /// 打开网络与串口配置
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            FrmNetPortAndSerialPortConfig frmConfig = new FrmNetPortAndSerialPortConfig();
            frmConfig.ShowDialog();
        }

        #region Designer

        private Panel ptop;
        private RoundButton btnConfig;
        private DeviceListGrid dgvOnList;
        private Panel pright;
        private RoundButton btnSave;
        private Panel pbottom;
        private Label lblTips;

        /// <summary>
        /// 增加一行参数：标签与输入框
        /// </summary>
        private void AddField(string key, string text, int row)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(15, 18 + row * 40);
            label.Text = text;
            TextBox box = new TextBox();
            box.Location = new Point(205, 15 + row * 40);
            box.Name = "txt" + key;
            box.Size = new Size(200, 28);
            box.Tag = text;
            fields.Add(key, box);
            this.pright.Controls.Add(label);
            this.pright.Controls.Add(box);
        }

        private void InitializeComponent()
        {
            this.ptop = new System.Windows.Forms.Panel();
            this.btnConfig = new RoundButton();
            this.dgvOnList = new DeviceListGrid();
            this.pright = new System.Windows.Forms.Panel();
            this.btnSave = new RoundButton();
            this.pbottom = new System.Windows.Forms.Panel();
            this.lblTips = new System.Windows.Forms.Label();
            this.ptop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOnList)).BeginInit();
            this.pright.SuspendLayout();
            this.pbottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // ptop
            // 
            this.ptop.BackColor = System.Drawing.Color.White;
            this.ptop.Controls.Add(this.btnConfig);
            this.ptop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ptop.Name = "ptop";
            this.ptop.Size = new System.Drawing.Size(1255, 57);
            // 
            // btnConfig
            // 
            this.btnConfig.FlatAppearance.BorderSize = 0;
            this.btnConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfig.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfig.Location = new System.Drawing.Point(12, 10);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(137, 37);
            this.btnConfig.Text = "网络串口配置";
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // dgvOnList
            // 
            this.dgvOnList.Name = "dgvOnList";
            this.dgvOnList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvOnList_CellClick);
            // 
            // pright
            // 
            this.pright.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.pright.Controls.Add(this.btnSave);
            this.pright.Dock = System.Windows.Forms.DockStyle.Right;
            this.pright.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pright.Name = "pright";
            this.pright.Size = new System.Drawing.Size(420, 612);
            AddField("NAME", "设备名称", 0);
            AddField("IP", "IP地址", 1);
            AddField("GATEWAY", "网关", 2);
            AddField("MASK", "子网掩码", 3);
            AddField("DHCP", "DHCP", 4);
            AddField("MODEL", "工作模式", 5);
            AddField("DIP", "目的IP", 6);
            AddField("DPORT", "目的端口", 7);
            AddField("DYNPORT", "动态端口", 8);
            AddField("HEART", "心跳", 9);
            AddField("OCMOD", "并口模式(OCMOD)", 10);
            AddField("KPUPLOAD", "开关量上传(KPUPLOAD)", 11);
            AddField("NTPEN", "NTP(NTPEN)", 12);
            // 
            // btnSave
            // 
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Location = new System.Drawing.Point(268, 540);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(137, 37);
            this.btnSave.Text = "保存到设备";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pbottom
            // 
            this.pbottom.BackColor = System.Drawing.SystemColors.Highlight;
            this.pbottom.Controls.Add(this.lblTips);
            this.pbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbottom.Name = "pbottom";
            this.pbottom.Size = new System.Drawing.Size(1255, 36);
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTips.ForeColor = System.Drawing.Color.White;
            this.lblTips.Location = new System.Drawing.Point(12, 7);
            this.lblTips.Name = "lblTips";
            this.lblTips.Text = "提示";
            this.lblTips.Visible = false;
            // 
            // FrmDeviceManagement
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1255, 669);
            this.Controls.Add(this.dgvOnList);
            this.Controls.Add(this.pright);
            this.Controls.Add(this.pbottom);
            this.Controls.Add(this.ptop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDeviceManagement";
            this.Text = "FrmDeviceManagement";
            this.Load += new System.EventHandler(this.FrmDeviceManagement_Load);
            this.ptop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOnList)).EndInit();
            this.pright.ResumeLayout(false);
            this.pright.PerformLayout();
            this.pbottom.ResumeLayout(false);
            this.pbottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
