using System;
using System.Globalization;

namespace Calrevel.Web.Utilities
{
    /// <summary>
    /// Extension helpers for writing dates in a culture-independent form.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The date and time in ISO 8601 without a time zone, e.g. 1990-01-01T00:00:00, whatever
        /// the current culture.
        /// </summary>
        public static string ToIso8601String(this DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
