/*
 * Pairs an OrderId with one factory's id and name.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 厂商
    /// </summary>
    public class Factorys
    {
        public string OrderId { get; set; }
        public string FactoryId { get; set; }
        public string FactoryName { get; set; }
    }
}
