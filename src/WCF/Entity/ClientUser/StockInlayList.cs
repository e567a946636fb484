/*
 * Holds the search options for inlay stock as five string lists, each null until the server fills
 * it.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.ClientUser
{
    /// <summary>
    /// 镶嵌现货搜索条件
    /// </summary>
    public class StockInlayList
    {
        public List<string> GoldTypeItemList { get; set; }
        public List<string> ShapeList { get; set; }
        public List<string> ColorList { get; set; }
        public List<string> CleaList { get; set; }
        public List<string> CutList { get; set; }
    }
}
