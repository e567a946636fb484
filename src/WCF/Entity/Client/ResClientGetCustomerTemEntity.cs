/*
 * Carries a customer company change record keyed by its own CustomerTemId rather than a
 * CustomerId: company code and name, address parts, contact, description, check, delete and
 * enabled flags, audit fields and three document URLs.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户公司修改
    /// </summary>
    public class ResClientGetCustomerTemEntity
    {
        public string CustomerTemId { get; set; }
        public string EnCode { get; set; }
        public string FullName { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string Street { get; set; }
        public string CompanyAddress { get; set; }
        public string Contact { get; set; }
        public string Mobile { get; set; }
        public string Wechat { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Plain ints, so an unset check, delete or enabled flag reads as 0.
        /// </summary>
        public int CheckMark { get; set; }
        public int DeleteMark { get; set; }
        public int EnabledMark { get; set; }
        public string CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyDate { get; set; }
        public string ModifyUserId { get; set; }
        public string ModifyUserName { get; set; }
        /// <summary>
        /// These three URLs match properties of ResClientGetCustomerEntity by name, though the two
        /// classes share no base type, so each is set separately.
        /// </summary>
        public string BusinessCardUrl { get; set; }
        public string BusinessLicenseUrl { get; set; }
        public string LegalPersonIdUrl { get; set; }

        public static ResClientGetCustomerTemEntity GetEntity()
        {
            return new ResClientGetCustomerTemEntity();
        }
    }
}
