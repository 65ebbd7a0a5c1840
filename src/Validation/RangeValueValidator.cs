/*
 * Checks an int against inclusive minimum and maximum bounds by combining a MinValueValidator and
 * a MaxValueValidator, with one localised message that names both bounds.
 */
using System;

namespace Calrevel.Web.Validation
{
    public class RangeValueValidator : IFieldValidator, IClientValidatableField
    {
        private readonly int _minValue;
        private readonly int _maxValue;
        private readonly string _fieldName;
        private readonly MinValueValidator _minValueValidator;
        private readonly MaxValueValidator _maxValueValidator;

        public RangeValueValidator(int minValue, int maxValue, string fieldName)
        {
            _minValue = minValue;
            _maxValue = maxValue;
            _fieldName = fieldName;

            // The inner validators are used only by IsValid. Their own messages and attributes go
            // unused, because this class formats both itself.
            _minValueValidator = new MinValueValidator(minValue, fieldName);
            _maxValueValidator = new MaxValueValidator(maxValue, fieldName);
        }

        public string GetErrorMessage()
        {
            return String.Format(Web.Localisation.Validation.ValueRangeMessage, _fieldName, _minValue, _maxValue);
        }

        public bool IsValid(object propertyValue)
        {
            // For the range 1 to 10: 0 fails the min check, 11 fails the max check and 5 passes;
            // null or non-int values pass both checks.
            return _minValueValidator.IsValid(propertyValue) && _maxValueValidator.IsValid(propertyValue);
        }

        /// <summary>
        /// For the range 1 to 10 this yields data-val-range="message" min=1 data-val-range-min=1
        /// max=10 data-val-range-max=10.
        /// </summary>
        public string GetClientValidationHtmlAttributes()
        {
            // One range message with both bounds, each as the HTML attribute and the range bound.
            return string.Format("data-val-range=\"{0}\" min={1} data-val-range-min={1} max={2} data-val-range-max={2}",
                GetErrorMessage(), _minValue, _maxValue);
        }
    }
}
