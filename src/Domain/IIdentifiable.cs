/*
 * Gives an entity a readable and writable string ID, the key used by the GetById lookups.
 */
namespace Calrevel.Web.Domain
{
    public interface IIdentifiable
    {
        string ID { get; set; }
    }
}
