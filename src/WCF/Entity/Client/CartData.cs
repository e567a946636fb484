/*
 * Carries one cart line for the client, combining product, factory, mark and diamond details with
 * quantity, status and prices.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 购物车商品
    /// </summary>
    public class CartData
    {
        public string CartId { get; set; }
        public string MarkCoordinate { get; set; }
        public string Title { get; set; }
        public string ProductId { get; set; }
        public string GoodsNo { get; set; }
        public string ImgUrl { get; set; }
        public string ProductImgUrl { get; set; }
        public string FactoryId { get; set; }
        public string FactoryName { get; set; }
        public int? MarkNum { get; set; }
        public string MarkImgUrl { get; set; }
        /// <summary>
        /// Quantity, EnabledMark and Price are non-nullable and read 0 when unset, whereas Fee,
        /// AddFee and MarkNum stay null.
        /// </summary>
        public int Quantity { get; set; }
        public string Message { get; set; }
        public string Parameter { get; set; }
        /// <summary>
        /// These dates are strings here, so their text format is fixed by the code that fills them.
        /// </summary>
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
        public int EnabledMark { get; set; }
        public string EnabledMsg { get; set; }
        public decimal? Fee { get; set; }
        public decimal? AddFee { get; set; }
        public decimal Price { get; set; }
        public ResClientGetListDiamondEntity DiamondStockData { get; set; }
    }
}
