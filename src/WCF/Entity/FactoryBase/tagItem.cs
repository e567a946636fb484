/*
 * One option of a tag; tagId repeats the owning tag's id beside the item's own id.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 标签选项
    /// </summary>
    public class tagItem
    {
        public string tagId { get; set; }
        public string tagItemId { get; set; }
        public string tagItemName { get; set; }
        public int sortCode { get; set; }
    }
}
