/*
 * Exposes a single Ninject kernel through a public, writable static field shared across the
 * process.
 */
using Ninject;

namespace Calrevel.Web
{
    public static class DependencyModule
    {
        public static IKernel Kernel;
    }
}
