using System;
using System.Diagnostics;
using System.IO;

namespace WinFormConfigSoft
{
    /// <summary>
    /// 防火墙例外操作，通过 netsh advfirewall firewall 查询和添加程序的入站规则
    /// </summary>
    public class FirewallOperator
    {
        /// <summary>
        /// 程序是否已有入站规则
        /// </summary>
        /// <param name="path">程序路径</param>
        /// <returns></returns>
        public static bool ExceptionExists(string path)
        {
            string output;
            int exitCode = RunNetsh(string.Format("advfirewall firewall show rule name=\"{0}\" dir=in verbose", GetRuleName(path)), out output);
            // 规则名相同且程序路径一致才算已添加
            return exitCode == 0 && output.IndexOf(path, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// 为程序添加入站允许规则
        /// </summary>
        /// <param name="path">程序路径</param>
        public static void AddException(string path)
        {
            string output;
            RunNetsh(string.Format("advfirewall firewall add rule name=\"{0}\" dir=in action=allow program=\"{1}\" enable=yes", GetRuleName(path), path), out output);
        }

        /// <summary>
        /// 规则名取程序文件名
        /// </summary>
        private static string GetRuleName(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// 执行netsh命令
        /// </summary>
        private static int RunNetsh(string args, out string output)
        {
            output = string.Empty;
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("netsh", args);
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                psi.RedirectStandardOutput = true;
                using (Process process = Process.Start(psi))
                {
                    output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                Debug.Print("异常位置：FirewallOperator ---->> RunNetsh，异常信息：{0}", ex.Message);
                return -1;
            }
        }
    }
}
