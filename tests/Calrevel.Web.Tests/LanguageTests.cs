/*
 * Checks LanguageManager and Translatable. LanguageManager loads the primary and alternate
 * language INI files named by an ILanguageSettings under the root folder and serves texts with
 * fallback. Translatable picks a text for a user's language. Each test gets its own TempRoot, and
 * Dispose also clears the alternate-language flag.
 */
using System;
using System.Linq;
using Calrevel.Web.Language;
using Calrevel.Web.Metadata;
using Xunit;

namespace Calrevel.Web.Tests
{
    public class LanguageTests : IDisposable
    {
        /// <summary>
        /// Creating TempRoot points CALREVEL_ROOT at a fresh folder, so the files written below
        /// land where LanguageManager looks for them.
        /// </summary>
        private readonly TempRoot _root = new TempRoot();
        private readonly ShopLanguageSettings _settings = new ShopLanguageSettings();

        public class ShopLanguageSettings : ILanguageSettings
        {
            /// <summary>
            /// The language path is relative to the root, so the files are Languages/en/Shop.ini
            /// and Languages/fr/Shop.ini.
            /// </summary>
            public string LanguagePath { get { return "Languages"; } }
            public string ApplicationCode { get { return "Shop"; } }
            public string PrimaryLangCode { get { return "en"; } }
            public string AltLangCode { get { return "fr"; } }
        }

        [Fact]
        public void TextsComeFromThePrimaryOrAlternateLanguageFile()
        {
            _root.WriteFile("Languages/en/Shop.ini",
                "[Home]", "Title=Welcome", "Basket=Basket",
                "[Validation]", "IsRequiredMessage={0} must be filled in.");
            _root.WriteFile("Languages/fr/Shop.ini", "[Home]", "Title=Bienvenue");
            // Initialize comes after the files are written, because it reads them when it is
            // called.
            LanguageManager.Initialize(_settings);

            Assert.Equal("Welcome", LanguageManager.GetText("Home", "Title"));
            // The en file's Validation section replaces the required message, and Name is the
            // first failing field of an empty form, so validation messages come from the loaded
            // language.
            Assert.Equal("Name must be filled in.", FormFieldTests.CreateMetadata().Validate(new FormFieldTests.SignUpForm()).ValidationError.First());

            LanguageManager.UseAltLang = true;
            // UseAltLang switches to the fr texts. Basket is missing from fr and falls back to en,
            // and Checkout is missing from both and gives the default passed in.
            Assert.Equal("Bienvenue", LanguageManager.GetText("Home", "Title"));
            Assert.Equal("Basket", LanguageManager.GetText("Home", "Basket"));
            Assert.Equal("Checkout", LanguageManager.GetText("Home", "Checkout", "Checkout"));
        }

        [Fact]
        public void TranslationMatchesTheUsersTagElseTheLanguageChoice()
        {
            var text = new Translatable("Hello", "Bonjour", new[] { new Translation { LanguageTag = "de", Text = "Hallo" } });

            // A translation whose tag matches the user's tag wins over both built-in texts.
            Assert.Equal("Hallo", text.GetTranslation(new UserLanguageContext { UserLanguageTag = "de" }));
            // With no matching tag the choice falls to IsPrimaryLanguage, and false gives the
            // alternate text.
            Assert.Equal("Bonjour", text.GetTranslation(new UserLanguageContext { UserLanguageTag = "es", IsPrimaryLanguage = false }));
            Assert.Equal("Hello", text.GetTranslation(new UserLanguageContext()));
            // An alternate text of only white space is not used, so the primary text is returned.
            Assert.Equal("Hello", new Translatable("Hello", " ").GetTranslation(false));
        }

        /// <summary>
        /// Reloads the languages from the removed folder, so later tests get the default texts.
        /// </summary>
        public void Dispose()
        {
            LanguageManager.UseAltLang = false;
            _root.Dispose();
            LanguageManager.Initialize(_settings);
        }
    }
}
