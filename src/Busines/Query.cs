using System;
using System.Collections.Generic;
using System.Linq;

namespace LeaRun.Application.Busines
{
    /// <summary>
    /// Arguments shared by the business classes' queries.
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
    }
}
