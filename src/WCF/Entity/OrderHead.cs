/*
 * Text fields for one order's head: lettering, certificate, seller phone, description and gold
 * tag, each null when unset.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 订单信息
    /// </summary>
    public class OrderHead
    {
        public string Lettering { get; set; }
        public string Certificate { get; set; }
        public string SellerTelphone { get; set; }
        public string Description { get; set; }
        public string GoldTag { get; set; }
    }
}
