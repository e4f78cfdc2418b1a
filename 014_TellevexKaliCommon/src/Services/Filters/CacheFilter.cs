/*
 * Caches service results keyed by the request parameters, using a named cache from the Enterprise
 * Library caching block. In the before phase a hit puts the cached object in context.Data and
 * returns false, which makes the request skip the service; in the callback phase a non-null result
 * is stored. Parameters that are null or do not implement ICacheable pass straight through.
 */
using System;
using System.ComponentModel.Composition;
using Tellevex.Kali.Common.Abstractions;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Tellevex.Kali.Common.Util;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Tellevex.Kali.Common.Services.Filters
{
    [Export("Tellevex.Kali.Common.Services.Filters.CacheFilter", typeof(IFilter<RequestFilterChainContext>))]
    public class CacheFilter : IFilter<RequestFilterChainContext>, IInitialize
    {
        private ICacheManager m_cache;

        public bool Initialize(ConfigurationDictionary properties)
        {
            string cacheName;
            // Initialize must run before Process; without a cacheName it logs and throws, so the
            // filter cannot be built.
            if (properties.TryGetValue("cacheName", out cacheName))
            {
                m_cache = CacheFactory.GetCacheManager(cacheName);
            }
            else
            {
                ArgumentException ex = new ArgumentException("No cacheName specified for CacheFilter");
                Logger.Write(LogEntryFactory.ExceptionEntry(ex));
                throw ex;
            }
            return true;
        }

        public bool Process(ref RequestFilterChainContext context)
        {
            // Skip cache filter if the Params is null
            if (context.Params == null)
                return true;

            // The interface is looked up by full name through reflection and CacheKey is read from
            // it, so the cache key is that property's string form.
            Type iCacheable = context.Params.GetType().GetInterface("Tellevex.Kali.Common.Abstractions.ICacheable", false);
            // If the params doesn't implement ICacheable, then just pass this filter
            if (iCacheable == null)
                return true;

            string cacheKey = iCacheable.GetProperty("CacheKey").GetValue(context.Params, null).ToString();

            if (context.BeforeService)
            {
                object obj = m_cache.GetData(cacheKey);
                if (obj != null)
                {
                    context.Data = obj;
                    return false;
                }
            }
            else if (context.Data != null )
            {
                m_cache.Add(cacheKey, context.Data);
            }

            return true;
        }
    }
}
