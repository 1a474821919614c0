/*
 * Computes a 32-bit CRC one bit at a time, most significant bit first, with polynomial 0x04C11DB7,
 * start value 0xFFFFFFFF and no final inversion. Crc32Ext pads the data with 0xFF bytes to a
 * multiple of 4 and then calls Crc32.
 */
using System;

namespace WinFormConfigSoft
{
    /// <summary>
    /// Crc校验
    /// </summary>
    public class CRC
    {
        /// <summary>
        /// Crc32 值
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static UInt32 Crc32(byte[] data)
        {
            const UInt32 crc32_1 = 0xffffffff;
            UInt32 crc = crc32_1;
            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Each data bit, from bit 7 down, is compared with the register's top bit;
                    // when they differ, the shifted register is XORed with the polynomial. An
                    // empty array returns 0xFFFFFFFF.
                    if ((crc >> 31 & 1) != ((data[i] >> (7 - j)) & 1))
                    {
                        crc = (crc << 1) ^ (0x04c11db7);
                    }
                    else
                    {
                        crc = (crc << 1);
                    }
                }
            }
            return crc ^ 0x0;
        }

        /// <summary>
        /// Data的长度不是4的倍数时，先以0xFF补齐为4的倍数再计算
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>

        public static UInt32 Crc32Ext(byte[] data)
        {
            if ((data.Length % 4) > 0)
            {
                // For 6 bytes, 6 % 4 = 2, so 2 bytes of 0xFF are appended and the CRC runs over 8
                // bytes.
                int iNum = (data.Length % 4);
                byte[] add = new byte[4 - iNum];
                for (int i = 0; i < add.Length; i++)
                    add[i] = 0xFF;

                byte[] DataAdd = new byte[data.Length + add.Length];
                Array.Copy(data, DataAdd, data.Length);
                Array.Copy(add, 0, DataAdd, data.Length, add.Length);
                return Crc32(DataAdd);
            }
            else
            {
                return Crc32(data);
            }
        }
    }
}
