// Stand-in for Calrevel.Common, the company's shared library, which no registry serves.
using System;
using System.Collections.Generic;
using System.IO;

namespace Calrevel.Common
{
    /// <summary>
    /// Reads an INI file of [Section] headers and Name=Value lines; names match ignoring case.
    /// </summary>
    internal static class IniFile
    {
        /// <summary>
        /// A missing file gives no sections. Lines before the first header, comments starting with
        /// ';' and lines without '=' are skipped.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> Read(string filePath)
        {
            var sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(filePath))
            {
                return sections;
            }

            Dictionary<string, string> section = null;
            foreach (var rawLine in File.ReadAllLines(filePath))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string sectionName = line.Substring(1, line.Length - 2).Trim();
                    if (!sections.TryGetValue(sectionName, out section))
                    {
                        section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        sections.Add(sectionName, section);
                    }
                    continue;
                }

                int equalsIndex = line.IndexOf('=');
                if (section == null || line.StartsWith(";") || equalsIndex <= 0)
                {
                    continue;
                }

                section[line.Substring(0, equalsIndex).Trim()] = line.Substring(equalsIndex + 1).Trim();
            }
            return sections;
        }

        /// <summary>
        /// The value of one setting, or null when the section or setting is absent.
        /// </summary>
        public static string GetValue(Dictionary<string, Dictionary<string, string>> sections, string sectionName, string settingName)
        {
            Dictionary<string, string> section;
            string value;
            if (sections.TryGetValue(sectionName, out section) && section.TryGetValue(settingName, out value))
            {
                return value;
            }
            return null;
        }
    }
}
