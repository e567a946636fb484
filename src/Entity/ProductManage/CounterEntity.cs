/*
 * Holds one counter of a factory, with a name, sort order, delete flag, creator and times. Create
 * gives it a new GUID key and CreateDate. Modify sets the given key and ModifyDate and leaves
 * DeleteMark as the caller set it.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 柜台
    /// </summary>
    public class CounterEntity
    {
        public string CounterId { get; set; }
        public string FactoryId { get; set; }
        public string CounterName { get; set; }
        public int? SortCode { get; set; }
        public int? DeleteMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public DateTime? ModifyDate { get; set; }

        public void Create()
        {
            this.CounterId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        public void Modify(string keyValue)
        {
            this.CounterId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
