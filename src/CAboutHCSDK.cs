/*
 * Holds plain state for device communication over the network and the serial port. CDeviceATLink
 * carries one device's pending AT command and its resend counters, and ATNum starts at -1, before
 * the first command. CDeviceInfo carries a discovered device's addresses, version, channel counts,
 * serial settings and last-receive times. CfgGetReSend and CfgSetReSend keep the resend state of a
 * query and of a settings write in static fields, so each class holds exactly one sequence's state
 * for the whole process. Nothing here sends or times anything by itself; callers read and update
 * these fields and compare the times.
 */
using System;

namespace WinFormConfigSoft
{
    /// <summary>
    /// AT设备，连接信息
    /// </summary>
    public class CDeviceATLink
    {
        /// <summary>
        /// true 需要发送，执行发送等等过程,结束发送不等于退出此函数
        /// 函数例如:发送全局网络更改，就是设置此连接有效
        /// </summary>
        public bool SendFlag = false;
        /// <summary>
        /// 发送间隔
        /// </summary>
        public int Interval = 3000;   // 3秒间隔发送
        /// <summary>
        /// 上一次发送的时间
        /// </summary>
        public DateTime SendTime = DateTime.Now;
        /// <summary>
        /// 最大发送次数
        /// </summary>
        public int MaxReSendNum = 3;
        /// <summary>
        /// 重复发送次数，发送时重复发送计数非0
        /// </summary>
        public int ReSendNum = 0;
        /// <summary>
        /// 要发送的Mac
        /// </summary>
        public string SendMac = "";
        /// <summary>
        /// 要发送的Ip
        /// </summary>
        public string SendIp = "";
        /// <summary>
        /// 发送的命令字
        /// </summary>
        public string AtCmd = string.Empty;
        /// <summary>
        /// 该设备类型是否发送AES
        /// </summary>
        public bool aesEN = false;
        /// <summary>
        /// 当前执行第几个AT命令
        /// </summary>
        public int ATNum = -1;
        /// <summary>
        /// 是否结束发送
        /// </summary>
        public bool isEnd = false;
    }
    /// <summary>
    /// 设备信息
    /// </summary>
    public class CDeviceInfo
    {
        /// <summary>
        /// Socket for this device's TCP link; it stays null until a caller assigns it, and this
        /// class never opens or closes it.
        /// </summary>
        private System.Net.Sockets.Socket client;                //TCP通讯的client

        public System.Net.Sockets.Socket TcpClient
        {
            get { return client; }
            set { client = value; }
        }
        /// <summary>
        /// Starts at construction time, so a new device is not reported as timed out during its
        /// first 30 seconds, even before anything has been received.
        /// </summary>
        private DateTime recDt = DateTime.Now;
        public DateTime RecDt
        {
            get { return recDt; }
            set { recDt = value; }
        }
        /// <summary>
        /// Also starts at construction, which gives the serial link its 7-second grace period.
        /// </summary>
        private DateTime serialRecDt = DateTime.Now;
        public DateTime SerialRecDt
        {
            get { return serialRecDt; }
            set { serialRecDt = value; }
        }

        /// <summary>
        /// 判断连接是否超时
        /// </summary>
        /// <returns></returns>
        public bool isTimeout()
        {
            // The comparison is strict: 31 seconds since RecDt gives true, exactly 30 gives false.
            // Callers must refresh RecDt on each receipt to keep the device from timing out.
            return (DateTime.Now - recDt).TotalSeconds > 30;
        }
        /// <summary>
        /// 串口是否超时
        /// </summary>
        /// <returns></returns>
        public bool SerialIsTimeout()
        {
            // Same rule for the serial link with a 7-second limit from SerialRecDt: 7.5 seconds
            // since the last serial receipt gives true.
            return (DateTime.Now - serialRecDt).TotalSeconds > 7;
        }

        private bool encryptyEN;
        /// <summary>
        /// 是否加密
        /// </summary>
        public bool EncryptyEN
        {
            get { return encryptyEN; }
            set { encryptyEN = value; }
        }

        private string ip = string.Empty;
        public string IP
        {
            get
            {
                // An empty address reads back as the limited broadcast address, so callers get a
                // usable target before one is known. Only string.Empty maps; a null set here reads
                // back as null.
                return ip == string.Empty ? "255.255.255.255" : ip;
            }
            set
            {
                ip = value;
            }
        }
        private string dIp = string.Empty;
        public string DIP
        {
            get
            {
                // Same rule as IP: an empty DIP reads back as 255.255.255.255.
                return dIp == string.Empty ? "255.255.255.255" : dIp;
            }
            set
            {
                dIp = value;
            }
        }
        /// <summary>
        /// Unlike IP and DIP, an empty MAC reads back as empty.
        /// </summary>
        private string mac = string.Empty;
        public string MAC
        {
            get
            {
                return mac;
            }
            set
            {
                mac = value;
            }
        }

        private int port;
        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        private int dPort;
        public int DPort
        {
            get { return dPort; }
            set { dPort = value; }
        }
        private string ver = string.Empty;
        public string Ver
        {
            get
            {
                return ver;
            }
            set
            {
                ver = value;
            }
        }

        private string deviceName = string.Empty;
        public string DeviceName
        {
            get
            {
                return deviceName;
            }
            set
            {
                deviceName = value;
            }
        }


