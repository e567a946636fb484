/*
 * One option value of an order parameter, linked to it by OrderParametersId.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 订单要求参数明细返回实体
    /// </summary>
    public class ResFactoryGetListOrderParametersEntryEntity
    {
        public string OrderParametersId { get; set; }
        public string ItemOption { get; set; }
    }
}
