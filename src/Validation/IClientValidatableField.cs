/*
 * Implemented by validators that produce HTML attribute text for client-side validation.
 */
namespace Calrevel.Web.Validation
{
    public interface IClientValidatableField
    {
        string GetClientValidationHtmlAttributes();
    }
}
