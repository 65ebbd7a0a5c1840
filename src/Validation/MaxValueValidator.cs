/*
 * Caps an int at an inclusive maximum on the server and emits the matching range attributes for
 * the client.
 */
using System;

namespace Calrevel.Web.Validation
{
    public class MaxValueValidator : IFieldValidator, IClientValidatableField
    {
        private readonly int _maxValue;
        private readonly string _fieldName;

        public MaxValueValidator(int maxValue, string fieldName)
        {
            _maxValue = maxValue;
            _fieldName = fieldName;
        }

        public string GetErrorMessage()
        {
            return String.Format(Web.Localisation.Validation.MaxValueMessage, _fieldName, _maxValue);
        }

        public bool IsValid(object propertyValue)
        {
            // Only boxed ints are checked; null, strings and other numeric types such as long or
            // decimal become empty under the cast and pass.
            var propertyValueAsInt = propertyValue as int?;

            if(!propertyValueAsInt.HasValue)
            {
                return true;
            }

            // Inclusive bound: with a maximum of 10, the value 10 passes and 11 fails.
            return propertyValueAsInt.Value <= _maxValue;
        }

        /// <summary>
        /// With a maximum of 10 this yields data-val-range="message" max=10 data-val-range-max=10;
        /// note that placeholder {1} comes first in the string.
        /// </summary>
        public string GetClientValidationHtmlAttributes()
        {
            // Sets the unobtrusive range message, and both the HTML max attribute and the range
            // max from the same value.
            return string.Format("data-val-range=\"{1}\" max={0} data-val-range-max={0}", _maxValue, GetErrorMessage());
        }
    }
}
