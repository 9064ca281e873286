/*
 * Creates one LogUtil when the class is first used and returns that same instance on every
 * getLogger call.
 */
namespace SlimJpegTool
{
    class MainLogUtil
    {
        private static LogUtil logUtil = new LogUtil("主日志", false);

        public static LogUtil getLogger()
        {
            return logUtil;
        }
    }
}
