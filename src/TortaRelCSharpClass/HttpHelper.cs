/*
 * Downloads a URL as text with WebClient, decoding the body as UTF-8, and disposes the client
 * after each call.
 */
using System.Net;
using System.Text;

namespace TortaRelCSharpClass
{
    public class HttpHelper
    {
        /// <summary>
        /// GET 请求，返回 UTF-8 文本；HTTP 错误或连不上时抛出 WebException
        /// </summary>
        public string HttpGet(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }
    }
}
