/*
 * Matches non-blank strings against a supplied Regex and emits its pattern and message as
 * unobtrusive regex attributes.
 */
using System.Text.RegularExpressions;

namespace Calrevel.Web.Validation
{
    public class RegexValidator : IFieldValidator, IClientValidatableField
    {
        private readonly Regex _regex;
        private readonly string _errorMessage;

        public RegexValidator(Regex regex, string errorMessage)
        {
            _regex = regex;
            _errorMessage = errorMessage;
        }

        public string GetErrorMessage()
        {
            return _errorMessage;
        }

        public bool IsValid(object propertyValue)
        {
            var propertyValueAsString = propertyValue as string;

            // Null, non-string and whitespace-only input all pass without reaching the regex.
            if(propertyValueAsString == null || 
                string.IsNullOrWhiteSpace(propertyValueAsString))
            {
                return true;
            }

            // IsMatch finds the pattern anywhere in the string unless the pattern is anchored, so
            // a pattern of \d+ accepts "a1b".
            return _regex.IsMatch(propertyValueAsString);
        }

        /// <summary>
        /// Virtual, so subclasses may override it. Formatting _regex calls Regex.ToString, which
        /// returns the pattern the Regex was built with. The result starts with a space.
        /// </summary>
        public virtual string GetClientValidationHtmlAttributes()
        {
            return string.Format(" data-val-regex-pattern=\"{0}\" data-val-regex=\"{1}\"", _regex, GetErrorMessage());
        }
    }
}
