/*
 * Contract for reading and writing the stored application version.
 */
using Quanero.Database.RealmModel;

namespace Quanero.Database.Interface
{
    public interface ISetupInstallationRepository
    {
        string GetAppVersion();
        void SetAppVersion(string appVersion);
    }
}
