// Stand-in for the Windows Installer's part in the uninstall, which can't load a .NET 10
// assembly. Like that host, it creates RemoveFiles, hands it the install folder as the "path"
// parameter with the trailing backslash the installer adds, and calls Uninstall; then it prints
// the folder's remaining entries.
// Usage: dotnet run --project stubs/UninstallHost -- <install folder>
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using WpfApp1;

namespace UninstallHost
{
    class Program
    {
        static void Main(string[] args)
        {
            string dir = Path.TrimEndingDirectorySeparator(Path.GetFullPath(args[0]));
            RemoveFiles installer = new RemoveFiles();
            installer.Context = new InstallContext();
            installer.Context.Parameters["path"] = dir + Path.DirectorySeparatorChar + "\\";
            installer.Uninstall(new Hashtable());
            foreach (string entry in Directory.GetFileSystemEntries(dir))
            {
                Console.WriteLine(Path.GetFileName(entry));
            }
        }
    }
}
