/*
 * Holds the filter choices offered to the client as two string lists, main-stone weights and
 * sizes, both null until filled.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 钻石级数筛选项
    /// </summary>
    public class Search
    {
        public List<string> MainStoneWeights { get; set; }
        public List<string> Sizes { get; set; }
    }
}
