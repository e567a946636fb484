/*
 * One print template in a list response. TemplateJson holds the template body as a JSON string
 * that this class does not parse. SysMark and DeleteMark are non-nullable ints, so an unset value
 * reads as 0, while PrintType stays null when absent.
 */
namespace LeaRun.Application.WCF.Entity.Common
{
    /// <summary>
    /// 打印模板
    /// </summary>
    public class ResGetListPrintTemplateEntity
    {
        public string PrintId { get; set; }
        public int? PrintType { get; set; }
        public string CustomerId { get; set; }
        public string ChannelId { get; set; }
        public string Title { get; set; }
        public string TemplateJson { get; set; }
        public int SysMark { get; set; }
        public int DeleteMark { get; set; }
        public int SortCode { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }

        public static ResGetListPrintTemplateEntity GetEntity()
        {
            return new ResGetListPrintTemplateEntity();
        }
    }
}
