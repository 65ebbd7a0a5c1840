/*
 * Server-side validator contract: test a property value and supply the message shown when it
 * fails.
 */
namespace Calrevel.Web.Validation
{
    public interface IFieldValidator
    {
        string GetErrorMessage();
        bool IsValid(object propertyValue);
    }
}
