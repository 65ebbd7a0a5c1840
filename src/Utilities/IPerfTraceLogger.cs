/*
 * LogStep returns an IDisposable, so callers can scope a named step, plus extra strings, with a
 * using block.
 */
using System;

namespace Calrevel.Web.Utilities
{
    public interface IPerfTraceLogger
    {
        IDisposable LogStep(string stepName, params string[] additionalParams);
    }
}
