using System.Collections.Generic;
using System.Linq;
using LeaRun.Application.Entity.ProductManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.ProductManage
{
    /// <summary>
    /// 库存（计件成品、空托现货）
    /// </summary>
    public class StockBLL
    {
        // Stock Status: 1 on sale, 2 reserved, 3 sold; any other value (or none) is off sale.
        private const int OnSale = 1;
        private const int Reserved = 2;
        private const int Sold = 3;

        /// <summary>
        /// All stock rows of the factory.
        /// </summary>
        public IEnumerable<StockEntity> GetList(string factoryId)
        {
            using (Database db = new Database())
            {
                return db.FindList<StockEntity>(
                    "SELECT * FROM Stock WHERE FactoryId = @factoryId ORDER BY CreateDate",
                    new { factoryId });
            }
        }

        /// <summary>
        /// The piece with this barcode in the factory's stock of one kind (stockType 1: inlay
        /// piece goods, 2: ring mounts), as the cart checks need it:
        /// the rows that are on sale or reserved when there are any;
        /// an empty list when the piece is there but off sale;
        /// when the piece is sold or gone, null for ring mounts and an empty list for inlay piece
        /// goods (whose callers read an empty list as sold, and call FirstOrDefault on it).
        /// </summary>
        public IEnumerable<StockEntity> GetList(string factoryId, string barcode, int stockType)
        {
            List<StockEntity> rows;
            using (Database db = new Database())
            {
                rows = db.FindList<StockEntity>(
                    "SELECT * FROM Stock WHERE FactoryId = @factoryId AND Barcode = @barcode AND StockType = @stockType"
                    + " ORDER BY CreateDate DESC",
                    new { factoryId, barcode, stockType }).ToList();
            }
            List<StockEntity> notSold = rows.Where(p => p.Status != Sold).ToList();
            if (notSold.Count == 0 && stockType != 1)
            {
                return null;
            }
            return notSold.Where(p => p.Status == OnSale || p.Status == Reserved).ToList();
        }

        /// <summary>
        /// The factory's stock row with this barcode, whatever its state; null when there is none.
        /// </summary>
        public StockEntity GetEntityByBarcode(string barcode, string factoryId)
        {
            using (Database db = new Database())
            {
                return db.FindEntity<StockEntity>(
                    "SELECT * FROM Stock WHERE FactoryId = @factoryId AND Barcode = @barcode ORDER BY CreateDate DESC LIMIT 1",
                    new { factoryId, barcode });
            }
        }
    }
}
