// Stand-in for System.Configuration.Install, the .NET Framework's installer base classes, which
// .NET 10 lacks and no package serves. On Windows the Windows Installer loads RemoveFiles as an
// uninstall custom action through these types; this plain stand-in holds only what RemoveFiles
// and that host use: the Context with its Parameters, and Uninstall, which runs OnAfterUninstall.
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
