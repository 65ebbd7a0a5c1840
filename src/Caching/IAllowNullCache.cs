/*
 * Cache contract for reference types only, offering load-on-miss, a TryGet that fills a ref
 * argument, add-if-absent and overwrite, each with an expiry.
 */
using System;

namespace Calrevel.Web.Caching
{
    public interface IAllowNullCache<T>
        where T : class
    {
        T Get(string key, Func<T> getWhenNotInCache, TimeSpan expirationTime);
        bool TryGet(string key, ref T cachedValue);
        bool AddIfDoesntExist(string key, T value, TimeSpan expirationTime);
        void Set(string key, T value, TimeSpan expirationTime);
    }
}
