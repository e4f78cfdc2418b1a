// Stand-in for Enterprise Library's Caching block (not served here): one in-memory cache per
// name, returned by CacheFactory.GetCacheManager.
using System.Collections.Concurrent;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    public interface ICacheManager
    {
        void Add(string key, object value);

        object GetData(string key);
    }

    public static class CacheFactory
    {
        private static readonly ConcurrentDictionary<string, ICacheManager> caches = new ConcurrentDictionary<string, ICacheManager>();

        public static ICacheManager GetCacheManager(string cacheManagerName)
        {
            // Any name, null included, gets its own empty cache here; Enterprise Library builds
            // cache managers only from configuration.
            return caches.GetOrAdd(cacheManagerName ?? string.Empty, name => new MemoryCacheManager());
        }

        private class MemoryCacheManager : ICacheManager
        {
            private readonly ConcurrentDictionary<string, object> items = new ConcurrentDictionary<string, object>();

            public void Add(string key, object value)
            {
                items[key] = value;
            }

            public object GetData(string key)
            {
                object value;
                return items.TryGetValue(key, out value) ? value : null;
            }
        }
    }
}
