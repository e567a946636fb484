/*
 * Carries one style or material spec of a product back to the client. It has the same fields as
 * GoodsSpec plus SelectMark, a plain int that stays 0 unless it is set.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 款式材质返回实体
    /// </summary>
    public class ResClientGoodsSpecEntity
    {
        public string GoodsSpecId { get; set; }
        public string ProductId { get; set; }
        public string SpecName { get; set; }
        public string SpecImgUrl { get; set; }
        public int SortCode { get; set; }
        public string CreateDate { get; set; }
        public int SelectMark { get; set; }
    }
}
