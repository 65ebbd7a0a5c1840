/*
 * A result counts as valid exactly when it carries no error object, and SuccessfulResult returns
 * one whose error is left null.
 */
namespace Calrevel.Web
{
    public class ValidationResult<T> where T : class
    {
        public bool IsValid { get { return ValidationError == null; } }
        public T ValidationError { get; set; }
    }

    public static class ValidationResult
    {
        public static ValidationResult<T> SuccessfulResult<T>() where T : class
        {
            return new ValidationResult<T>();
        }
    }
}
