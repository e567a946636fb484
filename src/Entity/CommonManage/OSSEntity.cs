/*
 * One file-upload record that stamps its own key and times through Create and Modify.
 */
using System;

namespace LeaRun.Application.Entity.CommonManage
{
    /// <summary>
    /// 文件上传(OSS)记录
    /// </summary>
    public class OSSEntity
    {
        public string OSSId { get; set; }
        public string ManageId { get; set; }
        public int? ManageType { get; set; }
        public string UserId { get; set; }
        public string FileType { get; set; }
        public string FilePath { get; set; }
        public int? State { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Guid.NewGuid().ToString() gives the 36-character hyphenated form; DateTime.Now is local
        /// time, not UTC.
        /// </summary>
        public void Create()
        {
            this.OSSId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Only the key and ModifyDate change; CreateDate keeps whatever it held, which is null on
        /// an object that never went through Create.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.OSSId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
