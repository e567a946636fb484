/*
 * Records an order's state, then for nine steps (EnabledMark, DeleteMark, CheckC, CheckB, CheckA,
 * Purchase, Bill, Express, Complete) a state value, a date string, and the id and name of the user
 * who set it.
 */
namespace LeaRun.Application.WCF.Entity
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public class State
    {
        /// <summary>
        /// A string here, not the OrderState enum type, so any text fits and nothing in this class
        /// checks it against the enum's members.
        /// </summary>
        public string OrderState { get; set; }
        /// <summary>
        /// EnabledMark and DeleteMark are plain ints that read 0 when unset, while every later
        /// step's state is nullable, so null stays distinct from 0 there.
        /// </summary>
        public int EnabledMark { get; set; }
        public string EnabledMarkDate { get; set; }
        public string EnabledMarkUserId { get; set; }
        public string EnabledMarkUserName { get; set; }
        public int DeleteMark { get; set; }
        public string DeleteMarkDate { get; set; }
        public string DeleteMarkUserId { get; set; }
        public string DeleteMarkUserName { get; set; }
        public int? CheckCState { get; set; }
        public string CheckCDate { get; set; }
        public string CheckCUserId { get; set; }
        public string CheckCUserName { get; set; }
        public int? CheckBState { get; set; }
        public string CheckBDate { get; set; }
        public string CheckBUserId { get; set; }
        public string CheckBUserName { get; set; }
        public int? CheckAState { get; set; }
        public string CheckADate { get; set; }
        public string CheckAUserId { get; set; }
        public string CheckAUserName { get; set; }
        public int? PurchaseState { get; set; }
        public string PurchaseDate { get; set; }
        public string PurchaseUserId { get; set; }
        public string PurchaseUserName { get; set; }
        public int? BillState { get; set; }
        public string BillDate { get; set; }
        public string BillUserId { get; set; }
        public string BillUserName { get; set; }
        public int? ExpressState { get; set; }
        public string ExpressDate { get; set; }
        public string ExpressUserId { get; set; }
        public string ExpressUserName { get; set; }
        public int? CompleteState { get; set; }
        public string CompleteDate { get; set; }
        public string CompleteUserId { get; set; }
        public string CompleteUserName { get; set; }
    }
}
