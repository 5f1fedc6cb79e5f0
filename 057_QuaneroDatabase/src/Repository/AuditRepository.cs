/*
 * Writes audit reports into a Realm database opened from the configuration given at construction.
 * Insert converts the report into its Realm model, opens a short-lived instance and adds the
 * object inside one write transaction. The instance is disposed when the method returns.
 */
using Quanero.Database.DataModal;
using Quanero.Database.Interface;
using Realms;

using Quanero.Database.RealmModel;

namespace Quanero.Database.Repository
{
    public class AuditRepository : IAuditRepository
    {
        private readonly RealmConfiguration dbConfig;
        public AuditRepository(RealmConfiguration dbConfiguration)
        {
            this.dbConfig = dbConfiguration;
        }

        public void Insert(AuditReport entity)
        {
                RealmAuditReport updatedEntity;
                using Realm dbInstance = GetInstance();
                updatedEntity = GetBindingToRealmObject(entity);
                dbInstance.Write(() =>
                {
                    dbInstance.Add(updatedEntity);
                });
        }

        private Realm GetInstance()
        {
            return Realm.GetInstance(dbConfig);
        }

        private RealmAuditReport GetBindingToRealmObject(AuditReport report)
        {
            return new RealmAuditReport(report);
        }
    }
}
