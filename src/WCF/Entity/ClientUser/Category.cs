/*
 * Describes one category node. ParentId links it to its parent, so a flat list of these can be
 * built into a tree.
 */
namespace LeaRun.Application.WCF.Entity.ClientUser
{
    /// <summary>
    /// 分类
    /// </summary>
    public class Category
    {
        public string CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string ParentId { get; set; }
        public int SortCode { get; set; }
    }
}
