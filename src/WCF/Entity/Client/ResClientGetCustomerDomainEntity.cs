/*
 * Maps a customer to its full name, short name and brand ID, with a factory that only returns a
 * new, empty instance.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户域名
    /// </summary>
    public class ResClientGetCustomerDomainEntity
    {
        public string CustomerId { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string BrandId { get; set; }

        public static ResClientGetCustomerDomainEntity GetEntity()
        {
            return new ResClientGetCustomerDomainEntity();
        }
    }
}
