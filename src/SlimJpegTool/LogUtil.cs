/*
 * Writes timestamped lines to a log file, one writer per instance, and flushes each line at once.
 * A single lock serializes writing and closing, so once close has run, later calls to logAndFlush
 * do nothing.
 */
using System;
using System.IO;
using System.Text;

namespace SlimJpegTool
{
    /// <summary>
    /// 日志：每行带时间写入 日志根目录/name/log.log，写完即刷新。
    /// </summary>
    class LogUtil
    {
        /// <summary>
        /// 日志根目录，【查看日志】打开的就是它
        /// </summary>
        public static string logRootPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");

        /// <summary>
        /// Set to null by close; logAndFlush checks for null under the same lock, so a call made
        /// after close is dropped without error.
        /// </summary>
        private StreamWriter writer;
        private object lockObj = new object();

        /// <param name="name">日志目录名，如“主日志”</param>
        /// <param name="bOverwrite">true：每次启动清空旧日志；false：接着旧日志追加</param>
        public LogUtil(string name, bool bOverwrite)
        {
            string dir = Path.Combine(logRootPath, name);
            Directory.CreateDirectory(dir);
            // The second argument means append, so bOverwrite true passes false and the old file
            // is truncated; UTF8Encoding(false) writes no byte-order mark.
            writer = new StreamWriter(Path.Combine(dir, "log.log"), !bOverwrite, new UTF8Encoding(false));
        }

        public void logAndFlush(string msg)
        {
            lock (lockObj)
            {
                if (writer == null)
                {
                    return;
                }
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg);
                writer.Flush();
            }
        }

        public void close()
        {
            lock (lockObj)
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
        }
    }
}
