// Stand-in for LeaRun.Cache.Factory (the framework's cache, a cache server in production):
// one in-process cache with expiry.
using System;
using System.Collections.Generic;

namespace LeaRun.Cache.Factory
{
    /// <summary>
    /// 缓存工厂
    /// </summary>
    public static class CacheFactory
    {
        private static readonly InProcessCache Instance = new InProcessCache();

        public static InProcessCache Cache()
        {
            return Instance;
        }
    }

    /// <summary>
    /// 进程内缓存（带过期时间）
    /// </summary>
    public class InProcessCache
    {
        private static readonly TimeSpan DefaultLifetime = TimeSpan.FromMinutes(10);

        private readonly Dictionary<string, KeyValuePair<object, DateTime>> items = new Dictionary<string, KeyValuePair<object, DateTime>>();
        private readonly object itemsLock = new object();

        public T GetCache<T>(string cacheKey)
        {
            lock (itemsLock)
            {
                KeyValuePair<object, DateTime> item;
                if (!items.TryGetValue(cacheKey, out item))
                {
                    return default(T);
                }
                if (item.Value <= DateTime.Now)
                {
                    items.Remove(cacheKey);
                    return default(T);
                }
                return item.Key is T value ? value : default(T);
            }
        }

        public void WriteCache<T>(T value, string cacheKey)
        {
            WriteCache(value, cacheKey, DateTime.Now.Add(DefaultLifetime));
        }

        public void WriteCache<T>(T value, string cacheKey, DateTime expireTime)
        {
            lock (itemsLock)
            {
                items[cacheKey] = new KeyValuePair<object, DateTime>(value, expireTime);
            }
        }
    }
}
