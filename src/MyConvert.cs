/*
 * Converts between strings and byte arrays using the GB2312 code page in both directions. Because
 * both sides use the same encoding, Chinese text survives a round trip.
 */
using System.Text;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 字符串与字节数组转换(GB2312)
    /// </summary>
    public class MyConvert
    {
        public static byte[] StringToByteArray(string str)
        {
            return Encoding.GetEncoding("GB2312").GetBytes(str);
        }

        public static string ByteArrayToString(byte[] bytes)
        {
            return Encoding.GetEncoding("GB2312").GetString(bytes);
        }
    }
}
