/*
 * Exposes a maximum cache age and whether output caching is switched on.
 */
using System;

namespace Calrevel.Web.Caching
{
    public interface ICacheSettings
    {
        TimeSpan CacheMaxAge { get; }
        bool EnableOutputCache { get; }
    }
}
