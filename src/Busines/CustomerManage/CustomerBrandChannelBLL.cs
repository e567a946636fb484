using System.Collections.Generic;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 品牌频道
    /// </summary>
    public class CustomerBrandChannelBLL
    {
        /// <summary>
        /// The channel names (and aliases) of a brand, by SortCode.
        /// </summary>
        public IEnumerable<CustomerBrandChannelEntity> GetList(string brandId)
        {
            using (Database db = new Database())
            {
                return db.FindList<CustomerBrandChannelEntity>(
                    "SELECT * FROM CustomerBrandChannel WHERE BrandId = @brandId ORDER BY SortCode",
                    new { brandId });
            }
        }
    }
}
