/*
 * Lists one factory by id and full name, with SortCode as an int that defaults to 0.
 */
namespace LeaRun.Application.WCF.Entity.ClientUser
{
    /// <summary>
    /// 厂商
    /// </summary>
    public class BaseFactory
    {
        public string FactoryId { get; set; }
        public string FullName { get; set; }
        public int SortCode { get; set; }
    }
}
