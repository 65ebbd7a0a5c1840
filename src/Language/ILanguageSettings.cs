/*
 * Read-only language settings: a language path, an application code, and primary and alternate
 * language codes.
 */
namespace Calrevel.Web.Language
{
    public interface ILanguageSettings
    {
        string LanguagePath { get; }
        string ApplicationCode { get; }
        string PrimaryLangCode { get; }
        string AltLangCode { get; }
    }
}
