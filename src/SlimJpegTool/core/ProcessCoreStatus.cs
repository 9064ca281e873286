/*
 * Run state that ProcessCore writes from its worker threads and that callers read for progress;
 * the counters are public fields so they can be passed by ref to Interlocked.
 */
namespace SlimJpegTool.src.slimJpegTool.core
{
    public class ProcessCoreStatus
    {
        public enum Step
        {
            FindFiles,
            ReEncode
        }

        public class FileStatVO
        {
            public int count;
            public long size;
        }

        public volatile bool isExec;
        public Step curStep;
        public bool hasAutoFixedFileExtName;
        // 找到的文件：个数和总字节
        public FileStatVO fileStatVO = new FileStatVO();
        // 已处理（成功或失败）/ 总数
        public int processedCount;
        public int totalCount;
        // 已处理文件的原大小，和减掉的大小（原大小 - 新大小）
        public long totalOldSizeByte;
        public long totalCutSizeByte;
    }
}
