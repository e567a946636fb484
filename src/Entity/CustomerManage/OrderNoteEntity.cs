/*
 * Holds one note on an order, with an integer note type, a delete flag and the creator's id and
 * name. It has no Create, so OrderNoteId and CreateDate stay null unless they are set.
 */
using System;

namespace LeaRun.Application.Entity.CustomerManage
{
    /// <summary>
    /// 订单备注
    /// </summary>
    public class OrderNoteEntity
    {
        public string OrderNoteId { get; set; }
        public string OrderId { get; set; }
        public int? NoteType { get; set; }
        public string Note { get; set; }
        public int? DeleteMark { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreateUserId { get; set; }
        public string CreateUserName { get; set; }
    }
}
