/*
 * Single-method contract mapping one path string to another; WebServerPathMapper implements it.
 */
namespace Calrevel.Web
{
    public interface IPathMapper
    {
        string MapPath(string path);
    }
}
