/*
 * Provides one shared empty ILookup for each pair of TKey and TElement.
 */
using System.Linq;

namespace Calrevel.Web.Utilities
{
    public static class EmptyLookup<TKey, TElement>
    {
        /// <summary>
        /// The key selector never runs, because the source is empty.
        /// </summary>
        static readonly ILookup<TKey, TElement> InternalInstance = Enumerable
            .Empty<TElement>()
            .ToLookup(x => default(TKey));

        public static ILookup<TKey, TElement> Instance
        {
            get
            {
                return InternalInstance;
            }
        }
    }
}
