/*
 * Sends a request object to a URI with an optional method, or a GET, and returns the result as T.
 */
namespace Calrevel.Web
{
    public interface IJsonWebClient
    {
        T MakeServiceRequest<T>(string uri, object request, string method = null);
        T MakeServiceGetRequest<T>(string uri);
    }
}
