/*
 * Pairs a number with a stored file name and the separate name shown for it, set together through
 * the constructor.
 */
namespace WinFormConfigSoft
{
    public class FileNameInfo
    {
        public int Num { get => num; set => num = value; }
        public string FileName { get => fileName; set => fileName = value; }
        public string DisFileName { get => disFileName; set => disFileName = value; }

        public FileNameInfo(int num, string fileName, string disFileName)
        {
            this.num = num;
            this.fileName = fileName;
            this.disFileName = disFileName;
        }
        private int num;
        private string fileName;
        private string disFileName;
    }
}
