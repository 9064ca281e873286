/*
 * Integration tests that run ProcessCore on real files in a temporary folder and check the files
 * on disk, the status counters, the report and the main log. The test class itself is the
 * callback: postWork stores the report and sets an event, and findAndWork waits on that event
 * because doWork returns before the workers finish. Test images are drawn with System.Drawing from
 * seeded random pixels. The HEIC and MOV test needs heif-enc, heif-convert and ffmpeg on PATH.
 * xUnit creates a new instance for each test, so each test gets its own folder and event.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using SlimJpegTool.src.slimJpegTool.core;
using SlimJpegTool.src.slimjpegtool.encodefix;
using Xunit;

namespace SlimJpegTool.Tests
{
    public class ProcessCoreTests : IProcessCoreCallback, IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps tests from sharing files.
        /// </summary>
        private readonly string workDir = Path.Combine(Path.GetTempPath(), "slimjpegtool-" + Guid.NewGuid().ToString("N"));
        private readonly ManualResetEvent finished = new ManualResetEvent(false);
        private string report;
        /// <summary>
        /// The write time stamped on every generated image, used to check that times are kept or
        /// put back.
        /// </summary>
        private static readonly DateTime oldTime = new DateTime(2020, 1, 2, 3, 4, 5);

        void IProcessCoreCallback.preWork() { }

        void IProcessCoreCallback.postWork(string reportMessage)
        {
            report = reportMessage;
            finished.Set();
        }

        public void Dispose()
        {
            // Deletes the whole temporary tree, including the output folders created beside
            // photos.
            Directory.Delete(workDir, true);
        }

        private string makeDir(string name)
        {
            string dir = Path.Combine(workDir, name);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A noisy picture saved at top quality, so re-encoding at 50 makes it smaller.
        /// </summary>
        private static string makeImage(string file, ImageFormat format, int side = 96)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // Seeded with the side length, so images of the same size get the same pixels.
            Random random = new Random(side);
            using (Bitmap bitmap = new Bitmap(side, side))
            {
                for (int x = 0; x < side; x++)
                    for (int y = 0; y < side; y++)
                        bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                // JPEGs are saved at quality 100 so that re-encoding at the tests' quality of 50
                // shrinks them; other formats use the default encoder.
                if (format == ImageFormat.Jpeg)
                {
                    EncoderParameters p = new EncoderParameters(1);
                    p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                    bitmap.Save(file, Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid), p);
                }
                else
                {
                    bitmap.Save(file, format);
                }
            }
            // Set after saving, because writing the file updates its write time.
            File.SetLastWriteTime(file, oldTime);
            return file;
        }

        private static void run(string fileName, string arguments)
        {
            // UseShellExecute false starts the program directly from PATH; a non-zero exit code
            // fails the test.
            using (Process process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        private static ProcessArgs makeArgs(RunMode mode, params string[] paths)
        {
            ProcessArgs args = new ProcessArgs();
            args.currentRunMode = mode;
            args.paths = paths;
            // The 1024-byte lower bound is what excludes tiny.jpg in the search test.
            args.fileSizeMin = 1024;
            // 99999 KB is 102398976 bytes, far above any generated file.
            args.fileSizeMax = 99999 * 1024;
            args.fileExtNameFilter.Add(".jpeg");
            args.fileExtNameFilter.Add(".jpg");
            args.fileExtNameFilter.Add(".png");
            args.quality = 50;
            // Two threads, so the shared queue and the last-thread report are both exercised.
            args.taskThreadNum = 2;
            return args;
        }

        private ProcessCore findAndWork(ProcessArgs args)
        {
            ProcessCore core = new ProcessCore(this);
            core.init();
            core.findNeedFiles(args);
            core.doWork(args);
            // doWork returns at once; the event set by postWork is how the test knows the run has
            // ended, within a 60-second limit.
            Assert.True(finished.WaitOne(60000), "the run did not end");
            Assert.False(core.ProcessCoreStatus.isExec);
            return core;
        }

        [Fact]
        public void findNeedFiles_filtersByTypeAndSize_andFixesExtensions()
        {
            string photos = makeDir("photos");
            // a.JPG in a subfolder checks both recursion and case-insensitive extension matching;
            // its size is kept for the expected total.
            long big = new FileInfo(makeImage(Path.Combine(photos, "sub", "a.JPG"), ImageFormat.Jpeg)).Length;
            // A PNG named .jpg is renamed to b.png, then dropped because .png is removed from the
            // filter below.
            makeImage(Path.Combine(photos, "b.jpg"), ImageFormat.Png);
            // A 4-pixel JPEG is small enough to fall under the 1024-byte lower bound.
            makeImage(Path.Combine(photos, "tiny.jpg"), ImageFormat.Jpeg, 4);
            // Passes the size bounds but is filtered out by its extension.
            File.WriteAllText(Path.Combine(photos, "notes.txt"), new string('x', 5000));
            makeImage(Path.Combine(photos, "taken.jpg"), ImageFormat.Png);
            makeImage(Path.Combine(photos, "taken.png"), ImageFormat.Png);

            ProcessArgs args = makeArgs(RunMode.NewPathOnlyEncoded, photos);
            args.fileExtNameFilter.Remove(".png");
            args.bAutoFixFileExtName = true;
            ProcessCore core = new ProcessCore(this);
            core.init();
            core.findNeedFiles(args);

            ProcessCoreStatus status = core.ProcessCoreStatus;
            Assert.True(status.hasAutoFixedFileExtName);
            Assert.True(File.Exists(Path.Combine(photos, "b.png")));
            Assert.False(File.Exists(Path.Combine(photos, "b.jpg")));
            // the PNG named taken.jpg keeps its name, as taken.png exists, so the JPEG box takes it
            Assert.True(File.Exists(Path.Combine(photos, "taken.jpg")));
            long taken = new FileInfo(Path.Combine(photos, "taken.jpg")).Length;
            Assert.Equal(2, status.fileStatVO.count);
            Assert.Equal(2, status.totalCount);
            // Only a.JPG and taken.jpg remain, so the expected total is their two lengths added
            // together.
            Assert.Equal(big + taken, status.fileStatVO.size);
            Assert.Contains("b.png", readMainLog());
        }

        [Fact]
        public void newPathMode_writesOnlyEncodedFilesBesideTheFolder_withOutLogAndTimes()
        {
            string photos = makeDir("photos");
            string a = makeImage(Path.Combine(photos, "sub", "a.jpg"), ImageFormat.Jpeg);
            makeImage(Path.Combine(photos, "b.png"), ImageFormat.Png);
            // 4096 zero bytes pass the .jpg and size filters but cannot be decoded, which produces
            // one failure.
            File.WriteAllBytes(Path.Combine(photos, "broken.jpg"), new byte[4096]);
            long oldSize = new FileInfo(a).Length;
            ProcessArgs args = makeArgs(RunMode.NewPathOnlyEncoded, photos);
            args.bKeepModTime = true;

            ProcessCore core = findAndWork(args);

            // The output folder is created beside photos inside workDir with the run-time suffix,
            // so exactly one folder matches photos_*.
            string[] outDirs = Directory.GetDirectories(workDir, "photos_*");
            Assert.Single(outDirs);
            string outA = Path.Combine(outDirs[0], "sub", "a.jpg");
            Assert.True(new FileInfo(outA).Length < oldSize);
            // In this mode the source file is left untouched.
            Assert.Equal(oldSize, new FileInfo(a).Length);
            Assert.Equal(ImageFileMagic.Type.JPEG, ImageFileMagic.getType(Path.Combine(outDirs[0], "b.jpg")));
            Assert.True(File.Exists(Path.Combine(photos, "b.png")));
            Assert.Equal(oldTime, File.GetLastWriteTime(outA));
            string[] outLog = File.ReadAllLines(Path.Combine(outDirs[0], "out.log"));
            // Two lines, for a.jpg and b.jpg; the broken file throws before its line is written.
            Assert.Equal(2, outLog.Length);
            Assert.Contains(Path.Combine("sub", "a.jpg") + "\t", string.Join("\n", outLog));
            // processedCount includes the failed file: 3 processed, 2 succeeded, 1 failed.
            Assert.Equal(3, core.ProcessCoreStatus.processedCount);
            Assert.True(core.ProcessCoreStatus.totalCutSizeByte > 0);
            Assert.Contains("成功 2 个，失败 1 个", report);
            Assert.Contains("处理失败：" + Path.Combine(photos, "broken.jpg"), readMainLog());
        }

        [Fact]
        public void originalPathMode_backsUpIntoOutputPath_andReplacesOriginals()
        {
            string photos = makeDir("photos");
            string output = makeDir("backup");
            string a = makeImage(Path.Combine(photos, "a.jpg"), ImageFormat.Jpeg);
            byte[] original = File.ReadAllBytes(a);
            makeImage(Path.Combine(photos, "b.png"), ImageFormat.Png);
            ProcessArgs args = makeArgs(RunMode.OriginalPath, photos);
            args.outputPath = output;

            findAndWork(args);

            // With outputPath set, the backup folder is outputPath plus the source folder's name.
            string backup = Path.Combine(output, "photos");
            Assert.Equal(original, File.ReadAllBytes(Path.Combine(backup, "a.jpg")));
            // The backup keeps b.png under its old name, while the source folder now holds b.jpg.
            Assert.True(File.Exists(Path.Combine(backup, "b.png")));
            Assert.True(new FileInfo(a).Length < original.Length);
            Assert.False(File.Exists(Path.Combine(photos, "b.png")));
            Assert.Equal(ImageFileMagic.Type.JPEG, ImageFileMagic.getType(Path.Combine(photos, "b.jpg")));
            // In this mode out.log sits in the backup folder.
            Assert.Equal(2, File.ReadAllLines(Path.Combine(backup, "out.log")).Length);
        }

        [Fact]
        public void requestStop_endsTheRunEarly_andReportsIt()
        {
            string photos = makeDir("photos");
            // Forty copies of a 600-pixel image make the run long enough to stop part way through.
            string first = makeImage(Path.Combine(photos, "0.jpg"), ImageFormat.Jpeg, 600);
            for (int i = 1; i < 40; i++)
            {
                File.Copy(first, Path.Combine(photos, i + ".jpg"));
            }
            ProcessArgs args = makeArgs(RunMode.NewPathOnlyEncoded, photos);
            // Zero threads is treated as one, so files are processed one at a time and the stop
            // leaves most of them unprocessed.
            args.taskThreadNum = 0;
            ProcessCore core = new ProcessCore(this);
            core.init();
            core.findNeedFiles(args);
            core.doWork(args);
            // stop a running job, not one whose worker has not started yet
            while (core.ProcessCoreStatus.processedCount == 0)
            {
                Thread.Sleep(1);
            }
            // The stop takes effect before the next dequeue, so processedCount ends below 40 and
            // the report says the run was stopped.
            core.requestStop();

            Assert.True(finished.WaitOne(60000));
            Assert.False(core.ProcessCoreStatus.isExec);
            Assert.True(core.ProcessCoreStatus.processedCount < 40);
            Assert.Contains("已停止", report);
        }

        [Fact]
        public void heicAndMov_areConvertedByTheExternalPrograms()
        {
            string photos = makeDir("photos");
            string png = makeImage(Path.Combine(workDir, "src.png"), ImageFormat.Png, 200);
            // Builds a real HEIC file from a PNG with libheif's heif-enc.
            run("heif-enc", "-q 90 \"" + png + "\" -o \"" + Path.Combine(photos, "IMG_1.heic") + "\"");
            // A one-second test pattern from ffmpeg's lavfi source, stored in a .mov container.
            run("ffmpeg", "-v error -f lavfi -i testsrc=d=1:s=160x120 -c:v mpeg4 \"" + Path.Combine(photos, "clip.mov") + "\"");
            ProcessArgs args = makeArgs(RunMode.NewPathOnlyEncoded, photos);
            // A lower bound of 1 byte keeps the small generated files.
            args.fileSizeMin = 1;
            args.fileExtNameFilter.Add(".heic");
            args.bHeicExtAppendIOS = true;
            // .mov is not in the filter; bMovToMp4 alone lets it through.
            args.bMovToMp4 = true;

            findAndWork(args);

            string outDir = Directory.GetDirectories(workDir, "photos_*")[0];
            Assert.Equal(ImageFileMagic.Type.JPEG, ImageFileMagic.getType(Path.Combine(outDir, "IMG_1_IOS.jpg")));
            byte[] mp4 = File.ReadAllBytes(Path.Combine(outDir, "clip.mp4"));
            // An MP4 file begins with a box whose type, at byte offset 4, is ftyp.
            Assert.Equal("ftyp", System.Text.Encoding.ASCII.GetString(mp4, 4, 4));
            Assert.Contains("成功 2 个", report);
        }

        [Fact]
        public void execLog_putsTheRecordedTimesBack()
        {
            string photos = makeDir("photos");
            makeImage(Path.Combine(photos, "sub", "a.jpg"), ImageFormat.Jpeg);
            findAndWork(makeArgs(RunMode.NewPathOnlyEncoded, photos));
            string outDir = Directory.GetDirectories(workDir, "photos_*")[0];
            string copied = makeDir("copied");
            Directory.CreateDirectory(Path.Combine(copied, "sub"));
            // Places the encoded file under a different folder at the same relative path, which
            // execLog resolves against outPath.
            File.Copy(Path.Combine(outDir, "sub", "a.jpg"), Path.Combine(copied, "sub", "a.jpg"));
            // Adds a line for a file that does not exist; execLog should log it and skip it,
            // leaving the applied count at 1.
            File.AppendAllText(Path.Combine(outDir, "out.log"), "missing.jpg\t2020-01-01 00:00:00\t2020-01-01 00:00:00\n");

            ExecLog.ExecLogArg arg = new ExecLog.ExecLogArg();
            arg.logFileName = Path.Combine(outDir, "out.log");
            arg.outPath = copied;
            ExecLog.execLog(arg);

            Assert.Equal(oldTime, File.GetLastWriteTime(Path.Combine(copied, "sub", "a.jpg")));
            string log = readMainLog();
            Assert.Contains("missing.jpg", log);
            Assert.Contains("共应用 1 个文件", log);
        }

        internal static string readMainLog()
        {
            string file = Path.Combine(LogUtil.logRootPath, "主日志", "log.log");
            // Opened with FileShare.ReadWrite because a writer may still hold the log file open.
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
