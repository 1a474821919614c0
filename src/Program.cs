/*
 * Starts a single instance of the WinForms configuration tool and supplies the serial-port layer
 * it uses. Main holds a named mutex for as long as the main form runs, and before showing that
 * form it adds a firewall exception for the executable if none exists. SerialPortDebug wraps one
 * SerialPort per instance. Its connection settings, selected devices and two locks are static and
 * shared by every instance. SetSerialPortParam must run before any open, send or receive. A
 * command goes out through SendByte, and SerialPortManualReceive collects the reply, which is
 * decoded as GB2312. Both directions are copied to the real-time log. ScheduledTasksClass and
 * SetResult are plain property holders.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.IO.Ports;
using System.Diagnostics;
using System.Text;

namespace WinFormConfigSoft
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createNew;		//用于判断程序是否为第一次运行。
            // The mutex name joins a fixed prefix with the product name, so only copies of the
            // same product block each other; createNew is false when another running process
            // already owns it.
            Mutex mutex = new Mutex(true, "ip_column_soft" + Application.ProductName, out createNew);
            if (createNew)		//第一次建立Mutex互委会的话，启动程序。
            {
                //firewall  处理防火墙的问题.
                if (!FirewallOperator.ExceptionExists(Application.ExecutablePath)) //如果没有添加过防火墙例外，则添加。
                {
                    FirewallOperator.AddException(Application.ExecutablePath);
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Run blocks until the main form closes, so the mutex is released only after the
                // whole UI session ends.
                Application.Run(new FrmMain());
                mutex.ReleaseMutex();//程序关闭的时候，释放互委会的所有者。
            }
            else
            {
                // A second copy only warns and exits without touching the firewall or opening a
                // form.
                MessageBox.Show(null, "请不要同时运行多个程序，程序正在启动，请稍候！", Assembly.GetExecutingAssembly().GetName().Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();//结束程序。
            }
        }
    }
    /// <summary>
    /// Each task setting is kept as a raw string; nothing here parses or checks the values.
    /// </summary>
    public class ScheduledTasksClass
    {
        public string TaskName { get; set; }
        public string Channel { get; set; }
        public string Condition { get; set; }
        public string Validity { get; set; }
        public string DY { get; set; }
        public string T { get; set; }
        public string DI { get; set; }
        public string AI { get; set; }
        public string CYC { get; set; }
        public string N { get; set; }
    }
    public class SerialPortDebug
    {
        /// <summary>
        /// 波特率： 300, 600, 1200, 2400, 4800, 9600, 14400, 19200, 38400, 56000, 57600, 115200
        /// </summary>
        public static string[] BaudRates = new string[] { "300", "600", "1200", "2400", "4800", "9600", "14400", "19200", "38400", "56000", "57600", "115200" };
        /// <summary>
        /// These static fields are shared by every SerialPortDebug instance, so the current model,
        /// connection type, device selections and last-used port settings are process-wide.
        /// </summary>
        public static string cModel = "";
        public static string cType = "";//连接方式
        public static int ReSendNum = 0;//重新发送次数
        /// <summary>
        /// 当前连接的模块
        /// </summary>
        public static CDeviceInfo cInfo = null;
        /// <summary>
        /// 当前选择的串口类型模块
        /// </summary>
        public static CDeviceInfo selectInfo = null;
        /// <summary>
        /// 当前正在文件下载的设备
        /// </summary>
        public static CDeviceInfo curFileDownloadDev = null;
        public SerialPort sp = null;
        public Thread recThread = null;
        public static string cBaudRate = "";
        public static string cDataBit = "";
        public static string cStopBit = "";
        public static string cCheckBit = "";
        public static string cStrCmd = "";
        /// <summary>
        /// serialLock is static, so a send followed by its receive is serialized across all
        /// instances, not just within one object.
        /// </summary>
        private static readonly object serialLock = new object();
        private static readonly object logLock = new object();
        public SerialPortDebug()
        {

        }
        public void SetSerialPortParam(string portName, int portBaud, int dataBit, StopBits stopBit, Parity parity)
        {
            //初始化SerialPort对象
            sp = new SerialPort(portName, portBaud, parity, dataBit, stopBit);
            // The 1 MB read buffer lets a long reply pile up while SerialPortManualReceive is
            // still waiting for the line to go quiet.
            sp.ReadBufferSize = 1048576;//1M
        }
        /// <summary>
        /// 自动打开串口
        /// </summary>
        /// <returns></returns>
        public bool AutoOpenSerialPort()
        {
            try
            {
                sp.Open();
                return true;
            }
            catch
            {
                // The failure is swallowed silently here, while ManualOpenSerialPort reports it in
                // a message box; both need SetSerialPortParam to have created sp first.
                return false;
            }
        }
        /// <summary>
        /// 手动打开串口
        /// </summary>
        public bool ManualOpenSerialPort()
        {
            try
            {
                //打开串口
                sp.Open();
                return true;
            }
            catch
            {
                MessageBox.Show("串口打开失败，请检查是否存在或已被打开！");
                return false;
            }
        }
        /// <summary>
        /// 获取串口状态（打开/关闭）
        /// </summary>
        /// <returns></returns>
        public bool GetIsOpen()
        {
            if (sp == null)
                return false;
            return sp.IsOpen;
        }
        /// <summary>
        /// 关闭串口
        /// </summary>
        public bool CloseSerialPort()
        {
            try
            {
                if (sp == null)
                    return false;
                if (sp.IsOpen)
                    sp.Close();
                // Clearing sp means SetSerialPortParam must be called again before the port can be
                // reopened.
                sp = null;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Holding the lock, this sends the buffer, waits 200 ms, then polls every millisecond
        /// until the output buffer is empty before reading, so one caller's reply is not taken by
        /// another. An empty string means the send failed or nothing was read.
        /// </summary>
        public string AutoSendReadDevInfo(byte[] sendBuf)
        {
            byte[] bytes;
            lock (serialLock)
            {
                bool isOk = SendByte(sendBuf);
                if (!isOk)
                    return "";
                Thread.Sleep(200);
                while (sp.BytesToWrite > 0)
                {
                    Thread.Sleep(1);
                }
                bytes = SerialPortManualReceive();
            }
            if (bytes == null)
                return "";
            return Encoding.GetEncoding("GB2312").GetString(bytes);
        }
        /// <summary>
        /// 手动发送命令并接收结果
        /// </summary>
        /// <param name="sendBuf">发送的命令</param>
        /// <returns>返回结果</returns>
        public string ManualSend(byte[] sendBuf)
        {
            // Delegates to the private method, which uses the same send, wait and receive steps as
            // AutoSendReadDevInfo.
            return ManualSendAndReceive(sendBuf);
        }
        /// <summary>
        /// 手动发送命令并接收结果
        /// </summary>
        /// <param name="sendBuf">发送的命令</param>
        /// <returns>返回结果</returns>
        private string ManualSendAndReceive(byte[] sendBuf)
        {
            byte[] bytes = null;
            lock (serialLock)
            {
                bool isOk = SendByte(sendBuf);
                if (!isOk)
                    return "";
                Thread.Sleep(200);
                while (sp.BytesToWrite > 0)
                {
                    Thread.Sleep(1);
                }
                bytes = SerialPortManualReceive();
            }
            if (bytes == null)
                return "";
            return Encoding.GetEncoding("GB2312").GetString(bytes);
        }
        /// <summary>
        /// 接收串口数据
        /// </summary>
        public byte[] SerialPortManualReceive()
        {
            // Reading works in two phases. It first waits for the first byte, then waits until the
            // incoming count stops growing, and it reads everything in one call.
            try
            {
                int receivedCount = 0;
                int receiveCount = 0;
                int spinCount = 0;
                DateTime timer = DateTime.Now;
                TimeSpan elapsed;
                try
                {
                    bool waiting;
                    do
                    {
                        elapsed = DateTime.Now - timer;
                        Thread.Sleep(5);
                        // The wait for the first byte is NetworkRelay.FileSize seconds when that
                        // is non-zero, otherwise 500 ms. For example, a FileSize of 3 allows 3000
                        // ms before giving up.
                        waiting = sp.BytesToRead == 0 && elapsed.TotalMilliseconds < (NetworkRelay.FileSize != 0 ? NetworkRelay.FileSize * 1000 : 500);
                    } while (waiting);
                }
                catch
                {
                    // If polling throws, the method gives up only when nothing has arrived;
                    // otherwise it pauses briefly and continues to the settle phase.
                    if (sp.BytesToRead == 0)
                    {
                        return null;
                    }
                    Thread.Sleep(10);
                }
                spinCount = 0;
                timer = DateTime.Now;
                bool spinning;
                do
                {
                    // Each pass compares the byte count with the previous pass, about 10 ms apart.
                    // A change resets both the counter and the timer.
                    receivedCount = receiveCount;
                    receiveCount = sp.BytesToRead;
                    Thread.Sleep(10);
                    if (receivedCount == receiveCount)
                    {
                        spinCount++;
                    }
                    else
                    {
                        spinCount = 0;
                        timer = DateTime.Now;
                    }
                    elapsed = DateTime.Now - timer;
                    // The loop ends after three unchanged polls in a row, roughly 30 ms of
                    // silence, or 500 ms after the last change. Because the timer restarts on
                    // every change, a steady trickle keeps it reading.
                    spinning = spinCount < 3 && elapsed.TotalMilliseconds < 500;
                } while (spinning);
                int n = sp.BytesToRead;
                byte[] rev = new byte[n];
                int l = 0;
                try
                {
                    l = sp.Read(rev, 0, n);
                }
                catch { }
                // A zero-length read yields null. This happens when no data came before the
                // timeout or when Read threw, since the catch leaves l at 0.
                if (l == 0)
                {
                    return null;
                }
                string str = Encoding.GetEncoding("GB2312").GetString(rev);
                Debug.Print("串口接收信息：{0}", str);
                SerialShowMsg(str, "串口接收信息");
                return rev;
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：SerialPortDebug ---- >> SerialPortManualReceive，错误信息：{0}", ex.Message);
                return null;
            }
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="bytes">数据</param>
        /// <returns></returns>
        public bool SendByte(byte[] bytes)
        {
            try
            {
                if (sp == null)
                    return false;
                if (sp.IsOpen == false)
                    return false;
                // Outgoing data is logged except while NetworkRelay.exeStatus is SETDOWNFILEASK or
                // CANCELDOWNLOADFILE.
                if (NetworkRelay.exeStatus != enExeStatus.SETDOWNFILEASK && NetworkRelay.exeStatus != enExeStatus.CANCELDOWNLOADFILE)
                {
                    string str = Encoding.GetEncoding("GB2312").GetString(bytes);
                    Debug.Print(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "串口发送数据：" + str);
                    SerialShowMsg(str, "串口发送数据");
                }
                // The buffer is written in full; any exception from Write, including a null
                // buffer, turns into a false return.
                sp.Write(bytes, 0, bytes.Length);
                return true;
            }
            catch (Exception e)
            {
                Debug.Print("异常信息：{0}", e.Message);
                return false;
            }
        }
        /// <summary>
        /// 处理串口消息输出到日志窗
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="type"></param>
        public void SerialShowMsg(string msg, string type)
        {
            // Each message starts its own thread, and the text is appended only while
            // NetworkRelay.LogStop is true. The lock keeps two such threads from losing an entry.
            new Thread(new ThreadStart(() =>
            {
                if (NetworkRelay.LogStop)
                {
                    lock (logLock)
                        FrmRealTime.Logs += string.Format("{0}  {1}：{2}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"), type, msg);
                    // The callback receives the whole accumulated Logs text, not only the new
                    // entry. It runs on the background thread.
                    NetworkRelay.ShowLogs?.Invoke(FrmRealTime.Logs);
                }
            })).Start();
        }
        /// <summary>
        /// 根据传入值获取停止位
        /// </summary>
        /// <param name="stopBit">停止位BIT值</param>
        public StopBits GetStopBits(string stopBit)
        {
            // Matching uses the enum member names, such as "One". Any other string, including
            // null, falls through to OnePointFive.
            if (stopBit == StopBits.None.ToString())
                return StopBits.None;
            else if (stopBit == StopBits.One.ToString())
                return StopBits.One;
            else if (stopBit == StopBits.Two.ToString())
                return StopBits.Two;
            else
                return StopBits.OnePointFive;
        }
        /// <summary>
        /// 根据传入值获取校验位
        /// </summary>
        /// <param name="parityStr">校验位BIT值</param>
        public Parity GetParity(string parityStr)
        {
            // Matching uses the enum member names, such as "Even". Any string that matches none of
            // them falls through to Space.
            if (parityStr == Parity.None.ToString())
                return Parity.None;
            else if (parityStr == Parity.Odd.ToString())
                return Parity.Odd;
            else if (parityStr == Parity.Even.ToString())
                return Parity.Even;
            else if (parityStr == Parity.Mark.ToString())
                return Parity.Mark;
            else
                return Parity.Space;
        }
    }
    /// <summary>
    /// Holds one device's name, MAC and IP with two flags, Ask and Result. Both flags start false;
    /// their backing fields are declared at the end of the class.
    /// </summary>
    public class SetResult
    {
        private string _devName;
        private string _devMac;
        private string _devIp;
        public string DevName
        {
            get => _devName;
            set => _devName = value;
        }
        public string DevMac
        {
            get => _devMac;
            set => _devMac = value;
        }
        public string DevIp
        {
            get => _devIp;
            set => _devIp = value;
        }
        public bool Ask
        {
            get => _ask;
            set => _ask = value;
        }
        public bool Result
        {
            get => _result;
            set => _result = value;
        }

        private bool _ask = false;
        private bool _result = false;
    }
}
