/*
 * Plain data types describing a host network card. NetAdapterInfo keeps the adapter's identity and
 * capabilities as strings, including speed and gateway. NetCardInfo pairs an adapter with a type
 * string and the card's IPv4 addresses. NetCardType lists the card categories.
 */
using System.Collections.Generic;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 网卡类型
    /// </summary>
    public enum NetCardType
    {
        未知网卡,
        物理网卡,
        虚拟网卡,
        无线网卡
    }

    /// <summary>
    /// 网卡适配器信息
    /// </summary>
    public class NetAdapterInfo
    {
        public string Id;
        public string Name;
        public string Description;
        public string NetworkInterfaceType;
        public string IsReceiveOnly;
        public string SupportsMulticast;
        public string Speed;
        public string GetPhysicalAddress;
        public string GatewayAddresses;
    }

    /// <summary>
    /// 网卡信息
    /// </summary>
    public class NetCardInfo
    {
        /// <summary>
        /// Created eagerly, so adapter fields can be filled in without a null check.
        /// </summary>
        public NetAdapterInfo adapter = new NetAdapterInfo();
        /// <summary>
        /// 网卡类型，注册表中找不到该网卡时保持为空
        /// </summary>
        public string fCardType = string.Empty;
        /// <summary>
        /// Starts as an empty list, not null, so a card with no IPv4 address can still be iterated
        /// and added to.
        /// </summary>
        public List<string> IPv4List = new List<string>();
    }
}
