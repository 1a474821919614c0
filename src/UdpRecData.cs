/*
 * Gathers incoming byte chunks into one buffer and starts over when more than a second has passed
 * since the buffer was begun. CopyData appends each chunk, RecBuf returns the result and
 * SetBufIsNull discards it.
 */
using System;

namespace WinFormConfigSoft
{
    public class UdpRecData
    {
        byte[] recBuf = null;
        DateTime dt = new DateTime();


        public byte[] RecBuf
        {
            get { return recBuf; }
        }

        public void SetBufIsNull()
        {
            recBuf = null;
        }

        /// <summary>
        /// The time is set only when a new buffer begins, so the 1000 ms limit counts from the
        /// first chunk. dt starts at DateTime's default, so the first call always starts fresh. A
        /// new buffer keeps the caller's array itself.
        /// </summary>
        public void CopyData(byte[] sourceData)
        {
            if (TimeoutFlag)
            {
                recBuf = null;
            }

            if (recBuf == null)
            {
                recBuf = sourceData;

                SetTime();

            }
            else
            {
                byte[] temp = recBuf;
                recBuf = new byte[temp.Length + sourceData.Length];
                Array.Copy(temp, recBuf, temp.Length);
                Array.Copy(sourceData, 0, recBuf, temp.Length, sourceData.Length);
            }

        }

        /// <summary>
        /// 设置当前时间
        /// </summary>
        public void SetTime()
        {
            dt = DateTime.Now;
        }
        /// <summary>
        /// 是否超时,超时1000毫秒
        /// </summary>
        /// <returns>超时返回true</returns>
        public bool TimeoutFlag
        {
            get
            {
                bool flag = false;

                if ((DateTime.Now - dt).TotalMilliseconds > 1000)
                    flag = true;

                return flag;
            }
        }

    }
}
