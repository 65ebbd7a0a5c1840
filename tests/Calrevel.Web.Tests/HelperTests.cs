/*
 * Checks the small helpers: a JSON round trip that includes a non-ASCII character, enum parsing
 * that ignores case and drops strings that don't parse, nullable int parsing, the blank-string
 * check, an empty lookup and a successful validation result.
 */
using System;
using System.Linq;
using Calrevel.Web.Extensions;
using Calrevel.Web.Utilities;
using Xunit;

namespace Calrevel.Web.Tests
{
    public class HelperTests
    {
        public class Order
        {
            public string Code { get; set; }
            public int Quantity { get; set; }
        }

        [Fact]
        public void JsonRoundTripsAnObject()
        {
            string json = new Order { Code = "ÅB", Quantity = 3 }.ToJson();
            var order = json.FromJson<Order>();

            Assert.Equal("ÅB", order.Code);
            Assert.Equal(3, order.Quantity);
            // A null object serialises to the JSON literal null, not to an empty string.
            Assert.Equal("null", ((object)null).ToJson());
        }

        [Fact]
        public void ParsingHelpersDropWhatDoesNotParse()
        {
            // "Someday" is dropped, while the other two parse whatever their case, keeping their
            // order.
            Assert.Equal(new[] { DayOfWeek.Monday, DayOfWeek.Friday },
                new[] { "monday", "Someday", "FRIDAY" }.TryParseAll<DayOfWeek>().ToArray());
            Assert.Equal(12, "12".ToNullableInt());
            Assert.Null("12a".ToNullableInt());
            // A string of only white space counts as empty here.
            Assert.False(" ".IsNotNullOrEmpty());
            Assert.True("a".IsNotNullOrEmpty());
            // Any key of the shared empty lookup gives an empty sequence rather than throwing.
            Assert.Empty(EmptyLookup<string, int>.Instance["any"]);
            Assert.True(ValidationResult.SuccessfulResult<string>().IsValid);
        }
    }
}
