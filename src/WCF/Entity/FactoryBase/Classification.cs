/*
 * One product classification: an id, a name and an int sort position named Sortcode.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 产品分类
    /// </summary>
    public class Classification
    {
        public int Sortcode { get; set; }
        public string ClassificationId { get; set; }
        public string ClassificationName { get; set; }
    }
}
