/*
 * Routes unhandled exceptions from the UI thread and from other threads to handlers that format
 * the exception type, message and stack trace and append them to ErrLog\ErrLog.txt; it also sets
 * fixed thread-pool limits. ApplicationAddException has to run before any form is created, because
 * SetUnhandledExceptionMode throws once a window exists.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace SysFrame.Service
{
    public class ExceptionService
    {
        public static void SetThreadPoolSize()
        {
            // Sets 5 worker and 5 I/O completion threads as the minimum; SetMaxThreads returns
            // false and leaves the limits unchanged if 25 is below the processor count.
            ThreadPool.SetMinThreads(5, 5);
            ThreadPool.SetMaxThreads(25, 25);
        }

        /// <summary>
        /// 开启统一异常捕获,处理UI线程与非UI线程异常
        /// </summary>
        public static void ApplicationAddException()
        {
                // CatchException sends UI-thread exceptions to ThreadException instead of letting
                // them end the process.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                //处理UI线程异常
                Application.ThreadException += Application_ThreadException;
                //处理非UI线程异常
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        /// <summary>
        /// UI线程异常处理事件
        /// </summary>
        private static void Application_ThreadException(object sender,
         System.Threading.ThreadExceptionEventArgs e)
        {
            string LogInfo = "";
            string AppErrorInfoTip = "出现应用程序未处理的异常：" + DateTime.Now.ToString() + "\r\n";
            Exception error = e.Exception;
            if (error != null)
            {
                LogInfo = string.Format(AppErrorInfoTip + "异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", error.GetType().Name, error.Message, error.StackTrace);
            }
            else
            {
                LogInfo = string.Format("应用程序线程错误:{0}", e);
            }
            writeLog(LogInfo);
        }

        /// <summary>
        /// 非UI线程异常捕获
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender,
           UnhandledExceptionEventArgs e)
        {
            string LogInfo = "";
            // ExceptionObject need not be an Exception; in that case the as cast yields null and
            // the event args are logged instead.
            Exception error = e.ExceptionObject as Exception;
            string AppErrorInfoTip = "出现应用程序未处理的异常：" + DateTime.Now.ToString() + "\r\n";
            if (error != null)
            {
                LogInfo = string.Format(AppErrorInfoTip + "Application UnhandledException:{0};\n\r堆栈信息:{1}", error.Message, error.StackTrace);
            }
            else
            {
                LogInfo = string.Format("Application UnhandledError:{0}", e);
            }
            // Logging here does not stop the runtime from terminating the process after an
            // exception on a non-UI thread.
            writeLog(LogInfo);
        }


        private static void writeLog(string str)
        {
            // The relative path resolves against the current working directory, which may differ
            // from the executable's folder.
            if (!Directory.Exists("ErrLog"))
            {
                Directory.CreateDirectory("ErrLog");
            }
            // Append mode keeps earlier entries; each entry ends with a dashed separator line.
            using (StreamWriter writer = new StreamWriter("ErrLog\\ErrLog.txt", true))
            {
                writer.WriteLine(str);
                writer.WriteLine("---------------------------------------------------------");
                writer.Close();
            }
        }
    }
}
