/*
 * Supplies OSS image-processing query suffixes that, when appended to an image URL, resize the
 * image to a set width.
 */
namespace LeaRun.Application.WCF.Entity.AliOss
{
    /// <summary>
    /// OSS图片缩放后缀
    /// </summary>
    public static class OssImage
    {
        public const string i150 = "?x-oss-process=image/resize,w_150";
        public const string i1000 = "?x-oss-process=image/resize,w_1000";
        public const string i2000 = "?x-oss-process=image/resize,w_2000";

        /// <summary>
        /// DeviceType.OMS gets the width-1000 suffix, and every other device value gets width 150.
        /// </summary>
        public static string GetOssImageByDevice(int device)
        {
            if (device == (int)DeviceType.OMS)
            {
                return i1000;
            }
            return i150;
        }
    }
}
