/*
 * Reads typed settings for one application name through Config.GetIniSetting. It passes the
 * default down as a string and converts the returned string to T.
 */
using System;
using Calrevel.Common;

namespace Calrevel.Web
{
    public class LocalSettingsReader : ILocalSettingsReader
    {
        private readonly string _appName;

        public LocalSettingsReader(string appName)
        {
            _appName = appName;
        }

        public T GetSetting<T>(string sectionName, string settingName, T defaultValue = default(T))
        {
            // For example, GetSetting("Db", "Port", 80) sends "80" and converts the result back
            // with ChangeType.
            string setting = Config.GetIniSetting(_appName, sectionName, settingName, ConvertToString(defaultValue));
            return ConvertConfigValueToType<T>(setting);
        }

        private static string ConvertToString<T>(T defaultValue)
        {
            // A boolean default is written in the file's own words, so it reads back unchanged.
            return defaultValue is bool ? ((bool)(object)defaultValue ? "YES" : "NO") : Convert.ToString(defaultValue);
        }

        private static T ConvertConfigValueToType<T>(string configStringValue)
        {
            object convertedValue;
            if (typeof(T) == typeof(Boolean))
            {
                // The match is case-insensitive: "on" or "Yes" give true, and any other text gives
                // false.
                convertedValue = configStringValue.ToUpper() == "YES" || configStringValue.ToUpper() == "ON";
            }
            else
            {
                convertedValue = configStringValue;
            }

            // Other types go through Convert.ChangeType, so an int setting of "abc" throws
            // FormatException.
            return (T)Convert.ChangeType(convertedValue, typeof(T));
        }
    }
}
