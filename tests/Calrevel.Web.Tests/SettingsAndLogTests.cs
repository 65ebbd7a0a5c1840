/*
 * Checks LocalSettingsReader, which reads typed settings from the application's INI file under the
 * root folder, and Logger, which appends to the application's file under Logs there. Each test
 * runs under its own TempRoot.
 */
using System;
using System.IO;
using Xunit;

namespace Calrevel.Web.Tests
{
    public class SettingsAndLogTests : IDisposable
    {
        private readonly TempRoot _root = new TempRoot();

        [Fact]
        public void SettingsAreReadFromTheApplicationsIniFile()
        {
            _root.WriteFile("Shop.ini", "[Site]", "Name = Calrevel shop", "PageSize=20", "UseCache=yes", "ShowBanner=On", "Strict=True");
            var reader = new LocalSettingsReader("Shop");

            // Section and setting names match ignoring case, and the spaces around = are trimmed
            // from the value.
            Assert.Equal("Calrevel shop", reader.GetSetting<string>("site", "NAME"));
            Assert.Equal(20, reader.GetSetting<int>("Site", "PageSize"));
            // "yes" is read as true for a bool setting, as is "On" below.
            Assert.True(reader.GetSetting<bool>("Site", "UseCache"));
            Assert.True(reader.GetSetting<bool>("Site", "ShowBanner"));
            Assert.False(reader.GetSetting<bool>("Site", "Strict", true));
            // A missing setting gives the default passed in, and a missing section gives
            // default(bool), false. A missing file also gives the default.
            Assert.Equal(5, reader.GetSetting("Site", "Missing", 5));
            Assert.True(reader.GetSetting("Site", "Missing", true));
            Assert.False(reader.GetSetting<bool>("Other", "UseCache"));
            Assert.Equal("none", new LocalSettingsReader("Absent").GetSetting("Site", "Name", "none"));
        }

        [Fact]
        public void LogEntriesAndTracesAreAppendedToTheApplicationsLog()
        {
            // The second argument turns tracing on; the Quiet logger is created without it, so its
            // trace writes nothing and no Quiet.log is created.
            var logger = new Logger("Shop", true);
            logger.LogMessage("Started");
            logger.LogMessages(new[] { "First line", "Second line" });
            logger.LogMessage("Payment failed", new InvalidOperationException("Card declined"));
            logger.LogTrace("Checkout", "Begin", "Order 7");
            new Logger("Quiet").LogTrace("Checkout", "Begin", "Order 8");

            string log = File.ReadAllText(Path.Combine(_root.Folder, "Logs", "Shop.log"));
            Assert.Contains("Started", log);
            Assert.Contains("First line" + Environment.NewLine + "Second line", log);
            // An exception is written on the line after its message, as "Exception: " followed by
            // the exception's type and message.
            Assert.Contains("Payment failed" + Environment.NewLine + "Exception: System.InvalidOperationException: Card declined", log);
            Assert.Contains("Checkout Begin Order 7", log);
            Assert.False(File.Exists(Path.Combine(_root.Folder, "Logs", "Quiet.log")));
        }

        public void Dispose()
        {
            _root.Dispose();
        }
    }
}
