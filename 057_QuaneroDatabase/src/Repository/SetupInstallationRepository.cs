/*
 * Saves and reads the application version in a setup-mode record of a Realm database, opening and
 * disposing a Realm for each call.
 */
using Realms;
using Quanero.Database.Interface;
using Quanero.Database.RealmModel;

namespace Quanero.Database.Repository;

public class SetupInstallationRepository : ISetupInstallationRepository
{
    private readonly RealmConfiguration dbConfig;

    public SetupInstallationRepository(RealmConfiguration dbConfig) => this.dbConfig = dbConfig;

    public void SetAppVersion(string appVersion)
    {
        using Realm realm = GetSetupModeDb(dbConfig);
        // With update true, a record with the same primary key is replaced instead of causing an
        // exception.
        realm.Write(() =>
        realm.Add(new SetupModeRealm()
        {
            AppVersion = appVersion,
        }, true));
    }

    public string GetAppVersion()
    {
        using Realm realm = GetSetupModeDb(dbConfig);
        SetupModeRealm setupModeEntity = realm.Find<SetupModeRealm>("SetupMode");
        // Returns an empty string when there is no "SetupMode" record or its AppVersion is null.
        return setupModeEntity?.AppVersion ?? string.Empty;
    }

    private Realm GetSetupModeDb(RealmConfiguration dbConfig)
        => Realm.GetInstance(dbConfig);
}
