/*
 * Supplies an HttpContextBase and an HttpRequestBase behind an interface.
 */
using System.Web;

namespace Calrevel.Web.Contexts
{
    public interface IHttpContextBaseProvider
    {
        HttpContextBase GetHttpContextBase();
        HttpRequestBase GetHttpRequestBase();
    }
}
