/*
 * Read contract for identifiable entities: a queryable of all of them, or one looked up by string
 * ID.
 */
using System.Linq;

namespace Calrevel.Web.Domain
{
    public interface IDomainService<out T>
        where T : class, IIdentifiable
    {
        IQueryable<T> GetAll();
        T GetById(string id);
    }
}
