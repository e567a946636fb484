/*
 * One counter as an id, a name and a sort code that may be null.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 柜台
    /// </summary>
    public class counter
    {
        public string counterId { get; set; }
        public string counterName { get; set; }
        public int? sortCode { get; set; }
    }
}
