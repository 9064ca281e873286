namespace SlimJpegTool
{
    class ConfigVO
    {
        //当前版本VersionCode
        public static int localVersionCode = 162;
        //小工具主页
        public static string ToolWebHomePage = "https://tools.example/notes/tools/SlimJpegTool/";
        //Update json
        public static string UpdateJSONURL = ToolWebHomePage + "/SlimJpegTool-update.json";
    }
}
