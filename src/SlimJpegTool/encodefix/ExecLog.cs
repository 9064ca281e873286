/*
 * Replays an out.log from an earlier run. Each tab-separated line gives a relative path plus a
 * creation time and a write time, and these times are set on the matching file under another
 * folder. The method takes an object argument, which fits a thread-start or thread-pool callback
 * signature. Bad lines and missing files are logged and skipped, and the number of files updated
 * is logged at the end.
 */
using System;
using System.IO;
using SlimJpegTool.src.slimJpegTool.core;

namespace SlimJpegTool.src.slimjpegtool.encodefix
{
    /// <summary>
    /// 把 out.log 里记录的原文件时间，应用到编码后的文件上
    /// </summary>
    class ExecLog
    {
        public class ExecLogArg
        {
            // 执行日志输出文件 out.log
            public string logFileName;
            // out.log 里编码后的文件的存放目录
            public string outPath;
        }

        public static void execLog(object obj)
        {
            ExecLogArg arg = (ExecLogArg)obj;
            MainLogUtil.getLogger().logAndFlush("开始处理LOG：" + arg.logFileName + " -> " + arg.outPath);
            int count = 0;
            // ReadAllLines loads the whole log up front; a missing log file throws out of this
            // method instead of being logged per line.
            foreach (string line in File.ReadAllLines(arg.logFileName))
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                try
                {
                    string[] items = line.Split('\t');
                    string file = Path.Combine(arg.outPath, items[0]);
                    if (!File.Exists(file))
                    {
                        MainLogUtil.getLogger().logAndFlush("处理LOG，文件不存在：" + file);
                        continue;
                    }
                    // Parsing uses the TIME_FORMAT that reEncodeFile writes; a line with fewer
                    // than three fields or a malformed time ends up in the catch below, possibly
                    // after the creation time has already been set.
                    File.SetCreationTime(file, DateTime.ParseExact(items[1], ProcessCore.TIME_FORMAT, null));
                    File.SetLastWriteTime(file, DateTime.ParseExact(items[2], ProcessCore.TIME_FORMAT, null));
                    count++;
                }
                catch (Exception e)
                {
                    MainLogUtil.getLogger().logAndFlush("处理LOG，无法读取：" + line + "，" + e.Message);
                }
            }
            MainLogUtil.getLogger().logAndFlush("处理LOG完成，共应用 " + count + " 个文件");
        }
    }
}
