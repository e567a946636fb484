/*
 * Holds one category with its name, sort order and ParentId, which is a string like CategoryId
 * itself.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 分类
    /// </summary>
    public class CategoryEntity
    {
        public string CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string ParentId { get; set; }
        public int? SortCode { get; set; }
    }
}
