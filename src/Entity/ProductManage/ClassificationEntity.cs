/*
 * Holds one class with a string id, a name and a nullable sort order, and has no methods.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 类别
    /// </summary>
    public class ClassificationEntity
    {
        public string ClassificationId { get; set; }
        public string ClassificationName { get; set; }
        public int? SortCode { get; set; }
    }
}
