/*
 * Gives a per-request dictionary inside ASP.NET and a per-thread Hashtable elsewhere.
 */
using System.Collections;

namespace Calrevel.Web
{
    public static class Local
    {
        /// <summary>
        /// ThreadStatic gives each thread its own field, which is created lazily on first access
        /// outside a request.
        /// </summary>
        [System.ThreadStatic]
        private static IDictionary _data;

        public static IDictionary Data
        {
            get
            {
                if (IsWebRequest)
                {
                    return System.Web.HttpContext.Current.Items;
                }
                return _data ?? (_data = new Hashtable());
            }
        }

        private static bool IsWebRequest
        {
            get
            {
                return System.Web.HttpContext.Current != null;
            }
        }
    }
}
