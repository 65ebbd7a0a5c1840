/*
 * Reads a named request parameter's value, either without a source or restricted to the query
 * string or the form.
 */
namespace Calrevel.Web.Repository
{
    public interface IWebRequestParameterRepository
    {
        string GetParameterValue(string parameterName);
        string GetParameterValue(string parameterName, WebRequestParameterType parameterType);
    }
}
