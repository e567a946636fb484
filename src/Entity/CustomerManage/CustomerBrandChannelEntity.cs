/*
 * A brand's channel with a name, an alias, one image URL each for iPhone, iPad and web, and a
 * nullable SortCode. It has no timestamps and no key-setting helper.
 */
namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 品牌频道
    /// </summary>
    public class CustomerBrandChannelEntity
    {
        public string ChannelId { get; set; }
        public string BrandId { get; set; }
        public string ChannelName { get; set; }
        public string ChannelAliasName { get; set; }
        public string ImgUrliPhone { get; set; }
        public string ImgUrliPad { get; set; }
        public string ImgUrlWeb { get; set; }
        public int? SortCode { get; set; }
    }
}
