/*
 * Checks that a date-time value is not earlier than a fixed minimum, and emits matching data-val
 * attributes for client-side validation. The server message and the client attributes share
 * GetErrorMessage. _isRequired only chooses which client attribute name is written.
 */
using System;
using Calrevel.Web.Localisation;
using Calrevel.Web.Utilities;

namespace Calrevel.Web.Validation
{
    public class MinDateTimeValidator : IFieldValidator, IClientValidatableField
    {
        private readonly DateTime _minDateTime;
        private readonly string _fieldName;
        private readonly string _dateTimeFormat;
        private readonly bool _isRequired;

        public MinDateTimeValidator(DateTime minDateTime, string fieldName, string dateTimeFormat = null, bool isRequired = true)
        {
            _minDateTime = minDateTime;
            _fieldName = fieldName;
            _dateTimeFormat = dateTimeFormat;
            _isRequired = isRequired;
        }

        public string GetErrorMessage()
        {
            // A null format falls back to DateTime's default ToString format.
            return string.Format(Localisation.Validation.MinDateTimeMessage, _fieldName, _minDateTime.ToString(_dateTimeFormat));
        }

        public bool IsValid(object propertyValue)
        {
            var value = propertyValue as DateTime?;
            // Null and anything that is not a DateTime count as valid here.
            if (value == null) return true;

            // The comparison is inclusive, so a value equal to the minimum passes.
            return value >= _minDateTime;
        }

        public string GetClientValidationHtmlAttributes()
        {
            if (_isRequired)
            {
                // The client receives the minimum in ISO 8601 form regardless of _dateTimeFormat.
                return string.Format(@"data-val-datetimerange=""{0}"" data-val-datetimerange-min=""{1}""", 
                    GetErrorMessage(),
                    _minDateTime.ToIso8601String());                
            }

            return string.Format(@"data-val-datetimerangeoptional=""{0}"" data-val-datetimerangeoptional-min=""{1}""",
                    GetErrorMessage(),
                    _minDateTime.ToIso8601String());                
        }
    }
}
