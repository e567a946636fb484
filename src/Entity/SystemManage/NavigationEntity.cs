/*
 * Holds one navigation entry with a ParentId, link, action type and Layer. NavType, Layer and
 * SortCode are nullable, so null means unset, and the class adds no defaults or checks.
 */
namespace LeaRun.Application.Entity.SystemManage
{
    /// <summary>
    /// 导航
    /// </summary>
    public class NavigationEntity
    {
        public string NavigationId { get; set; }
        public string ParentId { get; set; }
        public int? NavType { get; set; }
        public string EnCode { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string LinkUrl { get; set; }
        public string ActionType { get; set; }
        public int? Layer { get; set; }
        public string Remark { get; set; }
        public int? SortCode { get; set; }
    }
}
