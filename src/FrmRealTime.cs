/*
 * A borderless white form that holds one device grid and shows the network and serial devices the
 * program knows, with whether each is online. When it loads, it points the relay's callbacks and
 * the assistant's receive-time reset at that grid. From then on, device updates land on this grid.
 */
using System;
using System.Windows.Forms;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 实时控制界面：程序已知的网络设备与串口设备及其在线状态
    /// </summary>
    public class FrmRealTime : Form
    {
        /// <summary>
        /// 通讯日志内容
        /// </summary>
        public static string Logs = "";

        private DeviceListGrid dgvOnList;

        public FrmRealTime()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载时把设备列表的显示方法挂到通讯的委托上，替换之前的界面
        /// </summary>
        private void FrmRealTime_Load(object sender, EventArgs e)
        {
            // These are plain assignments, not +=, so each one replaces the handler the previous
            // form set.
            NetworkRelay.FrmRealTimeShowAutoConnectDevInfo = dgvOnList.ShowNetworkDevices;
            NetworkRelay.FrmRealTimeDeviceShow = dgvOnList.ShowDeviceStates;
            NetworkRelay.ShowAutoConnectSerialDev = dgvOnList.ShowSerialDevices;
            FrmMain.assistant.RealResetRecTime = dgvOnList.ResetRecTime;
        }

        /// <summary>
        /// Load is wired up here, so the callbacks above are only pointed at the grid once the form
        /// is first shown, not when it is constructed.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvOnList = new DeviceListGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOnList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvOnList
            // 
            this.dgvOnList.Name = "dgvOnList";
            // 
            // FrmRealTime
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1255, 669);
            this.Controls.Add(this.dgvOnList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmRealTime";
            this.Text = "FrmRealTime";
            this.Load += new System.EventHandler(this.FrmRealTime_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOnList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
