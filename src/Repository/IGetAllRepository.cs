/*
 * Covariant repository contract that returns entities of T as an IQueryable, so callers can
 * compose further queries.
 */
using System.Linq;

namespace Calrevel.Web.Repository
{
    public interface IGetAllRepository<out T>
    {
        IQueryable<T> GetAll();
    }
}
