/*
 * Holds one customer company's full record: identity and parent link, address parts, contacts,
 * legal and business details, audit fields, a run of integer flags and four document URLs. Every
 * date is kept as a string, so any format or parsing is left to the code that fills or reads it.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户公司
    /// </summary>
    public class ResClientGetCustomerEntity
    {
        public string CustomerId { get; set; }
        public string EnCode { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string ParentId { get; set; }
        public string ParentFullName { get; set; }
        /// <summary>
        /// Nullable, so a customer with no known layer keeps null rather than 0.
        /// </summary>
        public int? Layer { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string Street { get; set; }
        public string CompanyAddress { get; set; }
        public string Contact { get; set; }
        public string Mobile { get; set; }
        public string Tel { get; set; }
        public string Fax { get; set; }
        public string QQ { get; set; }
        public string Email { get; set; }
        public string Wechat { get; set; }
        public string Hobby { get; set; }
        public string LegalPerson { get; set; }
        public string CompanySite { get; set; }
        public string CompanyDesc { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// These marks and the flags further down are plain ints, so any left unset read as 0.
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
        public string ClassList { get; set; }
        public int AuthorizationMark { get; set; }
        /// <summary>
        /// A decimal, so amounts keep exact base-10 values rather than binary floating-point ones.
        /// </summary>
        public decimal AuthorizationAmount { get; set; }
        public int GoldTagMark { get; set; }
        public int CertificateMark { get; set; }
        public int LetteringMark { get; set; }
        public int MatchMark { get; set; }
        public int TimeOpenMark { get; set; }
        public string BrandId { get; set; }
        public string LegalPersonIdUrl { get; set; }
        public string BusinessLicenseUrl { get; set; }
        public string BusinessCardUrl { get; set; }
        public string RegUrl { get; set; }

        /// <summary>
        /// Returns a new instance with strings null and numbers 0; nothing is loaded.
        /// </summary>
        public static ResClientGetCustomerEntity GetEntity()
        {
            return new ResClientGetCustomerEntity();
        }
    }
}
