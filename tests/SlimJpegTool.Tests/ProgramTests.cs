/*
 * Checks that the main logger writes to the file the tests read. Also checks that HttpHelper reads
 * a JSON body from a local HttpListener, and that it throws WebException both for a 404 and for a
 * refused connection.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using TortaRelCSharpClass;
using Xunit;

namespace SlimJpegTool.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void mainLog_receivesWhatTheProgramLogs()
        {
            string line = "测试日志 " + Guid.NewGuid();
            MainLogUtil.getLogger().logAndFlush(line);
            Assert.Contains(line, ProcessCoreTests.readMainLog());
        }

        [Fact]
        public void httpGet_readsTheUpdateJson_andThrowsOnErrors()
        {
            // A random port from 20000 to 39999 lowers the chance of clashing with a port already
            // in use.
            int port = new Random().Next(20000, 40000);
            string prefix = "http://127.0.0.1:" + port + "/";
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                Thread server = new Thread(() =>
                {
                    // The server answers exactly two requests, the JSON fetch and the 404 fetch,
                    // and then its thread ends so that Join can return.
                    for (int i = 0; i < 2; i++)
                    {
                        HttpListenerContext context = listener.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes("{\"versionCode\":170,\"versionName\":\"新版\"}");
                        // Paths ending in .json get 200; other paths get 404 with the same body,
                        // which WebClient turns into a WebException.
                        context.Response.StatusCode = context.Request.Url.AbsolutePath.EndsWith(".json") ? 200 : 404;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                server.Start();

                string json = new HttpHelper().HttpGet(prefix + "SlimJpegTool-update.json");
                // The JSON field names match UpdateVersionVO's public fields, which Json.NET fills
                // by name.
                UpdateVersionVO v = Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateVersionVO>(json);
                Assert.Equal(170, v.versionCode);
                Assert.Equal("新版", v.versionName);
                Assert.Throws<WebException>(() => new HttpHelper().HttpGet(prefix + "nothing"));
                server.Join(10000);
            }
            // Port 1 on the loopback address is expected to refuse the connection; this runs after
            // the listener has been disposed.
            Assert.Throws<WebException>(() => new HttpHelper().HttpGet("http://127.0.0.1:1/SlimJpegTool-update.json"));
        }
    }
}
