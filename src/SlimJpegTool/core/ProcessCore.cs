/*
 * Finds media files under the chosen folders and re-encodes them on worker threads, writing the
 * results to an output folder or back in place. Call init first, then findNeedFiles to build the
 * file list and totals, then doWork to start the threads. Each worker pulls files from a shared
 * queue and passes them to reEncodeFile; the last worker to exit builds the report and hands it to
 * the callback. The counters in ProcessCoreStatus are shared across threads and updated with
 * Interlocked. requestStop only sets a flag that is checked between files.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;

namespace SlimJpegTool.src.slimJpegTool.core
{
    public class ProcessCore
    {
        // out.log 里时间的格式，ExecLog 按它解析
        public const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 日志根目录，【查看日志】打开它
        /// </summary>
        public string logPath;

        private IProcessCoreCallback callback;
        private ProcessCoreStatus processCoreStatus;
        // 找到的文件 -> 它所在的待处理目录
        private List<KeyValuePair<string, string>> needFiles = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Rebuilt from needFiles at the start of each doWork; TryDequeue hands each entry to
        /// exactly one worker.
        /// </summary>
        private ConcurrentQueue<KeyValuePair<string, string>> workQueue;
        // 待处理目录 -> 本次的输出目录
        private Dictionary<string, string> outPaths;
        /// <summary>
        /// Marked volatile so workers see a stop flag set on the UI thread without taking a lock.
        /// </summary>
        private volatile bool bStopRequested;
        /// <summary>
        /// Starts at the thread count and each worker decrements it on exit; the worker that brings
        /// it to zero calls finishWork, so the report is made once.
        /// </summary>
        private int runningThreadCount;
        private int failedCount;
        /// <summary>
        /// Holds the file most recently picked by any worker, for the progress text; it is written
        /// without a lock.
        /// </summary>
        private string curFile = "";
        /// <summary>
        /// Serializes appends to out.log, since several workers write to the same output folder.
        /// </summary>
        private object outLogLock = new object();

        public ProcessCore(IProcessCoreCallback callback)
        {
            this.callback = callback;
        }

        public ProcessCoreStatus ProcessCoreStatus
        {
            get { return processCoreStatus; }
        }

        /// <summary>
        /// Must run before findNeedFiles or doWork, which both use processCoreStatus; it also
        /// discards the status left by an earlier run.
        /// </summary>
        public void init()
        {
            processCoreStatus = new ProcessCoreStatus();
            logPath = LogUtil.logRootPath;
            Directory.CreateDirectory(logPath);
        }

        /// <summary>
        /// 查找需要处理的文件，会阻塞，在线程池里调用
        /// </summary>
        public void findNeedFiles(ProcessArgs args)
        {
            // Clearing the list and the counters lets a repeated search start fresh instead of
            // adding to the last result.
            needFiles.Clear();
            processCoreStatus.fileStatVO = new ProcessCoreStatus.FileStatVO();
            foreach (string line in args.paths)
            {
                string path = line.Trim();
                // Blank lines and paths that are not existing folders are skipped without notice;
                // a path to a single file is skipped too, because only Directory.Exists is
                // checked.
                if (path.Length == 0 || !Directory.Exists(path))
                {
                    continue;
                }
                // The full path becomes the root key: reEncodeFile strips it from each file path
                // to get the relative path, and doWork maps it to an output folder.
                string root = Path.GetFullPath(path);
                foreach (string found in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                {
                    // Renaming happens during the search, so the filter below sees the corrected
                    // name; for example, a PNG saved as b.jpg becomes b.png and is then dropped if
                    // .png is not in the filter.
                    string file = args.bAutoFixFileExtName ? autoFixFileExtName(found) : found;
                    string ext = Path.GetExtension(file).ToLower();
                    // A file passes if its lower-case extension is in the filter, or if it is .mov
                    // while bMovToMp4 is on, even when .mov is not listed.
                    if (!args.fileExtNameFilter.Contains(ext) && !(args.bMovToMp4 && ext == ".mov"))
                    {
                        continue;
                    }
                    long size = new FileInfo(file).Length;
                    // Both bounds are inclusive: a file of exactly fileSizeMin or fileSizeMax
                    // bytes is kept.
                    if (size < args.fileSizeMin || size > args.fileSizeMax)
                    {
                        continue;
                    }
                    needFiles.Add(new KeyValuePair<string, string>(file, root));
                    processCoreStatus.fileStatVO.count++;
                    processCoreStatus.fileStatVO.size += size;
                }
            }
            // Progress and the final report compare processedCount against totalCount.
            processCoreStatus.totalCount = needFiles.Count;
            MainLogUtil.getLogger().logAndFlush("找到需要处理的文件 " + needFiles.Count + " 个");
        }

        /// <summary>
        /// 扩展名和实际格式不一致的图片改名，返回改名后的文件名
        /// </summary>
        private string autoFixFileExtName(string file)
        {
            string ext = Path.GetExtension(file).ToLower();
            // Only .jpg files and extensions in the comma-separated supportFormats list (compared
            // without the dot) are examined; every other file keeps its name.
            if (ext != ".jpg" && Array.IndexOf(ImageFileMagic.supportFormats().ToLower().Split(','), ext.TrimStart('.')) < 0)
            {
                return file;
            }
            string realExt = ImageFileMagic.getTypeValue(file);
            // No rename when the detected type is unknown, already matches, or is JPEG under a
            // .jpeg name, which counts as a match.
            if (realExt == ImageFileMagic.UNKNOWN || realExt == ext || (realExt == ".jpg" && ext == ".jpeg"))
            {
                return file;
            }
            string newFile = Path.ChangeExtension(file, realExt);
            // If the corrected name is already taken, the file keeps its mismatched name so the
            // other file is not overwritten.
            if (File.Exists(newFile))
            {
                return file;
            }
            // The rename happens on disk even if the size check in findNeedFiles later drops the
            // file.
            File.Move(file, newFile);
            processCoreStatus.hasAutoFixedFileExtName = true;
            MainLogUtil.getLogger().logAndFlush("修正扩展名：" + file + " -> " + newFile);
            return newFile;
        }

        /// <summary>
        /// 在 UI 线程调用，启动工作线程后立即返回
        /// </summary>
        public void doWork(ProcessArgs args)
        {
            // isExec is set before any thread starts and is cleared only in finishWork.
            processCoreStatus.isExec = true;
            bStopRequested = false;
            failedCount = 0;
            processCoreStatus.processedCount = 0;
            processCoreStatus.totalOldSizeByte = 0;
            processCoreStatus.totalCutSizeByte = 0;
            // preWork runs on the calling thread before any worker starts.
            callback.preWork();

            // One timestamp per run, so every output folder made by this run carries the same
            // suffix.
            string runTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            outPaths = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> item in needFiles)
            {
                string name = Path.GetFileName(item.Value);
                // Without outputPath, the output folder sits beside the source folder, named after
                // it plus a fixed suffix and the run time. With outputPath, it is a subfolder
                // named after the source folder, for example backup and photos give backup\photos.
                // Two roots with the same folder name share one output folder and one out.log.
                outPaths[item.Value] = string.IsNullOrEmpty(args.outputPath)
                    ? Path.Combine(Path.GetDirectoryName(item.Value), name + "_瘦图_" + runTime)
                    : Path.Combine(args.outputPath, name);
            }
            // With no files the queue is empty, so every worker exits at once and the report still
            // arrives through postWork.
            workQueue = new ConcurrentQueue<KeyValuePair<string, string>>(needFiles);

            // A taskThreadNum of zero or less still starts one thread.
            int threadNum = Math.Max(1, args.taskThreadNum);
            runningThreadCount = threadNum;
            MainLogUtil.getLogger().logAndFlush("开始压缩，质量：" + args.quality + "，线程数：" + threadNum);
            for (int i = 0; i < threadNum; i++)
            {
                Thread thread = new Thread(() => workLoop(args));
                // Background threads do not keep the process alive once the window closes.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private void workLoop(ProcessArgs args)
        {
            KeyValuePair<string, string> item;
            // The stop flag is checked before each dequeue, so the file in progress finishes and
            // the remaining files stay queued.
            while (!bStopRequested && workQueue.TryDequeue(out item))
            {
                curFile = item.Key;
                // An exception from one file is counted and logged, and the loop moves on to the
                // next file.
                try
                {
                    reEncodeFile(args, item.Key, item.Value);
                }
                catch (Exception e)
                {
                    Interlocked.Increment(ref failedCount);
                    MainLogUtil.getLogger().logAndFlush("处理失败：" + item.Key + "，" + e.Message);
                }
                // Counted whether the file failed or succeeded, so processedCount minus
                // failedCount gives the success figure in the report.
                Interlocked.Increment(ref processCoreStatus.processedCount);
            }
            // 最后一个线程结束时出报告
            if (Interlocked.Decrement(ref runningThreadCount) == 0)
            {
                finishWork();
            }
        }

        private void reEncodeFile(ProcessArgs args, string file, string root)
        {
            FileInfo src = new FileInfo(file);
            long oldSize = src.Length;
            DateTime createTime = src.CreationTime;
            DateTime modTime = src.LastWriteTime;
            string ext = src.Extension.ToLower();
            // The path relative to the root, for example root C:\p and file C:\p\sub\a.jpg give
            // sub\a.jpg; it is reused under the output folder so the folder tree keeps its shape.
            string relPath = file.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string outRoot = outPaths[root];

            // png、heic 写成 jpg，mov 封装成 mp4
            string newName = Path.GetFileNameWithoutExtension(file);
            if (ext == ".heic" && args.bHeicExtAppendIOS)
            {
                newName += "_IOS";
            }
            // Other types keep their original extension text and case, so A.JPG stays A.JPG; a
            // .heic file becomes IMG_1_IOS.jpg when bHeicExtAppendIOS is on.
            newName += (ext == ".png" || ext == ".heic") ? ".jpg" : (ext == ".mov" ? ".mp4" : src.Extension);
            string newRelPath = Path.Combine(Path.GetDirectoryName(relPath), newName);

            string target;
            // In OriginalPath mode the output folder receives untouched copies of the originals
            // and the new file goes back into the source tree; in the other mode the source tree
            // is left as it is.
            if (args.currentRunMode == RunMode.OriginalPath)
            {
                // 先备份原文件，再替换
                string backup = Path.Combine(outRoot, relPath);
                Directory.CreateDirectory(Path.GetDirectoryName(backup));
                // The backup keeps the original name and overwrites any earlier backup at that
                // path.
                File.Copy(file, backup, true);
                target = Path.Combine(root, newRelPath);
            }
            else
            {
                target = Path.Combine(outRoot, newRelPath);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
            }

            // Encoding writes to a temporary name beside the target, for example a.jpg.tmp.jpg,
            // keeping the target's extension last; the target is only replaced after encoding has
            // succeeded.
            string tmp = target + ".tmp" + Path.GetExtension(target);
            if (ext == ".heic")
            {
                runTool("heif-convert", "-q " + args.quality + " \"" + file + "\" \"" + tmp + "\"");
            }
            else if (ext == ".mov")
            {
                runTool("ffmpeg", "-y -v error -i \"" + file + "\" -c copy -map_metadata 0 \"" + tmp + "\"");
            }
            else
            {
                saveAsJpeg(file, tmp, args.quality);
            }
            if (args.currentRunMode == RunMode.OriginalPath)
            {
                // Needed when the new name differs from the old one, for example b.png replaced by
                // b.jpg; from here on the backup holds the only copy of the original.
                File.Delete(file);
            }
            // File.Delete does nothing when the target is missing, and File.Move throws if the
            // destination exists, so any file at the target path is removed first.
            File.Delete(target);
            File.Move(tmp, target);
            // The times are set after the move, since writing the file changes them.
            if (args.bKeepCreateTime)
            {
                File.SetCreationTime(target, createTime);
            }
            if (args.bKeepModTime)
            {
                File.SetLastWriteTime(target, modTime);
            }

            Interlocked.Add(ref processCoreStatus.totalOldSizeByte, oldSize);
            // The cut is old size minus new size, so a file that grew adds a negative amount and
            // the total is a net figure.
            Interlocked.Add(ref processCoreStatus.totalCutSizeByte, oldSize - new FileInfo(target).Length);
            lock (outLogLock)
            {
                // Each line holds the relative path, then the original creation and write times in
                // TIME_FORMAT, separated by tabs; ExecLog reads these three fields back. In
                // OriginalPath mode the log goes to the backup folder.
                File.AppendAllText(Path.Combine(outRoot, "out.log"), newRelPath + "\t" + createTime.ToString(TIME_FORMAT) + "\t" + modTime.ToString(TIME_FORMAT) + Environment.NewLine);
            }
        }

        /// <summary>
        /// Looked up once among the installed GDI+ encoders by the JPEG format GUID.
        /// </summary>
        private static ImageCodecInfo jpegCodec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);

        private static void saveAsJpeg(string file, string jpgFile, int quality)
        {
            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
            // The stream stays open while the image is in use, because an Image made by FromStream
            // needs its stream for as long as the image lives.
            using (FileStream stream = File.OpenRead(file))
            using (Image image = Image.FromStream(stream))
            {
                // The output is JPEG whatever the input format, so a PNG source yields JPEG data
                // in the .jpg target.
                image.Save(jpgFile, jpegCodec, encoderParams);
            }
        }

        /// <summary>
        /// 调用 PATH 里的外部程序（heif-convert、ffmpeg），出错时抛出
        /// </summary>
        private static void runTool(string fileName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            // Standard error is read to the end before WaitForExit, so its text is available for
            // the exception message.
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // A non-zero exit code becomes an exception, which workLoop counts as a failed
                // file; a program missing from PATH makes Process.Start throw, which is counted
                // the same way.
                if (process.ExitCode != 0)
                {
                    throw new Exception(fileName + " 出错：" + error);
                }
            }
        }

        private void finishWork()
        {
            // A run counts as stopped when fewer files were processed than found, for example 12
            // of 40; a run in which every file failed still counts as finished.
            bool bStopped = processCoreStatus.processedCount < processCoreStatus.totalCount;
            // Sizes are shown in MB by dividing bytes by 1024 twice, so 5242880 bytes shows as
            // 5.0.
            string report = String.Format("{0}！成功 {1} 个，失败 {2} 个，共 {3} 个{4}{5}原来 {6:0.0} MB，减掉 {7:0.0} MB",
                bStopped ? "已停止" : "减肥成功", processCoreStatus.processedCount - failedCount, failedCount, processCoreStatus.totalCount,
                bStopped ? "（手动停止，剩下的没有处理）" : "", Environment.NewLine,
                processCoreStatus.totalOldSizeByte / 1024.0 / 1024, processCoreStatus.totalCutSizeByte / 1024.0 / 1024);
            MainLogUtil.getLogger().logAndFlush(report);
            // isExec is cleared before the callback, so a handler that checks it already sees the
            // run as over.
            processCoreStatus.isExec = false;
            // postWork is called on the last worker thread, not on the UI thread.
            callback.postWork(report);
        }

        public void requestStop()
        {
            // Only sets the flag; finishWork still runs once the workers notice it and exit.
            bStopRequested = true;
            MainLogUtil.getLogger().logAndFlush("请求停止，正在处理的文件完成后停止");
        }

        public string getProgressInfo()
        {
            // Reads the counters without a lock, so the figures may trail the workers slightly.
            return processCoreStatus.processedCount + " / " + processCoreStatus.totalCount + "  " + curFile;
        }
    }
}
