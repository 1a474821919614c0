using System.Windows.Forms;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 设备管理界面
    /// </summary>
    public class FrmDeviceManagement : Form
    {
    }
}
