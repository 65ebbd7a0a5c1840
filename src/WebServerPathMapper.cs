/*
 * Implements IPathMapper by delegating to HostingEnvironment.MapPath, which maps a virtual path to
 * a physical server path.
 */
using System.Web.Hosting;

namespace Calrevel.Web
{
    public class WebServerPathMapper : IPathMapper
    {
        public string MapPath(string path)
        {
            return HostingEnvironment.MapPath(path);
        }

    }
}
