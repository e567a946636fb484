/*
 * Holds a gold type item id and name for a factory, with SortCode defaulting to 0.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 工厂产品黄金项
    /// </summary>
    public class FactoryProductGoldTypeItem
    {
        public string GoldTypeItemId { get; set; }
        public string GoldTypeItemName { get; set; }
        public int SortCode { get; set; }
    }
}
