/*
 * Holds an item's id, code and name, with no dates or helpers.
 */
namespace LeaRun.Application.Entity.SystemManage
{
    /// <summary>
    /// 数据字典分类
    /// </summary>
    public class DataItemEntity
    {
        public string ItemId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
    }
}
