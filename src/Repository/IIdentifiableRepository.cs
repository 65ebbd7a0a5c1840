/*
 * Covariant repository contract that fetches one identifiable entity by its string ID.
 */
using Calrevel.Web.Domain;

namespace Calrevel.Web.Repository
{
    public interface IIdentifiableRepository<out T> where T : class, IIdentifiable
    {
        T GetById(string id);
    }
}
