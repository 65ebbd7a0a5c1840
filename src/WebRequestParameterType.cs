/*
 * Where a request parameter is read from: the query string or the posted form.
 */
namespace Calrevel.Web
{
    public enum WebRequestParameterType
    {
        QueryString,
        Form
    }
}
