/*
 * Holds a factory's id, full name, sort order and creation time, and has no methods.
 */
using System;

namespace LeaRun.Application.Entity.FactoryManage
{
    /// <summary>
    /// 厂商
    /// </summary>
    public class ManufacturersEntity
    {
        public string FactoryId { get; set; }
        public string FullName { get; set; }
        public int? SortCode { get; set; }
        public DateTime? CreateDate { get; set; }
    }
}
