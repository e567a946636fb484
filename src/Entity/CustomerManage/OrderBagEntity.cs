/*
 * Holds one bag within an order for a factory, counter and gold-fineness item, with its piece
 * count, gold weight and the name of the user who retrieved it. Only Create exists: it sets a new
 * GUID key and CreateDate. There is no ModifyDate.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 订单包
    /// </summary>
    public class OrderBagEntity
    {
        public string OrderBagId { get; set; }
        public string OrderId { get; set; }
        public string FactoryId { get; set; }
        public string CustomerAId { get; set; }
        public string ScmId { get; set; }
        public string CounterName { get; set; }
        public string GoldTypeItemId { get; set; }
        public int? BagQuantity { get; set; }
        public decimal? BagGoldWeight { get; set; }
        public string RetrieveUserName { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }

        public void Create()
        {
            this.OrderBagId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }
    }
}
