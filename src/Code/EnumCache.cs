/*
 * Cache key names. They have no explicit values, so they number from 0 in declared order, and
 * reordering them changes those numbers.
 */
namespace LeaRun.Application.Code
{
    /// <summary>
    /// 缓存键名
    /// </summary>
    public enum EnumCache
    {
        ExpressApi,
        Order,
        Get,
        ProductSearch
    }
}
