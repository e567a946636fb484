/*
 * Carries one stock transfer list row back to a caller; CreateDate and ModifyDate are plain
 * strings, not DateTime.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 库存调拨列表返回实体
    /// </summary>
    public class ResFactoryGetStockAddressList
    {
        public string Barcode { get; set; }
        public string FactoryId { get; set; }
        /// <summary>
        /// Both marks are nullable, so a row may carry neither.
        /// </summary>
        public int? AddressMark { get; set; }
        public int? AddressAttachMark { get; set; }
        public string CreateDate { get; set; }
        public string ModifyDate { get; set; }
    }
}
