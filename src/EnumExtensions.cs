/*
 * Parses strings case-insensitively into TEnum values and silently drops any that fail to parse.
 */
using System.Collections.Generic;
using System.Linq;

namespace Calrevel.Web
{
    public static class EnumExtensions
    {
        public static IEnumerable<TEnum> TryParseAll<TEnum>(this IEnumerable<string> input) where TEnum : struct
        {
            // Where writes this one variable and Select reads it, and LINQ streaming keeps each
            // write and read adjacent.
            var parsedValue = default(TEnum);

            return input
                .Where(s => System.Enum.TryParse(s, true, out parsedValue))
                .Select(s => parsedValue);
        }
    }
}
