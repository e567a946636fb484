/*
 * Links a customer to one product of one factory, with an optional sort order. Create assigns a
 * new GUID key and CreateDate; Modify sets the given key and ModifyDate.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户引用的厂家货品
    /// </summary>
    public class FactoryProductMainEntity
    {
        public string FactoryProductMainId { get; set; }
        public string CustomerId { get; set; }
        public string FactoryId { get; set; }
        public string ProductId { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        public void Create()
        {
            this.FactoryProductMainId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Must be given the existing key, since it overwrites FactoryProductMainId with keyValue.
        /// </summary>
        public void Modify(string keyValue)
        {
            this.FactoryProductMainId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
