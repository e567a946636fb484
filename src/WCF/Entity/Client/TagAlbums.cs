/*
 * Pairs a tag id with one of its tag item ids.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 标签相册
    /// </summary>
    public class TagAlbums
    {
        public string TagId { get; set; }
        public string TagItemId { get; set; }
    }
}
