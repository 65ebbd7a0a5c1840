// Stand-in for Calrevel.Common, the company's shared library, which no registry serves.
using System.Collections.Generic;
using System.IO;

namespace Calrevel.Common
{
    /// <summary>
    /// Texts of one language, by section and code, with a base language to fall back on.
    /// </summary>
    public class LangSupport
    {
        private Dictionary<string, Dictionary<string, string>> _texts = new Dictionary<string, Dictionary<string, string>>();
        private Dictionary<string, Dictionary<string, string>> _baseTexts = new Dictionary<string, Dictionary<string, string>>();

        public string LangPath { get; set; }
        public string LangName { get; set; }
        public string BaseLangName { get; set; }

        /// <summary>
        /// Loads &lt;LangPath&gt;/&lt;LangName&gt;/&lt;applicationCode&gt;.ini, and the base language's
        /// file when BaseLangName is set, replacing what an earlier call loaded.
        /// </summary>
        public void SelectLanguage(string applicationCode)
        {
            _texts = ReadLanguageFile(LangName, applicationCode);
            _baseTexts = BaseLangName != null
                ? ReadLanguageFile(BaseLangName, applicationCode)
                : new Dictionary<string, Dictionary<string, string>>();
        }

        /// <summary>
        /// The selected language's text, else the base language's, else defaultText.
        /// </summary>
        public string GetTextByStringCode(string section, string code, string defaultText)
        {
            return IniFile.GetValue(_texts, section, code) ?? IniFile.GetValue(_baseTexts, section, code) ?? defaultText;
        }

        private Dictionary<string, Dictionary<string, string>> ReadLanguageFile(string langName, string applicationCode)
        {
            return IniFile.Read(Path.Combine(LangPath, langName, applicationCode + ".ini"));
        }
    }
}
