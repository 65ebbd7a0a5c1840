/*
 * Holds two process-wide LangSupport instances, a primary and an alternate, both configured by
 * Initialize. GetText routes to one of them using a flag kept in Local.Data, which is per HTTP
 * request or per thread. Until Initialize has set an instance, GetText returns the caller's
 * default text.
 */
namespace Calrevel.Web.Language
{
    public static class LanguageManager
    {
        private const string AltLangKey = "LMAltCacheKey";
        private static Calrevel.Common.LangSupport _langInstance;
        private static Calrevel.Common.LangSupport _altLangInstance;

        public static bool UseAltLang
        {
            get
            {
                // A missing entry or a non-bool value reads as false.
                var useAltLang = Local.Data[AltLangKey] as bool?;
                return useAltLang ?? false;
            }
            set
            {
                Local.Data[AltLangKey] = value;
            }
        }

        public static void Initialize(ILanguageSettings settings)
        {
            string languagePath = Calrevel.Common.Config.GetCalrevelRootPath() + settings.LanguagePath;

            if (settings.PrimaryLangCode != null)
            {
                // Calling Initialize again reuses the existing instance and only updates its path
                // and language.
                if (_langInstance == null)
                {
                    _langInstance = new Calrevel.Common.LangSupport();
                }
                _langInstance.LangPath = languagePath;
                _langInstance.LangName = settings.PrimaryLangCode;
                _langInstance.SelectLanguage(settings.ApplicationCode);                
            }

            if (settings.AltLangCode != null)
            {
                if (_altLangInstance == null)
                {
                    _altLangInstance = new Calrevel.Common.LangSupport();
                }
                _altLangInstance.LangPath = languagePath;
                _altLangInstance.LangName = settings.AltLangCode;
                // The alternate instance is given the primary code as its base language.
                _altLangInstance.BaseLangName = settings.PrimaryLangCode;
                _altLangInstance.SelectLanguage(settings.ApplicationCode);
            }
        }

        public static string GetText(string section, string code, string defaultText = "")
        {
            // For example, with UseAltLang true but no AltLangCode ever set, the primary instance
            // answers.
            var instanceToUse = UseAltLang ? _altLangInstance ?? _langInstance : _langInstance;
            if (instanceToUse == null)
            {
                return defaultText;
            }
            return instanceToUse.GetTextByStringCode(section, code, defaultText);
        }
    }
}
