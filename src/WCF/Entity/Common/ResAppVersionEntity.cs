/*
 * App version record returned to clients. VersionId is an int while VersionCode is a string, and
 * ForcedUpdateMark is nullable, so null is distinct from any set value.
 */
namespace LeaRun.Application.WCF.Entity.Common
{
    /// <summary>
    /// App版本信息
    /// </summary>
    public class ResAppVersionEntity
    {
        public int VersionId { get; set; }
        public string VersionCode { get; set; }
        public string UpdateMsg { get; set; }
        public string UpdateDate { get; set; }
        public string ApkUrl { get; set; }
        public int? ForcedUpdateMark { get; set; }
    }
}
