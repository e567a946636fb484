namespace LeaRun.Application.Code
{
    /// <summary>
    /// 工厂采购单状态
    /// </summary>
    public enum FactoryOrderPuechase
    {
        Set = 1
    }
}
