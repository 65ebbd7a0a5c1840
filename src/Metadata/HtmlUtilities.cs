/*
 * Builds HTML fragments for form fields: data-val attributes from a field's client validators, the
 * span that shows a field's validation message, and the option lists for select inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Globalization;
using Calrevel.Web.Validation;

namespace Calrevel.Web.Metadata
{

    public static class HtmlUtilities
    {
        public const string RequiredFieldIndicator = "*";

        public static string GetHtmlAttributesFromMetadata(InputFieldMetadata fieldMetadata)
        {
            var htmlAttributes = new StringBuilder();
            // Writes data-val="true" even when the field has no client validators.
            htmlAttributes.Append(" data-val=\"true\" ");

            IEnumerable<IClientValidatableField> clientFieldValidators = fieldMetadata.GetClientFieldValidators();
            foreach (var clientValidator in clientFieldValidators)
            {
                // Appends each validator's attribute text after a space, in GetValidators order.
                htmlAttributes.AppendFormat(" {0}", clientValidator.GetClientValidationHtmlAttributes());
            }

            return htmlAttributes.ToString();
        }

        public static string GetFieldValidationMessageFor(string inputHtmlId, ValidationMessageType messageType = ValidationMessageType.Hover)
        {
            // Hover leaves the extra class and data-valmsg-type empty, while InnerText sets
            // field-validation-text and inner-text.
            return string.Format(
            "<span class=\"icon icon-small field-validation-valid {1}\" data-valmsg-for=\"{0}\" data-valmsg-replace=\"true\" data-valmsg-type=\"{2}\"></span>",
            inputHtmlId,
            messageType == ValidationMessageType.InnerText ? "field-validation-text" : "",
            messageType == ValidationMessageType.InnerText ? "inner-text" : "");
        }

        public static IEnumerable<string> GetSelectListOptions(InputFieldMetadata fieldMetadata)
        {
            if (fieldMetadata == null)
            {
                return Enumerable.Empty<string>();
            }
            
            // Explicit options are returned unchanged, with no blank entry even for optional
            // fields.
            if (fieldMetadata.FieldValueOptions != null)
            {
                return fieldMetadata.FieldValueOptions;
            }

            if (fieldMetadata.MinDate != null || fieldMetadata.MaxDate != null)
            {
                // Missing bounds default to 1900 and 2100. For example, a MinDate in 1990 with no
                // MaxDate gives 1990 to 2100, which is 111 years.
                int minYear = fieldMetadata.MinDate != null
                    ? fieldMetadata.MinDate.Value.Year
                    : 1900;
                int maxYear = fieldMetadata.MaxDate != null
                    ? fieldMetadata.MaxDate.Value.Year
                    : 2100;

                // A minimum year after the maximum makes the count negative, and Enumerable.Range
                // then throws ArgumentOutOfRangeException.
                var years = Enumerable.Range(minYear, maxYear - minYear + 1).Select(year => year.ToString(CultureInfo.InvariantCulture)).ToList();
                if (!fieldMetadata.IsRequired)
                {
                    // Optional fields get an empty first option so no year has to be chosen.
                    years.Insert(0, string.Empty);
                }
                return years;
            }

            return Enumerable.Empty<string>();
        }

        public static IEnumerable<string> GetSelectListOptions(InputFieldMetadata fieldMetadata, IEnumerable<string> options)
        {
            if (options == null)
            {
                // A null list gives no options at all, not even the blank one.
                return Enumerable.Empty<string>();
            }

            var optionList = options.ToList();
            if (!fieldMetadata.IsRequired)
            {
                optionList.Insert(0, string.Empty);
            }
            return optionList;
        }
    }
}
