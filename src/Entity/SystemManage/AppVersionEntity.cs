/*
 * Describes one app release with a VersionCode string, an update message, a package URL and a
 * forced-update mark. VersionId is a nullable int set by the caller.
 */
using System;

namespace LeaRun.Application.Entity.SystemManage
{
    /// <summary>
    /// App版本
    /// </summary>
    public class AppVersionEntity
    {
        public int? VersionId { get; set; }
        public string VersionCode { get; set; }
        public string UpdateMsg { get; set; }
        public string ApkUrl { get; set; }
        public int? ForcedUpdateMark { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
