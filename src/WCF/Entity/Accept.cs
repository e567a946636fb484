/*
 * Carries delivery details as plain strings, from recipient name through province, city, county
 * and street to postcode and phones; the class validates none of them.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 收货信息
    /// </summary>
    public class Accept
    {
        public string AcceptName { get; set; }
        public string AcceptProvince { get; set; }
        public string AcceptCity { get; set; }
        public string AcceptCounty { get; set; }
        public string AcceptStreet { get; set; }
        public string AcceptAddress { get; set; }
        public string AcceptPostCode { get; set; }
        public string AcceptMobile { get; set; }
        public string AcceptTelphone { get; set; }
    }
}
