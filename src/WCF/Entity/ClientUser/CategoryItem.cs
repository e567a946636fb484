/*
 * Describes one category item node. ParentId links it to its parent, so a flat list of these can
 * be built into a tree.
 */
namespace LeaRun.Application.WCF.Entity.ClientUser
{
    /// <summary>
    /// 分类项
    /// </summary>
    public class CategoryItem
    {
        public string CategoryItemId { get; set; }
        public string CategoryItemName { get; set; }
        public string ParentId { get; set; }
        public int SortCode { get; set; }
    }
}
