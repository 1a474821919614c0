/*
 * Enumerations for command handling. enExeStatus names the step an exchange is at: NULL for
 * nothing pending, the broadcast-search states, and one *ASK state for each setting written or
 * file operation. EState has the single value Free.
 */
namespace WinFormConfigSoft
{
    /// <summary>
    /// 命令执行状态
    /// </summary>
    public enum enExeStatus
    {
        /// <summary>
        /// NULL is the first member, so it is the value an unassigned enExeStatus field holds.
        /// </summary>
        NULL,
        /// <summary>
        /// STARTRADIO, STARTRADIOING and RADIO cover the broadcast search.
        /// </summary>
        STARTRADIO,             //启动广播查找
        STARTRADIOING,          //广播查找执行中
        RADIO,                  //广播查询
        SETOCMODASK,
        SETKPUPLOADASK,
        SETDHCPASK,
        SETIPASK,
        SETGATEWAYASK,
        SETMASKASK,
        SETMODELASK,
        SETHEARTASK,
        SETDYNPORTASK,
        NEW_SETDIPASK,
        NEW_SETDPORTASK,
        NEW_SETDEVNAMEASK,
        SETNTPENASK,
        SETDIPASK,              //TCP 设置目的IP
        SETDEVNAMEASK,          //TCP 设置设备名称
        SETDOWNFILEASK,         //下载文件
        CANCELDOWNLOADFILE,     //取消下载文件
        SETFILEINFOASK,
        GETFILEINFOASK,
        SETDELEFILEASK,         //删除文件
        GETDELEFILEASK,
        GETEXTFLASHSET,
        SETEXTFLASHSET
    }

    /// <summary>
    /// 运行状态
    /// </summary>
    public enum EState
    {
        Free
    }
}
