/*
 * Reads and writes string values under HKEY_CURRENT_USER\SOFTWARE\NetworkRadio. The two-argument
 * constructor stores valName under keyName only when GetDBPath finds no value or an empty one, so
 * an existing setting is never overwritten. Writing depends on the key existing, which is why
 * CreateKey runs before WriteRegedit.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 系统注册表之编辑(系统Table编辑)
    /// </summary>
    public class CRegEditCtl
    {
        public CRegEditCtl()
        {

        }

        /// <summary>
        /// On first run the key does not exist yet, GetDBPath returns "", and the else branch
        /// creates the key and writes the value.
        /// </summary>
        public CRegEditCtl(string keyName, string valName)
        {
            string strKeyName = "NetworkRadio";

            string strDBPath = GetDBPath(keyName);
            if (strDBPath != null && strDBPath != "")
            {
            }
            else
            {
                CreateKey(strKeyName);
                WriteRegedit(strKeyName, keyName, valName);
            }
        }

        #region 操作注册表,获取Database路径

        /// <summary>
        /// 获取数据库路径
        /// </summary>
        /// <returns></returns>
        public string GetDBPath(string keyName)
        {
            string strRet = "";
            string strKeyName = "NetworkRadio";

            RegistryKey myRegistryKey = Registry.CurrentUser;
            RegistryKey KEY = myRegistryKey.OpenSubKey("SOFTWARE\\" + strKeyName, true);
            try
            {
                // If the NetworkRadio key is missing, KEY is null, the call throws inside the try,
                // the message is logged and "" is returned. A missing value also gives "".
                strRet = KEY.GetValue(keyName) == null ? "" : KEY.GetValue(keyName).ToString();
            }
            catch (Exception eX)
            {
                Debug.Print("异常位置：CRegEditCtl ---->> GetDBPath，异常信息：{0}", eX.Message);
            }
            // The null-conditional close covers the case where the key was never opened.
            KEY?.Close();

            return strRet;
        }

        //创建一个项
        public void CreateKey(string keyName)
        {
            string strKeyName = "NetworkRadio";

            RegistryKey myRegistryKey = Registry.CurrentUser;
            RegistryKey KEY = myRegistryKey.CreateSubKey("SOFTWARE\\" + strKeyName);
            KEY.Close();
        }
        /// <summary>
        /// 修改注册表
        /// </summary>
        /// <param name="keyName">项名称</param>
        /// <param name="name">对应值名称</param>
        /// <param name="tovalue">对应值</param>

        public void WriteRegedit(string keyName, string name, string tovalue)
        {
            RegistryKey Regkey = Registry.CurrentUser;
            // The key must already exist; otherwise KEY is null and SetValue throws.
            RegistryKey KEY = Regkey.OpenSubKey("SOFTWARE\\" + keyName, true);

            KEY.SetValue(name, tovalue);
            KEY.Close();
        }

        /// <summary>
        /// 读取键值
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public object ReadRegedit(string keyName, string name)
        {
            RegistryKey Regkey = Registry.CurrentUser;
            RegistryKey KEY = Regkey.OpenSubKey("SOFTWARE\\" + keyName, true);

            // Returns null both when the key is missing and, through GetValue, when the value is
            // missing.
            if (KEY == null)
                return null;
            using (KEY)
                return KEY.GetValue(name);
        }

        #endregion
    }
}
