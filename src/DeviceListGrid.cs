using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 设备列表(实时控制、设备管理界面共用)，行与图标同任务管理界面的设备列表：
    /// 网络设备按MAC一行，串口设备按名称一行(MAC为空)。
    /// 各显示方法由通讯线程调用，用Invoke在界面线程更新
    /// </summary>
    public class DeviceListGrid : DataGridView
    {
        public DeviceListGrid()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ReadOnly = true;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersVisible = false;
            BackgroundColor = Color.White;
            BorderStyle = BorderStyle.None;
            GridColor = Color.FromArgb(178, 178, 178);
            Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            ColumnHeadersHeight = 40;
            RowTemplate.Height = 30;
            Dock = DockStyle.Fill;

            AddColumn("cSerialNumber", "序号", 60);
            AddColumn("cDeviceName", "设备名称", 180);
            AddColumn("cIP", "IP地址", 150);
            AddColumn("cDIP", "目的IP", 150);
            AddColumn("MacAddress", "MAC地址", 180);
            Columns.Add(new DataGridViewImageColumn() { Name = "colIcon", HeaderText = "", Width = 50 });
        }

        private void AddColumn(string name, string headerText, int width)
        {
            Columns.Add(new DataGridViewTextBoxColumn() { Name = name, HeaderText = headerText, Width = width, SortMode = DataGridViewColumnSortMode.NotSortable });
        }

        /// <summary>
        /// 显示网络设备：新设备加一行，已有的行刷新名称、IP与在线状态
        /// </summary>
        public void ShowNetworkDevices(List<CDeviceInfo> infos)
        {
            // 通讯线程可能同时向列表中添加设备，先取副本
            CDeviceInfo[] devices = infos.ToArray();
            InvokeOnGrid(delegate
            {
                foreach (CDeviceInfo info in devices)
                {
                    DataGridViewRow row = FindRow(info.MAC) ?? Rows[Rows.Add()];
                    row.Cells["cSerialNumber"].Value = row.Index + 1;
                    row.Cells["cDeviceName"].Value = info.DeviceName;
                    row.Cells["cIP"].Value = info.IP;
                    row.Cells["cDIP"].Value = info.DIP;
                    row.Cells["MacAddress"].Value = info.MAC;
                    ShowState(row, info);
                }
            });
        }

        /// <summary>
        /// 刷新网络设备的在线状态(超时设备显示离线)
        /// </summary>
        public void ShowDeviceStates(List<CDeviceInfo> infos)
        {
            CDeviceInfo[] devices = infos.ToArray();
            InvokeOnGrid(delegate
            {
                foreach (CDeviceInfo info in devices)
                {
                    DataGridViewRow row = FindRow(info.MAC);
                    if (row != null)
                        ShowState(row, info);
                }
            });
        }

        /// <summary>
        /// 收到某MAC设备的数据：重置其接收时间，设备在线
        /// </summary>
        public void ResetRecTime(string mac)
        {
            CDeviceInfo info = FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC == mac);
            if (info == null) return;
            info.RecDt = DateTime.Now;
            info.linkStat = "3";
            ShowDeviceStates(new List<CDeviceInfo>() { info });
        }

        /// <summary>
        /// 显示串口设备：在线的设备加行，断开的设备移除
        /// </summary>
        public void ShowSerialDevices(List<CDeviceInfo> infos)
        {
            CDeviceInfo[] devices = infos.ToArray();
            InvokeOnGrid(delegate
            {
                foreach (CDeviceInfo info in devices)
                {
                    DataGridViewRow row = Rows.Cast<DataGridViewRow>().FirstOrDefault(x => (string)x.Cells["MacAddress"].Value == "" && (string)x.Cells["cDeviceName"].Value == info.DeviceName);
                    if (!info.IsOnLine)
                    {
                        if (row != null) Rows.Remove(row);
                    }
                    else if (row == null)
                    {
                        row = Rows[Rows.Add()];
                        row.Cells["cDeviceName"].Value = info.DeviceName;
                        row.Cells["cIP"].Value = "";
                        row.Cells["cDIP"].Value = "";
                        row.Cells["MacAddress"].Value = "";
                        row.Cells["colIcon"].Tag = 3;
                        row.Cells["colIcon"].Value = Properties.Resources.icon_SerialPort_OnLine;
                    }
                }
                for (int i = 0; i < Rows.Count; i++)
                    Rows[i].Cells["cSerialNumber"].Value = i + 1;
            });
        }

        /// <summary>
        /// 按MAC查找网络设备所在行
        /// </summary>
        public DataGridViewRow FindRow(string mac)
        {
            return Rows.Cast<DataGridViewRow>().FirstOrDefault(x => !string.IsNullOrEmpty(mac) && (string)x.Cells["MacAddress"].Value == mac);
        }

        /// <summary>
        /// linkStat为"3"在线，其他离线；图标单元格的Tag同任务管理界面：3在线，0离线
        /// </summary>
        private static void ShowState(DataGridViewRow row, CDeviceInfo info)
        {
            row.Cells["colIcon"].Tag = info.linkStat == "3" ? 3 : 0;
            row.Cells["colIcon"].Value = info.linkStat == "3" ? Properties.Resources.icon_NetWork_OnLine : Properties.Resources.icon_NetWork;
        }

        /// <summary>
        /// 在界面线程执行；界面已关闭时Invoke抛出的异常只记录
        /// </summary>
        private void InvokeOnGrid(MethodInvoker method)
        {
            try
            {
                this.Invoke(method);
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：DeviceListGrid ---->> InvokeOnGrid，异常信息：{0}", ex.Message);
            }
        }
    }
}
