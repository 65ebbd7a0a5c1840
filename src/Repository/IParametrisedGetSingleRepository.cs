/*
 * Fetches one entity for a given parameter; TEntity is covariant and TParameter contravariant.
 */
namespace Calrevel.Web.Repository
{
    public interface IParametrisedGetSingleRepository<out TEntity, in TParameter>
        where TEntity : class
    {
        TEntity Get(TParameter parameterValue);
    }
}
