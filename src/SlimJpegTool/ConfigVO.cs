/*
 * Holds static settings: the local version code, a home page URL taken from SLIMJPEGTOOL_HOME_PAGE
 * when it is set, and an update-JSON URL built from it.
 */
namespace SlimJpegTool
{
    /// <summary>
    /// Static initializers run top to bottom, so ToolWebHomePage is set before UpdateJSONURL trims
    /// its trailing slash and appends the file name.
    /// </summary>
    class ConfigVO
    {
        //当前版本VersionCode
        public static int localVersionCode = 162;
        //小工具主页
        // 环境变量 SLIMJPEGTOOL_HOME_PAGE 可把它指到本机
        public static string ToolWebHomePage = System.Environment.GetEnvironmentVariable("SLIMJPEGTOOL_HOME_PAGE") ?? "https://tools.example/notes/tools/SlimJpegTool/";
        //Update json
        public static string UpdateJSONURL = ToolWebHomePage.TrimEnd('/') + "/SlimJpegTool-update.json";
    }
}
