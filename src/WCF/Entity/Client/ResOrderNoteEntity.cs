/*
 * Describes one note attached to an order as sent to the client. NoteType and DeleteMark are
 * nullable, so a missing value stays null instead of becoming 0.
 */
namespace LeaRun.Application.WCF.Entity.Client
{
    /// <summary>
    /// 订单备注返回实体
    /// </summary>
    public class ResOrderNoteEntity
    {
        public string OrderNoteId { get; set; }
        public string OrderId { get; set; }
        public int? NoteType { get; set; }
        public string Note { get; set; }
        public int? DeleteMark { get; set; }
        public string CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }

        /// <summary>
        /// Returns a fresh instance with every property null.
        /// </summary>
        public static ResOrderNoteEntity GetEntity()
        {
            return new ResOrderNoteEntity();
        }
    }
}
