/*
 * Holds one received item under an OrderPurchaseId. It stores product code, internal numbers,
 * name, image, channel, gold-fineness item and category, several text fields, a gold weight,
 * ordered and real quantities, and a total real gold weight. Create and Modify stamp the key and
 * the matching time.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 订单入库分录
    /// </summary>
    public class OrderPurchaseEntryEntity
    {
        public string OrderPurchaseEntryId { get; set; }
        public string OrderPurchaseId { get; set; }
        public string ProductId { get; set; }
        public string ProductCode { get; set; }
        public string InternalGoodsNo { get; set; }
        public string InternalNo { get; set; }
        public string ProductName { get; set; }
        public string ImgUrl { get; set; }
        public string ChannelId { get; set; }
        public string GoldTypeItemId { get; set; }
        public string CategoryId { get; set; }
        /// <summary>
        /// ProductGoldWeight, Number, Length, Width and Print are strings while GoldWeight is
        /// decimal?, so any arithmetic on them needs parsing first.
        /// </summary>
        public string ProductGoldWeight { get; set; }
        public string Number { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Print { get; set; }
        public decimal? GoldWeight { get; set; }
        public int? Quantity { get; set; }
        public int? RealQuantity { get; set; }
        /// <summary>
        /// Nothing here derives this from GoldWeight and RealQuantity: 2 pieces of 3.5 give 7.0
        /// only if the caller stores 7.0.
        /// </summary>
        public decimal? RealTotalGoldWeight { get; set; }
        public int? SortCode { get; set; }
        public string Description { get; set; }
        public int? EnabledMark { get; set; }
        public int? DeleteMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        public void Create()
        {
            this.OrderPurchaseEntryId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        public void Modify(string keyValue)
        {
            this.OrderPurchaseEntryId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
