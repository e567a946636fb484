/*
 * Carries one stock item read from a view. It holds a barcode, status, main stone, gold-fineness
 * and category names, goods number and image, weights, gold price and loss, and size as both
 * number and text. It also has four side stone slots, two accessory slots, other and fee prices, a
 * cost, a price and three more prices, and free text fields. It has no methods and inherits
 * nothing.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 库存(视图)
    /// </summary>
    public class FlyStockEntity
    {
        public string StockId { get; set; }
        public string FactoryId { get; set; }
        public string Barcode { get; set; }
        public int? Status { get; set; }
        public string MainStoneName { get; set; }
        public string GoldTypeName { get; set; }
        public string CategoryName { get; set; }
        public string GoodsNo { get; set; }
        public string ImgUrl { get; set; }
        public decimal? TotalGoldWeight { get; set; }
        public decimal? GoldWeight { get; set; }
        public decimal? GoldPrice { get; set; }
        public decimal? GoldLoss { get; set; }
        /// <summary>
        /// Size is numeric and SizeStr is text, and nothing here keeps them in step, so a reader
        /// must choose which one to show.
        /// </summary>
        public decimal? Size { get; set; }
        public string SizeStr { get; set; }
        public decimal? MainStoneWeight { get; set; }
        /// <summary>
        /// The four side stone slots repeat the same name, quantity, weight and unit shape; unused
        /// slots stay null unless the source fills them.
        /// </summary>
        public string Deputy1StoneName { get; set; }
        public int? Deputy1StoneQuantity { get; set; }
        public decimal? Deputy1StoneWeight { get; set; }
        public string Deputy1StoneUnit { get; set; }
        public string Deputy2StoneName { get; set; }
        public int? Deputy2StoneQuantity { get; set; }
        public decimal? Deputy2StoneWeight { get; set; }
        public string Deputy2StoneUnit { get; set; }
        public string Deputy3StoneName { get; set; }
        public int? Deputy3StoneQuantity { get; set; }
        public decimal? Deputy3StoneWeight { get; set; }
        public string Deputy3StoneUnit { get; set; }
        public string Deputy4StoneName { get; set; }
        public int? Deputy4StoneQuantity { get; set; }
        public decimal? Deputy4StoneWeight { get; set; }
        public string Deputy4StoneUnit { get; set; }
        /// <summary>
        /// These totals are separate values, not computed from the four slots: slots of 2 and 3
        /// stones give 5 here only if the source supplies 5.
        /// </summary>
        public int? DeputyStoneQuantity { get; set; }
        public decimal? DeputyStoneWeight { get; set; }
        public string Accessories1Name { get; set; }
        public int? Accessories1Quantity { get; set; }
        public decimal? Accessories1Weight { get; set; }
        public string Accessories2Name { get; set; }
        public int? Accessories2Quantity { get; set; }
        public decimal? Accessories2Weight { get; set; }
        public decimal? OtherPrice { get; set; }
        public decimal? FeePrice { get; set; }
        public decimal? Cost { get; set; }
        public decimal? Price { get; set; }
        public decimal? PriceA { get; set; }
        public decimal? PriceB { get; set; }
        public decimal? PriceC { get; set; }
        public string Remarks { get; set; }
        public int? SortCode { get; set; }
        public string InnerNumber { get; set; }
        /// <summary>
        /// SubtotalsA and SubtotalsB are strings, unlike the decimal prices, so summing them needs
        /// parsing first.
        /// </summary>
        public string SubtotalsA { get; set; }
        public string SubtotalsB { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }
    }
}
