/*
 * A buyer given by CustomerContactId and Contact.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 买家
    /// </summary>
    public class ResGetListUserEntity
    {
        public string CustomerContactId { get; set; }
        public string Contact { get; set; }
    }
}
