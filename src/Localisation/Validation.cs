/*
 * Exposes the validation messages of the "Validation" section. Each getter looks up its key
 * through LanguageManager on every read, so the current primary or alternate choice applies. The
 * English text passed along is what LanguageManager returns when no language instance is loaded.
 */
using Calrevel.Web.Language;

namespace Calrevel.Web.Localisation
{
    public static class Validation
    {
        private const string SectionName = "Validation";
        public static string DefaultIsRequiredMessage
        {
            get
            {
                // Has no placeholders, so callers need not format it.
                return LanguageManager.GetText(SectionName, "DefaultIsRequiredMessage", "This field is required.");
            }
        }

        public static string IsRequiredMessage
        {
            get
            {
                // Translations must keep the {0} placeholder for callers that format this text.
                return LanguageManager.GetText(SectionName, "IsRequiredMessage", "{0} is required.");
            }
        }

        public static string IsNumericMessage
        {
            get
            {
                return LanguageManager.GetText(SectionName, "IsNumericMessage", "{0} must be numeric.");
            }
        }

        public static string MaxLengthMessage
        {
            get
            {
                // Has two placeholders, so a translation that omits {1} still formats but drops
                // that value.
                return LanguageManager.GetText(SectionName, "MaxLengthMessage", "{0} must be less than {1} characters.");
            }
        }

        public static string ValueRangeMessage
        {
            get
            {
                // Same default text as DateTimeRangeMessage but under a separate key, so the two
                // can be translated differently.
                return LanguageManager.GetText(SectionName, "ValueRangeMessage", "{0} must be between {1} and {2}.");
            }
        }

        public static string MinValueMessage
        {
            get
            {
                return LanguageManager.GetText(SectionName, "MinValueMessage", "{0} must be greater than {1}.");
            }
        }

        public static string MaxValueMessage
        {
            get
            {
                return LanguageManager.GetText(SectionName, "MaxValueMessage", "{0} must be less than {1}.");
            }
        }

        public static string InvalidEmailMessage
        {
            get
            {
                // Has no placeholders, unlike the other field messages, so the text does not name
                // the field.
                return LanguageManager.GetText(SectionName, "InvalidEmailMessage", "Enter a valid email address.");
            }
        }

        public static string DateTimeRangeMessage
        {
            get
            {
                return LanguageManager.GetText(SectionName, "DateTimeRangeMessage", "{0} must be between {1} and {2}.");
            }
        }

        public static string MinDateTimeMessage
        {
            get
            {
                // Same wording as MinValueMessage under its own key.
                return LanguageManager.GetText(SectionName, "MinDateTimeMessage", "{0} must be greater than {1}.");
            }
        }

        public static string MaxDateTimeMessage
        {
            get
            {
                return LanguageManager.GetText(SectionName, "MaxDateTimeMessage", "{0} must be less than {1}.");
            }
        }
    }
}
