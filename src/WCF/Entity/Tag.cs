/*
 * A tag with its items in TagItem, which stays null unless assigned; each item carries its own
 * sort code.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 标签
    /// </summary>
    public class Tag
    {
        public string TagId { get; set; }
        public string TagName { get; set; }
        public int SortCode { get; set; }
        public List<TagItem> TagItem { get; set; }
    }
}
