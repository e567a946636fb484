/*
 * Reads the entry rows of one new-product promotion from the ActivityNewProductEntry table, taking
 * the promotion id from a client request object.
 */
using System.Collections.Generic;
using LeaRun.Application.Entity.ActivityManage;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ActivityManage
{
    /// <summary>
    /// 产品上新资料
    /// </summary>
    public class ActivityNewProductEntryBLL
    {
        /// <summary>
        /// The entries of one new-product promotion (request.NewProductId), by SortCode.
        /// </summary>
        public IEnumerable<ActivityNewProductEntryEntity> GetList(ReqClientGetListActivityNewProductEntryEntity request)
        {
            // The using block disposes the Database once the query returns or throws.
            using (Database db = new Database())
            {
                // The anonymous object's member is named NewProductId, which binds it to
                // @NewProductId.
                return db.FindList<ActivityNewProductEntryEntity>(
                    "SELECT * FROM ActivityNewProductEntry WHERE NewProductId = @NewProductId ORDER BY SortCode",
                    new { request.NewProductId });
            }
        }
    }
}
