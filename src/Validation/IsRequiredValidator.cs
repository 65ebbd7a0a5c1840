/*
 * Requires a value to be present: a string must hold at least one non-whitespace character, and
 * any other type only has to be non-null.
 */
namespace Calrevel.Web.Validation
{
    public class IsRequiredValidator : IFieldValidator, IClientValidatableField
    {
        private readonly string _fieldName;

        public IsRequiredValidator(string fieldName)
        {
            _fieldName = fieldName;
        }

        public string GetErrorMessage()
        {
            // With no usable field name, the generic localised message is used instead of the one
            // formatted with the name.
            if (string.IsNullOrWhiteSpace(_fieldName))
            {
                return Web.Localisation.Validation.DefaultIsRequiredMessage;
            }
            else
            {
                return string.Format(Web.Localisation.Validation.IsRequiredMessage, _fieldName);
            }
        }


        public bool IsValid(object propertyValue)
        {
            var propertyValueAsString = propertyValue as string;

            if (propertyValueAsString != null)
            {
                // Strings are judged on their content, so "" and "   " both fail.
                return !string.IsNullOrWhiteSpace(propertyValueAsString);
            }

            // A non-string passes whenever it is non-null, so a boxed 0 or false counts as
            // present.
            return propertyValue != null;
        }

        public string GetClientValidationHtmlAttributes()
        {
            return string.Format("data-val-required=\"{0}\"", GetErrorMessage());
        }
    
    }
}
