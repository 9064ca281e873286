using System;

namespace SlimJpegTool.src.slimJpegTool.core
{
    public interface IProcessCoreCallback
    {
        /// <summary>
        /// 开始压缩前调用
        /// </summary>
        void preWork();

        /// <summary>
        /// 全部结束（完成或停止）后调用，带上报告
        /// </summary>
        void postWork(String reportMessage);
    }
}
