/*
 * One row of the new-product list sent to the client, carrying display data, flags, stock and
 * pricing values. The mark fields and the numbers are non-nullable, so unset values arrive as 0
 * rather than null.
 */
namespace LeaRun.Application.WCF.Entity.ClientUser
{
    /// <summary>
    /// 新品列表
    /// </summary>
    public class ResClientGetNewProductListEntity
    {
        public string FactoryId { get; set; }
        public string ProductId { get; set; }
        public string ImgUrl { get; set; }
        public string GoodsNo { get; set; }
        public string Title { get; set; }
        public string CreateDate { get; set; }
        public int NewMark { get; set; }
        public int FineMark { get; set; }
        public int SpecialMark { get; set; }
        public string Unit { get; set; }
        public int StockQuantity { get; set; }
        /// <summary>
        /// GoldWeight and GoldWeightB are separate decimal values, and both default to 0.
        /// </summary>
        public decimal GoldWeight { get; set; }
        public decimal GoldWeightB { get; set; }
        public decimal AddFee { get; set; }
        public decimal Fee { get; set; }
        public decimal Price { get; set; }
        public int ReserveDay { get; set; }

        /// <summary>
        /// Creates an empty row, and the caller fills in each field.
        /// </summary>
        public static ResClientGetNewProductListEntity GetEntity()
        {
            return new ResClientGetNewProductListEntity();
        }
    }
}
