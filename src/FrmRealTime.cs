using System.Windows.Forms;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 实时控制界面
    /// </summary>
    public class FrmRealTime : Form
    {
        /// <summary>
        /// 通讯日志内容
        /// </summary>
        public static string Logs = "";
    }
}
