/*
 * Holds one shipment record: carrier id and name, tracking number, fee and an integer state. It
 * carries no order id. Create and Modify only stamp the key and the matching timestamp.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 订单物流
    /// </summary>
    public class OrderExpressEntity
    {
        public string OrderExpressId { get; set; }
        public string ExpressId { get; set; }
        public string ExpressName { get; set; }
        public string ExpressNo { get; set; }
        public decimal? ExpressFee { get; set; }
        public int? ExpressState { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        public void Create()
        {
            this.OrderExpressId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        public void Modify(string keyValue)
        {
            this.OrderExpressId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
