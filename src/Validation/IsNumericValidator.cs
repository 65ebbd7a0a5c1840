/*
 * Checks that a string holds only digits and emits a matching data-val-digits attribute. Null,
 * non-string and blank input count as valid.
 */
using System.Linq;

namespace Calrevel.Web.Validation
{
    public class IsNumericValidator : IFieldValidator, IClientValidatableField
    {
        private readonly string _fieldName;

        public IsNumericValidator(string fieldName)
        {
            _fieldName = fieldName;
        }

        public string GetErrorMessage()
        {
            return string.Format(Web.Localisation.Validation.IsNumericMessage, _fieldName);
        }


        public bool IsValid(object propertyValue)
        {
            var propertyValueAsString = propertyValue as string;

            // Any non-string value becomes null under the as-cast, so it passes, as do null and
            // whitespace-only strings.
            if (propertyValueAsString == null ||
                string.IsNullOrWhiteSpace(propertyValueAsString))
            {
                return true;
            }

            // char.IsDigit also accepts Unicode decimal digits, while signs and decimal points
            // fail: "12" passes, but "-3" and "1.5" fail.
            return propertyValueAsString.All(c => char.IsDigit(c));
        }

        public string GetClientValidationHtmlAttributes()
        {
            return string.Format("data-val-digits=\"{0}\"", GetErrorMessage());
        }

    }
}
