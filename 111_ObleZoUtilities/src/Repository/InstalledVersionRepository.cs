using ObleZo.Utilities.Abstract;
using ObleZo.Utilities.Model;
using ObleZo.Utilities.RealmModel;
using Realms;

namespace ObleZo.Utilities.Repository;

/// <summary>
/// Installed component versions in the version database, one record per component.
/// </summary>
public class InstalledVersionRepository : IRepository<InstalledReport>
{
    private readonly RealmConfiguration dbConfig;

    public InstalledVersionRepository(RealmConfiguration dbConfig) => this.dbConfig = dbConfig;

    public InstalledReport[] FindAll()
    {
        using Realm realm = Realm.GetInstance(dbConfig);
        // ToList copies the data out before the realm is disposed at the end of this method; live
        // Realm objects cannot be read after that.
        return realm.All<InstalledReportRealm>().ToList()
            .Select(report => new InstalledReport(report.AppName, report.Version)).ToArray();
    }

    public void Upsert(InstalledReport[] items)
    {
        using Realm realm = Realm.GetInstance(dbConfig);
        // Everything is written in one transaction: if one item throws, none is saved.
        realm.Write(() =>
        {
            foreach (var item in items)
            {
                // true updates the stored record with the same AppName instead of throwing on the
                // duplicate key.
                realm.Add(new InstalledReportRealm { AppName = item.AppName, Version = item.Version }, true);
            }
        });
    }
}
