/*
 * Holds two mark values for a barcode within a factory. With no GUID key and no Create or Modify
 * helpers, callers set both dates.
 */
using System;

namespace LeaRun.Application.Entity.ProductManage
{
    /// <summary>
    /// 库存调拨
    /// </summary>
    public class StockAddressEntity
    {
        public string Barcode { get; set; }
        public string FactoryId { get; set; }
        public int? AddressMark { get; set; }
        public int? AddressAttachMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }
    }
}
