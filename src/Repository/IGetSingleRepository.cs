/*
 * Covariant repository contract that returns one reference-type entity without taking any
 * parameter.
 */
namespace Calrevel.Web.Repository
{
    public interface IGetSingleRepository<out T> where T : class
    {
        T Get();
    }
}
