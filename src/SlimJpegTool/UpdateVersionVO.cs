/*
 * Data holder whose public fields the tests fill by deserializing the update JSON.
 */
namespace SlimJpegTool
{
    class UpdateVersionVO
    {
        public int versionCode;
        public string versionName;
    }
}
