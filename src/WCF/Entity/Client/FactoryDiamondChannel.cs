/*
 * Holds diamond quote filters as strings plus a carat range. CaratStart and CaratEnd are
 * non-nullable decimals that default to 0, and nothing here checks their order.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 工厂钻石报价参数
    /// </summary>
    public class FactoryDiamondChannel
    {
        public string Spot { get; set; }
        public string Label { get; set; }
        public string Color { get; set; }
        public string Clarity { get; set; }
        public string Cut { get; set; }
        public string Polish { get; set; }
        public string Symmetry { get; set; }
        public string Fluorescence { get; set; }
        public string Shape { get; set; }
        public decimal CaratStart { get; set; }
        public decimal CaratEnd { get; set; }
    }
}
