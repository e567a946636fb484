/*
 * Links a product to one chosen item of one tag.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 产品标签
    /// </summary>
    public class tagAlbums
    {
        public string tagId { get; set; }
        public string tagItemId { get; set; }
    }
}
