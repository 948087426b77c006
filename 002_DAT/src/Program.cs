/*
 * Starts the Windows Forms app with one DATToJPG window, passing the command-line arguments to its
 * constructor only when any were given.
 */
using System;
using System.Windows.Forms;

namespace 微信电脑版DAT图片转换
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。第一个参数不是 parse 时窗体自行退出。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length == 0 ? new DATToJPG() : new DATToJPG(args));
        }
    }
}
