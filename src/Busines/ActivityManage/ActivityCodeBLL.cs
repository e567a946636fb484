using LeaRun.Application.Entity.ActivityManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ActivityManage
{
    /// <summary>
    /// 推广码
    /// </summary>
    public class ActivityCodeBLL
    {
        /// <summary>
        /// The promotion code of a record (e.g. a new-product entry), by that record's id; the
        /// newest when there are several, null when there is none.
        /// </summary>
        public ActivityCodeEntity GetEntityByValueId(string valueId)
        {
            using (Database db = new Database())
            {
                return db.FindEntity<ActivityCodeEntity>(
                    "SELECT * FROM ActivityCode WHERE ValueId = @valueId ORDER BY CreateDate DESC LIMIT 1",
                    new { valueId });
            }
        }
    }
}
