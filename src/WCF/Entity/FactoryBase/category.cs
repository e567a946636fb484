/*
 * One category: its id and name, the parentId of the category above it, and an optional sortCode.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 分类
    /// </summary>
    public class category
    {
        public string categoryId { get; set; }
        public string categoryName { get; set; }
        public string parentId { get; set; }
        public int? sortCode { get; set; }
    }
}
