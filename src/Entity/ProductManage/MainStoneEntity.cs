/*
 * Holds a main stone's id, name and optional SortCode, with no key or date helpers.
 */
namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 主石
    /// </summary>
    public class MainStoneEntity
    {
        public string MainStoneId { get; set; }
        public string MainStoneName { get; set; }
        public int? SortCode { get; set; }
    }
}
