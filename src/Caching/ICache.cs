/*
 * Generic cache contract: plain lookup, lookup that loads on a miss with an expiry, add-if-absent
 * and unconditional set.
 */
using System;

namespace Calrevel.Web.Caching
{
    public interface ICache<T>
    {
        T Get(string key);
        T Get(string key, Func<T> getWhenNotInCache, TimeSpan expirationTime);
        bool AddIfDoesntExist(string key, T value, TimeSpan expirationTime);
        void Set(string key, T value, TimeSpan expirationTime);
    }
}
