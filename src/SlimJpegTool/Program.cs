/*
 * Entry point: it runs the ExceptionService setup calls, enables visual styles, then runs the main
 * form on an STA thread until that form closes.
 */
using System;
using System.Windows.Forms;
using SysFrame.Service;

namespace SlimJpegTool
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // 统一异常捕获必须在创建任何窗体之前开启
            ExceptionService.ApplicationAddException();
            ExceptionService.SetThreadPoolSize();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
