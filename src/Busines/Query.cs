using System.Collections.Generic;
using System.Linq;
using LeaRun.Data.Repository;

namespace LeaRun.Application.Busines
{
    /// <summary>
    /// Pieces shared by the business classes' queries.
    /// </summary>
    internal static class Query
    {
        /// <summary>
        /// The ids of an IN list as Str.GetWhereIds writes it ("'a','b'"), for a parameter list.
        /// </summary>
        public static List<string> Ids(string whereIds)
        {
            if (string.IsNullOrWhiteSpace(whereIds))
            {
                return new List<string>();
            }
            return whereIds.Split(',')
                .Select(id => id.Trim().Trim('\'').Trim())
                .Where(id => id.Length > 0)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The customer's rows of a factory-link table for one factory; with a null or empty
        /// factoryId, the rows for all of the customer's factories.
        /// </summary>
        public static IEnumerable<T> ByCustomerAndFactory<T>(string table, string customerId, string factoryId, string orderBy = "")
        {
            using (Database db = new Database())
            {
                return db.FindList<T>(
                    "SELECT * FROM " + table + " WHERE CustomerId = @customerId AND (@factoryId IS NULL OR FactoryId = @factoryId)" + orderBy,
                    new { customerId, factoryId = string.IsNullOrEmpty(factoryId) ? null : factoryId });
            }
        }
    }
}
