/*
 * Checks that a DateTime does not exceed a fixed maximum. It also emits client attributes, using
 * either the required or the optional datetime-range rule depending on a constructor flag.
 */
using System;
using Calrevel.Web.Utilities;

namespace Calrevel.Web.Validation
{
    public class MaxDateTimeValidator : IFieldValidator, IClientValidatableField
    {
        private readonly DateTime _maxDateTime;
        private readonly string _fieldName;
        private readonly string _dateTimeFormat;
        private readonly bool _isRequired;

        /// <summary>
        /// dateTimeFormat only shapes how the maximum appears in the message; null gives DateTime's
        /// default format. isRequired affects only the client attributes, never IsValid.
        /// </summary>
        public MaxDateTimeValidator(DateTime maxDateTime, string fieldName, string dateTimeFormat = null, bool isRequired = true)
        {
            _maxDateTime = maxDateTime;
            _fieldName = fieldName;
            _dateTimeFormat = dateTimeFormat;
            _isRequired = isRequired;
        }

        public string GetErrorMessage()
        {
            return String.Format(Web.Localisation.Validation.MaxDateTimeMessage, _fieldName, _maxDateTime.ToString(_dateTimeFormat));
        }

        public bool IsValid(object propertyValue)
        {
            // Anything that is not a boxed DateTime, null included, becomes an empty nullable and
            // passes.
            var value = propertyValue as DateTime?;
            if (!value.HasValue)
                return true;

            // The bound is inclusive, so a value equal to the maximum is valid.
            return value.Value <= _maxDateTime;
        }

        public string GetClientValidationHtmlAttributes()
        {
            if (_isRequired)
            {
                return string.Format("data-val-datetimerange=\"{0}\" data-val-datetimerange-max=\"{1}\" ",
                                     GetErrorMessage(), _maxDateTime.ToIso8601String());
            }

            // Optional fields get the datetimerangeoptional rule name; the message and the maximum
            // string are the same as in the required case.
            return string.Format("data-val-datetimerangeoptional=\"{0}\" data-val-datetimerangeoptional-max=\"{1}\" ",
                                 GetErrorMessage(), _maxDateTime.ToIso8601String());
        }
    }
}
