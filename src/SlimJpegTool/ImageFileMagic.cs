/*
 * Identifies an image file's format from its leading bytes. getType and getTypeValue each read the
 * first 20 bytes and run the same private matchers in the same order: JPEG, PNG, HEIC, GIF, WEBP.
 * The first match is returned as an enum value or as a dotted extension. The matchers compare the
 * buffer against the static signature arrays at fixed offsets. Exceptions from File.OpenRead, such
 * as for a missing file, reach the caller.
 */
using System;
using System.IO;

namespace SlimJpegTool
{
    class ImageFileMagic
    {
        /// <summary>
        /// getType returns UNKNOWN when no matcher succeeds; the other members map one-to-one to
        /// the extensions returned by getTypeValue.
        /// </summary>
        public enum Type
        {
            JPEG,
            PNG,
            HEIC,
            GIF,
            WEBP,
            UNKNOWN
        }

        /// <summary>
        /// 返回支持的图片格式列表
        /// </summary>
        public static string supportFormats()
        {
            // Names every Type member except UNKNOWN, comma-separated with no spaces.
            return "JPEG,PNG,HEIC,GIF,WEBP";
        }

        /// <summary>
        /// 支持 JPG / PNG / HEIC / GIF / WEBP
        /// </summary>
        /// <param name="imgFile">图片文件路径</param>
        public static Type getType(string imgFile)
        {
            using (FileStream filestream = File.OpenRead(imgFile))
            {
                // 20 bytes cover the furthest offset checked, index 11; positions past the end of
                // a short file stay zero, and no signature byte is zero, so they never complete a
                // match.
                byte[] bytes = new byte[20];
                filestream.Read(bytes, 0, bytes.Length);

                // WEBP shares its leading RIFF bytes with other containers, so the WEBP tag at
                // offset 8 is compared too.
                if (isJpeg(bytes))
                {
                    return Type.JPEG;
                }
                if (isPng(bytes))
                {
                    return Type.PNG;
                }
                // isHeic ignores bytes 0–3, so a header that also matches JPEG or PNG is reported
                // as those; the order of checks decides.
                if (isHeic(bytes))
                {
                    return Type.HEIC;
                }

                if (isGif(bytes))
                {
                    return Type.GIF;
                }
                if (isWebp(bytes))
                {
                    return Type.WEBP;
                }
            }
            return Type.UNKNOWN;
        }

        /// <summary>
        /// Must keep the same check order as getType so that both report the same format for a
        /// file.
        /// </summary>
        public static String getTypeValue(String imgFile)
        {
            using (FileStream filestream = File.OpenRead(imgFile))
            {
                byte[] bytes = new byte[20];
                filestream.Read(bytes, 0, bytes.Length);

                if (isJpeg(bytes))
                {
                    return ".jpg";
                }
                if (isPng(bytes))
                {
                    return ".png";
                }
                if (isHeic(bytes))
                {
                    return ".heic";
                }
                if (isGif(bytes))
                {
                    return ".gif";
                }
                if (isWebp(bytes))
                {
                    return ".webp";
                }

            }
            return UNKNOWN;
        }

        /// <summary>
        /// Unlike the other results of getTypeValue, it has no leading dot.
        /// </summary>
        public const string UNKNOWN = "UNKNOWN";

        private static byte[] heic_4to11 = { 0x66, 0x74, 0x79, 0x70, 0x68, 0x65, 0x69, 0x63 };
        private static byte[] png = { 0x89, 0x50, 0x4E, 0x47 };
        private static byte[] gif = { 0x47, 0x49, 0x46 };
        private static byte[] webp = { 0x52, 0x49, 0x46, 0x46 };
        private static byte[] webp_8to11 = { 0x57, 0x45, 0x42, 0x50 };

        private static bool isJpeg(byte[] b)
        {
            // Only the first two bytes are checked.
            if (b[0] == 0xFF && b[1] == 0xD8)
            {
                return true;
            }
			
            return false;
        }

        private static bool isHeic(byte[] b)
        {
            // Compares the 8 bytes at indexes 4 through 11: i = 0 checks b[4], and i = 7 checks
            // b[11].
            int first = 4;
            for (int i = 0; i < heic_4to11.Length; i++)
            {
                if (b[i + first] != heic_4to11[i])
                {
                    return false;
                }
            }
            return true;
        }

        private static bool isPng(byte[] b)
        {
            for (int i = 0; i < png.Length; i++)
            {
                if (b[i] != png[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// RIFF at offset 0 and WEBP at offset 8, so other RIFF files (WAV, AVI) do not match.
        /// </summary>
        private static bool isWebp(byte[] b)
        {
            // One pass checks both tags: each i compares b[i] and b[i + 8], covering indexes 0–3
            // and 8–11; indexes 4–7 are not compared.
            for (int i = 0; i < webp.Length; i++)
            {
                if (b[i] != webp[i] || b[i + 8] != webp_8to11[i])
                {
                    return false;
                }
            }
            return true;
        }

        private static bool isGif(byte[] b)
        {
            for (int i = 0; i < gif.Length; i++)
            {
                if (b[i] != gif[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
