/*
 * Rebuilds the static _nciList with one NetCardInfo per network adapter that has at least one
 * non-loopback IPv4 address. For each adapter it reads the adapter's Connection key in the
 * registry to sort it into physical, virtual, wireless or unknown. It then copies the adapter's
 * basic properties as text and picks one reachable IPv4 gateway. Callers run
 * GetNetworkInterfaceMessage first and read _nciList afterwards; each call starts from an empty
 * list.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 获取系统网络类
    /// </summary>
    public class CReadNetCard
    {
        public static void GetNetworkInterfaceMessage()
        {
            //1、NetworkInterface类支用来 脚描本机的各个网上的适配器。此类不能被继承。
            Debug.Print("<<====================输出网卡信息====================>>");

            // Clearing first means a second call replaces the earlier results instead of adding
            // duplicates.
            _nciList.Clear();
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces(); //得到网卡接口的对象
            //可以处理不同类型的网络适配器，如Ethernet（以太网）、FastEthernet（快速以太网）、Loopback（环回适配器）、Wireless（无线适配器）
            string keyRoot = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\";

            foreach (NetworkInterface networkInterface in networkInterfaces)
            {
                NetCardInfo nci = new NetCardInfo();
                string strCardType = "未知网卡";
                string ID = networkInterface.Id;
                string regLocation = keyRoot + ID + @"\Connection";
                // The key is opened read-only and sits under the network class key by the
                // adapter's Id. When it is missing, the branch is skipped and fCardType is left
                // unassigned.
                RegistryKey myRegistryKey = Registry.LocalMachine.OpenSubKey(regLocation, false);
                if (myRegistryKey != null)
                {
                    string pnpInstanceID = myRegistryKey.GetValue("PnpInstanceID", "").ToString();  //获取该网卡在系统中的ＰＮＰ设备ＩＤ
                    int mediaSubTypeInt = Convert.ToInt32(myRegistryKey.GetValue("MediaSubType", 0));      //用来判断是物理网卡还是虚拟网卡
                    // The PnP ID check runs first, so an ID starting with PCI or USB
                    // (case-sensitive, at least 4 characters) or containing COMPOSITEBUS in any
                    // case counts as physical whatever MediaSubType says. Only when that fails do
                    // MediaSubType values 1 and 2 decide; any other value stays 未知网卡.
                    if ((pnpInstanceID.Length > 3 && pnpInstanceID.Substring(0, 3) == "PCI") || (pnpInstanceID.Length > 3 && pnpInstanceID.Substring(0, 3) == "USB") || pnpInstanceID.ToUpper().Contains("COMPOSITEBUS"))
                    {
                        strCardType = "物理网卡";
                    }
                    else if (mediaSubTypeInt == 1)
                    {
                        strCardType = "虚拟网卡";
                    }
                    else if (mediaSubTypeInt == 2)
                    {
                        strCardType = "无线网卡";
                    }
                    Debug.Print("fMediaSubType:" + mediaSubTypeInt.ToString() + ",fPnpInstanceID:" + pnpInstanceID);
                    nci.fCardType = strCardType;
                    myRegistryKey.Close();
                }
                // The adapter fields are stored as strings, so Speed is the decimal text of the
                // bits-per-second value.
                nci.adapter.Id = networkInterface.Id;
                nci.adapter.Name = networkInterface.Name.ToString();
                nci.adapter.Description = networkInterface.Description;
                nci.adapter.NetworkInterfaceType = networkInterface.NetworkInterfaceType.ToString();
                nci.adapter.IsReceiveOnly = networkInterface.IsReceiveOnly.ToString();
                nci.adapter.SupportsMulticast = networkInterface.SupportsMulticast.ToString();
                nci.adapter.Speed = networkInterface.Speed.ToString();
                nci.adapter.GetPhysicalAddress = networkInterface.GetPhysicalAddress().ToString();

                ////2、GetIPProperties()方法通过一个叫IPInterfaceProperties类来获取此网络接口系统属性的有关信息。
                IPInterfaceProperties adapterProperties = networkInterface.GetIPProperties();
                /////3、GatewayAddresses属性中的GatewayIPAddressInformationCollection中包含本机所有的网关。
                GatewayIPAddressInformationCollection gateways = adapterProperties.GatewayAddresses;
                foreach (GatewayIPAddressInformation gateway in gateways)
                {
                    if (gateway.Address.AddressFamily == AddressFamily.InterNetwork)//只添加IPv4的网关
                    {
                        // Only the first IPv4 gateway for which NetworkRelay.IsPingIP returns true
                        // is kept; the break skips the rest, and GatewayAddresses is not set if
                        // none passes.
                        if (NetworkRelay.IsPingIP(gateway.Address.ToString()))//判断网关是否可以Ping通，如果能Ping通则证明能连接外网
                        {
                            nci.adapter.GatewayAddresses = gateway.Address.ToString();
                            break;
                        }
                    }
                }

                //5、属性UnicastAddresses中包含这台计算机所有的单播ＩＰ地址。
                //UnicastIPAddressInformation中包含计算机的单播IP地址的一些信息。
                UnicastIPAddressInformationCollection s = adapterProperties.UnicastAddresses;
                foreach (UnicastIPAddressInformation add in s)
                {
                    if (add.Address.AddressFamily == AddressFamily.InterNetwork)//只添加IPv4的地址
                    {
                        Debug.Print("Ip Address....... :{" + add.Address.ToString() + "}");
                        string strIp = add.Address.ToString();
                        if (strIp.Equals("127.0.0.1"))
                        {
                            continue;
                        }
                        nci.IPv4List.Add(strIp);
                    }
                }
                Debug.WriteLine("");
                // Adapters without a usable IPv4 address are left out of the list.
                if (nci.IPv4List.Count == 0)//没有IP地址的网卡不添加
                    continue;
                _nciList.Add(nci);
            }
            Debug.Print("<<==================输出网卡信息结束==================>>");
        }

        public static List<NetCardInfo> _nciList = new List<NetCardInfo>();


    }
}
