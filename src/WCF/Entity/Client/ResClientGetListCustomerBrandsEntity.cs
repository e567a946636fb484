/*
 * Links a customer to one brand by IDs, with the brand's name and a sort code, and has a factory
 * that only returns an empty instance.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 客户品牌列表返回实体
    /// </summary>
    public class ResClientGetListCustomerBrandsEntity
    {
        public string CustomerBrandsId { get; set; }
        public string BrandId { get; set; }
        public string BrandName { get; set; }
        public int SortCode { get; set; }

        public static ResClientGetListCustomerBrandsEntity GetEntity()
        {
            return new ResClientGetListCustomerBrandsEntity();
        }
    }
}
