using System;
using System.Linq;
using System.Linq.Expressions;

namespace Calrevel.Web.Data
{
    /// <summary>
    /// Marks a navigation property to be loaded with the query, by expression or by name.
    /// </summary>
    public interface IPropertyLoader<T>
    {
        IQueryable<T> Load<TResult>(IQueryable<T> target, Expression<Func<T, TResult>> property);

        /// <summary>
        /// This is less type-safe than the overload above. Prefer using the method above if possible.
        /// </summary>
        IQueryable<T> Load(IQueryable<T> target, string propertyName);
    }
}
