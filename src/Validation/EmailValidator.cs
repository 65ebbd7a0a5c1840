using System.Text.RegularExpressions;

namespace Calrevel.Web.Validation
{
    /// <summary>
    /// Checks that a string is a well-formed e-mail address; blank input passes.
    /// </summary>
    public class EmailValidator : RegexValidator
    {
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$");

        public EmailValidator()
            : base(EmailRegex, Web.Localisation.Validation.InvalidEmailMessage)
        {
        }

        /// <summary>
        /// Gives the browser the unobtrusive e-mail rule instead of the pattern.
        /// </summary>
        public override string GetClientValidationHtmlAttributes()
        {
            return string.Format("data-val-email=\"{0}\"", GetErrorMessage());
        }
    }
}
