/*
 * Requires a boolean to be true, using a message supplied by the caller for both the server and
 * client sides.
 */
namespace Calrevel.Web.Validation
{
    public class MustBeTrueValidator : IFieldValidator, IClientValidatableField
    {
        private readonly string _errorMessage;

        public MustBeTrueValidator(string errorMessage)
        {
            _errorMessage = errorMessage;
        }

        public string GetErrorMessage()
        {
            return _errorMessage;
        }

        public bool IsValid(object propertyValue)
        {
            // Null and non-bool values become empty under the cast and pass, so only an explicit
            // false fails.
            var propertyValueAsBool = propertyValue as bool?;

            if(!propertyValueAsBool.HasValue)
            {
                return true;
            }
            
            return propertyValueAsBool.Value;
        }

        public string GetClientValidationHtmlAttributes()
        {
            return string.Format("data-val-mandatory=\"{0}\"", GetErrorMessage());
        }
    }
}
