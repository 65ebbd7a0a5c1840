/*
 * Checks a DateTime against a lower and an upper bound by delegating to a MinDateTimeValidator and
 * a MaxDateTimeValidator, and renders one combined client rule itself. The message is the caller's
 * override when one is given; otherwise it is localised text showing each bound in its own format.
 * The isRequired flag chooses between the required and the optional client rule names.
 */
using System;
using Calrevel.Web.Utilities;

namespace Calrevel.Web.Validation
{
    public class RangeDateTimeValidator : IFieldValidator, IClientValidatableField
    {
        private readonly DateTime _minDateTime;
        private readonly DateTime _maxDateTime;
        private readonly string _fieldName;
        private readonly string _minDateTimeFormat;
        private readonly string _maxDateTimeFormat;
        private readonly MinDateTimeValidator _minDateTimeValidator;
        private readonly MaxDateTimeValidator _maxDateTimeValidator;
        private readonly bool _isRequired;
        private readonly string _errorMessage;

        /// <summary>
        /// Convenience overload that uses one format for both bounds; it chains to the full
        /// constructor, which stores the values and builds the inner validators.
        /// </summary>
        public RangeDateTimeValidator(DateTime minDateTime, DateTime maxDateTime, string fieldName, string dateTimeFormat = null, string errorMessage = null, bool isRequired = true)
            : this (minDateTime, maxDateTime, fieldName, dateTimeFormat, dateTimeFormat, errorMessage, isRequired)
        { }

        /// <summary>
        /// The two format strings only shape the bounds in the generated message; a null format
        /// gives DateTime's default string form.
        /// </summary>
        public RangeDateTimeValidator(DateTime minDateTime, DateTime maxDateTime, string fieldName, string minDateTimeFormat, string maxDateTimeFormat, string errorMessage, bool isRequired = true)
        {
            _minDateTime = minDateTime;
            _maxDateTime = maxDateTime;
            _fieldName = fieldName;
            _minDateTimeFormat = minDateTimeFormat;
            _maxDateTimeFormat = maxDateTimeFormat;
            _errorMessage = errorMessage;
            _isRequired = isRequired;

            // Both inner validators receive true as their last argument whatever isRequired is.
            // This class never calls their client-attribute methods and formats its own
            // attributes.
            _minDateTimeValidator = new MinDateTimeValidator(minDateTime, fieldName, _minDateTimeFormat, true);
            _maxDateTimeValidator = new MaxDateTimeValidator(maxDateTime, fieldName, _maxDateTimeFormat, true);
        }

        public string GetErrorMessage()
        {
            // Any non-null caller message is returned as it stands; the localised range text is
            // used only when none was given.
            if (_errorMessage != null)
            {
                return _errorMessage;
            }

            return String.Format(Web.Localisation.Validation.DateTimeRangeMessage, _fieldName, _minDateTime.ToString(_minDateTimeFormat), _maxDateTime.ToString(_maxDateTimeFormat));
        }

        public bool IsValid(object propertyValue)
        {
            // Both checks must pass, and && skips the max check once the min check fails. The max
            // check on its own passes anything that is not a boxed DateTime.
            return _minDateTimeValidator.IsValid(propertyValue) && _maxDateTimeValidator.IsValid(propertyValue);
        }

        public string GetClientValidationHtmlAttributes()
        {
            // This flag chooses between the datetimerange and datetimerangeoptional rule names,
            // and both forms carry the message, the min and the max.
            if (_isRequired)
            {
                return string.Format("data-val-datetimerange=\"{0}\" data-val-datetimerange-min=\"{1}\" data-val-datetimerange-max=\"{2}\" ",
                                     GetErrorMessage(), _minDateTime.ToIso8601String(), _maxDateTime.ToIso8601String());
            }
            
            return string.Format("data-val-datetimerangeoptional=\"{0}\" data-val-datetimerangeoptional-min=\"{1}\" data-val-datetimerangeoptional-max=\"{2}\" ",
                                 GetErrorMessage(), _minDateTime.ToIso8601String(), _maxDateTime.ToIso8601String());
        }
    }
}
