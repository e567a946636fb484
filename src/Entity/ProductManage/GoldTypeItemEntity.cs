/*
 * Holds one fineness item under a GoldTypeId, with its own name, a copy of the type name, an
 * optional price and a sort order.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 成色明细
    /// </summary>
    public class GoldTypeItemEntity
    {
        public string GoldTypeItemId { get; set; }
        public string GoldTypeId { get; set; }
        public string GoldTypeItemName { get; set; }
        public string GoldTypeName { get; set; }
        public decimal? Price { get; set; }
        public int? SortCode { get; set; }
    }
}
