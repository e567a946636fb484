namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 订单物流明细
    /// </summary>
    public class OrderExpressEntryEntity
    {
    }
}
