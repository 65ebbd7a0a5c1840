/*
 * Enforces an inclusive minimum on an int on the server and emits the matching range attributes
 * for the client.
 */
using System;

namespace Calrevel.Web.Validation
{
    public class MinValueValidator : IFieldValidator, IClientValidatableField
    {
        private readonly int _minValue;
        private readonly string _fieldName;

        public MinValueValidator(int minValue, string fieldName)
        {
            _minValue = minValue;
            _fieldName = fieldName;
        }

        public string GetErrorMessage()
        {
            return String.Format(Web.Localisation.Validation.MinValueMessage, _fieldName, _minValue);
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

            // Inclusive bound: with a minimum of 1, the value 1 passes and 0 fails.
            return propertyValueAsInt.Value >= _minValue;
        }

        /// <summary>
        /// With a minimum of 1 this yields data-val-range="message" min=1 data-val-range-min=1;
        /// note that placeholder {1} comes first in the string.
        /// </summary>
        public string GetClientValidationHtmlAttributes()
        {
            // Sets the unobtrusive range message, and both the HTML min attribute and the range
            // min from the same value.
            return String.Format("data-val-range=\"{1}\" min={0} data-val-range-min={0}", _minValue, GetErrorMessage());
        }
    }
}
