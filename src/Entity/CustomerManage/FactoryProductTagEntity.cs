/*
 * Holds one series tag that a customer takes from a factory, as a tag and tag item pair. Each half
 * has its id and a copied name.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 客户引用的厂家货品系列
    /// </summary>
    public class FactoryProductTagEntity
    {
        public string FactoryProductTagId { get; set; }
        public string CustomerId { get; set; }
        public string FactoryId { get; set; }
        public string TagId { get; set; }
        public string TagName { get; set; }
        public string TagItemId { get; set; }
        public string TagItemName { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Each call yields a different key, so calling Create on an entity that was already saved
        /// gives it a new identity.
        /// </summary>
        public void Create()
        {
            this.FactoryProductTagId = Guid.NewGuid().ToString();
            this.CreateDate = DateTime.Now;
        }

        public void Modify(string keyValue)
        {
            this.FactoryProductTagId = keyValue;
            this.ModifyDate = DateTime.Now;
        }
    }
}
