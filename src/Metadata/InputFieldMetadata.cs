/*
 * Describes one form field's display, label and validation rules, and turns the active rules into
 * validator objects. GetValidators yields one object per active rule, and the two public methods
 * filter that sequence down to server-side IFieldValidator or client-side IClientValidatableField.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Calrevel.Web.Validation;

namespace Calrevel.Web.Metadata
{
    public class InputFieldMetadata
    {
        /// <summary>
        /// Defaults to false, so a field stays hidden in FieldMetadata's rendering until this is
        /// set.
        /// </summary>
        public bool IsDisplayed { get; set; }
        public string LabelText { get; set; }

        public bool IsRequired { get; set; }
        public bool MustBeTrue { get; set; }
        public string MustBeTrueMessage { get; set; }

        public int? MaxLength { get; set; }
        public bool IsNumeric { get; set; }
        public bool IsPassword { get; set; }
        public bool IsEmail { get; set; }
        public int? MinValue { get; set; }
        public int? MaxValue { get; set; }
        
        public DateTime? MinDate { get; set; }
        public DateTime? MaxDate { get; set; }
        public string DateFormat { get; set; }
        public string DateRangeMessage { get; set; }
        
        public string Regex { get; set; }
        public string RegexMessage { get; set; }


        // used for select lists (dropdowns)
        public IEnumerable<string> FieldValueOptions { get; set; }

        public IEnumerable<IFieldValidator> GetFieldValidators()
        {
            // The iterator runs anew on each call, creating fresh validator instances each time.
            return GetValidators().OfType<IFieldValidator>();
        }

        public IEnumerable<IClientValidatableField> GetClientFieldValidators()
        {
            return GetValidators().OfType<IClientValidatableField>();
        }
        
        /// <summary>
        /// Yields in a fixed order: required, must-be-true, length, email, regex, numeric, value
        /// bound, then date bound. This order decides the order of error messages.
        /// </summary>
        private IEnumerable<object> GetValidators()
        {
            if (IsRequired)
            {
                yield return new IsRequiredValidator(LabelText);
            }

            if (MustBeTrue)
            {
                yield return new MustBeTrueValidator(MustBeTrueMessage);
            }

            if (MaxLength != null)
            {
                yield return new MaxLengthValidator(MaxLength.Value, LabelText);
            }

            if (IsEmail)
            {
                yield return new EmailValidator();
            }

            if (Regex != null)
            {
                // The pattern is compiled on each enumeration, and an invalid pattern throws
                // ArgumentException only when enumeration reaches this step.
                yield return new RegexValidator(new System.Text.RegularExpressions.Regex(Regex), RegexMessage);
            }

            if (IsNumeric)
            {
                yield return new IsNumericValidator(LabelText);                
            }

            // When both bounds are set they produce one range validator instead of separate min
            // and max ones; for example, MinValue 1 and MaxValue 10 give a single
            // RangeValueValidator.
            if (MinValue != null && MaxValue != null)
            {
                yield return new RangeValueValidator(MinValue.Value, MaxValue.Value, LabelText);
            }
            else if (MinValue != null)
            {
                yield return new MinValueValidator(MinValue.Value, LabelText);
            }
            else if (MaxValue != null)
            {
                yield return new MaxValueValidator(MaxValue.Value, LabelText);
            }

            if (MinDate != null && MaxDate != null)
            {
                // DateFormat and DateRangeMessage are passed only when both date bounds are set.
                yield return new RangeDateTimeValidator(MinDate.Value, MaxDate.Value, LabelText, DateFormat, DateRangeMessage, IsRequired);
            }
            else if (MinDate != null)
            {
                // IsRequired is passed to each date validator along with the bound.
                yield return new MinDateTimeValidator(MinDate.Value, LabelText, null, IsRequired);
            }
            else if (MaxDate != null)
            {
                yield return new MaxDateTimeValidator(MaxDate.Value, LabelText, null, IsRequired);
            }
        }
    }
}
