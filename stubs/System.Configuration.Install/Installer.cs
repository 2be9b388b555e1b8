// Stand-in for System.Configuration.Install, the .NET Framework's installer base classes, which
// .NET 10 lacks and no package serves. RemoveFiles, the uninstall custom action, derives from
// them; the Windows Installer can't load a .NET 10 assembly, and stubs/UninstallHost plays its
// part. This plain stand-in holds only what RemoveFiles and that host use: the Context with its
// Parameters, and Uninstall, which runs OnAfterUninstall.
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace System.Configuration.Install
{
    public class Installer : Component
    {
        public InstallContext Context;

        public virtual void Uninstall(IDictionary savedState)
        {
            OnAfterUninstall(savedState);
        }

        protected virtual void OnAfterUninstall(IDictionary savedState)
        {
        }
    }

    public class InstallContext
    {
        public StringDictionary Parameters { get; } = new StringDictionary();
    }
}
