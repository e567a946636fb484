/*
 * Holds a name and a string value under ItemId with an optional SortCode, so numeric values are
 * kept as text.
 */
namespace LeaRun.Application.Entity.SystemManage
{
    /// <summary>
    /// 数据字典明细
    /// </summary>
    public class DataItemDetailEntity
    {
        public string ItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemValue { get; set; }
        public int? SortCode { get; set; }
    }
}
