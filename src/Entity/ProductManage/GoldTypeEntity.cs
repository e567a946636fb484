/*
 * Holds one gold-fineness type with a string id, a name and a sort order.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 成色
    /// </summary>
    public class GoldTypeEntity
    {
        public string GoldTypeId { get; set; }
        public string GoldTypeName { get; set; }
        public int? SortCode { get; set; }
    }
}
