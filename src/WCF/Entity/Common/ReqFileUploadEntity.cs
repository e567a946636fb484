/*
 * Request describing an uploaded file and the outcome of its upload. manageType and state are
 * nullable, so they stay null when the caller omits them, and errorCode with errorMessage carry
 * failure details.
 */
namespace LeaRun.Application.WCF.Entity.Common
{
    /// <summary>
    /// 文件上传请求
    /// </summary>
    public class ReqFileUploadEntity
    {
        public string oSSId { get; set; }
        public string manageId { get; set; }
        public int? manageType { get; set; }
        public string userId { get; set; }
        public string fileType { get; set; }
        public int? state { get; set; }
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
    }
}
