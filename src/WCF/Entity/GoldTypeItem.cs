/*
 * A gold type item reduced to id, name and sort code, with SortCode 0 when unset.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 成色
    /// </summary>
    public class GoldTypeItem
    {
        public string GoldTypeItemId { get; set; }
        public string GoldTypeItemName { get; set; }
        public int SortCode { get; set; }
    }
}
