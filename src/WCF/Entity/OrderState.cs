/*
 * Twelve order states whose underlying values run 0 to 11 in declaration order; because they are
 * kept by name, renaming a member changes the text it matches.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 订单状态（按名称存为文本）
    /// </summary>
    public enum OrderState
    {
        客户未确认,
        工厂未确认,
        供应商未确认,
        订单有效,
        订单删除,
        提交审核B端,
        提交审核A端,
        送B审核结果,
        订单采购,
        已提供单据,
        订单发货,
        订单完成
    }
}
