/*
 * One tag item with id, name and a sort code that reads 0 when unset; unlike tagItem it has no
 * tagId.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 标签项
    /// </summary>
    public class TagItem
    {
        public string TagItemId { get; set; }
        public string TagItemName { get; set; }
        public int SortCode { get; set; }
    }
}
