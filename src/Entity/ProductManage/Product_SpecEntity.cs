/*
 * Holds a spec's id and title only, with no helpers.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 产品规格
    /// </summary>
    public class Product_SpecEntity
    {
        public string SpecId { get; set; }
        public string Title { get; set; }
    }
}
