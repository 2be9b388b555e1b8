// Stand-in for Updater.exe, the separate program that replaces the board with the new version
// (elroro2.exe) that Intermediate.getUpgrade downloads, which can't be had. Upgrade.UpgradeExe
// starts it from the board's working folder; this stand-in only says it was started and whether
// elroro2.exe lies beside it, and exits.
using System;
using System.IO;

namespace Updater
{
    class Program
    {
        static void Main()
        {
            string newVersion = Path.Combine(AppContext.BaseDirectory, "elroro2.exe");
            Console.WriteLine("Updater started.");
            Console.WriteLine(File.Exists(newVersion) ? "elroro2.exe found: " + newVersion : "elroro2.exe not found beside the updater.");
        }
    }
}
