/*
 * One album image: the original and thumbnail paths and a sortCode that reads 0 when unset.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 产品相册
    /// </summary>
    public class imageAlbums
    {
        public string originalPath { get; set; }
        public string thumbPath { get; set; }
        public int sortCode { get; set; }
    }
}
