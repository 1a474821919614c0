/*
 * Splits a file into numbered frames for sending to a device. The constructor reads the whole file
 * and counts the frames. GetFileInfo gives the length, CRC32 and name, and each GetFileDataCmd
 * call returns the next AT+DOWNFILE header followed by that frame's bytes, setting EndFlag on the
 * last frame.
 */
using System;
using System.IO;
using System.Text;

namespace WinFormConfigSoft
{
    public class Upgrade
    {
        public const int MaxReSendNum = 120;//最大重发次数


        private int DATA_BYTE = 40;
        public int DATA_BYTENew = 512;

        public int TotalFrameNum { get; set; }
        public int FrameNum { get; set; }
        public int LastFrameLen { get; set; }
        public int FileLocation { get; set; }
        public int ReSendNum = 0;

        public bool FirstFrame = true;
        public bool EndFlag = false;

        byte[] binData = null;
        string filePath = "";

        /// <summary>
        /// Example: a 1000-byte file with DATA_BYTE 512 gives TotalFrameNum 2 and LastFrameLen 488;
        /// a length that divides evenly gives a full-size last frame.
        /// </summary>
        public Upgrade(string filePath,int DATA_BYTE)
        {

            this.filePath = filePath;
            //从指定路径中读取
            binData = File.ReadAllBytes(filePath);

            TotalFrameNum = binData.Length / DATA_BYTE + (binData.Length % DATA_BYTE > 0 ? 1 : 0);

            FrameNum = TotalFrameNum;

            LastFrameLen = binData.Length % DATA_BYTE;
            if (LastFrameLen == 0)
                LastFrameLen = DATA_BYTE;

            this.DATA_BYTE = DATA_BYTE;
            FirstFrame = true;
            EndFlag = false;
        }
        /// <summary>
        /// GetFileDataCmd has already decremented FrameNum, so the offset is (TotalFrameNum -
        /// FrameNum - 1) frames: with two frames of 512, that is 0 for the first and 512 for the
        /// last.
        /// </summary>
        public byte[] GetData(int dataByte)
        {
            byte[] buf = null;

            if (FrameNum > 0)
            {
                buf = new byte[dataByte];

                Array.Copy(binData, (TotalFrameNum - FrameNum - 1) * dataByte, buf, 0, dataByte);
            }
            else
            {
                buf = new byte[LastFrameLen];
                Array.Copy(binData, (TotalFrameNum - FrameNum - 1) * dataByte, buf, 0, LastFrameLen);
            }

            return buf;
        }

        /// <summary>
        /// 获取文件数据指令
        /// </summary>
        /// <returns></returns>
        public byte[] GetFileDataCmd()
        {
            //0文件位置 1.两种方式writeEn=0为普通写文件方式，writeEn=1直接写外框资源文件内
            //2.(后续帧数,若最后一帧，报文为累加校验值称作，后续字节为 （int后续字节,int累加校验） dataPacket： 文件内容

            //AT+DOWNFILE001=1,0,lastFrame,dataPacket
            string cmd = "AT+DOWNFILE" + FileLocation.ToString() + "=";//文件路径类型

            // The second field is 1 only on the first frame.
            if (FirstFrame)
            {
                cmd += "1";
                FirstFrame = false;
            }
            else
            {
                cmd += "0";
            }
            // The count sent is the number of frames still to follow, so the last frame carries 0
            // and the length of its data. Example: 1000 bytes at 512 give "=1,1,512" with bytes 0
            // to 511, then "=0,0,488" with bytes 512 to 999.
            cmd += "," + (--FrameNum).ToString();
            if (FrameNum == 0)
            {
                EndFlag = true;
                //最后一帧，且非整除
                cmd += "," + LastFrameLen.ToString();
            }
            else
            {
                cmd += "," + DATA_BYTE.ToString();
            }

            cmd += "\r\n";
            byte[] byCmd = Encoding.GetEncoding("GB2312").GetBytes(cmd);

            byte[] byDat = GetData(DATA_BYTE);

            byte[] byRet = new byte[cmd.Length + byDat.Length];


            Array.Copy(byCmd, byRet, byCmd.Length);
            Array.Copy(byDat, 0, byRet, byCmd.Length, byDat.Length);



            return byRet;//AT+DOWNFILE1=0,0,15
        }
        /// <summary>
        /// 获取文件基本信息命令
        /// </summary>
        /// <returns></returns>
        public string GetFileInfo()
        {
            return binData.Length.ToString() + ',' + GetFileCrc32Value() + ',' + GetFileName();
        }
        /// <summary>
        /// 获取要升级的文件名
        /// </summary>
        /// <returns></returns>
        public string GetFileName()
        {
            // Only '\' separates the parts, so a path using '/' is returned whole.
            string[] strTemp = filePath.Split('\\');

            return strTemp[strTemp.Length - 1];

        }
        /// <summary>
        /// 获取文件校验值CRC32
        /// </summary>
        /// <returns></returns>
        public uint GetFileCrc32Value()
        {
            uint crc32Value = CRC.Crc32(binData);
            return crc32Value;
        }

    }
}
