/*
 * Looks up one diamond row in the Diamond table by its DiamondId.
 */
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 裸石（钻石）
    /// </summary>
    public class DiamondBLL
    {
        public DiamondEntity GetEntity(string keyValue)
        {
            using (Database db = new Database())
            {
                // keyValue is passed as a parameter named keyValue, matching @keyValue in the
                // query.
                return db.FindEntity<DiamondEntity>(
                    "SELECT * FROM Diamond WHERE DiamondId = @keyValue",
                    new { keyValue });
            }
        }
    }
}
