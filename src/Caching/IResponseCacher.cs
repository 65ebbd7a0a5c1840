/*
 * Contract for caching a response on the server for a period, optionally varying by the named
 * headers.
 */
using System;
using System.Collections.Generic;

namespace Calrevel.Web.Caching
{
    public interface IResponseCacher
    {
        void CacheResponseOnServer(TimeSpan cachePeriod, IEnumerable<string> varyByHeaders = null);
    }
}
