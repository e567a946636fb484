/*
 * One navigation entry returned to callers. ParentId and Layer place it in the menu tree, and
 * ActionType is a string list that GetEntity leaves null. NavType and Layer are nullable, while
 * SortCode defaults to 0.
 */
using System.Collections.Generic;

namespace LeaRun.Application.WCF.Entity.Common
{
    /// <summary>
    /// 导航
    /// </summary>
    public class ResNavigationEntity
    {
        public string NavigationId { get; set; }
        public string ParentId { get; set; }
        public int? NavType { get; set; }
        public string EnCode { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string LinkUrl { get; set; }
        public string Remark { get; set; }
        public List<string> ActionType { get; set; }
        public int? Layer { get; set; }
        public int SortCode { get; set; }

        public static ResNavigationEntity GetEntity()
        {
            return new ResNavigationEntity();
        }
    }
}
