/*
 * Contract for looking up ApplicationComponent entries: the list of component names, info for one
 * or for all of them, and the application's install directory.
 */
using System.Collections.Generic;
using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.ApplicationComponentProvider
{
    public interface IApplicationComponentProvider
    {
        IList<ApplicationComponentInfo> GetComponentsInfo();

        IList<ApplicationComponent> Components { get;  }

        ApplicationComponentInfo GetComponentInfo(ApplicationComponent applicationComponent);

        string ApplicationInstallDir { get; }
    }
}
