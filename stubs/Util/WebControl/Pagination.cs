// Stand-in for LeaRun.Util.WebControl.Pagination (the framework's paging parameters).
namespace LeaRun.Util.WebControl
{
    /// <summary>
    /// 分页参数
    /// </summary>
    public class Pagination
    {
        public int page { get; set; }
        public int rows { get; set; }
        public string sidx { get; set; }
        public string sord { get; set; }
    }
}
