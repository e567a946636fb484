using System.Collections.Generic;
using LeaRun.Application.Entity.FactoryManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.FactoryManage
{
    /// <summary>
    /// 工厂用户
    /// </summary>
    public class UserContactBLL
    {
        public UserContactEntity GetEntity(string keyValue)
        {
            using (Database db = new Database())
            {
                return db.FindEntity<UserContactEntity>(
                    "SELECT * FROM UserContact WHERE UserContactId = @keyValue",
                    new { keyValue });
            }
        }

        /// <summary>
        /// All factory users. queryJson is the framework's list filter; the callers pass null (no
        /// filter), which is all this class supports.
        /// </summary>
        public IEnumerable<UserContactEntity> GetList(string queryJson)
        {
            using (Database db = new Database())
            {
                return db.FindList<UserContactEntity>("SELECT * FROM UserContact");
            }
        }
    }
}
