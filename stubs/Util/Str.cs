// Stand-in for LeaRun.Util.Str (the framework's string helper): id lists for SQL "in (...)".
using System.Collections.Generic;
using System.Linq;

namespace LeaRun.Util
{
    /// <summary>
    /// 字符串操作
    /// </summary>
    public static class Str
    {
        public static string GetWhereIds(List<string> ids)
        {
            if (ids == null)
            {
                return "";
            }
            return string.Join(",", ids.Select(id => "'" + id + "'"));
        }
    }
}
