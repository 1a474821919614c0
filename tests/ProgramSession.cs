using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

namespace WinFormConfigSoft.Tests
{
    /// <summary>
    /// The program's main window, made and shown on the UI thread as Program.Main makes it, in a
    /// working folder of its own (where its device list file goes), with the listener port stored
    /// in the registry as the settings dialog stores it. Dispose closes it and puts the registry
    /// values back.
    /// </summary>
    public sealed class ProgramSession : IDisposable
    {
        private static readonly string[] Keys = { "NetWorkConfig", "SerialPortConfig" };
        private readonly object[] saved = new object[Keys.Length];
        private readonly CRegEditCtl registry = new CRegEditCtl();

        public FrmMain Main;
        public readonly string Folder;

        /// <summary>A free TCP port on this machine.</summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <param name="port">the listener port in the stored settings; 0 stores none, as on a first start under Mono</param>
        /// <param name="folder">the working folder; a new one when null</param>
        public ProgramSession(int port, string folder = null)
        {
            Folder = folder ?? Path.Combine(Path.GetTempPath(), "wfcs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;

            registry.CreateKey("NetworkRadio");
            for (int i = 0; i < Keys.Length; i++)
                saved[i] = registry.ReadRegedit("NetworkRadio", Keys[i]);
            registry.WriteRegedit("NetworkRadio", "NetWorkConfig", port == 0 ? "" : "lo:127.0.0.1,,127.0.0.1," + port + ",255.0.0.0");
            registry.WriteRegedit("NetworkRadio", "SerialPortConfig", "COM1,115200,8,One,None,SHUT");

            Main = Ui.Run(() => { var form = new FrmMain(); form.Show(); return form; });
        }

        public string DeviceFile
        {
            get { return Path.Combine(Folder, @"C:\Users\NetworkRadio\InitData.txt"); }
        }

        /// <summary>Runs one of FrmMain's menu actions: RealClick, TimingClick, DeviceClick, LogsClick.</summary>
        public void Menu(string action)
        {
            Ui.Run(() => typeof(FrmMain).GetMethod(action, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, null));
        }

        /// <summary>The page that the main window shows now.</summary>
        public T Page<T>() where T : Form
        {
            return Ui.Run(() => (T)Ui.Find<Panel>(Main, "panelMain").Controls[0]);
        }

        public void Dispose()
        {
            Ui.Run(() => Main.Close());
            FrmMain.assistant.Stop();
            FrmMain.StopReadSerialDevThread();
            NetworkRelay.StopDeviceTimeoutThread();
            FrmMain.spd.CloseSerialPort();
            FrmMain.LstSerialDviceInfo.Clear();
            // The closed pages stay hooked to the program's static delegates; unhook them.
            foreach (FieldInfo field in typeof(NetworkRelay).GetFields(BindingFlags.Static | BindingFlags.Public))
                if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                    field.SetValue(null, null);
            foreach (PropertyInfo property in typeof(DebuggingAssistant).GetProperties())
                if (typeof(Delegate).IsAssignableFrom(property.PropertyType))
                    property.SetValue(FrmMain.assistant, null);
            for (int i = 0; i < Keys.Length; i++)
                if (saved[i] != null)
                    registry.WriteRegedit("NetworkRadio", Keys[i], saved[i].ToString());
            // Mono's drawing library frees the fonts of closed windows on the finalizer thread,
            // which can fail while the UI thread draws: that is done here, while it is idle.
            Main = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
