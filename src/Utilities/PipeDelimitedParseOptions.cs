/*
 * Combinable bit flags for parsing pipe-delimited text: drop empty entries, drop whitespace
 * entries, trim the results.
 */
using System;

namespace Calrevel.Web.Utilities
{
    [Flags]
    public enum PipeDelimitedParseOptions
    {
        None = 0x00,
        RemoveEmptyEntries = 0x01,
        RemoveWhitespaceEntries = 0x02,
        TrimResultEntries = 0x04
    }
}
