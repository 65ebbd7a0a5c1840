/*
 * Returns the current date and time, both local and UTC, through an interface.
 */
using System;

namespace Calrevel.Web.Utilities
{
    public interface IDateTimeProvider
    {
        DateTime GetCurrentDateTime();
        DateTime GetCurrentUTCDateTime();
    }
}
