/*
 * A main stone option: an id, a name and an int sort position that defaults to 0.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 主石
    /// </summary>
    public class MainStone
    {
        public string MainStoneId { get; set; }
        public string MainStoneName { get; set; }
        public int SortCode { get; set; }
    }
}
