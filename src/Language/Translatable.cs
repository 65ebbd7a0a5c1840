using System.Collections.Generic;
using System.Linq;

namespace Calrevel.Web.Language
{
    /// <summary>
    /// Holds a text in a primary and an alternate language, plus optional per-tag translations. It
    /// chooses one from a bool flag or from a UserLanguageContext.
    /// </summary>
    public class Translatable
    {
        readonly string _primaryLangText;
        readonly string _altLangText;
        readonly IEnumerable<Translation> _translations;

        /// <summary>
        /// Leaves _translations null, so only the primary and alternate texts are ever returned.
        /// </summary>
        public Translatable(string primaryLangText, string altLangText)
        {
            _primaryLangText = primaryLangText;
            _altLangText = altLangText;
        }

        public Translatable(string primaryLangText, string altLangText, IEnumerable<Translation> translations)
        {
            _primaryLangText = primaryLangText;
            _altLangText = altLangText;
            _translations = translations;
        }

        public virtual string GetTranslation(bool isPrimaryLang = true)
        {
            // An alternate text that is null or whitespace falls back to the primary text.
            if (isPrimaryLang || string.IsNullOrWhiteSpace(_altLangText))
            {
                return _primaryLangText;
            }

            return _altLangText;
        }

        public virtual string GetTranslation(UserLanguageContext userLanguageContext)
        {
            // A translation whose tag equals the user's tag wins over both fixed texts.
            var translation = GetTranslationMatchingCustomerLanguage(userLanguageContext);
            if (translation != null)
            {
                return translation.Text;
            }

            return GetTranslation(userLanguageContext.IsPrimaryLanguage);
        }

        private Translation GetTranslationMatchingCustomerLanguage(UserLanguageContext userLanguageContext)
        {
            if (userLanguageContext.UserLanguageTag == null || _translations == null)
            {
                return null;
            }

            // Tags are compared with ordinal string equality, so "en-GB" does not match "en-gb",
            // and the first match is used.
            return _translations.FirstOrDefault(t => t.LanguageTag == userLanguageContext.UserLanguageTag);
        }
    }
}
