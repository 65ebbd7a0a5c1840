/*
 * Holds a user's language tag and whether the primary language applies.
 */
namespace Calrevel.Web.Language
{
    public class UserLanguageContext
    {
        public UserLanguageContext()
        {
            // New contexts start in the primary language.
            IsPrimaryLanguage = true;
        }

        public string UserLanguageTag { get; set; }
        public bool IsPrimaryLanguage { get; set; }

        public bool IsAlternateLanguage
        {
            get
            {
                return !IsPrimaryLanguage;
            }
        }
    }
}
