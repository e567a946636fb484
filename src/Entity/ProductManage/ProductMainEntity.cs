/*
 * Holds one product with its factory, channel, category and gold type links, pricing, stock
 * counts, flags and audit fields. Create and Modify set only the key and one timestamp, so every
 * other field, including the user ids and names, is left for the caller.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 产品主表
    /// </summary>
    public class ProductMainEntity
    {
        public string ProductId { get; set; }
        public string FactoryId { get; set; }
        public string ChannelId { get; set; }
        public string CategoryId { get; set; }
        public string GoldTypeItemId { get; set; }
        public string ClassificationId { get; set; }
        public string CategoryItemId { get; set; }
        public string GoodsNo { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public decimal? Fee { get; set; }
        public decimal? AddFee { get; set; }
        public string FeeUnit { get; set; }
        /// <summary>
        /// GoldWeight and GoldWeightB are stored side by side, and nothing here derives one from
        /// the other.
        /// </summary>
        public decimal? GoldWeight { get; set; }
        public decimal? GoldWeightB { get; set; }
        public decimal? Price { get; set; }
        public int? SortCode { get; set; }
        public int? TopMark { get; set; }
        public int? NewMark { get; set; }
        public int? FineMark { get; set; }
        public int? SpecialMark { get; set; }
        public int? WatermarkMark { get; set; }
        public int? DownDay { get; set; }
        public string ImgUrl { get; set; }
        public string CounterId { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// StockQuantity, BookQuantity and WarningQuantity are independent nullable ints, and this
        /// class enforces no relation or range between them.
        /// </summary>
        public int? StockQuantity { get; set; }
        public int? BookQuantity { get; set; }
        public int? WarningQuantity { get; set; }
        public int? CycleDay { get; set; }
        public string ZhaiYao { get; set; }
        public string MainStoneId { get; set; }
        public string Tags { get; set; }
        public string Size { get; set; }
        public string GoodsOption { get; set; }
        public string InternalGoodsNo { get; set; }
        public string InternalNo { get; set; }
        /// <summary>
        /// Neither Create nor Modify touches DeleteMark or DeleteDate, so both keep whatever values
        /// the caller gives.
        /// </summary>
        public int? DeleteMark { get; set; }
        public DateTime? DeleteDate { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string ModifyUserId { get; set; }
        public string ModifyUserName { get; set; }

        /// <summary>
        /// Produces a key such as a 36-character hyphenated GUID string and sets CreateDate to
        /// local time. ModifyDate stays null on a new instance.
        /// </summary>
        public void Create()
        {
            this.ProductId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        public void Modify(string keyValue)
        {
            this.ProductId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
