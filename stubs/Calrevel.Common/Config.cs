// Stand-in for Calrevel.Common, the company's shared library, which no registry serves.
using System;
using System.IO;
using System.Text;

namespace Calrevel.Common
{
    /// <summary>
    /// The applications' root folder, their INI settings and their log files.
    /// </summary>
    public static class Config
    {
        private const string RootPathVariable = "CALREVEL_ROOT";
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

        /// <summary>
        /// The CALREVEL_ROOT environment variable, else the application's base folder; always ends
        /// with a directory separator.
        /// </summary>
        public static string GetCalrevelRootPath()
        {
            string rootPath = Environment.GetEnvironmentVariable(RootPathVariable);
            if (string.IsNullOrEmpty(rootPath))
            {
                rootPath = AppDomain.CurrentDomain.BaseDirectory;
            }

            if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                rootPath += Path.DirectorySeparatorChar;
            }
            return rootPath;
        }

        /// <summary>
        /// Reads settingName in [sectionName] of &lt;root&gt;&lt;appName&gt;.ini; defaultValue when the
        /// file, section or setting is absent.
        /// </summary>
        public static string GetIniSetting(string appName, string sectionName, string settingName, string defaultValue)
        {
            var sections = IniFile.Read(GetCalrevelRootPath() + appName + ".ini");
            return IniFile.GetValue(sections, sectionName, settingName) ?? defaultValue;
        }

        /// <summary>
        /// Appends one entry with the time, the message and each of the messages to
        /// &lt;root&gt;Logs/&lt;appName&gt;.log; a null message or list is left out.
        /// </summary>
        public static void LogMessage(string appName, string message, string[] messages)
        {
            var entry = new StringBuilder();
            entry.AppendLine(DateTime.Now.ToString(TimeFormat));
            if (message != null)
            {
                entry.AppendLine(message);
            }
            if (messages != null)
            {
                foreach (var line in messages)
                {
                    entry.AppendLine(line);
                }
            }
            AppendToLog(appName, entry.ToString());
        }

        /// <summary>
        /// Appends one line with the time, code member, code stage and message to the same log file.
        /// </summary>
        public static void LogTraceMessage(string appName, string codeMember, string codeStage, string traceMessage)
        {
            AppendToLog(appName, string.Format("{0} TRACE {1} {2} {3}{4}",
                DateTime.Now.ToString(TimeFormat), codeMember, codeStage, traceMessage, Environment.NewLine));
        }

        private static void AppendToLog(string appName, string text)
        {
            string logFolder = Path.Combine(GetCalrevelRootPath(), "Logs");
            Directory.CreateDirectory(logFolder);
            File.AppendAllText(Path.Combine(logFolder, appName + ".log"), text);
        }
    }
}
