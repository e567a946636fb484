/*
 * Holds an order header: code, text state, three customer id and name pairs, a seller, two
 * tracking users, the delivery address, and engraving, certificate and gold tag texts. It also
 * holds brand data, several integer progress states and the running totals. Create gives a new
 * order its key, its time and starting values. Modify only sets the key and ModifyDate, so every
 * state and total keeps whatever the caller put in it.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 订单
    /// </summary>
    public class OrderEntity
    {
        public string OrderId { get; set; }
        public string OrderCode { get; set; }
        public string OrderState { get; set; }
        public string CustomerAId { get; set; }
        public string CustomerAName { get; set; }
        public string CustomerBId { get; set; }
        public string CustomerBName { get; set; }
        public string CustomerCId { get; set; }
        public string CustomerCName { get; set; }
        public string SellerId { get; set; }
        public string SellerName { get; set; }
        public string SellerTelphone { get; set; }
        public string TraceUserAId { get; set; }
        public string TraceUserAName { get; set; }
        public string TraceUserBId { get; set; }
        public string TraceUserBName { get; set; }
        public string AcceptName { get; set; }
        public string AcceptProvince { get; set; }
        public string AcceptCity { get; set; }
        public string AcceptCounty { get; set; }
        public string AcceptStreet { get; set; }
        public string AcceptAddress { get; set; }
        public string AcceptPostCode { get; set; }
        public string AcceptMobile { get; set; }
        public string AcceptTelphone { get; set; }
        public string Lettering { get; set; }
        public string Certificate { get; set; }
        public string GoldTag { get; set; }
        public string Description { get; set; }
        public string BrandName { get; set; }
        public string BrandUserNo { get; set; }
        public int? BrandSendMark { get; set; }
        public int? HotMark { get; set; }
        public int? CheckCState { get; set; }
        public int? CheckBState { get; set; }
        public int? CheckAState { get; set; }
        public int? PurchaseState { get; set; }
        public int? BillState { get; set; }
        public int? ExpressState { get; set; }
        public int? CompleteState { get; set; }
        /// <summary>
        /// Nothing in this class sums entries into the totals, and Create only sets them to 0. A
        /// new order reads 0 until a caller stores the sum, for example 5 for entries of 2 and 3
        /// pieces.
        /// </summary>
        public int? TotalQuantity { get; set; }
        public decimal? TotalGoldWeight { get; set; }
        public decimal? TotalGoldWeightB { get; set; }
        public int? EnabledMark { get; set; }
        public int? DeleteMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public DateTime? ModifyDate { get; set; }

        public void Create()
        {
            this.OrderId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
            // A new order needs no approval until ReqToOrder says so, and waits for its bill and
            // shipment; the order readers take the states and totals with .Value.
            this.OrderState = "订单有效";
            this.CheckCState = 0;
            this.CheckBState = 0;
            this.CheckAState = 0;
            this.PurchaseState = 0;
            // BillState and ExpressState start at 1, while the three check states, PurchaseState
            // and CompleteState start at 0. Code that tests these fields must treat 1, not 0, as
            // the starting value for those two.
            this.BillState = 1;
            this.ExpressState = 1;
            this.CompleteState = 0;
            this.TotalQuantity = 0;
            this.TotalGoldWeight = 0;
            this.TotalGoldWeightB = 0;
        }

        /// <summary>
        /// Assigns the key but leaves OrderState, the check states and the totals untouched. An
        /// object built for an update therefore carries null in any field the caller did not fill.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.OrderId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
