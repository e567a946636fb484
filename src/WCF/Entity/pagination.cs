/*
 * Paging input: page and rows as ints, both 0 when unset, and sidx and sord as strings.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 分页参数
    /// </summary>
    public class pagination
    {
        public int page { get; set; }
        public int rows { get; set; }
        public string sidx { get; set; }
        public string sord { get; set; }
    }
}
