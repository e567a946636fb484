/*
 * Pairs an image's original path with its thumbnail path.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 产品相册图片
    /// </summary>
    public class ImageAlbums
    {
        public string OriginalPath { get; set; }
        public string ThumbPath { get; set; }
    }
}
