/*
 * Checks that Local.Data and LanguageManager.UseAltLang belong to the thread outside a request and
 * to the request inside one, and that WebServerPathMapper maps virtual paths under the application
 * folder. The constructor copies the test's assemblies into the bin folder of a new temporary
 * folder and creates an ASP.NET application host there. It gets back a RequestRunner whose methods
 * run in the host's application domain. RequestRunner fakes each request by setting
 * HttpContext.Current around an action, and Dispose deletes the folder.
 */
using System;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Calrevel.Web.Language;
using Xunit;

namespace Calrevel.Web.Tests
{
    public class AspNetHostTests : IDisposable
    {
        private readonly string _applicationFolder;
        /// <summary>
        /// The runner lives in the hosted application domain, so every call to it crosses domains;
        /// that is why RequestRunner derives from MarshalByRefObject and hands back only strings.
        /// </summary>
        private readonly RequestRunner _runner;

        /// <summary>
        /// Runs requests inside the ASP.NET application host.
        /// </summary>
        public class RequestRunner : MarshalByRefObject
        {
            private static void InRequest(Action action)
            {
                // A SimpleWorkerRequest for a dummy page, with its output going to a throwaway
                // StringWriter, gives HttpContext.Current and its Items a request to belong to.
                HttpContext.Current = new HttpContext(new SimpleWorkerRequest("page.aspx", "", new StringWriter()));
                try
                {
                    action();
                }
                finally
                {
                    // Clearing the context in finally means a failing action can't leave its
                    // request visible to the next request or to code running on the thread.
                    HttpContext.Current = null;
                }
            }

            /// <summary>
            /// What Local.Data and UseAltLang held in a request, in the next request and on the
            /// thread after them.
            /// </summary>
            public string[] RunTwoRequests()
            {
                // This is set before any request, so the test can show that the thread's value is
                // hidden inside requests and comes back after them.
                Local.Data["user"] = "thread user";
                var seen = new string[3];
                InRequest(() =>
                {
                    Local.Data["user"] = "request user";
                    LanguageManager.UseAltLang = true;
                    // The third value checks that inside a request Local.Data is the request's
                    // Items collection itself, which is why "user" can be read back from Items.
                    seen[0] = string.Format("{0} {1} {2}", HttpContext.Current.Items["user"], LanguageManager.UseAltLang, Local.Data == HttpContext.Current.Items);
                });
                // A new HttpContext has new Items, so "none False" is expected: neither the user
                // nor the language choice carries over from the first request.
                InRequest(() => seen[1] = string.Format("{0} {1}", Local.Data["user"] ?? "none", LanguageManager.UseAltLang));
                // Back on the thread, the value written at the start is still there, and
                // UseAltLang is False because it was only set inside the first request.
                seen[2] = string.Format("{0} {1}", Local.Data["user"], LanguageManager.UseAltLang);
                return seen;
            }

            public string MapPath(string path)
            {
                string mapped = null;
                InRequest(() => mapped = new WebServerPathMapper().MapPath(path));
                return mapped;
            }
        }

        public AspNetHostTests()
        {
            _applicationFolder = Path.Combine(Path.GetTempPath(), "calrevel-app-" + Guid.NewGuid().ToString("N"));
            string binFolder = Path.Combine(_applicationFolder, "bin");
            Directory.CreateDirectory(binFolder);
            // Copying every DLL from the test's base folder into bin lets the new application
            // domain load both the test assembly and the code under test.
            foreach (var assembly in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                File.Copy(assembly, Path.Combine(binFolder, Path.GetFileName(assembly)));
            }
            // "/app" is the virtual path and the temporary folder is the physical path, which the
            // path-mapping test relies on.
            _runner = (RequestRunner)ApplicationHost.CreateApplicationHost(typeof(RequestRunner), "/app", _applicationFolder);
        }

        [Fact]
        public void LocalDataIsKeptPerThreadOutsideARequestAndPerRequestInside()
        {
            Local.Data["user"] = "test thread";
            LanguageManager.UseAltLang = true;
            string otherThreadSaw = null;
            var otherThread = new Thread(() => otherThreadSaw = string.Format("{0} {1}", Local.Data["user"] ?? "none", LanguageManager.UseAltLang));
            otherThread.Start();
            otherThread.Join();
            // A new thread sees neither the value nor the flag, so outside a request both are kept
            // per thread.
            Assert.Equal("none False", otherThreadSaw);
            Assert.Equal("test thread", Local.Data["user"]);
            // These are reset so that later tests in this process start with the primary language
            // and no user.
            LanguageManager.UseAltLang = false;
            Local.Data.Remove("user");

            Assert.Equal(new[] { "request user True True", "none False", "thread user False" }, _runner.RunTwoRequests());
        }

        [Fact]
        public void PathsMapUnderTheApplicationFolder()
        {
            // "~/Views/Home.html" is expected to resolve to the application folder followed by
            // Views and Home.html.
            Assert.Equal(Path.Combine(_applicationFolder, "Views", "Home.html"), _runner.MapPath("~/Views/Home.html"));
        }

        public void Dispose()
        {
            Directory.Delete(_applicationFolder, true);
        }
    }
}
