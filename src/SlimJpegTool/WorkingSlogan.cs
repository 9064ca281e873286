/*
 * Returns a random line from a fixed list of slogans; the shared Random is locked because
 * System.Random is not thread-safe when several callers use it at once.
 */
using System;

namespace SlimJpegTool
{
    class WorkingSlogan
    {
        private static string[] slogans = {
            "燃脂中，请保持呼吸",
            "管住嘴，迈开腿，照片也要减肥",
            "每一个字节都在努力出汗",
            "体重在掉，画质还在",
            "坚持住，马上就要减肥成功了"
        };
        private static Random random = new Random();

        public static string getSlogan()
        {
            lock (random)
            {
                return slogans[random.Next(slogans.Length)];
            }
        }
    }
}
