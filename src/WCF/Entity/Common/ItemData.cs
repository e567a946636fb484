/*
 * One entry of a data dictionary: a display name, its stored value and a sort position.
 */
namespace LeaRun.Application.WCF.Entity.Common
{
    /// <summary>
    /// 数据字典明细
    /// </summary>
    public class ItemData
    {
        public string ItemName { get; set; }
        public string ItemValue { get; set; }
        public int SortCode { get; set; }
    }
}
