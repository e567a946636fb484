/*
 * Carries one saved address: contact name, phone numbers, the address split into province, city,
 * county and street plus a free-text line, a sort code and a default flag.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 地址列表返回实体
    /// </summary>
    public class ResClientGetListAddressEntity
    {
        public string AddressId { get; set; }
        public string Contacts { get; set; }
        public string Mobile { get; set; }
        public string Tel { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string Street { get; set; }
        public string Address { get; set; }
        public int SortCode { get; set; }
        /// <summary>
        /// A plain int, so an unset flag reads as 0; no code here keeps only one address marked
        /// default.
        /// </summary>
        public int DefaultMark { get; set; }
        public string CreateDate { get; set; }

        public static ResClientGetListAddressEntity GetEntity()
        {
            return new ResClientGetListAddressEntity();
        }
    }
}
