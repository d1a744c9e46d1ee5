// Stand-in for AssemblyManagerConsole.exe, the outside tool that registers (installs) or
// removes the precompiled assemblies of a version. It only reports what it was asked to do:
// one line on the console, appended to AssemblyManagerConsole.log in its own folder.
namespace AssemblyManagerConsole
{
    using System;
    using System.IO;

    class Program
    {
        static void Main(string[] args)
        {
            string version = null, compileMode = null, action = null, framework = null;
            foreach (string arg in args)
            {
                int colon = arg.IndexOf(':');
                if (colon < 0)
                    continue;
                string value = arg.Substring(colon + 1);
                switch (arg.Substring(0, colon).ToLowerInvariant())
                {
                    case "/version": version = value; break;
                    case "/compilemode": compileMode = value; break;
                    case "/action": action = value; break;
                    case "/framework": framework = value; break;
                }
            }
            string line = action + " version " + version + " compilemode " + compileMode + " frameworks " + framework;
            Console.WriteLine(line);
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AssemblyManagerConsole.log"), line + Environment.NewLine);
        }
    }
}
