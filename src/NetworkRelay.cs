/*
 * Discovers and configures networked devices over UDP, addressing each by MAC inside the payload:
 * every command is a text line "<target MAC>,<local card MAC>,AT..." sent to port 5000 on the
 * broadcast address, either plain or AES-encrypted behind a fixed prefix. RadioAT tries the local
 * cards in turn, rebinding the shared UdpClient to each one and restarting the single receive
 * thread. While exeStatus is RADIO, that thread walks each answering device through a fixed query
 * chain and fills _dicCDviceInfo and _dicCDviceATLink. At other times it splits replies into lines
 * and hands them to ProssData, where each write's acknowledgement triggers the next write of a
 * settings chain. Forms receive results through the static delegate fields, and two background
 * threads handle device timeouts and upgrade resends; exeStatus must be set before a command goes
 * out so that its reply is routed to the right place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;
using System.Threading;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Diagnostics;

namespace WinFormConfigSoft
{
    /// <summary>
    /// Every member is static. Forms and other classes share one socket, one receive thread, the
    /// device dictionaries and the status fields through this class, and they receive results by
    /// assigning the delegate fields below.
    /// </summary>
    public class NetworkRelay
    {

        public delegate void DelegateShowReply(Socket client, string msg);

        public delegate void Showdgv(string mac);

        public delegate void IntDelegateClear(int val, bool isShowMsg);

        public delegate void DeviceShowDgv(List<CDeviceInfo> infos);        //全局在线设备显示刷新

        public delegate void ReadDevTasks(string msg);

        public delegate void RealResetDevStatus(string msg);               //实时界面超时刷新

        public delegate void RefreshTasks(CDeviceInfo deviceInfo);         //任务配置信息界面刷新

        public delegate void RefreshSerialTasks();         

        public delegate void SerialDeviceShowDgv(List<CDeviceInfo> infos);

        public delegate void ShowDevTaskInfo(string msg,string mac);

        public delegate CDeviceInfo ShowSerialDev(string mac);

        public delegate void SerialProtPlayStateShow(string msg,string model);

        public delegate void UpdateControlEnabled(bool flag);

        public delegate void DelegateSerialMsgShow(string recMsg);

        public delegate void FrmScheduledTaskReplyDevACK(Socket client, string mac, string msg);

        /// <summary>
        /// In this file SendSetCmd is the only caller, and it invokes these with no argument to get
        /// the text placed after '=' in a write such as AT+NAME=value.
        /// </summary>
        public delegate string SetGetDelegate(string val = null);

        public delegate void ShowResultMessage(string msg, string type, CDeviceInfo info);



        public static int TtsSpeed = 5;
        public static int TtsIntonation = 5;
        public static int TtsVolume = 5;
        public static int TtsPronunciationPeople = 0;
        public static int TtsTimes = 1;
        public static int TtsInterval = 1;
        public static int AudioVolume = 5;
        public static int AudioTimes = 1;
        public static int AudioInterval = 1;

        /// <summary>
        /// 升级二进制指针
        /// </summary>
        public static Upgrade upgradeBin = null;
        public static string UpgradeLocation = string.Empty;
        /// <summary>
        /// Holds the deadline, interval and end flag that UpgradeTimeOutThread polls and that
        /// ReSetTimeoutValue and SetUpgradeEndFlag write.
        /// </summary>
        public static UpgradeTimeOut upgradeTimeOut = new UpgradeTimeOut();

        /// <summary>
        /// 日志输出使能否
        /// </summary>
        public static bool LogStop = true;

        /// <summary>
        /// 存储获取的网卡IPToSend
        /// </summary>
        public static List<string> cNetCardList = new List<string>();

        /// <summary>
        /// 主窗体已经创建完成标志
        /// </summary>
        public static bool IsHandleCreated = false;

        /// <summary>
        /// 实时界面是否第一次加载
        /// </summary>
        public static bool FrmRealTimeIsFirst = true;

        /// <summary>
        /// 任务配置界面是否第一次加载
        /// </summary>
        public static bool FrmScheduledTaskIsFirst = true;


        public static List<string> _curSendCmdList = new List<string>();
        public static int SendCmdIndex = 0;


        /// <summary>
        /// 发送文件大小
        /// </summary>
        public static long FileSize = 0;

        public static CSimpleNetInfo csni = new CSimpleNetInfo();

        /// <summary>
        /// Step of the command now outstanding. The receive thread reads it to decide how to
        /// interpret a reply, and the senders and ProssData write it, so it must be set before the
        /// matching command goes out.
        /// </summary>
        public static enExeStatus exeStatus = enExeStatus.NULL;

        /// <summary>
        /// Set to STARTRADIOING when a discovery starts; while it holds that value, AskGetCmd
        /// starts no other pending action.
        /// </summary>
        public static enExeStatus startExtStatus = enExeStatus.NULL;
        /// <summary>
        /// 当前连接的查询机MAC
        /// </summary>
        public static string _currSelectMac = "";
        /// <summary>
        /// 广播IP，取自配置文件RadioIP，默认255.255.255.255
        /// </summary>
        public static string _radioIP = System.Configuration.ConfigurationManager.AppSettings["RadioIP"] ?? "255.255.255.255";
        /// <summary>
        /// 临时存储回应应答中的网卡信息
        /// </summary>
        public static NetCardInfo NetCardTemp = null;
       
        /// <summary>
        /// Each callback stays null until a form assigns it. The notification callbacks in this
        /// file are called through ?.Invoke, so an unassigned one drops that notification without
        /// raising an error.
        /// </summary>
        public static DelegateShowReply ShowReply = null;
        public static Showdgv ShowdgvDeviceList = null;
        public static Showdgv ShowDeviceInfo = null;
        public static Showdgv ShowSetResult = null;
        public static Showdgv ShowLogs = null;
        public static Showdgv ModifyDeviceInfos = null;
        public static Showdgv ModifySerialDevInfos = null;
        public static Showdgv ShowSaveCAMsg = null;
        public static Showdgv ShowIssuedMsg = null;       
        public static Showdgv RefreshDevInfo = null;        //实时界面选中某一个设备时
        public static Showdgv ResetRecTime = null;
        public static Showdgv UdpModifyDevice = null;
        public static ShowSerialDev ShowSerialDevs = null;


        /// <summary>
        /// DeviceShowCallBack, FrmRealTimeDeviceShow and FrmScheduledTaskDeviceShow are called from
        /// DevTimeoutThread, on that background thread, with the shared timeout list lst.
        /// </summary>
        public static DeviceShowDgv DeviceShowCallBack = null;
        public static DeviceShowDgv FrmRealTimeDeviceShow = null;        //实时界面刷新
        public static DeviceShowDgv FrmRealTimeShowAutoConnectDevInfo = null;     //软件加载后, 勾选自动连接，防止自动连接比在线设备显示更快,导致工具条上显示 "无设备"
        public static DeviceShowDgv FrmDeviceInformationShowAutoConnectDevInfo = null;     //软件加载后, 勾选自动连接，防止自动连接比在线设备显示更快,导致工具条上显示 "无设备"
        public static DeviceShowDgv ShowWirteDeviceInfos = null;          //任务配置 写入任务界面
        public static DeviceShowDgv FrmScheduledTaskShowAutoConnecDevInfo = null; //软件加载后, 勾选自动连接，防止自动连接比在线设备显示更快,导致工具条上显示 "无设备"
        public static DeviceShowDgv FrmScheduledTaskDeviceShow = null;   //任务配置界面刷新
        public static SerialDeviceShowDgv UpdateSerialDevStatus1 = null;     //串口界面刷新  串口1--3
        public static SerialDeviceShowDgv UpdateSerialDevStatus2 = null;     
        public static SerialDeviceShowDgv UpdateSerialDevStatus3 = null;
        public static SerialDeviceShowDgv ShowAutoConnectSerialDev = null;   //串口的工具条显示
        public static SerialDeviceShowDgv ShowAutoConnectSerialDev1 = null;  //串口1的工具条显示
        public static SerialDeviceShowDgv ShowAutoConnectSerialDev2 = null;  //串口2的工具条显示

        public static FrmScheduledTaskReplyDevACK ReplyDevACK = null;   

        /// <summary>
        /// 回复应答后刷新超时线程
        /// </summary>
        public static RealResetDevStatus FrmScheduledRealResetDevStatus = null;
        public static RealResetDevStatus RefreshSerialDevStatus1 = null ;
        public static RealResetDevStatus RefreshSerialDevStatus2 = null;
        public static RealResetDevStatus RefreshSerialDevStatus3 = null;

        public static RefreshTasks RefreshDevTasks = null;      //获取任务
        public static RefreshTasks RefreshAudioAndCA = null;    //获取音频和CA
        public static RefreshTasks UpdateDevInfo = null;
        public static RefreshSerialTasks RefreshSerialDevTasks = null;
        public static RefreshSerialTasks RefreshSerialAudioAndCA = null;

        public static ShowDevTaskInfo SerialPortShowDevTaskInfo = null;
        public static ShowDevTaskInfo NetWorkShowDevTaskInfo = null;
        public static ShowDevTaskInfo ShowExecOutput = null;
        public static ShowDevTaskInfo ModifyExecAction = null;


        public static ReadDevTasks GetAudioNumber = null;
        public static ReadDevTasks ShowExecConditions = null;
        public static ReadDevTasks ModifyExecConditions = null;
        public static ReadDevTasks GetDevCA = null;
        public static ReadDevTasks UdpGetDevCA = null;
        public static ReadDevTasks ShowUdpSaveResultMsg = null;

        public static DelegateSerialMsgShow SerialMsgShow = null;
        public static DelegateSerialMsgShow SerialShowSTACH = null;
        public static DelegateSerialMsgShow SerialShowOCCH = null;
        public static DelegateSerialMsgShow SerialShowEXTFLASHSET = null;

        public static ShowResultMessage ShowResultMsg = null;
        public static ShowResultMessage ShowDetailsResultMsg = null;
        public static ShowResultMessage ShowSaveResultMsg = null;

        public static SerialProtPlayStateShow SerialPlayStateShow = null;
        public static SerialProtPlayStateShow ShowSerialSaveResultMsg = null;

        public static UpdateControlEnabled UpdateControl = null;


        /// <summary>
        /// Starts bound to any free local port. SendRadio replaces it with a client bound to the
        /// chosen card's first IPv4 address, and SendData and the receive thread both use whichever
        /// instance is current.
        /// </summary>
        public static UdpClient udp = new UdpClient(0);
        /// <summary>
        /// Key that GetSendBytes hands to AESHelper.AESEncrypt2 for every encrypted command.
        /// </summary>
        public static string aesKey = "AES_KEY_16_BYTES";
        /// <summary>
        /// Encryption switch for the writes that ProssData sends while it steps through a settings
        /// chain.
        /// </summary>
        public static bool aesEN = false;


        public delegate void CallBackDelegate();
        /// <summary>
        /// Invoked from AskGetCmd while a file download is pending, and from ReSendFileData on each
        /// upgrade timeout.
        /// </summary>
        public static CallBackDelegate SendFileData = null;
        public static CallBackDelegate SendFileEnd = null;
        public static CallBackDelegate SendFile2NextDevice = null;
        public static CallBackDelegate SendFileErrorDisposeAndNextDevice = null;

        /// <summary>
        /// UDP发送程序后路完成清空操作
        /// </summary>
        public static IntDelegateClear SendFileResultShow;

        /// <summary>
        /// RadioAT clears this before trying the cards, and the receive thread sets it on any
        /// complete line. RadioAT stops trying further cards once it sees the flag set.
        /// </summary>
        public static bool recvFlag = false;
        /// <summary>
        /// Set to the card recorded in NetCardTemp when a device answers the discovery AT with OK.
        /// </summary>
        public static NetCardInfo SelectCardInfo = null;

        /// <summary>
        /// 显示第一个网卡IP
        /// </summary>
        public static string currNetcardIp = string.Empty;

        /// <summary>
        /// Only one receive thread exists at a time: CreateRecThread returns early while this is
        /// non-null, and StopRecThread aborts the thread and clears this field.
        /// </summary>
        public static Thread _clientRecThread = null;
        /// <summary>
        /// Takes each datagram through CopyData. It is emptied with SetBufIsNull once the text read
        /// from RecBuf contains a newline.
        /// </summary>
        static UdpRecData udpRecData = new UdpRecData();

        /// <summary>
        /// 在线设备字典
        /// </summary>
        public static Dictionary<string, CDeviceInfo> _dicCDviceInfo = new Dictionary<string, CDeviceInfo>();
        /// <summary>
        /// 等待AT链路响应设备字典
        /// </summary>
        public static Dictionary<string, CDeviceATLink> _dicCDviceATLink = new Dictionary<string, CDeviceATLink>();
        /// <summary>
        /// Taken when SendInterface adds an entry to _dicCDviceATLink.
        /// </summary>
        public static object devAtLinkLock = new object();

        public static EState eState = EState.Free;

        /// <summary>
        /// SendSetCmd invokes the chosen getter directly. Each getter a settings chain reaches must
        /// therefore be assigned before that step runs, or that write throws.
        /// </summary>
        public static SetGetDelegate SetGetGateWay = null;
        public static SetGetDelegate SetGetMask = null;
        public static SetGetDelegate SetGetIP = null;
        public static SetGetDelegate SetGetPort = null;
        public static SetGetDelegate SetGetDHCP = null;
        public static SetGetDelegate SetGetDynPort = null;
        public static SetGetDelegate SetGetModel = null;
        public static SetGetDelegate SetGetDPort = null;
        public static SetGetDelegate SetGetKpUpload = null;
        public static SetGetDelegate SetGetName = null;
        public static SetGetDelegate SetGetHeart = null;
        public static SetGetDelegate SetGetNTPEN = null;
        public static SetGetDelegate SetGetOCMOD = null;
        public static SetGetDelegate SetGetDIP = null;

        /// <summary>
        /// Restored to 150 by ResetWriteTimeOutCount whenever a settings acknowledgement arrives.
        /// </summary>
        public static int WriteTimeOutCount = 150;     //写命令失败次数统计

        /// <summary>
        /// Milliseconds that ProssData sleeps on the receive thread after each write
        /// acknowledgement before sending the next write. A chain of twelve steps therefore adds
        /// roughly 360 ms of pauses.
        /// </summary>
        public static int dlyTimems = 30;      //发命令延时
        private static Thread DeviceTimeoutThread = null;      //设备在线超时检测线程

        /// <summary>
        /// 保存超时设备列表
        /// </summary>
        public static List<CDeviceInfo> lst = new List<CDeviceInfo>();

        private static Thread upgradeTimeOutThread = null;       //升级超时检测线程
        /// <summary>
        /// 升级超时线程的剩余重发次数
        /// 每次超时重发减一，为0时不再重发，开始下一步操作
        /// 初始值设置为5
        /// </summary>
        private static int reReadVersionNum = 5;

        /// <summary>
        /// 根据起始执行状态发起查询或继续执行中的操作
        /// </summary>
        /// <param name="status">起始执行状态</param>
        public static void AskGetCmd(enExeStatus status)
        {

            // Discovery runs on the caller's thread. RadioAT sleeps a second for each card it
            // tries, so the caller is blocked until a device answers or every card has been tried.
            if (status == enExeStatus.STARTRADIO) //如果最开始的执行状态是启动广播查找
            {

                startExtStatus = enExeStatus.STARTRADIOING;//启动广播触发此条件，标志命令执行中
                exeStatus = enExeStatus.RADIO;
                RadioAT();
                
            }
            else   //如果最开始的执行状态不是启动广播查找,但是命令执行中，不给发命令
            {
                // While a discovery is marked as running, no other pending action is started.
                if (startExtStatus == enExeStatus.STARTRADIOING)
                {
                    return;
                }
                if(startExtStatus == enExeStatus.SETDOWNFILEASK)   //设置下载文件
                {
                    // Resumes a file download through the sender callback; the status fields are
                    // left as they are.
                    SendFileData?.Invoke();
                }
                else if (startExtStatus == enExeStatus.SETDELEFILEASK)    //UDP 模式下删除指定文件
                {
                    // A delete request only switches exeStatus and clears the pending marker; this
                    // method sends no command for it.
                    exeStatus = enExeStatus.SETDELEFILEASK;
                    startExtStatus = enExeStatus.NULL;
                }
            }

        }

        /// <summary>
        /// Sends one query to the device with the given MAC. Callers in this file pass atCmd
        /// already ending in \r\n. The ip argument goes only into the resend record and is never
        /// used as the destination.
        /// </summary>
        public static void SendGetCmd(string mac, string ip, string atCmd, enExeStatus stat, bool aesen = false)
        {

            // An empty target MAC sends nothing and leaves the resend record untouched.
            if (string.IsNullOrEmpty(mac)) return;

            // Discovery-chain queries are not written to CfgGetReSend. Their per-device send time
            // and command are kept in _dicCDviceATLink by the receive thread instead.
            if (stat != enExeStatus.RADIO)
            {
                CfgGetReSend.SendFlag = true;
                CfgGetReSend.SendTime = DateTime.Now;
                CfgGetReSend.SendMac = mac;
                CfgGetReSend.SendIp = ip;
                CfgGetReSend.AtCmd = atCmd;
                CfgGetReSend.ExeStatus = stat;
            }


            // The destination is always the broadcast address on port 5000, even for a single
            // device. The device is selected by the MAC at the front of the text, not by the IP.
            IPEndPoint ipe = new IPEndPoint(IPAddress.Parse(_radioIP), 5000);
            // The source MAC is the card recorded in NetCardTemp, or all zeros before any
            // discovery has recorded one.
            string sendCmd = "<" + mac + ">,<" + GetLocalMAC(csni) + ">," + atCmd;
            byte[] data = MyConvert.StringToByteArray(sendCmd);
            Debug.Print("sendgetcmd --> exestatus = " + exeStatus.ToString());
            Debug.Print("准备发送:" + sendCmd);
            // With encryption the whole text, both MACs included, is encrypted and prefixed;
            // without it the bytes go out as plain text.
            if (!aesen)
            {
                SendData(data, ipe);
            }
            else
            {
                byte[] b = GetSendBytes("BradaTra", sendCmd);
                SendData(b, ipe);
            }
        }

        /// <summary>
        /// 发送的数据  前五个字节是  BradaTra , 后面跟着的是 带回车的加密字符串时AT指令，AT指令整体用AES128 加密
        /// </summary>
        /// <param name="prefixStr"></param>
        /// <param name="sendCmd"></param>
        /// <returns></returns>
        private static byte[] GetSendBytes(string prefixStr, string sendCmd)
        {
            // The output is the prefix bytes followed directly by the encrypted command, copied
            // into one new array whose length is the sum of the two lengths.
            byte[] prefixBytes = MyConvert.StringToByteArray("BradaTra");
            byte[] sendCmdBytes = AESHelper.AESEncrypt2(sendCmd, aesKey);
            byte[] unionBytes = new byte[prefixBytes.Length + sendCmdBytes.Length];
            Array.Copy(prefixBytes, unionBytes,prefixBytes.Length);
            Array.Copy(sendCmdBytes, 0, unionBytes, prefixBytes.Length, sendCmdBytes.Length);
            return unionBytes;

        }

        /// <summary>
        /// 调用此函数发送数据   等同于发送广播
        /// </summary>
        /// <param name="data"></param>
        /// <param name="ipe"></param>
        private static void SendData(byte[] data, IPEndPoint ipe)
        {    //调用此方法发送广播数据
            
            // Data over 1200 bytes is refused with a message box instead of being sliced, so the
            // loop below sends at most one datagram.
            if (data.Length>1200)
            {
                MessageBox.Show("数据长度大于1200字节，不允许发送，请修改参数");
                return;
            }
            //将要发送的数据划分成1200切片
            int taget = data.Length / 1200+ (data.Length % 1200 > 0 ? 1 : 0);                     //计算需要发送的次数,以1200字节为最小单元
            // Example: 500 bytes gives taget = 1 and tg = 500, so one 500-byte datagram goes out.
            // Exactly 1200 bytes gives tg = 0, but the check below then picks the full 1200. Empty
            // data gives taget = 0, and nothing is sent.
            int tg=data.Length % 1200;                                      //计算最后一次需要发送的余量
            int sendLen=0;
            byte[] sendData = null;
            for (int i = 0; i < taget; i++)
            {
                if (data.Length - 1200* i <1200)
                {
                    sendLen = tg;
                }
                else { sendLen = 1200; }
                sendData = new byte[sendLen];
                Array.Copy(data, 1200* i, sendData, 0, sendLen);
                // Send errors are only logged, so to the caller a failed send looks like a
                // successful one; any retry depends on the resend records.
                if (udp!=null)
                { 
                try
                {
                    udp.Send(sendData, sendData.Length, ipe);
                }
                catch (Exception ex)
                {
                    Debug.Print("异常位置：NetworkRelay ----->> SendData，错误信息：{0}", ex.Message);
                }
            }

        }
        }

        /// <summary>
        /// 得到本地网卡MAC
        /// </summary>
        /// <param name="csni"></param>
        /// <returns></returns>
        private static string GetLocalMAC(CSimpleNetInfo csni)
        {

            // Returns the all-zero MAC when no card has been recorded yet or the recorded card's
            // address string is empty.
            string mac = "00:00:00:00:00:00";
            string macstr = "";
            if (NetCardTemp != null) macstr = NetCardTemp.adapter.GetPhysicalAddress;



            if (!string.IsNullOrEmpty(macstr))
            {
                // Expects at least 12 hex characters with no separators, so that 001122334455
                // becomes 00:11:22:33:44:55. A shorter string throws.
                mac = macstr.Substring(0, 2) + ":" + macstr.Substring(2, 2) + ":" + macstr.Substring(4, 2) + ":" + macstr.Substring(6, 2) + ":" + macstr.Substring(8, 2) + ":" + macstr.Substring(10, 2);
            }
            return mac;
        }

        /// <summary>
        /// 查找在线设备
        /// </summary>
        private static void RadioAT()
        {
            // Both markers are cleared first, so an answer from an earlier round cannot end this
            // round early.
            recvFlag = false;
            SelectCardInfo = null;
            // Cards are tried in list order, about one second each. A new SendRadio thread rebinds
            // the socket to the card and broadcasts, and if any reply line has arrived within that
            // second, the remaining cards are skipped. With three cards and no answers the loop
            // takes about three seconds.
            foreach (NetCardInfo cardInfo in CReadNetCard._nciList)
            {
                if (SelectCardInfo != null)
                { break; }
                Thread thSendRadio = new Thread(new ParameterizedThreadStart(SendRadio));
                thSendRadio.IsBackground = true;
                thSendRadio.Start(cardInfo);
                Thread.Sleep(1000);
                if (recvFlag)
                {
                    break;
                }
            }

        }

        /// <summary>
        /// 发送广播线程  
        /// </summary>
        /// <param name="ci"></param>
        private static void SendRadio(object ci)
        {
            // Runs on its own short-lived thread for each card RadioAT tries.
            NetCardInfo cardInfo = ci as NetCardInfo;
            IPEndPoint ipe = new IPEndPoint(IPAddress.Parse(_radioIP), 5000);


            // Setting RADIO before the socket is rebuilt makes the receive thread treat every
            // reply as part of the discovery chain.
            exeStatus = enExeStatus.RADIO;
            Debug.Print("SendRadio --> exeStatus = " + exeStatus.ToString());
            string s;
            
            byte[] sendBytes;
            try
            {
                // Discovery is addressed to the all-zero MAC with a plain "AT". Getting the card
                // MAC also records the card in NetCardTemp, which later commands use as their
                // source MAC. A card without a hardware address (a tunnel card) throws here and is
                // skipped silently.
                s = "<" + "00:00:00:00:00:00" + ">," +"<" + GetNetworkCardMac(cardInfo) + ">," + "AT" + "\r\n";
                // Binds to the card's first IPv4 address with port 0, so the broadcast carries
                // that card's address as its source. A card with no IPv4 address throws here and
                // is skipped by the catch below.
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(cardInfo.IPv4List[0]), 0);
                // The old receive thread is stopped while it still waits on the old socket: once
                // that socket is closed it spins on exceptions, and aborting it then can crash
                // Mono. It is restarted on the new socket.
                StopRecThread();
                if (udp != null)
                    udp.Close();
                udp = new UdpClient(ep);
                CreateRecThread(); 

            }
            catch (Exception)
            {
                // On any failure nothing is sent for this card, and RadioAT just waits out its
                // second before moving on.
                return;
            }

            // The discovery line is always sent as plain text, never encrypted.
            sendBytes = MyConvert.StringToByteArray(s);
            SendData(sendBytes, ipe);

        }


        /// <summary>
        /// 创建数据接收线程
        /// </summary>
        private static void CreateRecThread()
        {

           // Keeps a second receive thread from starting. SendRadio calls StopRecThread first, so
           // a fresh thread starts after each rebind.
           if (_clientRecThread != null) return;
            _clientRecThread = new Thread(ClientRecThread);
            _clientRecThread.IsBackground = true;
            _clientRecThread.Start();
          
        }
        /// <summary>
        /// 数据接收线程
        /// </summary>
        private static void ClientRecThread()
        {
            // Each Receive overwrites ep with the sender's address. Replies are tagged with that
            // address as the device IP.
            IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
            // The loop never exits by itself; it stops only when StopRecThread aborts the thread
            // or the process ends.
            while (true)
            {
              try
              {
                byte[] retBuf;
                try
                {
                    Debug.Print("接收数据中..................");
                    retBuf = udp.Receive(ref ep);
                    Debug.Print("接收到数据..................");
                   
                }
                catch (Exception ex)              
                {
                    // A receive error is logged, and the loop goes straight back to Receive.
                    Debug.Print("异常位置：数据接收， 错误信息：{0}", ex.Message);
                    continue;
                }

                if (retBuf == null || retBuf.Length == 0)
                { 
                    continue;
                }
                

                // If the text has no newline after this datagram, nothing is processed and the
                // buffer is not cleared before the next datagram is passed to CopyData.
                udpRecData.CopyData(retBuf);
                
                // Stays false here, so every reply is read as plain text and every follow-up query
                // in the discovery chain is sent unencrypted.
                bool encryptyEN = false;

                string recCmd = string.Empty;

              
                recCmd = MyConvert.ByteArrayToString(udpRecData.RecBuf);

                Debug.Print("接收到的数据 -->  " + recCmd);

                try
                {
                    // A reply counts only once the buffered text contains a newline. recvFlag is
                    // raised for any such text whatever its content, and that is what ends
                    // RadioAT's loop over the cards.
                    if (recCmd.Contains("\n"))
                    {
                        recvFlag = true;
                        // The buffer is emptied as soon as a line end is seen, so everything
                        // received so far is handled in this pass and nothing carries over.
                        udpRecData.SetBufIsNull();
                        string mac = string.Empty;
                        if (exeStatus == enExeStatus.RADIO)         //网卡发出广播后有等待时间
                            Thread.Sleep(15);
                        try
                        {
                            // Only text beginning with '<' is parsed. Anything else is dropped by
                            // the continue, which returns to Receive.
                            int retIndex = recCmd.IndexOf('<');
                            if (retIndex != 0)
                            {
                                continue;
                            }
                            else
                            {
                                // Text shorter than 18 characters makes Substring throw; the catch
                                // logs it and mac stays empty.
                                mac = recCmd.Substring(1, 17);   //处理的数据mac  <00:00:00:00:00:00>,<2C:AC:F7:9E:00:00>,+InterFace:0,0,0,1,1,0,0\r\n
                            }
                        }
                        catch (Exception      ex)
                        {
                            Debug.Print("异常位置：NetworkRelay --> ClientRecThread ，错误信息 ", ex.Message);
                        }
                        Debug.Print(mac + ":" + recCmd);
                        // In discovery each reply kind triggers the next query: AT, then
                        // INTERFACE, NAME, LINKSTAT, IP, DPORT and finally DIP. Each step stamps
                        // the device's _dicCDviceATLink entry with the command just sent and the
                        // send time.
                        if (exeStatus == enExeStatus.RADIO)
                        {
                            // The OK check runs before the keyword checks, so any discovery reply
                            // containing OK is handled as an AT answer, even if it also carries
                            // another keyword.
                            if (recCmd.Contains("OK"))    // 回AT关键字   
                            {
                                //收到广播回复，加入识别集合
                                _currSelectMac = mac;
                                // Remembers the card that carried the answered broadcast;
                                // RadioAT's loop checks this and stops trying cards.
                                SelectCardInfo = NetCardTemp;
                                // AskRadioAT adds the device before SendInterface creates its link
                                // entry, so both dictionaries know the MAC before the INTERFACE
                                // reply arrives.
                                AskRadioAT(recCmd, mac, ep.Address.ToString(), encryptyEN);
                                SendInterface(mac, ep.Address.ToString(), encryptyEN);
                            }
                            else if (recCmd.Contains("+INTERFACE:"))   //回AT+INTERFACE=？
                            {
                                try
                                {

                                    // Any reply from the device resets its resend count.
                                    if(_dicCDviceATLink.ContainsKey(mac))
                                    {              //单点接收计数清零
                                        _dicCDviceATLink[mac].ReSendNum = 0;
                                    }

                                    // Example: ...,+INTERFACE:2,4,0,1,1\r\n split on '+' and then
                                    // ':' leaves 2,4,0,1,1\r\n. The last field loses its final two
                                    // characters, which leaves five numbers, and those go to the
                                    // five-value overload.
                                    string[] arrTemp1 = recCmd.Split('+');
                                    string[] arrTemp2 = arrTemp1[1].Split(':');
                                    string[] arrTemp3 = arrTemp2[1].Split(',');
                                    arrTemp3[arrTemp3.Length - 1] = arrTemp3[arrTemp3.Length - 1].Substring(0, arrTemp3[arrTemp3.Length - 1].Length - 2);
                                    // Counts outside 4 to 7 leave the channel numbers unchanged. A
                                    // non-numeric field throws, and the empty catch ends handling
                                    // of this reply.
                                    if (arrTemp3.Length == 4)
                                    {
                                        UpdateInputOutput(mac, Convert.ToInt32(arrTemp3[0]), Convert.ToInt32(arrTemp3[1]), Convert.ToInt32(arrTemp3[2]), Convert.ToInt32(arrTemp3[3]));
                                    }
                                    else if (arrTemp3.Length == 5)
                                    {
                                        UpdateInputOutput(mac, Convert.ToInt32(arrTemp3[0]), Convert.ToInt32(arrTemp3[1]), Convert.ToInt32(arrTemp3[2]), Convert.ToInt32(arrTemp3[3]), Convert.ToInt32(arrTemp3[4]));
                                    }
                                    else if (arrTemp3.Length == 6)
                                    {
                                        UpdateInputOutput(mac, Convert.ToInt32(arrTemp3[0]), Convert.ToInt32(arrTemp3[1]), Convert.ToInt32(arrTemp3[2]), Convert.ToInt32(arrTemp3[3]), Convert.ToInt32(arrTemp3[4]), Convert.ToInt32(arrTemp3[5]));
                                    }
                                    else if (arrTemp3.Length == 7)
                                    {
                                        UpdateInputOutput(mac, Convert.ToInt32(arrTemp3[0]), Convert.ToInt32(arrTemp3[1]), Convert.ToInt32(arrTemp3[2]), Convert.ToInt32(arrTemp3[3]), Convert.ToInt32(arrTemp3[4]), Convert.ToInt32(arrTemp3[5]), Convert.ToInt32(arrTemp3[6]));
                                    }

                                    // This reads _dicCDviceInfo[mac] with no ContainsKey check, so
                                    // for an unknown MAC the indexer throws and the empty catch
                                    // drops the reply. A device reporting no TTS and no audio
                                    // channels ends its chain here: SendFlag is cleared and
                                    // ReSendNum is set two above MaxReSendNum.
                                    if (_dicCDviceInfo[mac].TtsChNum == 0 && _dicCDviceInfo[mac].AudioChNum == 0)   //如果TTS 和音频都为零，直接回复数据 解决比较早和网卡交互的设备的数据
                                    {
                                        if (_dicCDviceATLink.ContainsKey(mac))
                                        {
                                            _dicCDviceATLink[mac].SendTime = DateTime.Now;
                                            _dicCDviceATLink[mac].SendFlag = false;
                                            _dicCDviceATLink[mac].ReSendNum = _dicCDviceATLink[mac].MaxReSendNum + 2;
                                        }
                                    }                
                                    else
                                    {
                                        // Otherwise the chain continues with a NAME query.
                                        string atCmd = "AT+NAME=?\r\n";
                                        SendGetCmd(mac, ep.Address.ToString(), atCmd, enExeStatus.RADIO, encryptyEN);

                                        if (_dicCDviceATLink.ContainsKey(mac))
                                        {
                                            _dicCDviceATLink[mac].SendTime = DateTime.Now;
                                            _dicCDviceATLink[mac].SendFlag = true;
                                            _dicCDviceATLink[mac].AtCmd = atCmd;
                                        }
                                    }
                                }
                                catch
                                {
                                }

                            }

                            else if (recCmd.Contains("+NAME:"))
                            {
                                if(_dicCDviceATLink.ContainsKey(mac))
                                {
                                    _dicCDviceATLink[mac].SendFlag = false;
                                    _dicCDviceATLink[mac].ReSendNum = 0;
                                }
                                // The name is stored as received, with the trailing line end
                                // removed by GetString.
                                UpdateDeviceNameInfo(mac, GetString(recCmd));
                                string atCmd = "AT+LINKSTAT=?\r\n";   //LINKSTAT 
                                SendGetCmd(mac, ep.Address.ToString(), atCmd, enExeStatus.RADIO, encryptyEN);
                                if (_dicCDviceATLink.ContainsKey(mac))
                                {
                                    _dicCDviceATLink[mac].SendTime = DateTime.Now;
                                    _dicCDviceATLink[mac].SendFlag = true;
                                    _dicCDviceATLink[mac].AtCmd = atCmd;
                                }
                                   
                            }
                            else if (recCmd.Contains("+LINKSTAT:"))
                            {
                                if(_dicCDviceATLink.ContainsKey(mac))
                                {
                                    _dicCDviceATLink[mac].SendFlag = false;
                                    _dicCDviceATLink[mac].ReSendNum = 0;
                                }
                                // The link status is stored as text, for example "1", and
                                // DevTimeoutThread later compares it against "0".
                                UpdateDeviceLinkStatInfo(mac, GetString(recCmd));
                                string atCmd = "AT+IP=?\r\n";
                                SendGetCmd(mac, ep.Address.ToString(), atCmd, enExeStatus.RADIO, encryptyEN);
                                if (_dicCDviceATLink.ContainsKey(mac))
                                {
                                    _dicCDviceATLink[mac].SendTime = DateTime.Now;
                                    _dicCDviceATLink[mac].SendFlag = true;
                                    _dicCDviceATLink[mac].AtCmd = atCmd;
                                }

                            }
                            else if (recCmd.Contains("+IP:"))
                            {
                                try
                                {
                                    if(_dicCDviceATLink.ContainsKey(mac))
                                    {
                                        _dicCDviceATLink[mac].ReSendNum = 0;
                                    }
                                    string[] arrTemp1 = recCmd.Split('+');
                                    string[] arrTemp2 = arrTemp1[1].Split(':');
                                    // The IP the device reports overwrites the sender address
                                    // recorded at discovery.
                                    string newIp = arrTemp2[1].Substring(0, arrTemp2[1].Length - 2);
                                    if (_dicCDviceInfo.ContainsKey(mac))
                                    {
                                        _dicCDviceInfo[mac].IP = newIp;
                                    }

                                    string atCmd = "AT+DPORT=?\r\n";
                                    SendGetCmd(mac, ep.Address.ToString(), atCmd, enExeStatus.RADIO, encryptyEN);
                                    if(_dicCDviceATLink.ContainsKey(mac))
                                    {
                                        _dicCDviceATLink[mac].SendTime = DateTime.Now;
                                        _dicCDviceATLink[mac].SendFlag = true;
                                        _dicCDviceATLink[mac].AtCmd = atCmd;
                                    }
                                }
                                catch
                                {
                                }

                            }
                            else if (recCmd.Contains("+DPORT:"))
                            {
                                try
                                {
                                    if(_dicCDviceATLink.ContainsKey(mac))
                                    {
                                        _dicCDviceATLink[mac].ReSendNum = 0;
                                    }
                                    string[] arrTemp1 = recCmd.Split('+');
                                    string[] arrTemp2 = arrTemp1[1].Split(':');
                                    string dport = arrTemp2[1].Substring(0, arrTemp2[1].Length - 2);
                                    if (_dicCDviceInfo.ContainsKey(mac))
                                    {
                                        // A non-numeric DPORT throws in Convert.ToInt32; the empty
                                        // catch then ends processing, and DIP is never queried.
                                        _dicCDviceInfo[mac].DPort = Convert.ToInt32(dport);
                                    }
                                    string atCmd = "AT+DIP=?\r\n";
                                    SendGetCmd(mac, ep.Address.ToString(), atCmd, enExeStatus.RADIO, encryptyEN);
                                    if (_dicCDviceATLink.ContainsKey(mac))
                                    {
                                        _dicCDviceATLink[mac].SendTime = DateTime.Now;
                                        _dicCDviceATLink[mac].SendFlag = true;
                                        _dicCDviceATLink[mac].AtCmd = atCmd;
                                    }
                                }
                                catch
                                {
                                }

                            }
                            else if (recCmd.Contains("+DIP:"))
                            {
                                try
                                {

                                    if(_dicCDviceATLink.ContainsKey(mac))
                                    {
                                        _dicCDviceATLink[mac].ReSendNum = 0;
                                    }
                                    string[] arrTemp1 = recCmd.Split('+');
                                    string[] arrTemp2 = arrTemp1[1].Split(':');
                                    string dip = arrTemp2[1].Substring(0, arrTemp2[1].Length - 2);
                                    if (_dicCDviceInfo.ContainsKey(mac))
                                    {
                                        _dicCDviceInfo[mac].DIP = dip;
                                    }
                                    if(_dicCDviceATLink.ContainsKey(mac))
                                    {
                                        _dicCDviceATLink[mac].SendTime = DateTime.Now;
                                        _dicCDviceATLink[mac].SendFlag = true;
                                        // DIP is the last step, and no further query is sent. The
                                        // entry is marked isEnd and ShowDeviceInfo receives the
                                        // MAC, but only when the device has a link entry.
                                        _dicCDviceATLink[mac].isEnd = true;
                                        ShowDeviceInfo?.Invoke(mac);
                                    }

                                }
                                catch
                                {
                                }

                            }

                        }       //单点模式下的设置   
                        else   //查询数据 等于RADIO 走前面的 other  走else的代码
                        {
                            try
                            {
                                // Outside discovery the text may hold several replies. It is split
                                // on '\n', empty pieces are skipped, and each piece gets its '\n'
                                // back before ProssData sees it.
                                string[] SeAT = recCmd.Split('\n');
                                foreach (string Acmd in SeAT)   //逐条处理收到的多条指令
                                {
                                    if (Acmd == null || Acmd == "")   //格式化数据中 最后的回车可能没有显示，导致出行空串
                                    { continue; }                   //continue （表示是跳过本次循环，继续执行下一次循环）
                                    else
                                    {
                                        recCmd = Acmd + '\n';        //用于格式化内容
                                        Debug.Print("准备处理的指令:" + recCmd);
                                        // Every piece is passed the MAC parsed from the start of
                                        // the whole text, not one taken from its own prefix.
                                        ProssData(mac, ep.Address.ToString(), recCmd, encryptyEN);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Debug.Print("异常位置：NetworkRelay --> ClientRecThread  当exeStatus不等于RADIO时，错误信息：{0}", ex.Message);
                            }


                        }
                    }

                }

                catch (Exception ex)
                {
                    Debug.Print("异常位置：NetworkRelay --> ClientRecThread，错误信息：{0}", ex.Message);
                }
              }
              catch (Exception ex)
              {
                  Debug.Print("接收线程全局错误 --> " + ex.Message);
              }
            }
        }

        private static void ProssData(string mac, string ip, string recCmd, bool encryptyEN = false)
        {

                    // Dispatch depends on exeStatus, meaning on what was last sent, not on the
                    // keyword in the reply. In the write chains any reply, including ERROR, counts
                    // as an acknowledgement and moves on to the next write.
                    switch (exeStatus)
                    {

                        // Only a reply containing EXTFLASHSET1 is passed on, as the text after the
                        // first '+'. Other replies leave exeStatus unchanged, so a later line can
                        // still match.
                        case enExeStatus.GETEXTFLASHSET:
                            if (recCmd.Contains("EXTFLASHSET1"))
                            {
                                string[] temp = recCmd.Split('+');
                                UdpGetDevCA?.Invoke(temp[1]);
                                exeStatus = enExeStatus.NULL;
                            }
				            break;
                        // The caller gets the raw reply whether or not it contains OK, and the
                        // status then returns to NULL.
                        case enExeStatus.SETEXTFLASHSET:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);
                        if (recCmd.Contains("OK"))
                        {
                            ShowUdpSaveResultMsg?.Invoke(recCmd);
                        }
                        else
                        {
                            ShowUdpSaveResultMsg?.Invoke(recCmd);
                        }

                        exeStatus = enExeStatus.NULL;
                        break;

                    // After the OC mode write, the device's output count chooses the next step:
                    // with outputs KPUPLOAD comes next, and without them the chain jumps to DHCP.
                    // A MAC not found in FrmMain.LstDviceInfo ends the chain here.
                    case enExeStatus.SETOCMODASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);

                        //自动获取不到这个设备的默认并口模式导致无法配置任务
                        CDeviceInfo device = FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC == mac);

                        if (device != null)
                        {
                            if (device.OutputChNum > 0 )
                            {
                                SendSetCmd(mac, ip, enExeStatus.SETKPUPLOADASK, "KPUPLOAD", SetGetKpUpload, aesEN);
                            }
                            else
                            {
                                SendSetCmd(mac, ip, enExeStatus.SETDHCPASK, "DHCP", SetGetDHCP, aesEN);
                            }
                        }
                        break;
                        case enExeStatus.SETKPUPLOADASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);
                            SendSetCmd(mac, ip, enExeStatus.SETDHCPASK, "DHCP", SetGetDHCP, aesEN);
                            break;
                        // From here the writes run DHCP, IP, GATEWAY, MASK, MODEL, HEART, DYNPORT,
                        // DIP, DPORT, NAME and NTPEN. Each case acknowledges the reply, waits
                        // dlyTimems and sends the next write.
                        case enExeStatus.SETDHCPASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);
                            SendSetCmd(mac, ip, enExeStatus.SETIPASK, "IP", SetGetIP, aesEN);
                            break;
                        case enExeStatus.SETMODELASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);
                            SendSetCmd(mac, ip, enExeStatus.SETHEARTASK, "HEART", SetGetHeart, aesEN);
                            break;
                        case enExeStatus.SETHEARTASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);
                            SendSetCmd(mac, ip, enExeStatus.SETDYNPORTASK, "DYNPORT", SetGetDynPort, aesEN);
                            break;
                        case enExeStatus.SETDYNPORTASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);                   
                            SendSetCmd(mac, ip, enExeStatus.NEW_SETDIPASK, "DIP", SetGetDIP, aesEN);

                            break;
                        case enExeStatus.NEW_SETDIPASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);                   
                            SendSetCmd(mac, ip, enExeStatus.NEW_SETDPORTASK, "DPORT", SetGetDPort, aesEN);

                            break;
                        case enExeStatus.NEW_SETDPORTASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);
                    
                            SendSetCmd(mac, ip, enExeStatus.NEW_SETDEVNAMEASK, "NAME", SetGetName, aesEN);
                            break;
                        case enExeStatus.NEW_SETDEVNAMEASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);
                            SendSetCmd(mac, ip, enExeStatus.SETNTPENASK, "NTPEN", SetGetNTPEN, aesEN);
                            break;
                        // The NTPEN reply ends the chain, and the result shown is judged on this
                        // last reply alone.
                        case enExeStatus.SETNTPENASK:

                            if (recCmd.Contains("OK\r\n"))            //ERROR
                            {
                                UdpModifyDevice?.Invoke("保存成功！");
                            }
                            else
                            {
                                UdpModifyDevice?.Invoke("保存失败！");
                            }
                            break;
                        case enExeStatus.SETIPASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);
                           
                            SendSetCmd(mac, ip, enExeStatus.SETGATEWAYASK, "GATEWAY", SetGetGateWay, aesEN);
                            break;
                        case enExeStatus.SETGATEWAYASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);
                            
                            SendSetCmd(mac, ip, enExeStatus.SETMASKASK, "MASK", SetGetMask, aesEN);
                            break;
                        case enExeStatus.SETMASKASK:
                            AskSendSetCmd(recCmd);
                            Thread.Sleep(dlyTimems);
                            SendSetCmd(mac, ip, enExeStatus.SETMODELASK, "MODEL", SetGetModel, aesEN);
                            break;
                        // Any other status ignores the reply.
                        default:
                            break;
                    }
        }

        /// <summary>
        /// 重载之后将存储的结果通知到界面上(查询单条设备时使用)
        /// </summary>
        public static void UpdateInputOutput(string mac, int outputNum, int inputNum, int aiChNum, int ttsChNum, int audioChNum, int keyboardChNum )
        {
            
            // MACs not in _dicCDviceInfo are ignored. This overload takes the six-value INTERFACE
            // reply.
            if (!_dicCDviceInfo.ContainsKey(mac)) return;

            _dicCDviceInfo[mac].OutputChNum = outputNum;
            _dicCDviceInfo[mac].InputChNum = inputNum;
            _dicCDviceInfo[mac].AiChNum = aiChNum;
            _dicCDviceInfo[mac].TtsChNum = ttsChNum;
            _dicCDviceInfo[mac].AudioChNum = audioChNum;
            _dicCDviceInfo[mac].KeyboardChNum = keyboardChNum;
        }
        /// <summary>
        /// 重载之后将存储的结果通知到界面上
        /// </summary>
        private static void UpdateInputOutput(string mac, int outputNum, int inputNum,int AiChNum,int TtsChNum,int audioChNum)
        {
            // Five-value INTERFACE reply. KeyboardChNum keeps whatever value it already had.
            if (!_dicCDviceInfo.ContainsKey(mac)) return;

            _dicCDviceInfo[mac].OutputChNum = outputNum;
            _dicCDviceInfo[mac].InputChNum = inputNum;
            _dicCDviceInfo[mac].AiChNum = AiChNum;
            _dicCDviceInfo[mac].TtsChNum = TtsChNum;
            _dicCDviceInfo[mac].AudioChNum = audioChNum;
        }
        /// <summary>
        /// Four-value INTERFACE reply. AudioChNum and KeyboardChNum keep their earlier values,
        /// which matters for the TTS/audio check that follows the INTERFACE reply.
        /// </summary>
        private static void UpdateInputOutput(string mac, int outputNum, int inputNum, int AiChNum, int TtsChNum)
        {
            if (!_dicCDviceInfo.ContainsKey(mac)) return;

            _dicCDviceInfo[mac].OutputChNum = outputNum;
            _dicCDviceInfo[mac].InputChNum = inputNum;
            _dicCDviceInfo[mac].AiChNum = AiChNum;
            _dicCDviceInfo[mac].TtsChNum = TtsChNum;
        }
        /// <summary>
        /// Seven-value INTERFACE reply; the seventh value goes to PingIpNum.
        /// </summary>
        public static void UpdateInputOutput(string mac, int outputNum, int inputNum, int aiChNum, int ttsChNum, int audioChNum, int keyboardChNum , int pingIpNum)
        {

            if (!_dicCDviceInfo.ContainsKey(mac)) return;

            _dicCDviceInfo[mac].OutputChNum = outputNum;
            _dicCDviceInfo[mac].InputChNum = inputNum;
            _dicCDviceInfo[mac].AiChNum = aiChNum;
            _dicCDviceInfo[mac].TtsChNum = ttsChNum;
            _dicCDviceInfo[mac].AudioChNum = audioChNum;
            _dicCDviceInfo[mac].KeyboardChNum = keyboardChNum;
            _dicCDviceInfo[mac].PingIpNum = pingIpNum;
        }
        /// <summary>
        /// 更新设备连接状态
        /// </summary>
        /// <param name="mac"></param>
        /// <param name="linkStat"></param>
        private static void UpdateDeviceLinkStatInfo(string mac, string linkStat)
         {
            // An unknown MAC is ignored and the status is not stored.
            if (!_dicCDviceInfo.ContainsKey(mac)) return;

            _dicCDviceInfo[mac].linkStat= linkStat;
        }
        /// <summary>
        /// 查询对应设备的设备名称
        /// </summary>
        /// <param name="mac"></param>
        /// <param name="deviceName"></param>
        private static void UpdateDeviceNameInfo(string mac, string deviceName)
        {
            // An unknown MAC is ignored, so the name is dropped.
            if (!_dicCDviceInfo.ContainsKey(mac)) return;

            _dicCDviceInfo[mac].DeviceName = deviceName;
        }



        /// <summary>
        /// Returns the text between the first and second ':' after the first '+', minus its last
        /// two characters: +LINKSTAT:1\r\n gives 1. Text with no '+' or ':', or a value shorter
        /// than two characters, is logged and yields an empty string.
        /// </summary>
        public static string GetString(string recvCmd)
        {
            string result = string.Empty;
            try
            {
                string[] arrTemp1 = recvCmd.Split('+');
                string[] arrTemp2 = arrTemp1[1].Split(':');
                arrTemp2[1] = arrTemp2[1].Substring(0, arrTemp2[1].Length - 2);
                result = arrTemp2[1];
            }
            catch (Exception ex)
            {

                Debug.Print("异常位置：NetworkRelay --> 错误信息：{0}", ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Sends the INTERFACE query and registers the device's link entry on first contact. An
        /// existing entry is left as it is, so a repeat discovery does not reset its counters.
        /// </summary>
        private static void SendInterface(string mac, string ip, bool encryptyEN)
        {
            string atCmd = "AT+INTERFACE=?\r\n";
            exeStatus = enExeStatus.RADIO;
            SendGetCmd(mac, ip, atCmd, enExeStatus.RADIO, encryptyEN);


            if (!_dicCDviceATLink.ContainsKey(mac))
            {
               CDeviceATLink deviceAtLink = new CDeviceATLink();
                deviceAtLink.SendMac = mac;
                deviceAtLink.SendIp = ip;
                deviceAtLink.aesEN = encryptyEN;
               deviceAtLink.SendTime = DateTime.Now;
                deviceAtLink.SendFlag = true;
                deviceAtLink.AtCmd = atCmd;
               if (!_dicCDviceATLink.ContainsKey(mac))
                {
                    lock (devAtLinkLock)
                    {
                        _dicCDviceATLink.Add(mac, deviceAtLink);
                    }
                }

            }
           
        }
        /// <summary>
        /// Registers a device on its first OK with a placeholder version and name. A MAC already
        /// known keeps its old entry, including its old IP, until the IP query overwrites it.
        /// </summary>
        private static void AskRadioAT(string recCmd, string mac, string ip, bool encryptyEN = false)
        {
            if (recCmd.Contains("OK\r\n"))
            {
                if (!_dicCDviceInfo.ContainsKey(mac))
                {
                    CDeviceInfo deviceInfo = new CDeviceInfo();
                    deviceInfo.EncryptyEN = encryptyEN;

                    deviceInfo.MAC = mac;
                    deviceInfo.IP = ip;
                    deviceInfo.Ver = " ";
                    deviceInfo.DeviceName = " ";
                    deviceInfo.linkStat = null;

                    if (!_dicCDviceInfo.ContainsKey(mac))
                        _dicCDviceInfo.Add(mac, deviceInfo);
                }
            }
        }
        private static void StopRecThread()
        {
            // Aborting and clearing the field lets CreateRecThread start a new receive thread
            // afterwards.
            if (_clientRecThread == null) return;
            _clientRecThread.Abort();
            _clientRecThread = null;
        }



        /// <summary>
        /// 获得本机有效网卡MAC
        /// </summary>
        /// <param name="cardInfo"></param>
        /// <returns></returns>
        private static string GetNetworkCardMac(NetCardInfo cardInfo)
        {
            // Besides formatting the MAC, stores the card's first IPv4 address in currNetcardIp.
            // The address string must have at least 12 characters, or Substring throws into
            // SendRadio's catch.
            string mac = "00:00:00:00:00:00";

            NetCardTemp = cardInfo;
            string macstr = cardInfo.adapter.GetPhysicalAddress;
            mac = macstr.Substring(0, 2) + ":" + macstr.Substring(2, 2) + ":" + macstr.Substring(4, 2) + ":" + macstr.Substring(6, 2) + ":" + macstr.Substring(8, 2) + ":" + macstr.Substring(10, 2);

            currNetcardIp = cardInfo.IPv4List[0];
            return mac;

        }

        /// <summary>
        /// 发送设置命令
        /// </summary>
        public static void SendSetCmd(string mac, string ip, enExeStatus stat, string atCmd, SetGetDelegate getParam,bool aesen)
        {
            //发送命令,自动添加结尾   
            CfgSetReSend.SendFlag = true;
            // Records the whole write for resend, then sets exeStatus before sending so the reply
            // reaches the matching ProssData case. The line is built as AT+KEY=value\r\n; key DHCP
            // with value 1 gives AT+DHCP=1\r\n.
            CfgSetReSend.SendTime = DateTime.Now;
            CfgSetReSend.SendMac = mac;
            CfgSetReSend.SendIp = ip;
            CfgSetReSend.AtCmd = atCmd;
            CfgSetReSend.ExeStatus = stat;
            CfgSetReSend.SetGet = getParam;

           exeStatus = stat;
            Debug.Print("SendSetCmd1 --> exeStatus = " + exeStatus.ToString());
            IPEndPoint ipe = new IPEndPoint(IPAddress.Parse(_radioIP), 5000);      //广播IP

            string sendCmd = "<" + mac + ">,<" + GetLocalMAC(csni) + ">," + "AT+" + atCmd + "=" + getParam.Invoke() + "\r\n";
            
            Debug.Print(sendCmd);
            byte[] sendBytes = MyConvert.StringToByteArray(sendCmd);
            if (!aesen)
            {
                SendData(sendBytes, ipe);
            }
            else
            {
                byte[] b = GetSendBytes("BradaTra", sendCmd);     //发送的是加密数据
                
                SendData(b, ipe);
            }
        }


        /// <summary>
        /// 用于设置的应答刷新
        /// </summary>
        /// <param name="recCmd"></param>
        public static void AskSendSetCmd(string recCmd)
        {
            // Clears the write resend record and restores the failure budget; every write
            // acknowledgement in ProssData passes through here.
            CfgSetReSend.ReSendNum = 0;
            CfgSetReSend.SendFlag = false;
            ResetWriteTimeOutCount();                 //收到命令应答后重置超时次数
        }


        /// <summary>
        ///   发送命令失败次数 150  超过后认为断开
        /// </summary>
        public static void ResetWriteTimeOutCount()
        {
            WriteTimeOutCount = 150;
        }

        /// <summary>
        ///   检测在线超时
        /// </summary>
        public static void StartDeviceTimeoutThread()
        {
            // Stops any running checker first, so at most one runs.
            StopDeviceTimeoutThread();
            DeviceTimeoutThread = new Thread(DevTimeoutThread);
            DeviceTimeoutThread.IsBackground = true;
            DeviceTimeoutThread.Start();
        }
        public static void StopDeviceTimeoutThread()
        {
            if (DeviceTimeoutThread == null) return;

            DeviceTimeoutThread.Abort();
            DeviceTimeoutThread = null;
        }

        /// <summary>
        /// Every 100 ms, gathers the devices whose isTimeout reports true into lst, marks them
        /// disconnected with linkStat "0", closes their TcpClient, and hands the same list to the
        /// three refresh callbacks.
        /// </summary>
        public static void DevTimeoutThread()
        {
            while (true)
            {
                // lst is cleared at the start of each pass, so a callback that keeps the list
                // reference sees it emptied on the next pass.
                lst.Clear();

                Thread.Sleep(100);  //循环的扫描间隔为 一百毫秒
                if (FrmMain.LstDviceInfo.Count > 0)
                {
                    // Other threads add to and clear the list under its lock, so it is copied under
                    // that lock and the copy is walked.
                    CDeviceInfo[] devices;
                    lock (FrmMain.LstDviceInfo)
                        devices = FrmMain.LstDviceInfo.ToArray();
                    foreach (CDeviceInfo dev in devices)
                    {
                        // A device already at "0" is only listed again, so its TcpClient is closed
                        // only on the first timed-out pass.
                        if (!dev.isTimeout()) continue;       //如果非超时 继续遍历

                        //超时设备 将linkStat的值设置为0 代表连接断开
                        if (dev.linkStat.Equals("0"))
                        {
                            if (!lst.Contains(dev))
                            {
                                lst.Add(dev);
                            }
                        }
                        else
                        {
                            dev.linkStat = "0";

                            try
                            {
                                if (dev.TcpClient != null)
                                {
                                    dev.TcpClient.Close();     //此处主动断开
                                    dev.TcpClient = null;
                                }
                            }
                            catch
                            {

                            }

                            if (!lst.Contains(dev))
                            {
                                lst.Add(dev);
                            }
                        }
                    }
                    // These run on this background thread every 100 ms whenever the device list is
                    // non-empty, even when lst is empty.
                    DeviceShowCallBack?.Invoke(lst);
                    FrmRealTimeDeviceShow?.Invoke(lst);                        //在线刷新
                    FrmScheduledTaskDeviceShow?.Invoke(lst);                   //任务配置界面刷新
                }
            }
        }

        /// <summary>
        /// 开启升级超时检测
        /// </summary>
        public static void StartUpgradeTimeOutThread()
        {
            // Any running checker is stopped first. UpgradeEnd is then cleared so the new thread's
            // loop condition passes.
            StopUpgradeTimeOutThread();
            if (upgradeTimeOutThread != null) return;
            upgradeTimeOut.UpgradeEnd = false;
            upgradeTimeOutThread = new Thread(UpgradeTimeOutThread);
            upgradeTimeOutThread.IsBackground = true;
            upgradeTimeOutThread.Start();
        }


        /// <summary>
        /// 关闭升级超时检测
        /// </summary>
        public static void StopUpgradeTimeOutThread()
        {
            // UpgradeEnd is set before the abort, so the loop also ends by itself at its next
            // check.
            if (upgradeTimeOutThread == null) return;
            upgradeTimeOut.UpgradeEnd = true;
            upgradeTimeOutThread.Abort();
            upgradeTimeOutThread = null;
        }
        /// <summary>
        /// UpgradeTimeOutThread resets the count to 5 when it starts, so a value set here holds
        /// only if it is set after the thread starts.
        /// </summary>
        public static void SetMaxReadVersionNum(int val=3)
        {
            reReadVersionNum = val;
        }
        /// <summary>
        /// 超时检测线程
        /// </summary>
        public static void UpgradeTimeOutThread()
        {
            // Every 500 ms the thread checks the deadline. Once it has passed during a download or
            // file-info step with retries left, one retry is spent and the data is resent;
            // otherwise the upgrade is marked ended and reported. Example: with 5 retries and
            // SETDOWNFILEASK throughout, five timeouts resend and the sixth ends the upgrade.
            ReSetTimeoutValue();
            SetUpgradeEndFlag(false);
            reReadVersionNum = 5;
            while (!upgradeTimeOut.UpgradeEnd)
            {
                try
                {
                    Debug.Print("进入超时线程");
                    Thread.Sleep(500);
                    if (upgradeTimeOut.Timeout > DateTime.Now)     //未超时
                    {
                        continue;
                    }

                    // && binds tighter than ||, so this reads (download and retries left) or (file
                    // info and retries left).
                    if (exeStatus == enExeStatus.SETDOWNFILEASK && reReadVersionNum > 0 || exeStatus == enExeStatus.SETFILEINFOASK && reReadVersionNum > 0)
                    {
                        reReadVersionNum--;
                        // On the first resend FrameNum is advanced once; later resends leave it
                        // alone.
                        upgradeBin.ReSendNum++;
                        if (upgradeBin.ReSendNum == 1) //第一次需要往后一位
                       {
                            upgradeBin.FrameNum++;
                        }

                        ReSendFileData();

                        continue;
                    }

                    //升级完成  上位机控制显示
                    upgradeTimeOut.UpgradeEnd = true;
                    // Reports the end through SendFileResultShow with 0 and false, and the break
                    // below leaves the loop.
                    SendFileResultShow?.Invoke(0, false);      //上位机发送完成后显示状态
                }
                catch (Exception ex)
                {
                    // An exception is logged, and the loop keeps checking instead of ending.
                    Debug.Print("升级发送重发线程异常:" + ex.Message);
                    continue;    //重复循环
                }
                break;
            }
        }

        /// <summary>
        /// 超时发送
        /// </summary>
        public static void ReSendFileData()   //数据文件发送
        {
            // The deadline is pushed out before the resend, so the checker does not fire again
            // while the data is going out.
            ReSetTimeoutValue();
            SendFileData?.Invoke();          //调用UDP的文件操作
        }

        public static void ReSetTimeoutValue(int offsetTime = 0)
        {
            // A positive offset sets the deadline that many seconds from now. Zero or a negative
            // offset adds it to Interval: with Interval 3, offset 0 gives 3 s and offset -1 gives
            // 2 s.
            if (offsetTime > 0)
            {
                upgradeTimeOut.Timeout = DateTime.Now.AddSeconds(offsetTime);
            }
            else
            {
                upgradeTimeOut.Timeout = DateTime.Now.AddSeconds(upgradeTimeOut.Interval +offsetTime);
            }
        }

        public  static void SetUpgradeEndFlag(bool flag)
        {
            // Raising the flag ends UpgradeTimeOutThread's loop at its next check.
            upgradeTimeOut.UpgradeEnd = flag;
        }

        /// <summary>
        /// 将数字类型的星期转换成文字形式
        /// </summary>
        /// <param name="arrWeek"></param>
        /// <returns></returns>
        public static string GetWeek(string[] arrWeek)
        {
            // Example: {"1","3","5"} gives 每周一、三、五. Each known digit appends its day and a
            // separator, and the last separator is dropped. Unknown values are skipped; if none
            // match, week is empty and Substring(0, -1) throws.
            string week = string.Empty;
            foreach (string weekNum in arrWeek)
            {
                switch (weekNum)
                {
                    case "0":
                        week += "日、";
                        break;
                    case "1":
                        week += "一、";
                        break;
                    case "2":
                        week += "二、";
                        break;
                    case "3":
                        week += "三、";
                        break;
                    case "4":
                        week += "四、";
                        break;
                    case "5":
                        week += "五、";
                        break;
                    case "6":
                        week += "六、";
                        break;
                    default:
                        break;
                }
            }
            return $"每周{week.Substring(0,week.Length-1)}";

        }
        /// <summary>
        /// 工作模式转化
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetWorkingMode(string val)
        {
            // Only 3 to 7 map to labels; any other value returns an empty string.
            string str = string.Empty;
            if (val == "3")
            {
                str = "启动任务";
            }
            else if (val == "4")
            {
                str = "重新启动";
            }
           else if (val == "5")
            { 
                str = "等待停止"; 
            }
            else if (val == "6")
            {
                str = "停止任务";
            }
            else if (val == "7")
            {
                str = "退出任务";
            }
            return str;
        }

        /// <summary>
        /// 显示本机网卡信息
        /// </summary>
        public static void ShowNetCardInfo()
        {
            cNetCardList.Clear();
            CReadNetCard.GetNetworkInterfaceMessage();
        }

        /// <summary>
        /// 主要用于判断IP是否可以ping通
        /// </summary>
        /// <param name="strIP"></param>
        /// <returns></returns>
        public static bool IsPingIP(string strIP)
        {
            // Waits up to 1000 ms for one echo reply. Any exception, such as an unparsable host,
            // returns false instead of propagating.
            try
            {
                using (Ping pingSender = new Ping())
                {
                    PingReply reply = pingSender.Send(strIP,1000);
                    return reply.Status == IPStatus.Success;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
