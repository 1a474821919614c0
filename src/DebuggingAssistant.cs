/*
 * Holds the callbacks a form supplies to show device addresses, replies, play state and DIO data,
 * together with the TCP service object in TcpIp. Start creates a TcpServer on the given port and
 * hands it the current CommSocket. Stop tears that server down. This class only stores the
 * delegates; it does not invoke any of them itself.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using Microsoft.Win32;

namespace WinFormConfigSoft
{
    public class DebuggingAssistant
    {
        /// <summary>
        /// Tcp服务器用于处理命令和网络传输
        /// </summary>
        public InternetInterface TcpIp = null;
        /// <summary>
        /// 返回连接Socket对象
        /// </summary>
        public Socket CommSocket = null;

        /// <summary>
        /// 更新Mac地址,
        /// </summary>
        public DelegateInterface.DelegateIpPortMsgShow IpPortMsgShow
        {
            get;
            set;
        }

        /// <summary>
        /// 更新设备
        /// </summary>
        public DelegateInterface.DelegateShowDevice ShowMac
        {
            get;
            set;
        }

        /// <summary>
        /// 更新串口设备
        /// </summary>
        public DelegateInterface.DelegateShowSerialDev ShowSerialDev
        {
            get;
            set;
        }


        /// <summary>
        /// 重置超时
        /// </summary>
        public DelegateInterface.DelegateShowMsg ResetRecTime
        {
            get;
            set;
        }
        /// <summary>
        /// 更新应答
        /// </summary>
        public DelegateInterface.DelegateShowReply ShowReply
        {
            get;
            set;
        }
        /// <summary>
        /// 设备切换反馈
        /// </summary>
        public DelegateInterface.DelegateReplyDevice ReplyDevice
        {
            get;
            set;
        }
        /// <summary>
        /// 实时重置接收时间
        /// </summary>
        public DelegateInterface.DelegateRealResetRecTime RealResetRecTime
        {
            get;
            set;
        }
        /// <summary>
        /// 播放状态显示
        /// </summary>
        public DelegateInterface.DelegatePlayStateShow PlayStateShow
        {
            get;
            set;
        }
        /// <summary>
        /// 获取设备DIO信息
        /// </summary>
        public DelegateInterface.DelegateGetDioInfo GetDioInfo
        {
            get;
            set;
        }
        /// <summary>
        /// 以指定的本地IP地址和端口号启动该服务
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public void Start(string ip, int port)
        {
            // The ip argument does not reach TcpServer; only the port and CommSocket are passed,
            // and CommSocket is null unless a caller set it first. Call Stop before calling Start
            // again, since Start overwrites TcpIp without calling Distroy on the old instance.
            TcpIp = new TcpServer(port, CommSocket);
        }
        /// <summary>
        /// 停止服务
        /// </summary>
        public void Stop()
        {
            if (TcpIp == null)
                return;
            TcpIp.Distroy();
            // Clearing TcpIp makes a repeated Stop return at the null check.
            TcpIp = null;
        }
    }
}
