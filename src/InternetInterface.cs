/*
 * Contract for sending a command to a device at an IP and port, and for Distroy.
 */
namespace WinFormConfigSoft
{
    /// <summary>
    /// 网络传输接口
    /// </summary>
    public interface InternetInterface
    {
        void sendData(string ip, int port, string cmd, string model, CDeviceInfo info);

        void Distroy();
    }
}
