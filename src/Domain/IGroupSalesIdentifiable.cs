/*
 * Gives an entity a readable and writable string Code property.
 */
namespace Calrevel.Web.Domain
{
    public interface IGroupSalesIdentifiable
    {
        string Code { get; set; }
    }
}
