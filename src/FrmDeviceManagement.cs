using System;
using System.Windows.Forms;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 设备管理界面：设备列表，网络与串口配置
    /// </summary>
    public class FrmDeviceManagement : Form
    {
        public FrmDeviceManagement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载时把设备列表的显示方法挂到通讯的委托上
        /// </summary>
        private void FrmDeviceManagement_Load(object sender, EventArgs e)
        {
            NetworkRelay.FrmDeviceInformationShowAutoConnectDevInfo = dgvOnList.ShowNetworkDevices;
            NetworkRelay.DeviceShowCallBack = dgvOnList.ShowDeviceStates;
            NetworkRelay.ResetRecTime = dgvOnList.ResetRecTime;
            NetworkRelay.ShowAutoConnectSerialDev1 = dgvOnList.ShowSerialDevices;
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

        private void InitializeComponent()
        {
            this.ptop = new System.Windows.Forms.Panel();
            this.btnConfig = new RoundButton();
            this.dgvOnList = new DeviceListGrid();
            this.ptop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOnList)).BeginInit();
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
            // 
            // FrmDeviceManagement
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1255, 669);
            this.Controls.Add(this.dgvOnList);
            this.Controls.Add(this.ptop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDeviceManagement";
            this.Text = "FrmDeviceManagement";
            this.Load += new System.EventHandler(this.FrmDeviceManagement_Load);
            this.ptop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOnList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
