/*
 * Looks up one factory row in the Manufacturers table by its FactoryId.
 */
using LeaRun.Application.Entity.FactoryManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.FactoryManage
{
    /// <summary>
    /// 工厂（厂家）
    /// </summary>
    public class ManufacturersBLL
    {
        /// <summary>
        /// keyValue must be a factory id, since it is matched against the FactoryId column.
        /// </summary>
        public ManufacturersEntity GetEntity(string keyValue)
        {
            using (Database db = new Database())
            {
                return db.FindEntity<ManufacturersEntity>(
                    "SELECT * FROM Manufacturers WHERE FactoryId = @keyValue",
                    new { keyValue });
            }
        }
    }
}
