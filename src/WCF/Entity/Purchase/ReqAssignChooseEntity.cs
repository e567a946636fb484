/*
 * Sends userId and manageId with the id and name of the user picked to choose goods.
 */
namespace LeaRun.Application.WCF.Entity.Purchase
{
    /// <summary>
    /// 指派选货请求
    /// </summary>
    public class ReqAssignChooseEntity
    {
        public string userId { get; set; }
        public string manageId { get; set; }
        public string ChooseUserId { get; set; }
        public string ChooseUserName { get; set; }
    }
}
