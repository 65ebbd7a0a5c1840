/*
 * Single-method contract that reports whether the application is running in debug mode.
 */
namespace Calrevel.Web.Utilities
{
    public interface IDebuggerStatusProvider
    {
        bool IsDebugMode();
    }
}
