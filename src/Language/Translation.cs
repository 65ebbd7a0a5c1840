/*
 * A text paired with the language tag that Translatable matches against.
 */
namespace Calrevel.Web.Language
{
    public class Translation
    {
        public string LanguageTag { get; set; }
        public string Text { get; set; }
    }
}
