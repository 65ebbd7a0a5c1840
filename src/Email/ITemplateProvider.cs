/*
 * Returns body and subject template strings by template name, optionally for a user language
 * context that defaults to null.
 */
using Calrevel.Web.Language;

namespace Calrevel.Web.Email
{
    public interface ITemplateProvider
    {
        string GetBodyTemplate(string templateName, UserLanguageContext userLanguageContext = null);
        string GetSubjectTemplate(string templateName, UserLanguageContext userLanguageContext = null);
    }
}
