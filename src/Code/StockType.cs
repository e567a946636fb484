namespace LeaRun.Application.Code
{
    /// <summary>
    /// 库存状态
    /// </summary>
    public enum StockType
    {
        OutSale = 1
    }
}
