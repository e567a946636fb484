/*
 * Holds the search options for empty-setting ring stock as four string lists, each null until
 * filled.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.ClientUser
{
    /// <summary>
    /// 空托现货搜索条件
    /// </summary>
    public class StockRingList
    {
        public List<string> GoldTypeItemList { get; set; }
        public List<string> CategoryList { get; set; }
        public List<string> SizeList { get; set; }
        public List<string> MainStoneSizeList { get; set; }
    }
}
