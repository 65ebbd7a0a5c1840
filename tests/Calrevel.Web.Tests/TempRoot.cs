using System;
using System.IO;
using Xunit;

// CALREVEL_ROOT, LanguageManager and Local are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calrevel.Web.Tests
{
    /// <summary>
    /// A temporary CALREVEL_ROOT folder, removed again on dispose.
    /// </summary>
    public sealed class TempRoot : IDisposable
    {
        private const string RootPathVariable = "CALREVEL_ROOT";
        private readonly string _previousRoot;

        public TempRoot()
        {
            _previousRoot = Environment.GetEnvironmentVariable(RootPathVariable);
            Folder = Path.Combine(Path.GetTempPath(), "calrevel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable(RootPathVariable, Folder);
        }

        public string Folder { get; private set; }

        /// <summary>
        /// Writes a file under the root, making its folders.
        /// </summary>
        public void WriteFile(string relativePath, params string[] lines)
        {
            string path = Path.Combine(Folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(RootPathVariable, _previousRoot);
            Directory.Delete(Folder, true);
        }
    }
}
