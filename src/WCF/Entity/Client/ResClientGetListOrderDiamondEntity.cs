/*
 * Joins an order entry for a diamond with the diamond's stock record, nesting a
 * ResClientGetListDiamondEntity as DiamondStockData beside the order's IDs, customer, product
 * name, image and state.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 钻石订单列表返回实体
    /// </summary>
    public class ResClientGetListOrderDiamondEntity
    {
        public string OrderId { get; set; }
        public string OrderCode { get; set; }
        public string CustomerCId { get; set; }
        public string CustomerCName { get; set; }
        public string OrderEntryId { get; set; }
        public string ProductName { get; set; }
        public string ImgUrl { get; set; }
        public string CreateDate { get; set; }
        public string FactoryId { get; set; }
        /// <summary>
        /// A decimal here, while AgentPrice on the nested diamond entity is an int, so copying this
        /// value into the nested one needs an explicit cast.
        /// </summary>
        public decimal AgentPrice { get; set; }
        public string OrderState { get; set; }
        public ResClientGetListDiamondEntity DiamondStockData { get; set; }

        public static ResClientGetListOrderDiamondEntity GetEntity()
        {
            return new ResClientGetListOrderDiamondEntity();
        }
    }
}
