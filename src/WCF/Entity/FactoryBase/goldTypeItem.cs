/*
 * The same optional fields as goldTypeBase, plus goldTypeId for the gold type above the item and
 * the item's name.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 成色子项
    /// </summary>
    public class goldTypeItem
    {
        public string goldTypeId { get; set; }
        public string goldTypeItemId { get; set; }
        public string goldTypeItemName { get; set; }
        public int? sortCode { get; set; }
        public int? autoExecGoldPriceMark { get; set; }
        public decimal? price { get; set; }
    }
}
