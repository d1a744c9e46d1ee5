using System;
using System.IO;

namespace PatchTools.Tests
{
    /// <summary>
    /// A temp install folder for one test, deleted afterwards. Its path ends with a separator, as
    /// the installed-version key's value does.
    /// </summary>
    public abstract class InstallFolder : IDisposable
    {
        protected readonly string install = Path.Combine(Path.GetTempPath(), "PatchTools." + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public virtual void Dispose()
        {
            Directory.Delete(install, true);
        }

        protected string In(params string[] parts)
        {
            return Path.Combine(install, Path.Combine(parts));
        }

        protected void Write(string text, params string[] parts)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(In(parts)));
            File.WriteAllText(In(parts), text);
        }
    }
}
