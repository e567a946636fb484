namespace LeaRun.Application.Code
{
    /// <summary>
    /// 库存类型
    /// </summary>
    public enum StockProductEnum
    {
        product = 1
    }
}
