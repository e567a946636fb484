namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 计件成品库存筛选分组数据
    /// </summary>
    public class TempStockInlay2
    {
    }
}
