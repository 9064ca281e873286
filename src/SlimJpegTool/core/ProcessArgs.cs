/*
 * Plain settings object filled before a run and read by ProcessCore while searching for files and
 * while re-encoding them; it holds no logic of its own.
 */
using System.Collections.Generic;

namespace SlimJpegTool.src.slimJpegTool.core
{
    public class ProcessArgs
    {
        public RunMode currentRunMode = RunMode.NewPathOnlyEncoded;
        public bool bOverwrite;
        // null：在原目录同级自动生成输出路径
        public string outputPath;
        // 字节
        public long fileSizeMin;
        public long fileSizeMax;
        public string[] paths;
        public bool bAutoFixFileExtName;
        // 带点的小写扩展名，如 ".jpg"
        public List<string> fileExtNameFilter = new List<string>();
        public bool bHeicExtAppendIOS;
        public bool bMovToMp4;
        public int quality;
        public int defaultQuality = 75;
        public bool bKeepCreateTime;
        public bool bKeepModTime;
        /// <summary>
        /// doWork treats any value below 1 as a single thread.
        /// </summary>
        public int taskThreadNum = 1;
    }
}
