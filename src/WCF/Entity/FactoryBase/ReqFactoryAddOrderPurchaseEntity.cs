/*
 * Request to add a purchase order, made of header fields for the factory, the receiver and the
 * order options, plus OrderPurchaseEntry, the list of line items. HotMark is nullable, so an
 * omitted flag stays null, and the entry list is null unless it is sent.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 添加订单入库请求实体
    /// </summary>
    public class ReqFactoryAddOrderPurchaseEntity
    {
        public string FactoryId { get; set; }
        public string AcceptName { get; set; }
        public string AcceptAddress { get; set; }
        public string AcceptMobile { get; set; }
        public string Lettering { get; set; }
        public string Certificate { get; set; }
        public string GoldTag { get; set; }
        public int? HotMark { get; set; }
        public string userId { get; set; }
        public List<ReqFactoryAddOrderPurchaseEntryEntity> OrderPurchaseEntry { get; set; }
    }
}
