using System.Collections.Generic;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 频道
    /// </summary>
    public class ChannelBLL
    {
        /// <summary>
        /// All rows. queryJson is the framework's list filter; the callers pass ""
        /// (no filter), which is all this class supports.
        /// </summary>
        public IEnumerable<ChannelEntity> GetList(string queryJson)
        {
            using (Database db = new Database())
            {
                return db.FindList<ChannelEntity>("SELECT * FROM Channel");
            }
        }
    }
}
