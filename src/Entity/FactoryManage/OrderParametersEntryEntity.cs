/*
 * Pairs one ItemOption text with its OrderParametersId and has no key of its own.
 */
namespace LeaRun.Application.Entity.FactoryManage
{
    /// <summary>
    /// 订单要求参数明细
    /// </summary>
    public class OrderParametersEntryEntity
    {
        public string OrderParametersId { get; set; }
        public string ItemOption { get; set; }
    }
}
