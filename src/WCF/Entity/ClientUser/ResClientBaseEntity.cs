/*
 * Bundles the client's base lookup data into one response: several lookup lists plus the search
 * options for inlay and ring stock. GetEntity returns an instance whose lists and option objects
 * are all null, so the builder must assign each one it wants sent.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.ClientUser
{
    /// <summary>
    /// 基础数据
    /// </summary>
    public class ResClientBaseEntity
    {
        public List<BaseFactory> Factory { get; set; }
        public List<Channel> Channel { get; set; }
        public List<GoldTypeItem> GoldTypeItem { get; set; }
        public List<Category> Category { get; set; }
        public List<CategoryItem> CategoryItem { get; set; }
        public List<Tag> Tag { get; set; }
        public List<TagItem> TagItem { get; set; }
        public List<Remark> Remark { get; set; }
        public StockInlayList StockInlayList { get; set; }
        public StockRingList StockRingList { get; set; }

        public static ResClientBaseEntity GetEntity()
        {
            return new ResClientBaseEntity();
        }
    }
}
