/*
 * Reads a typed setting by section and setting name; the optional default parameter is default(T)
 * unless the caller gives one.
 */
namespace Calrevel.Web
{
    public interface ILocalSettingsReader
    {
        T GetSetting<T>(string sectionName, string settingName, T defaultValue = default(T));
    }
}
