using System.ComponentModel;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 简单网络信息
    /// </summary>
    public class CSimpleNetInfo
    {
        public string Description; //如:Realtek RTL8168C(P)/8111C(P) PCI-E Gigabit Ethernet NIC
        public string IPStr;
    }
}
