/*
 * Exposes the application version as a read-only string; the interface fixes no format.
 */
namespace ObleZo.UninstallerUI.GARRALORUtilities
{
    public interface IAppInfoFetcher
    {
        string Version { get; }
    }
}
