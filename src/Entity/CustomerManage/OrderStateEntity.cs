/*
 * Records one text action on an order with its time and user. It has no key of its own and no
 * Create, so the caller sets every field.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 订单状态记录
    /// </summary>
    public class OrderStateEntity
    {
        public string OrderId { get; set; }
        public string ActionType { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
    }
}
