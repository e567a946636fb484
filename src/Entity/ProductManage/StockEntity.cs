/*
 * Holds one stock item as flat nullable columns tied to a factory by FactoryId: gold weights and
 * prices, two accessory slots, a main stone, two deputy stones, fees and totals. Create assigns
 * StockId and CreateDate for a new item, and Modify reapplies a known StockId and sets ModifyDate.
 * No method computes any weight or price, and neither method sets CreateUserId or ModifyUserId.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 库存
    /// </summary>
    public class StockEntity
    {
        public string StockId { get; set; }
        public string FactoryId { get; set; }
        public string Barcode { get; set; }
        public int? Status { get; set; }
        public int? StockType { get; set; }
        public string MainStoneName { get; set; }
        public string GoldTypeName { get; set; }
        public string CategoryName { get; set; }
        public string GoodsNo { get; set; }
        public string Certificate { get; set; }
        /// <summary>
        /// The three gold weights are stored independently, and nothing here ties the total to the
        /// other two.
        /// </summary>
        public decimal? TotalGoldWeight { get; set; }
        public decimal? GoldWeight { get; set; }
        public decimal? AccessoriesGoldWeight { get; set; }
        public decimal? GoldPrice { get; set; }
        public decimal? GoldLoss { get; set; }
        public decimal? GoldWeightPrice { get; set; }
        /// <summary>
        /// Size is a decimal while the stone size fields are strings, so values cannot move between
        /// them without conversion.
        /// </summary>
        public decimal? Size { get; set; }
        /// <summary>
        /// Accessory slots 1 and 2 share one field layout. An unset field stays null, because the
        /// class supplies no defaults.
        /// </summary>
        public int? Accessories1Type { get; set; }
        public string Accessories1Name { get; set; }
        public int? Accessories1Quantity { get; set; }
        public decimal? Accessories1Weight { get; set; }
        public decimal? Accessories1Price { get; set; }
        public int? Accessories2Type { get; set; }
        public string Accessories2Name { get; set; }
        public int? Accessories2Quantity { get; set; }
        public decimal? Accessories2Weight { get; set; }
        public decimal? Accessories2Price { get; set; }
        /// <summary>
        /// The main stone keeps both MainStoneUnitPrice and MainStonePrice, and neither is derived
        /// here from the other or from weight or quantity.
        /// </summary>
        public int? MainStoneType { get; set; }
        public string MainStoneNo { get; set; }
        public string MainStoneSize { get; set; }
        public int? MainStoneQuantity { get; set; }
        public decimal? MainStoneWeight { get; set; }
        public string MainStoneUnit { get; set; }
        public string MainStoneShape { get; set; }
        public string MainStoneColor { get; set; }
        public string MainStoneClea { get; set; }
        public string MainStoneCut { get; set; }
        public decimal? MainStoneUnitPrice { get; set; }
        public decimal? MainStonePrice { get; set; }
        /// <summary>
        /// Each deputy stone repeats the main stone layout and adds a Name field, because the main
        /// stone's name is kept in MainStoneName above.
        /// </summary>
        public int? Deputy1StoneType { get; set; }
        public string Deputy1StoneName { get; set; }
        public string Deputy1StoneNo { get; set; }
        public string Deputy1StoneSize { get; set; }
        public int? Deputy1StoneQuantity { get; set; }
        public decimal? Deputy1StoneWeight { get; set; }
        public string Deputy1StoneUnit { get; set; }
        public string Deputy1StoneShape { get; set; }
        public string Deputy1StoneColor { get; set; }
        public string Deputy1StoneClea { get; set; }
        public string Deputy1StoneCut { get; set; }
        public decimal? Deputy1StoneUnitPrice { get; set; }
        public decimal? Deputy1StonePrice { get; set; }
        public int? Deputy2StoneType { get; set; }
        public string Deputy2StoneName { get; set; }
        public string Deputy2StoneNo { get; set; }
        public string Deputy2StoneSize { get; set; }
        public int? Deputy2StoneQuantity { get; set; }
        public decimal? Deputy2StoneWeight { get; set; }
        public string Deputy2StoneUnit { get; set; }
        public string Deputy2StoneShape { get; set; }
        public string Deputy2StoneColor { get; set; }
        public string Deputy2StoneClea { get; set; }
        public string Deputy2StoneCut { get; set; }
        public decimal? Deputy2StoneUnitPrice { get; set; }
        public decimal? Deputy2StonePrice { get; set; }
        public int? FeeType { get; set; }
        public string FeeName { get; set; }
        public decimal? FeePrice { get; set; }
        public decimal? CertificatePrice { get; set; }
        public decimal? OtherPrice { get; set; }
        /// <summary>
        /// Price and Cost are stored as given, and no totals are computed from the part prices.
        /// </summary>
        public decimal? Price { get; set; }
        public decimal? Cost { get; set; }
        public string Remarks { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string ModifyUserId { get; set; }

        public void Create()
        {
            this.StockId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Reuses keyValue as StockId and sets ModifyDate while leaving CreateDate as it is, so the
        /// creation time survives an update only if it was loaded into this instance.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.StockId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
