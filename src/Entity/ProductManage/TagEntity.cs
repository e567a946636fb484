/*
 * Holds one factory's tag with its name and optional SortCode, and has no key helpers.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 标签
    /// </summary>
    public class TagEntity
    {
        public string TagId { get; set; }
        public string FactoryId { get; set; }
        public string TagName { get; set; }
        public int? SortCode { get; set; }
    }
}
