/*
 * Holds a channel with separate image URLs for iPhone, iPad and web, and a SortCode that defaults
 * to 0.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 品牌频道
    /// </summary>
    public class BrandChannel
    {
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public string ImgUrliPhone { get; set; }
        public string ImgUrliPad { get; set; }
        public string ImgUrlWeb { get; set; }
        public int SortCode { get; set; }
    }
}
