using System.Collections.Generic;
using System.Linq;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Application.WCF.Entity.Client;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 购物车
    /// </summary>
    public class CartBLL
    {
        /// <summary>
        /// The customer's cart rows for a product, and for one piece of it when a barcode is
        /// given (null barcode: every row of the product).
        /// </summary>
        public IEnumerable<CartEntity> GetList(string customerId, string productId, string barcode = null)
        {
            using (Database db = new Database())
            {
                return db.FindList<CartEntity>(
                    "SELECT * FROM Cart WHERE CustomerId = @customerId AND ProductId = @productId"
                    + " AND (@barcode IS NULL OR Barcode = @barcode) ORDER BY CreateDate",
                    new { customerId, productId, barcode });
            }
        }

        /// <summary>
        /// The customer's (request.manageId) cart rows with the ids in request.CartIds, with
        /// their factory, channel and gold type names (view FlyCart).
        /// </summary>
        public IEnumerable<FlyCartEntity> GetListByIds(ReqClientEditListCutEntity request)
        {
            if (request.CartIds == null || request.CartIds.Count == 0)
            {
                return new List<FlyCartEntity>();
            }
            using (Database db = new Database())
            {
                return db.FindList<FlyCartEntity>(
                    "SELECT f.* FROM FlyCart f INNER JOIN Cart c ON c.CartId = f.CartId"
                    + " WHERE c.CustomerId = @customerId AND f.CartId IN @ids ORDER BY f.CreateDate",
                    new { customerId = request.manageId, ids = request.CartIds.Distinct().ToList() });
            }
        }
    }
}
