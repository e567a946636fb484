/*
 * Holds one row of the customer company change list, using the ID, code, name, province, city,
 * contact, mobile, flags and creation date found on ResClientGetCustomerTemEntity.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户公司修改列表返回实体
    /// </summary>
    public class ResClientGetListCustomerTemEntity
    {
        public string CustomerTemId { get; set; }
        public string EnCode { get; set; }
        public string FullName { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Contact { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// Plain ints, so an unset enabled or check flag reads as 0.
        /// </summary>
        public int EnabledMark { get; set; }
        public int CheckMark { get; set; }
        public string CreateDate { get; set; }

        public static ResClientGetListCustomerTemEntity GetEntity()
        {
            return new ResClientGetListCustomerTemEntity();
        }
    }
}
