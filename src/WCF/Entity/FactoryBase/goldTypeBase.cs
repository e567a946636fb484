/*
 * A factory's setting for one gold type item: an optional sort code, autoExecGoldPriceMark and
 * price.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 工厂成色设置
    /// </summary>
    public class goldTypeBase
    {
        public string goldTypeItemId { get; set; }
        public int? sortCode { get; set; }
        public int? autoExecGoldPriceMark { get; set; }
        public decimal? price { get; set; }
    }
}