        /// <summary>
        /// Raw status code. The field is public because LinkStat has no setter, so writers assign
        /// this field directly.
        /// </summary>
        public string linkStat = string.Empty;//3:在线
        public string LinkStat
        {
            get
            {
                // Only the exact string "3" maps to 在线; empty, null or any other code gives 离线.
                return linkStat == "3" ? "在线" : "离线";
            }
        }
        private string strUpdateResult = string.Empty;
        public string StrUpdateResult
        {
            get
            {
                return strUpdateResult;
            }
            set
            {
                strUpdateResult = value;
            }
        }
        private string strDownFIleName = string.Empty;
        public string StrDownFIleName
        {
            get
            {
                return strDownFIleName;
            }
            set
            {
                strDownFIleName = value; ;
            }
        }
        /// <summary>
        /// Channel counts stay 0 until a caller sets them; nothing in this class derives them.
        /// </summary>
        private int outputChNum;
        public int OutputChNum
        {
            get { return outputChNum; }
            set { outputChNum = value; }
        }
        private int inputChNum;
        public int InputChNum
        {
            get { return inputChNum; }
            set { inputChNum = value; }
        }
        private int aiChNum;
        public int AiChNum
        {
            get { return aiChNum; }
            set { aiChNum = value; }
        }
        private int aoChNum;
        public int AoChNum
        {
            get { return aoChNum; }
            set { aoChNum = value; }
        }

        private int ttsChNum = 0;
        public int TtsChNum
        {
            get { return ttsChNum; }
            set { ttsChNum = value; }
        }

        private int audioChNum = 0;
        public int AudioChNum
        {
            get { return audioChNum; }
            set { audioChNum = value; }
        }

        private int keyboardChNum;
        public int KeyboardChNum
        {
            get { return keyboardChNum; }
            set { keyboardChNum = value; }
        }
        private int pingIpNum;
        public int PingIpNum
        {
            get { return pingIpNum; }
            set { pingIpNum = value; }
        }

        /// <summary>
        /// 升级结束 true结束 false未结束
        /// </summary>
        public bool IsUpdateEnd { get; set; }
        /// <summary>
        /// 是否在线 true 在线， false 不在线
        /// </summary>
        public bool IsOnLine { get; set; }


        /// <summary>
        /// The serial settings are public fields and also properties, so code may set either one;
        /// both reach the same storage.
        /// </summary>
        public int baudRate;
        /// <summary>
        /// 波特率
        /// </summary>
        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        public int dataBit;
        /// <summary>
        /// 数据位
        /// </summary>
        public int DataBit
        {
            get { return dataBit; }
            set { dataBit = value; }
        }

        /// <summary>
        /// Stop bits and parity are kept as text, and this class does not check them.
        /// </summary>
        public string stopBit = string.Empty;
        /// <summary>
        /// 停止位
        /// </summary>
        public string StopBit
        {
            get { return stopBit; }
            set { stopBit = value; }
        }

        public string checkBit = string.Empty;
        /// <summary>
        /// 校验位
        /// </summary>
        public string CheckBit
        {
            get { return checkBit; }
            set { checkBit = value; }
        }
    }
    /// <summary>
    /// 查询设备输出电平时发送间隔的状态
    /// </summary>
    public class CfgGetReSend
    {
        /// <summary>
        /// true 需要发送，执行发送等等过程,结束发送不等于退出此函数
        /// 函数例如:发送全局网络更改，就是设置此连接有效
        /// </summary>
        public static bool SendFlag = false;

        /// <summary>
        /// 上一次发送的时间
        /// </summary>
        public static DateTime SendTime = DateTime.Now;

        /// <summary>
        /// 要发送的Mac
        /// </summary>
        public static string SendMac = "";


        /// <summary>
        /// 要发送的Ip
        /// </summary>
        public static string SendIp = "";

        /// <summary>
        /// 发送的命令字
        /// </summary>
        public static string AtCmd = string.Empty;

        /// <summary>
        /// 发送的结果状态
        /// </summary>
        public static enExeStatus ExeStatus = enExeStatus.NULL;

        /// <summary>
        /// 重复发送次数，发送时重复发送计数非0
        /// </summary>
        public static int ReSendNum = 0;

        /// <summary>
        /// 最大发送次数
        /// </summary>
        public static int MaxReSendNum = 0;
    }

    /// <summary>
    /// 设置设备信息时发送间隔状态
    /// </summary>
    public class CfgSetReSend
    {
        /// <summary>
        /// true 需要发送，执行发送等等过程,结束发送不等于退出此函数
        /// 函数例如:发送全局网络更改，就是设置此连接有效
        /// </summary>
        public static bool SendFlag = false;

        /// <summary>
        /// 上一次发送的时间
        /// </summary>
        public static DateTime SendTime = DateTime.Now;

        /// <summary>
        /// 发送间隔
        /// </summary>
        public static int Interval = 5000; //5秒间隔发送

        /// <summary>
        /// 最大发送次数
        /// </summary>
        public static int MaxReSendNum = 0;

        /// <summary>
        /// 重复发送次数，发送时重复发送计数非0
        /// </summary>
        public static int ReSendNum = 0;

        /// <summary>
        /// 要发送的Mac
        /// </summary>
        public static string SendMac = "";


        /// <summary>
        /// 要发送的Ip
        /// </summary>
        public static string SendIp = "";

        /// <summary>
        /// 发送的结果状态
        /// </summary>
        public static enExeStatus ExeStatus = enExeStatus.NULL;

        /// <summary>
        /// 发送的命令字
        /// </summary>
        public static string AtCmd = "";

        /// <summary>
        /// 设置设备网络信息时时，发送端优先发送AT命令，设备返回来一个命令之后再回调,发送RF通道声音配置命令
        /// </summary>
        public static NetworkRelay.SetGetDelegate SetGet = null;
    }
}
