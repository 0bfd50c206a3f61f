/*
 * Sets up WinForms rendering, then runs MainForm on this STA thread until the form closes.
 */
using System;
using System.Windows.Forms;

namespace EvvoZa
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。第一个参数是升级包的下载地址。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm form = new MainForm();
            // Further arguments are ignored; with none, DownloadFileUrl keeps its initial value.
            if (args.Length > 0)
                form.DownloadFileUrl = args[0];
            Application.Run(form);
        }
    }
}
