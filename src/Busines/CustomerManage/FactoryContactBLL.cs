using System;
using System.Collections.Generic;
using LeaRun.Application.Code;
using LeaRun.Application.Entity.CustomerManage;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines.CustomerManage
{
    /// <summary>
    /// 客户引用的工厂（客户与工厂的关联）
    /// </summary>
    public class FactoryContactBLL
    {
        /// <summary>
        /// The customer's settings that belong to one factory link, removed with the link.
        /// </summary>
        private static readonly string[] ChildTables =
        {
            "FactoryProductChannel", "FactoryProductGoldTypeItem", "FactoryProductDiamond",
            "FactoryProductCategory", "FactoryProductMain", "FactoryProductTag"
        };

        /// <summary>
        /// The factories the customer links to, by SortCode.
        /// </summary>
        public IEnumerable<FactoryContactEntity> GetList(string customerId)
        {
            using (Database db = new Database())
            {
                return db.FindList<FactoryContactEntity>(
                    "SELECT * FROM FactoryContact WHERE CustomerId = @customerId ORDER BY SortCode",
                    new { customerId });
            }
        }

        /// <summary>
        /// Whether another link between the same customer and factory already exists (the link
        /// itself, by its FactoryContactId, does not count, so an edit is not refused).
        /// </summary>
        public bool CheckExsit(FactoryContactEntity entity)
        {
            using (Database db = new Database())
            {
                return db.FindObject<long>(
                    "SELECT COUNT(*) FROM FactoryContact WHERE CustomerId = @CustomerId AND FactoryId = @FactoryId"
                    + " AND (@FactoryContactId IS NULL OR FactoryContactId <> @FactoryContactId)",
                    new { entity.CustomerId, entity.FactoryId, entity.FactoryContactId }) > 0;
            }
        }

        /// <summary>
        /// Deletes the link and, in the same transaction, the customer's channel, gold type,
        /// diamond, category, product and tag settings for that factory.
        /// </summary>
        public void Remove(string keyValue)
        {
            using (Database db = new Database().BeginTrans())
            {
                FactoryContactEntity entity = db.FindEntity<FactoryContactEntity>(
                    "SELECT * FROM FactoryContact WHERE FactoryContactId = @keyValue", new { keyValue });
                if (entity != null)
                {
                    foreach (string table in ChildTables)
                    {
                        db.ExecuteBySql(
                            "DELETE FROM " + table + " WHERE CustomerId = @CustomerId AND FactoryId = @FactoryId",
                            new { entity.CustomerId, entity.FactoryId });
                    }
                    db.Delete<FactoryContactEntity>("FactoryContactId", keyValue);
                }
                db.Commit();
            }
        }

        /// <summary>
        /// Saves, in one transaction, the link (inserted when keyValue is empty, else updated,
        /// keeping its stored DiamondDiscount)
        /// and each Add / Modify / Update / Delete list of its channel, gold type and diamond
        /// settings. A null dictionary changes nothing.
        /// </summary>
        public void Save(string keyValue, FactoryContactEntity entity,
            Dictionary<OperationType, List<FactoryProductChannelEntity>> channelData,
            Dictionary<OperationType, List<FactoryProductGoldTypeItemEntity>> goldTypeItemData,
            Dictionary<OperationType, List<FactoryProductDiamondEntity>> diamondData)
        {
            using (Database db = new Database().BeginTrans())
            {
                if (string.IsNullOrEmpty(keyValue))
                {
                    db.Insert(entity);
                }
                else
                {
                    entity.FactoryContactId = keyValue;
                    // The retailer's request carries no discount: the stored one is kept.
                    entity.DiamondDiscount = db.FindObject<decimal>(
                        "SELECT DiamondDiscount FROM FactoryContact WHERE FactoryContactId = @keyValue", new { keyValue });
                    db.Update(entity, "FactoryContactId");
                }
                Apply(db, channelData, "FactoryProductChannelId", p => p.FactoryProductChannelId);
                Apply(db, goldTypeItemData, "FactoryProductGoldTypeItemId", p => p.FactoryProductGoldTypeItemId);
                Apply(db, diamondData, "FactoryProductDiamondId", p => p.FactoryProductDiamondId);
                db.Commit();
            }
        }

        private static void Apply<T>(Database db, Dictionary<OperationType, List<T>> data, string keyName, Func<T, string> keyOf)
        {
            if (data == null)
            {
                return;
            }
            // Deletions first, then changes, then new rows.
            foreach (OperationType operation in new[] { OperationType.Delete, OperationType.Modify, OperationType.Update, OperationType.Add })
            {
                List<T> list;
                if (!data.TryGetValue(operation, out list) || list == null)
                {
                    continue;
                }
                foreach (T item in list)
                {
                    if (operation == OperationType.Delete)
                    {
                        db.Delete<T>(keyName, keyOf(item));
                    }
                    else if (operation == OperationType.Add)
                    {
                        db.Insert(item);
                    }
                    else
                    {
                        db.Update(item, keyName);
                    }
                }
            }
        }
    }
}
