/*
 * Declares the callback signatures through which network and serial handlers pass received text,
 * sockets and device records to the user interface.
 */
using System.Net.Sockets;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 委托接口
    /// </summary>
    public class DelegateInterface
    {
        public delegate void DelegateIpPortMsgShow(string ip, int port, string mac, byte[] recBuf);

        public delegate void DelegateShowMsg(string msg);
        public delegate void DelegateShowReply(Socket client, string msg);
        public delegate void DelegateReplyDevice(Socket client, string mac, string msg);
        public delegate void DelegatePlayStateShow(string msg, string model, CDeviceInfo info);
        public delegate void DelegateRealResetRecTime(string msg);
        public delegate void DelegateGetDioInfo(string msg);
        /// <summary>
        /// These two return the CDeviceInfo the handler found or created for the message.
        /// </summary>
        public delegate CDeviceInfo DelegateShowSerialDev(string msg);
        public delegate CDeviceInfo DelegateShowDevice(Socket clietn, string msg);
    }
}
