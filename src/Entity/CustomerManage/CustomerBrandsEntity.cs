/*
 * An entry pairing a BrandId and BrandName under its own CustomerBrandsId key, with a nullable
 * SortCode.
 */
namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户品牌列表
    /// </summary>
    public class CustomerBrandsEntity
    {
        public string CustomerBrandsId { get; set; }
        public string BrandId { get; set; }
        public string BrandName { get; set; }
        public int? SortCode { get; set; }
    }
}
