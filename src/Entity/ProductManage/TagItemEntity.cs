/*
 * Holds one item under a tag, linked by TagId, with its name and an optional SortCode.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 标签明细
    /// </summary>
    public class TagItemEntity
    {
        public string TagItemId { get; set; }
        public string TagId { get; set; }
        public string TagItemName { get; set; }
        public int? SortCode { get; set; }
    }
}
