/*
 * Limits a string's length after trimming and emits both the HTML maxlength attribute and the
 * unobtrusive length attributes.
 */
using System;
using System.Text;

namespace Calrevel.Web.Validation
{
    public class MaxLengthValidator : IFieldValidator, IClientValidatableField
    {
        private readonly int _maxLength;
        private readonly string _fieldName;

        public MaxLengthValidator(int maxLength, string fieldName)
        {
            _maxLength = maxLength;
            _fieldName = fieldName;
        }

        public string GetErrorMessage()
        {
            return String.Format(Web.Localisation.Validation.MaxLengthMessage, _fieldName, _maxLength);
        }

        public bool IsValid(object propertyValue)
        {
            var propertyValueAsString = propertyValue as string;

            // Null and non-string values pass. Length is measured after Trim, so with a maximum of
            // 5, "  abc  " (length 7) is counted as 3 and passes.
            if(propertyValueAsString == null ||
                (propertyValueAsString.Trim().Length <= _maxLength))
            {
                return true;
            }

            return false;
        }

        public string GetClientValidationHtmlAttributes()
        {
            var strBuilder = new StringBuilder();

            // With a maximum of 50 this builds: maxlength=50 data-val-length-max=50
            // data-val-length="message". The HTML attribute makes the browser stop typing past the
            // limit.
            strBuilder.AppendFormat("maxlength={0}", _maxLength);
            strBuilder.AppendFormat(" data-val-length-max={0}", _maxLength);
            strBuilder.AppendFormat(" data-val-length=\"{0}\"", GetErrorMessage());

            return strBuilder.ToString();
        }
    }
}
