/*
 * One area node returned to callers. ParentId and Layer place it in the area hierarchy, and
 * SimpleSpelling with QuickQuery carry lookup text alongside AreaName.
 */
namespace LeaRun.Application.WCF.Entity.Common
{
    /// <summary>
    /// 区域
    /// </summary>
    public class ResAreaEntity
    {
        public string AreaId { get; set; }
        public string ParentId { get; set; }
        public string AreaName { get; set; }
        public int Layer { get; set; }
        public string SimpleSpelling { get; set; }
        public string QuickQuery { get; set; }
        public int SortCode { get; set; }

        public static ResAreaEntity GetEntity()
        {
            return new ResAreaEntity();
        }
    }
}
