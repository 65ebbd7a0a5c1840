/*
 * String helpers for lenient int parsing and a non-blank test.
 */
namespace Calrevel.Web.Extensions
{
    public static class StringExtensions
    {
        public static int? ToNullableInt(this string str)
        {
            int val;
            // For example, "12" gives 12, while null, "" or "1.5" give null.
            return int.TryParse(str, out val) ? val : (int?)null;
        }

        public static bool IsNotNullOrEmpty(this string str)
        {
            return !string.IsNullOrWhiteSpace(str);
        }
    }
}
