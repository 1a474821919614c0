/*
 * Encrypts either a UTF-8 string or raw bytes with AES, that is Rijndael with its default 128-bit
 * block, in ECB mode with zero padding. The key is the UTF-8 bytes of a string. Each call builds,
 * uses and disposes its own RijndaelManaged, so the two overloads share no state.
 */
using System.Security.Cryptography;
using System.Text;

namespace WinFormConfigSoft
{
    /// <summary>
    /// AES加密辅助类
    /// </summary>
    public class AESHelper
    {
        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="key">String(16)</param>
        /// <returns></returns>
        public static byte[] AESEncrypt2(string str, string key)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);
            // output is byte[16], 32, 48, etc....
            RijndaelManaged rDel = new RijndaelManaged();
            // The UTF-8 key must come to 16, 24 or 32 bytes, or this setter throws; a non-ASCII
            // character counts as several bytes.
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.Zeros;
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            // Zero padding rounds up to whole 16-byte blocks: 5 bytes give 16, 17 give 32, and
            // exactly 16 stay 16.
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            cTransform.Dispose();
            rDel.Dispose();
            return resultArray;
        }

        public static byte[] AESEncrypt2(byte[] bytes, string key)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = bytes;

            // output is byte[16], 32, 48, etc....
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.Zeros;
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            cTransform.Dispose();
            rDel.Dispose();
            return resultArray;
        }
    }
}
