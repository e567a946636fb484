/*
 * Writes one new IMContent row per call, keyed by a fresh GUID string, through a database
 * connection that is opened and disposed within the call.
 */
using System;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.MessageManage
{
    /// <summary>
    /// 推送消息
    /// </summary>
    public class IMContentBLL
    {
        /// <summary>
        /// Stores a message from one user to another, unread, dated now.
        /// </summary>
        public void Save(string sendUserId, string toUserId, int msgType, string msgContent)
        {
            using (Database db = new Database())
            {
                // CreateDate takes DateTime.Now, the server's local time rather than UTC, and the
                // sender and recipient ids are stored exactly as passed in.
                db.ExecuteBySql(
                    "INSERT INTO IMContent (ContentId, SendId, ToId, MsgType, MsgContent, ReadStatus, CreateDate)"
                    + " VALUES (@contentId, @sendUserId, @toUserId, @msgType, @msgContent, 0, @createDate)",
                    new { contentId = Guid.NewGuid().ToString(), sendUserId, toUserId, msgType, msgContent, createDate = DateTime.Now });
            }
        }
    }
}
