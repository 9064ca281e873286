/*
 * Chooses where encoded files go and whether the originals are replaced.
 */
namespace SlimJpegTool.src.slimJpegTool.core
{
    public enum RunMode
    {
        // 1-输出到新目录（仅处理过的图片）
        NewPathOnlyEncoded,
        // 2-在原目录处理，备份到输出路径
        OriginalPath
    }
}
