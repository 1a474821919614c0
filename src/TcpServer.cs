/*
 * Listens for TCP connections from devices that exchange GB2312 text lines such as AT+MAC=?. Each
 * socket is kept in dicClient under its "ip:port" key and read on its own background thread. A
 * device whose MAC is not yet in FrmMain.LstDviceInfo is asked for INTERFACE, NAME, DPORT and DIP,
 * one query per reply, and is then added to the list and saved to disk. Other replies go to
 * delegates or to process, which acts on the pending operation kept in the static cModel and
 * NetworkRelay.exeStatus. The sendData overloads set those statics before sending, and every
 * connection shares them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static WinFormConfigSoft.NetworkRelay;

namespace WinFormConfigSoft
{
    public class TcpServer : InternetInterface
    {
        #region 属性、方法
        /// <summary>
        /// Names the operation whose OK or ERROR reply process and ScheduledTaskMsgHandle are
        /// waiting for; empty means none is pending. It is static, so one pending operation is
        /// tracked for all devices, and a reply from any connection can complete it.
        /// </summary>
        public static string cModel = "";
        public bool RunFlag { get; set; }//获得设置消息
        public DelegateInterface.DelegateIpPortMsgShow IpPortMsgShow { get; set; }//获得设置消息
        public DelegateInterface.DelegatePlayStateShow PlayStateShow { get; set; }//获得设置消息
        public DelegateInterface.DelegateShowMsg ResetRecTime { get; set; }//获得设置消息
        public DelegateInterface.DelegateShowDevice ShowMac { get; set; }//获得设置消息
        public DelegateInterface.DelegateShowReply ShowReply { get; set; }//获得设置消息
        public DelegateInterface.DelegateReplyDevice ReplyDevice { get; set; }//获得设置消息
        public DelegateInterface.DelegateRealResetRecTime RealResetRecTime { get; set; }//获得设置消息
        public DelegateInterface.DelegateGetDioInfo GetDioInfo { get; set; }//获得设置消息
        #endregion



        #region tcp server

        public int SendCount { get; set; }
        public int ReceiveCount { get; set; }

        // The accept thread adds to it while other threads send through it.
        public ConcurrentDictionary<string, Socket> dicClient = new ConcurrentDictionary<string, Socket>();
        /// <summary>
        /// Keeps the accept loop running; the loop sets it true when it starts and Distroy clears
        /// it. Accept blocks, so clearing it takes effect only after the next connection arrives or
        /// the listening socket is closed.
        /// </summary>
        public bool TcpServerRun = false;
        public Thread AcceptThread = null;
        public Dictionary<string, Thread> dicClientThread = new Dictionary<string, Thread>();
        /// <summary>
        /// The listening socket, kept so Distroy can close it and so unblock Accept.
        /// </summary>
        System.Net.Sockets.Socket commSocket = null;
        /// <summary>
        /// The device that the pending cModel operation talks to; its IP and Port address the next
        /// command of an Issued sequence.
        /// </summary>
        public static CDeviceInfo currDevinfo = null;
        /// <summary>
        /// cIp, cPort, cStrCmd and cDevName hold the target and text of the last DIP or name
        /// command, so process can resend it or chain on to the next step.
        /// </summary>
        public static string cIp = "";
        public static int cPort = 0;
        public static string curMac = "";
        /// <summary>
        /// The MAC that process puts into the SETDELEFILEASK result as "MAC,OK" or "MAC,NG".
        /// </summary>
        public static string cMAC = "";
        public static string cDevName = "";
        public static string cStrCmd = "";
        public static string cDPort = "";
        /// <summary>
        /// Counts failed replies in the DIP and name steps; process gives up when it reaches 3.
        /// </summary>
        public static int ReSendNum = 0;
        /// <summary>
        /// Binds a new listening socket to every local address on the given port and starts the
        /// accept thread. The CommSocket argument is replaced before use. Bind throws if the port
        /// is already taken, and construction then fails.
        /// </summary>
        public TcpServer(int port, Socket CommSocket)
        {
            IPEndPoint endpoint = new IPEndPoint(IPAddress.Any, port);

            CommSocket = new Socket(endpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            CommSocket.NoDelay = true;

            CommSocket.Bind(endpoint);
            // Up to 1000 connections may wait here before the accept loop takes them.
            CommSocket.Listen(1000);

            System.Diagnostics.Debug.Print("监听成功！");
            if (AcceptThread == null)
            {
                AcceptThread = new Thread(new ParameterizedThreadStart(AcceptServer));
                AcceptThread.IsBackground = true;
                AcceptThread.Start(CommSocket);//开启连接线
            }


            commSocket = CommSocket;
        }

        /// <summary>
        /// Runs on the finalizer thread when the object is collected and stops threads and sockets
        /// exactly as Distroy does.
        /// </summary>
        ~TcpServer()
        {
            Distroy();
        }
        public void sendData(string ip, int port, string cmd)
        {
            SendCommand(ip, port, cmd);
        }
        public void SendCommand(string ip, int port, string cmd)
        {
            try
            {
                // The log text keeps growing in FrmRealTime.Logs, and the whole text is handed to
                // ShowLogs each time.
                if (NetworkRelay.LogStop)
                {
                    FrmRealTime.Logs += string.Format("{0}  网络发送指令：{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), cmd.Trim());
                    NetworkRelay.ShowLogs?.Invoke(FrmRealTime.Logs);
                }
                System.Diagnostics.Debug.Print("{0}  网络发送指令：{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), cmd.Trim());

                 
                if (!dicClient.ContainsKey(ip + ":" + port.ToString())) return;
                var client = dicClient[ip + ":" + port.ToString()];


                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(cmd);
                client.Send(bytes);

                System.Diagnostics.Debug.Print("发送成功！");

            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.Print("异常位置：TcpServer-->SendCommand,错误信息：{0}", ex.Message);
            }


        }

        /// <summary>
        /// Setting exeStatus before the send makes process read the device's reply under that
        /// status.
        /// </summary>
        public void sendData(string ip, int port, string cmd, enExeStatus status)
        {
            NetworkRelay.exeStatus = status;
            SendCommand(ip, port, cmd);
        }

        public void sendData(string ip, int port, string cmd, string devName, enExeStatus status)
        {
            cIp = ip; cPort = port; cDPort = cmd.Split('=')[1].Trim(); cStrCmd = cmd;
            NetworkRelay.exeStatus = status;
            cDevName = devName;
            SendCommand(ip, port, cmd);
        }
        /// <summary>
        /// Records which operation and device the next OK or ERROR reply belongs to before sending.
        /// </summary>
        public void sendData(string ip, int port, string cmd, string model, CDeviceInfo info)
        {
            cModel = model;
            currDevinfo = info;
            SendCommand(ip, port, cmd);
        }
        /// <summary>
        /// Sends raw bytes, such as a frame from Upgrade, without re-encoding them; the log decodes
        /// them as GB2312 only to show them.
        /// </summary>
        public void sendDataByte(string ip, int port, byte[] bytes, enExeStatus status)
        {
            NetworkRelay.exeStatus = status;
            try
            {

                if (!dicClient.ContainsKey(ip + ":" + port.ToString())) return;
                var client = dicClient[ip + ":" + port.ToString()];


                if (NetworkRelay.LogStop)
                {
                    string s = Encoding.GetEncoding("GB2312").GetString(bytes);
                    FrmRealTime.Logs += string.Format("{0}  网络发送指令：{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), s.Trim());
                    System.Diagnostics.Debug.Print("下载文件：{0}", s);
                    NetworkRelay.ShowLogs?.Invoke(FrmRealTime.Logs);
                }
                client.Send(bytes);

            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.Print("异常位置：TcpServer-->sendData,错误信息：{0}", ex.Message);
            }


        }

        /// <summary>
        /// Sends cmd as text through SendCommand after recording the MAC that process puts into the
        /// SETDELEFILEASK result.
        /// </summary>
        public void sendDataByte(string ip, int port, string cmd, enExeStatus status, string cMac)
        {
            cMAC = cMac;
            NetworkRelay.exeStatus = status;
            SendCommand(ip, port, cmd);
        }

        /// <summary>
        /// Runs on AcceptThread. Each accepted socket is asked for its MAC, registered in dicClient
        /// and handed to its own receive thread. Any exception outside the inner try, such as
        /// Accept failing once Distroy closes the listening socket, ends the loop for good.
        /// </summary>
        private void AcceptServer(object obj)
        {
            try
            {
                Socket commSocket = obj as Socket;
                TcpServerRun = true;
                while (TcpServerRun)
                {

                    Socket newSocket = commSocket.Accept();//监听函数---------

                    if (newSocket == null) continue;
                    // The first query of the handshake; ClientReceiveBufThread handles the +MAC:
                    // reply.
                    byte[] byRecv = Encoding.GetEncoding("GB2312").GetBytes("AT+MAC=?\r\n");

                    // A client that is already gone fails here; the loop goes on accepting.
                    try
                    {
                        System.Diagnostics.Debug.Print(" ----->>>>> " + newSocket.RemoteEndPoint.ToString() + "：连接成功！");
                        newSocket.Send(byRecv);//指令
                        string ipPort = newSocket.RemoteEndPoint.ToString();

                        // A new connection from the same ip:port replaces the earlier entry.
                        dicClient[ipPort] = newSocket;
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.Print("异常位置：TcpServer-->AcceptServer，错误信息：{0}", ex.Message);

                    }
                    // The receive thread starts even when the inner try failed; on a dead socket
                    // its first Receive throws, and the thread closes the socket.
                    Thread thd = new Thread(new ParameterizedThreadStart(ClientReceiveBufThread));
                    //启动新线程thd前先赋给IsBackground=true,符合后台线程的设置  
                    thd.IsBackground = true;
                    //启动新线程thd，监控数据的传送   
                    thd.Start(newSocket);

                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print("异常位置：TcpServer-->AcceptServer，错误信息：{0}", ex.Message);

            }

        }


        /// <summary>
        /// Reads one connection until the connection closes or a read throws. Each read is decoded
        /// and cut into '\n'-ended lines, and each line is dispatched by its content. The locals
        /// carry the handshake from reply to reply: curMac is this connection's MAC once known,
        /// info is the device being added, and ip and port address its next query.
        /// </summary>
        private void ClientReceiveBufThread(object obj)
        {
            //客户端的socket
            Socket mySocket = obj as Socket;//客户

            string curMac = "";
            string ip = "";
            string port = "";
            string cmd = "";


            List<string> lstMac = new List<string>();
            CDeviceInfo info = null;
            // A reply can arrive in pieces: the decoder keeps the bytes of a character cut off at
            // the end of a read, and rest the text after the last '\n', for the next read.
            Decoder decoder = Encoding.GetEncoding("GB2312").GetDecoder();
            string rest = "";
            while (true)
            {
                try
                {
                    byte[] read = new byte[8192];
                    int bytes = mySocket.Receive(read);
                    string[] strIpPort = mySocket.RemoteEndPoint.ToString().Split(':');
                    string strKey = mySocket.RemoteEndPoint.ToString();
                    // Zero bytes means the device closed its side; the thread ends without
                    // touching dicClient.
                    if (bytes <= 0)
                    {
                        mySocket.Close();
                        return;
                    }
                    byte[] RealBuf = new byte[bytes];
                    Array.Copy(read, RealBuf, bytes);
                    char[] chars = new char[decoder.GetCharCount(RealBuf, 0, bytes)];
                    decoder.GetChars(RealBuf, 0, bytes, chars, 0);
                    // Example: with rest "", a read of "OK\r\n+NA" splits into "OK\r" and "+NA".
                    // "+NA" becomes rest, so only "OK\r" is handled now. The next read,
                    // "ME:Dev1\r\n", then yields the whole line "+NAME:Dev1\r".
                    string rData = rest + new string(chars);
                    string[] tmp = rData.Split('\n');
                    rest = tmp[tmp.Length - 1];
                    tmp[tmp.Length - 1] = "";

                    foreach (string n in tmp)
                    {
                        // Drops the emptied last slot and blank lines, which leave just "\r".
                        if (n.Length < 2)
                        {
                            continue;
                        }

                        // Puts back the '\n' that Split removed, so a line ends in "\r\n" as the
                        // device sent it; the INTERFACE step cuts those two characters off.
                        string strAddReturn = n + "\n";

                        // Any line containing "MAC" lands here before the other checks. From
                        // "+MAC:AA:BB:CC:DD:EE:FF\r\n", the 17 characters after "+MAC:" give
                        // "AA:BB:CC:DD:EE:FF". A line without "+MAC:", or with a shorter tail,
                        // throws, and the catch closes the connection.
                        if (strAddReturn.Contains("MAC"))
                        {
                            curMac = strAddReturn.Split(new string[] { "+MAC:" }, StringSplitOptions.None)[1].Substring(0, 17);

                            // A known MAC only gets its new address and link state saved. The
                            // handshake runs only for a MAC the list lacks, and only if ShowMac
                            // returns a device.
                            CDeviceInfo ConnectedInfo = FrmMain.LstDviceInfo.FirstOrDefault(o => o.MAC.Equals(curMac));
                            if (ConnectedInfo == null)
                            {
                                info = FrmMain.assistant.ShowMac?.Invoke(mySocket, curMac);
                                if (info != null)
                                {
                                    info.MAC = curMac;
                                    // The following queries go to the endpoint of info.TcpClient.
                                    ip = info.TcpClient.RemoteEndPoint.ToString().Split(':')[0];
                                    port = info.TcpClient.RemoteEndPoint.ToString().Split(':')[1];
                                    cmd = "AT+INTERFACE=?\r\n";
                                    sendData(ip, Convert.ToInt32(port), cmd);
                                }
                            }
                            else
                            {
                                string ipPort = mySocket.RemoteEndPoint.ToString();
                                string[] strIpPortTemp = ipPort.Split(':');
                                ConnectedInfo.IP = strIpPortTemp[0];
                                ConnectedInfo.Port = Convert.ToInt32(strIpPortTemp[1]);
                                ConnectedInfo.linkStat = "3";
                                DeviceInfoWrite(FrmMain.LstDviceInfo);
                            }

                      }
                        else if (strAddReturn.Contains("+INTERFACE:"))
                        {
                            // Each step needs the info set by the MAC step on this connection, so
                            // replies from an already known device skip the chain.
                            if (info != null)
                            {
                                string Interface = strAddReturn.Split('+')[1];
                                string[] strnum = Interface.Split(':');
                                string[] array = strnum[1].Split(',');
                                // Example: "+INTERFACE:8,4,2,1\r\n" gives "8", "4", "2" and
                                // "1\r\n". Cutting two characters leaves "1", so the counts are
                                // output 8, input 4, AI 2 and TTS 1. Fewer than 4 or more than 7
                                // fields set no counts, yet the NAME query still follows.
                                array[array.Length - 1] = array[array.Length - 1].Substring(0, array[array.Length - 1].Length - 2);
                                if (array.Length >= 4)
                                {
                                    if (array.Length == 4)
                                    {
                                        info.OutputChNum = Convert.ToInt32(array[0]);
                                        info.InputChNum = Convert.ToInt32(array[1]);
                                        info.AiChNum = Convert.ToInt32(array[2]);
                                        info.TtsChNum = Convert.ToInt32(array[3]);
                                    }
                                    else if (array.Length == 5)
                                    {
                                        info.OutputChNum = Convert.ToInt32(array[0]);
                                        info.InputChNum = Convert.ToInt32(array[1]);
                                        info.AiChNum = Convert.ToInt32(array[2]);
                                        info.TtsChNum = Convert.ToInt32(array[3]);
                                        info.AudioChNum = Convert.ToInt32(array[4]);
                                    }
                                    else if (array.Length == 6)
                                    {
                                        info.OutputChNum = Convert.ToInt32(array[0]);
                                        info.InputChNum = Convert.ToInt32(array[1]);
                                        info.AiChNum = Convert.ToInt32(array[2]);
                                        info.TtsChNum = Convert.ToInt32(array[3]);
                                        info.AudioChNum = Convert.ToInt32(array[4]);
                                        info.KeyboardChNum = Convert.ToInt32(array[5]);
                                    }
                                    else if (array.Length == 7)
                                    {
                                        info.OutputChNum = Convert.ToInt32(array[0]);
                                        info.InputChNum = Convert.ToInt32(array[1]);
                                        info.AiChNum = Convert.ToInt32(array[2]);
                                        info.TtsChNum = Convert.ToInt32(array[3]);
                                        info.AudioChNum = Convert.ToInt32(array[4]);
                                        info.KeyboardChNum = Convert.ToInt32(array[5]);
                                        info.PingIpNum = Convert.ToInt32(array[6]);
                                    }
                                }
                                cmd = "AT+NAME=?\r\n";
                                sendData(ip, Convert.ToInt32(port), cmd);
                            }

                      }
                        else if (strAddReturn.Contains("+NAME:"))
                        {
                            if (info != null)
                            {
                                // Keeps only the text between the first and second ':', trimmed of
                                // "\r\n".
                                info.DeviceName = strAddReturn.Split(':')[1].Trim();
                                cmd = "AT+DPORT=?\r\n";
                                sendData(ip, Convert.ToInt32(port), cmd);
                            }

                      }
                        else if (strAddReturn.Contains("+DPORT:"))
                        {
                            if (info != null)
                            {
                                // A non-numeric port throws and ends the connection through the
                                // catch.
                                info.DPort = Convert.ToInt32(strAddReturn.Split(':')[1].Trim());
                                cmd = "AT+DIP=?\r\n";
                                sendData(ip, Convert.ToInt32(port), cmd);
                            }

                      }
                        else if (strAddReturn.Contains("+DIP:"))
                        {
                            if (info != null)
                            {
                                info.DIP = strAddReturn.Split(':')[1].Trim();

                                string ipPort = mySocket.RemoteEndPoint.ToString();
                                string[] strIpPortTemp = ipPort.Split(':');
                                info.IP = strIpPortTemp[0];
                                info.Port = Convert.ToInt32(strIpPortTemp[1]);

                                info.linkStat = "3";
                                // Two devices ending their handshake together add to the list one at a time.
                                // The pages are told once the lock is let go: they wait for the UI thread,
                                // which may itself be waiting for the lock.
                                bool added = false;
                                // The MAC is checked again under the lock, so each device is added
                                // and saved only once.
                                lock (FrmMain.LstDviceInfo)
                                {
                                    CDeviceInfo InfoTemp = FrmMain.LstDviceInfo.FirstOrDefault(x => x.MAC == curMac);
                                    if (InfoTemp == null)
                                    {

                                        FrmMain.LstDviceInfo.Add(info);
                                        DeviceInfoWrite(FrmMain.LstDviceInfo);
                                        added = true;
                                    }
                                }
                                if (added)
                                {
                                    NetworkRelay.FrmRealTimeShowAutoConnectDevInfo?.Invoke(FrmMain.LstDviceInfo);
                                    NetworkRelay.FrmDeviceInformationShowAutoConnectDevInfo?.Invoke(FrmMain.LstDviceInfo);

                                    NetworkRelay.FrmScheduledTaskShowAutoConnecDevInfo?.Invoke(FrmMain.LstDviceInfo);
                                }

                            }


                      }
                        else if (strAddReturn.Trim().Equals("AT"))
                        {

                            FrmMain.assistant.GetDioInfo?.Invoke(strAddReturn);
                            NetworkRelay.ShowReply?.Invoke(mySocket, strAddReturn);
                            NetworkRelay.ReplyDevACK?.Invoke(mySocket, curMac, strAddReturn);
                      }
                        else if (strAddReturn.Trim().Contains("+FILEINFO") || strAddReturn.Trim().Contains("OCCH_ALL") || strAddReturn.Trim().Contains("+STACH") || strAddReturn.Trim().Contains("+OCCH") || strAddReturn.Trim().Contains("+EXTFLASHSET"))
                        {
                            // Passes the whole read, not only this line, as the raw bytes.
                            FrmMain.assistant.IpPortMsgShow?.Invoke(strIpPort[0], Convert.ToInt32(strIpPort[1]), curMac, RealBuf);
                            NetworkRelay.GetAudioNumber?.Invoke(strAddReturn);

                            if (strAddReturn.Trim().Contains("+EXTFLASHSET"))
                            {
                                if (NetworkRelay.IsHandleCreated)
                                    NetworkRelay.GetDevCA?.Invoke(strAddReturn);
                            }
                      }
                        else if (strAddReturn.Contains("+AUTOCONT"))
                        {
                            NetworkRelay.NetWorkShowDevTaskInfo?.Invoke(strAddReturn, curMac);
                      }
                        else
                        {
                            // Everything else, such as the OK and ERROR replies to commands, goes
                            // to process.
                            process(curMac, strAddReturn.Trim());
                      }

                        // Lines that arrive before the MAC reply are not reported to these
                        // handlers.
                        if (curMac != "")
                        {
                            NetworkRelay.ResetRecTime?.Invoke(curMac);
                            FrmMain.assistant.RealResetRecTime?.Invoke(curMac);
                            NetworkRelay.FrmScheduledRealResetDevStatus?.Invoke(curMac);
                        }
                        ShowMsg(strAddReturn, curMac);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the loop lands here, whether a parse error on one malformed
                    // line or a socket error, so either one ends this connection.
                    System.Diagnostics.Debug.Print("异常位置：ClientReceiveBufThread  {0}", ex.Message);
                    // The connection is no longer read, so it is closed and the device connects again.
                    mySocket.Close();
                    return;
                }
            }

        }

        /// <summary>
        /// Acts on the reply to a scheduled-task command according to cModel. Most operations just
        /// report the reply and clear cModel through ShowResult. Issued sends
        /// NetworkRelay._curSendCmdList one command per reply, and DelTasks starts that sequence
        /// after a successful delete.
        /// </summary>
        private void ScheduledTaskMsgHandle(string mac, string msg)
        {
            switch (cModel)
            {
                case "StopTask":
                    ShowResult(msg);
                    break;
                case "Issued":

                    // Example with three commands: each OK moves SendCmdIndex from 0 to 1, 2 and
                    // 3, sending the next command each time; at 3 the result is shown and cModel
                    // cleared. An ERROR at index 0 or 1 is shown and leaves both the index and
                    // cModel as they are. An ERROR on the last command finishes the sequence as an
                    // OK would.
                    if (msg.Contains("ERROR") && NetworkRelay.SendCmdIndex < NetworkRelay._curSendCmdList.Count - 1)
                    {
                        NetworkRelay.ShowDetailsResultMsg?.Invoke(msg, "Issued", currDevinfo);
                    }
                    else
                    {
                        NetworkRelay.SendCmdIndex++;
                        if (NetworkRelay.SendCmdIndex < NetworkRelay._curSendCmdList.Count)
                        {
                            // This overload sets cModel back to Issued and currDevinfo to the same
                            // device.
                            FrmMain.assistant.TcpIp.sendData(currDevinfo.IP, currDevinfo.Port, NetworkRelay._curSendCmdList[NetworkRelay.SendCmdIndex] + "\r\n", "Issued", currDevinfo);
                        }
                        else
                        {
                            NetworkRelay.ShowDetailsResultMsg?.Invoke(msg, cModel, currDevinfo);
                            cModel = "";
                        }
                    }
                    break;
                case "WaitStop":
                    ShowResult(msg);
                    break;
                case "Reboot":
                    ShowResult(msg);
                    break;
                case "ExitTask":
                    ShowResult(msg);
                    break;
                case "DelTask":
                    ShowResult(msg);
                    break;
                case "ImplementTask":
                    ShowResult(msg);
                    break;
                case "DelTasks":
                    if (msg.Contains("OK"))
                    {
                        // Clearing first and then sending through the Issued overload leaves
                        // cModel as Issued, so process does not clear it after this returns.
                        cModel = "";
                        FrmMain.assistant.TcpIp.sendData(currDevinfo.IP, currDevinfo.Port, NetworkRelay._curSendCmdList[NetworkRelay.SendCmdIndex] + "\r\n", "Issued", currDevinfo);

                    }
                    break;
            }
        }

        /// <summary>
        /// Reports the reply with the current cModel and device, then clears cModel; the order
        /// matters because the report reads cModel.
        /// </summary>
        private static void ShowResult(string msg)
        {
            if (msg.Contains("OK"))
            {
                NetworkRelay.ShowResultMsg?.Invoke(msg, cModel, currDevinfo);
                cModel = "";
            }
            else
            {
                NetworkRelay.ShowResultMsg?.Invoke(msg, cModel, currDevinfo);
                cModel = "";
            }
        }

        /// <summary>
        /// Handles a reply that no other branch took. First, if cModel holds a pending operation
        /// and the reply contains OK or ERROR, the reply is reported and passed to
        /// ScheduledTaskMsgHandle. cModel is then cleared unless an Issued sequence is still
        /// running. A reply with neither word leaves the operation pending. Separately, the reply
        /// then drives the step named by NetworkRelay.exeStatus.
        /// </summary>
        public void process(string mac, string msg)
        {
            if (!string.IsNullOrEmpty(cModel))
            {
                // OK is checked first, so a reply containing both words counts as OK.
                if (msg.Contains("OK"))
                {
                    FrmMain.assistant.PlayStateShow?.Invoke(msg, cModel, currDevinfo);
                    ScheduledTaskMsgHandle(curMac, msg.Trim());
                    // SETEXTFLASHSET has no case in ScheduledTaskMsgHandle, so cModel still holds
                    // it here.
                    if (cModel.Equals("SETEXTFLASHSET"))
                    {
                        NetworkRelay.ShowSaveResultMsg?.Invoke(msg, cModel, currDevinfo);
                    }
                    if (!cModel.Equals("Issued"))
                    {
                        cModel = "";
                    }

                }
                else if (msg.Contains("ERROR"))
                {
                    FrmMain.assistant.PlayStateShow?.Invoke(msg, cModel, currDevinfo);
                    ScheduledTaskMsgHandle(curMac, msg.Trim());
                    if (cModel.Equals("SETEXTFLASHSET"))
                    {
                        NetworkRelay.ShowSaveResultMsg?.Invoke(msg, cModel, currDevinfo);
                    }
                    if (!cModel.Equals("Issued"))
                    {
                        cModel = "";
                    }

                }
            }
            // The sendData overloads set these statuses; a status with no case here ignores the
            // reply.
            switch (NetworkRelay.exeStatus)
            {
                case enExeStatus.SETDOWNFILEASK:
                    #region 一个客户端升级过程

                    // On OK the transfer goes on to sending file data; any other reply goes to the
                    // error handler.
                    if (msg.Contains("OK"))
                    {
                        NetworkRelay.SetMaxReadVersionNum(2);
                        NetworkRelay.ReSetTimeoutValue(2);
                        NetworkRelay.SendFileData?.Invoke();

                    }
                    else
                    {
                        NetworkRelay.SendFileErrorDisposeAndNextDevice?.Invoke();

                    }
                    #endregion
                    break;
                case enExeStatus.SETFILEINFOASK:

                    if (msg.Contains("OK"))
                    {
                        CfgGetReSend.SendFlag = false;
                        NetworkRelay.SetUpgradeEndFlag(true);
                        NetworkRelay.ReSetTimeoutValue(2);
                        NetworkRelay.SendFile2NextDevice?.Invoke();
                    }
                    else
                    {
                        NetworkRelay.SendFileErrorDisposeAndNextDevice?.Invoke();
                    }
                    break;
                case enExeStatus.SETDELEFILEASK:
                    NetworkRelay.ReSetTimeoutValue(0);
                    if (msg.Contains("OK"))
                    {
                        NetworkRelay.ShowSetResult?.Invoke(cMAC + ",OK");
                    }
                    else
                    {
                        NetworkRelay.ShowSetResult?.Invoke(cMAC + ",NG");

                    }
                    break;
                // The first step of a two-step chain started by the devName overload of sendData.
                // On OK the DIP command is reported, cStrCmd becomes the name command, and the
                // status moves to SETDEVNAMEASK before sending, so the next reply is read as the
                // name step. A failed reply resends cStrCmd: ReSendNum reaches 1 and then 2 with a
                // resend each time, and at 3 the user is told and the status cleared, three tries
                // in all.
                case enExeStatus.SETDIPASK:
                    if (msg.Contains("OK"))
                    {
                        ReSendNum = 0;
                        NetworkRelay.ModifyDeviceInfos?.Invoke(cStrCmd);
                        cStrCmd = string.Format("AT+NAME={0}\r\n", cDevName);
                        NetworkRelay.exeStatus = enExeStatus.SETDEVNAMEASK;
                        sendData(cIp, cPort, cStrCmd);

                    }
                    else
                    {
                        ReSendNum++;
                        if (ReSendNum < 3)
                        {
                            sendData(cIp, cPort, cStrCmd);
                        }
                        else
                        {

                            MessageBox.Show("该设备通讯失败！", "提示");
                            NetworkRelay.exeStatus = enExeStatus.NULL;
                        }



                    }


                    break;
                // On OK the chain ends; failures are retried as in the DIP step.
                case enExeStatus.SETDEVNAMEASK:

                    if (msg.Contains("OK"))
                    {
                        ReSendNum = 0;
                        NetworkRelay.ModifyDeviceInfos?.Invoke(cStrCmd);

                        NetworkRelay.exeStatus = enExeStatus.NULL;
                    }
                    else
                    {
                        ReSendNum++;
                        if (ReSendNum < 3)
                        {
                            sendData(cIp, cPort, cStrCmd);
                        }
                        else
                        {

                            MessageBox.Show("该设备通讯失败！", "提示");
                            NetworkRelay.exeStatus = enExeStatus.NULL;
                        }



                    }


                    break;
                case enExeStatus.GETFILEINFOASK:



                    break;
                case enExeStatus.GETDELEFILEASK:


                    break;
            }
        }
        /// <summary>
        /// Prints every line and, when LogStop is set, appends it to the shared log; the line
        /// already ends in '\n', so no line break is added.
        /// </summary>
        public void ShowMsg(string msg, string mac)
        {
            System.Diagnostics.Debug.Print(" MAC：{2}  响应信息：{0} 。执行状态：{1}\r\n", msg.Trim(), NetworkRelay.exeStatus, mac);

            if (NetworkRelay.LogStop)
            {
                FrmRealTime.Logs += string.Format("{0}  网络回复指令：{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), msg);
                NetworkRelay.ShowLogs?.Invoke(FrmRealTime.Logs);
            }
        }




        /// <summary>
        /// Stops the server: it clears the run flags, stops the accept thread, closes the listening
        /// socket and every client socket, and empties the tables.
        /// </summary>
        public void Distroy()
        {
            TcpServerRun = false;
            RunFlag = false;

            Thread.Sleep(50);
            // The accept thread is stopped while it still waits on the listening socket: once that
            // socket is closed it runs its error handling, and aborting it then can crash Mono.
            if (AcceptThread != null)
            {
                AcceptThread.Abort();
                AcceptThread = null;
            }
            if (commSocket != null)
            {
                commSocket.Close();
                commSocket = null;
            }

            // Closing a client socket makes its receive thread's Receive throw, so that thread
            // closes the socket again and ends.
            foreach (var clientSocket in dicClient.Values)
                clientSocket.Close();
            dicClient.Clear();


            foreach (var clientThread in dicClientThread.Values)
            {
                clientThread.Abort();

            }
            dicClientThread.Clear();

        }

        /// <summary>
        /// Sends raw bytes to a registered device with no log and no catch, so a send error reaches
        /// the caller; an unknown address sends nothing.
        /// </summary>
        public void SendData(string ip, int port, byte[] buffer)
        {
            if (!dicClient.ContainsKey(ip + ":" + port.ToString()))
                return;


            dicClient[ip + ":" + port.ToString()].Send(buffer);//数据发送api-----------

        }

        #endregion
        /// <summary>
        /// Rewrites C:\Users\NetworkRadio\InitData.txt with one comma-separated line per device,
        /// holding twelve fields: name, link state, IP, port, DIP, DPort, MAC and five channel
        /// counts. FileMode.Create empties the file first, so each call replaces the whole list. A
        /// null or empty list leaves the file as it was.
        /// </summary>
        public void DeviceInfoWrite(List<CDeviceInfo> deviceInfos)
        {

            if (deviceInfos != null && deviceInfos.Count > 0)
            {


                string strPath = @"C:\Users\NetworkRadio\";

                Directory.CreateDirectory(strPath);
                string FileName = strPath + "InitData.txt";
                FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                StreamWriter sw = new StreamWriter(fs);
                if (File.Exists(FileName))
                {

                    string strLine = "";

                    for (int i = 0; i < deviceInfos.Count; i++)
                    {
                        strLine += string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}\r\n", deviceInfos[i].DeviceName.ToString(), deviceInfos[i].LinkStat.ToString(), deviceInfos[i].IP.ToString(), deviceInfos[i].Port.ToString(),
                                                                                     deviceInfos[i].DIP.ToString(), deviceInfos[i].DPort.ToString(), deviceInfos[i].MAC.ToString(), deviceInfos[i].OutputChNum.ToString(), deviceInfos[i].InputChNum.ToString(),
                                                                                     deviceInfos[i].AiChNum.ToString(), deviceInfos[i].TtsChNum.ToString(), deviceInfos[i].AudioChNum.ToString());
                    }
                    // Each line already ends in \r\n and WriteLine adds another, so the file ends
                    // with an empty line.
                    sw.WriteLine(strLine);

                    strLine = "";
                }

                sw.Flush();
                sw.Close();
                fs.Close();
            }
        }


    }



}
