/*
 * Holds one row of a customer company list; all of its properties, with the same names and types,
 * also appear on ResClientGetCustomerEntity, which adds address details, contacts, document URLs
 * and more flags. No conversion between the two is defined here, so each is filled on its own.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户公司列表返回实体
    /// </summary>
    public class ResClientGetListCustomerEntity
    {
        public string CustomerId { get; set; }
        public string EnCode { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string ParentId { get; set; }
        public string ParentFullName { get; set; }
        /// <summary>
        /// Nullable here as on the detail entity, so a missing layer stays null.
        /// </summary>
        public int? Layer { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Contact { get; set; }
        public string Mobile { get; set; }
        public int DeleteMark { get; set; }
        public int EnabledMark { get; set; }
        public int CheckMark { get; set; }
        public string Description { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
        public string ModifyUserId { get; set; }
        public string ModifyUserName { get; set; }

        public static ResClientGetListCustomerEntity GetEntity()
        {
            return new ResClientGetListCustomerEntity();
        }
    }
}
