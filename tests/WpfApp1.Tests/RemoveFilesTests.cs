/*
 * Builds a throwaway install folder and runs the RemoveFiles uninstall step on it. It checks that
 * the Images tree, the database file and Error.txt are removed while the other files and folders
 * stay.
 */
using System.Collections;
using System.Configuration.Install;
using System.IO;
using WpfApp1;
using Xunit;

namespace WpfApp1.Tests
{
    public class RemoveFilesTests
    {
        [Fact]
        public void Uninstall_DeletesImagesTheDbAndTheErrorLog_AndNothingElse()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(dir, "Images", "logoFolder"));
            File.WriteAllText(Path.Combine(dir, "Images", "logoFolder", "logo.png"), "");
            File.WriteAllText(Path.Combine(dir, DbManager.DBNAME), "");
            File.WriteAllText(Path.Combine(dir, "Error.txt"), "");
            File.WriteAllText(Path.Combine(dir, "WpfApp1.exe"), "");
            Directory.CreateDirectory(Path.Combine(dir, "Sounds"));

            RemoveFiles installer = new RemoveFiles();
            // Uninstall reads the folder from Context.Parameters, so a context is built by hand,
            // as no installer run supplies one.
            installer.Context = new InstallContext();
            // The installer hands over the target folder with a trailing backslash.
            installer.Context.Parameters["path"] = dir + Path.DirectorySeparatorChar + "\\";
            installer.Uninstall(new Hashtable());

            Assert.False(Directory.Exists(Path.Combine(dir, "Images")));
            Assert.False(File.Exists(Path.Combine(dir, DbManager.DBNAME)));
            Assert.False(File.Exists(Path.Combine(dir, "Error.txt")));
            Assert.True(File.Exists(Path.Combine(dir, "WpfApp1.exe")));
            Assert.True(Directory.Exists(Path.Combine(dir, "Sounds")));
            // Removes the temporary folder along with the files the uninstall kept.
            Directory.Delete(dir, true);
        }
    }
}
