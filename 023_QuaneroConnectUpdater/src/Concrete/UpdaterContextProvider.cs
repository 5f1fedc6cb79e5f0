/*
 * Turns the process's command-line arguments into an ApplicationMode once, at construction, and
 * exposes the result through the read-only Mode property.
 */
using Quanero.ConnectUpdater.Abstract;
using Quanero.ConnectUpdater.Enums;

namespace Quanero.ConnectUpdater.Concrete;

public class UpdaterContextProvider : IUpdaterContextProvider
{

    private const string SWITCH_CHECK_UPDATE = "--checkupdate";
    private const string SWITCH_INSTALL_UPDATE = "--installupdate";
    private const ApplicationMode DEFAULT_MODE = ApplicationMode.CheckUpdate;

    public ApplicationMode Mode { get; }
    public UpdaterContextProvider(IList<string> commandLineArgs)
    {
        Mode = GetApplicationMode(commandLineArgs);
    }

    /// <summary>
    /// Scans the arguments in order, ignoring case, and returns on the first one that matches a
    /// switch; for example ["foo", "--InstallUpdate", "--checkupdate"] gives InstallUpdate. Unknown
    /// arguments are skipped, and an empty list or a list with no match yields CheckUpdate.
    /// </summary>
    private static ApplicationMode GetApplicationMode(IList<string> args)
    {
        foreach (string arg in args)
        {
            switch (arg.ToLowerInvariant())
            {
                case SWITCH_CHECK_UPDATE:
                    return ApplicationMode.CheckUpdate;
                case SWITCH_INSTALL_UPDATE:
                    return ApplicationMode.InstallUpdate;
            }
        }

        return ApplicationMode.CheckUpdate;
    }
}
