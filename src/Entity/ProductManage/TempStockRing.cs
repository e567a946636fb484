namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 素金戒指库存筛选分组数据
    /// </summary>
    public class TempStockRing
    {
    }
}
