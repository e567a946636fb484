/*
 * Carries one stock item's record: barcode and names, gold weights, price and loss, a numeric
 * size, a main stone weight, four numbered deputy-stone groups of name, quantity, weight and unit,
 * overall deputy-stone figures, costs and four integer prices. No property is derived from another
 * here.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 计件成品/空托库存列表返回实体
    /// </summary>
    public class ResClientGetListKTStockEntity
    {
        public string StockId { get; set; }
        public string FactoryId { get; set; }
        public int Status { get; set; }
        public string Barcode { get; set; }
        public string MainStoneName { get; set; }
        public string GoldTypeName { get; set; }
        public string CategoryName { get; set; }
        public string GoodsNo { get; set; }
        public decimal TotalGoldWeight { get; set; }
        public decimal GoldWeight { get; set; }
        public decimal GoldPrice { get; set; }
        public decimal GoldLoss { get; set; }
        public decimal Size { get; set; }
        /// <summary>
        /// Nullable, as are the weights of deputy stones 1 and 3, so those can be null; the weights
        /// of stones 2 and 4 are plain decimals and read as 0 when unset.
        /// </summary>
        public decimal? MainStoneWeight { get; set; }
        public string Deputy1StoneName { get; set; }
        public int Deputy1StoneQuantity { get; set; }
        public decimal? Deputy1StoneWeight { get; set; }
        public string Deputy1StoneUnit { get; set; }
        public string Deputy2StoneName { get; set; }
        public int Deputy2StoneQuantity { get; set; }
        public decimal Deputy2StoneWeight { get; set; }
        public string Deputy2StoneUnit { get; set; }
        public string Deputy3StoneName { get; set; }
        public int Deputy3StoneQuantity { get; set; }
        public decimal? Deputy3StoneWeight { get; set; }
        public string Deputy3StoneUnit { get; set; }
        public string Deputy4StoneName { get; set; }
        public int Deputy4StoneQuantity { get; set; }
        public decimal Deputy4StoneWeight { get; set; }
        public string Deputy4StoneUnit { get; set; }
        /// <summary>
        /// Stored fields, not sums: nothing in this class totals the four numbered groups, so
        /// whatever fills the entity sets them.
        /// </summary>
        public int DeputyStoneQuantity { get; set; }
        public decimal DeputyStoneWeight { get; set; }
        public decimal OtherPrice { get; set; }
        /// <summary>
        /// Cost is a decimal, while SupplyPrice, EnterprisePrice, AgentPrice and Price are ints
        /// holding whole numbers only.
        /// </summary>
        public decimal Cost { get; set; }
        public int SupplyPrice { get; set; }
        public int EnterprisePrice { get; set; }
        public int AgentPrice { get; set; }
        public int Price { get; set; }
        public string Remarks { get; set; }
        public int SortCode { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
        public string SubtotalsA { get; set; }
        public string SubtotalsB { get; set; }
        /// <summary>
        /// A separate string property; nothing here keeps it in step with the decimal Size.
        /// </summary>
        public string SizeStr { get; set; }
        public string InnerNumber { get; set; }
        public decimal FeePrice { get; set; }
        public string StockParameter { get; set; }

        public static ResClientGetListKTStockEntity GetEntity()
        {
            return new ResClientGetListKTStockEntity();
        }
    }
}
