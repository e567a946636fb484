/*
 * Request about one counter, carrying counterId, manageId, userId, a counter payload and a
 * nullable deleteMark.
 */
namespace LeaRun.Application.WCF.Entity.FactoryBase
{
    /// <summary>
    /// 柜台请求实体
    /// </summary>
    public class ReqFactoryCounterEntity
    {
        public string counterId { get; set; }
        public string manageId { get; set; }
        public counter counter { get; set; }
        public string userId { get; set; }
        public int? deleteMark { get; set; }
    }
}
