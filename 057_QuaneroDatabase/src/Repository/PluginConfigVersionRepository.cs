/*
 * Converts between stored Realm plugin config version records and PluginConfigVersion objects for
 * the IRepository contract. Each public method opens its own Realm from the shared configuration
 * and disposes it on return. Reads therefore copy each record into a new PluginConfigVersion while
 * the Realm is still open. Each write call runs in one write transaction, and Upsert does the same
 * thing as Insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Realms;
using System.Runtime.InteropServices;
using Quanero.Database.DataModal;
using Quanero.Database.Interface;
using Quanero.Database.RealmModel;
using Akka.Util.Internal; 

namespace Quanero.Database.Repository
{
    [ComVisible(true)]
    public class PluginConfigVersionRepository : IRepository<PluginConfigVersion>
    {
        private readonly RealmConfiguration dbConfig;


        public PluginConfigVersionRepository(RealmConfiguration dbConfig) => this.dbConfig = dbConfig;

        public PluginConfigVersion FindById(string id)
        {
            using Realm realm = GetInstance();
            RealmPluginConfigVersion resultSet = realm.Find<RealmPluginConfigVersion>(id);
            return (resultSet!=null) ? GetBinding(resultSet) : null;
        }

        public IEnumerable<PluginConfigVersion> FindAll()
        {
            using Realm realm = GetInstance();
            var resultSets = realm.All<RealmPluginConfigVersion>().ToList();
            // Both ToList calls run the query and the mapping before the using block disposes the
            // Realm. An empty table yields Enumerable.Empty rather than an empty list.
            return (resultSets.Any()) ? resultSets.Select(GetBinding).ToList() : Enumerable.Empty<PluginConfigVersion>();
        }

        public bool Delete(PluginConfigVersion entity)
        {
            using Realm dbInstance = GetInstance();
            RealmPluginConfigVersion updatedEntity = dbInstance.Find<RealmPluginConfigVersion>(entity.Id);

            if (updatedEntity is not null)
            {
                dbInstance.Write(() =>
                {
                    dbInstance.Remove(updatedEntity);
                });
                // Looks the Id up again after the transaction commits, so the result is true only
                // when the object is really gone.
                return dbInstance.Find<RealmPluginConfigVersion>(entity.Id) == null;
            }
            return false;
        }

        public bool DeleteAll()
        {
            using Realm realm = GetInstance();
            // The parameterless RemoveAll clears objects of every type in this Realm, not only
            // plugin config versions. The method returns true unless an exception is thrown.
            realm.Write(realm.RemoveAll);
            return true;
        }

        public bool Insert(IList<PluginConfigVersion> entities)
        {
            using var dbInstance = GetInstance();
            bool isSuccess = false;
            dbInstance.Write(() =>
            {
                entities.ForEach(
                    entity =>
                    {
                        var existing = dbInstance.Find<RealmPluginConfigVersion>(entity.Id);
                        // Removing a match first stops Add with update false from throwing on a
                        // duplicate primary key. If two list entries share an Id, the later one is
                        // what remains.
                        if (existing != null)
                            dbInstance.Remove(existing);

                        var result = dbInstance.Add(GetBindingToRealmObject(entity), update: false);
                        // Overwritten for every entity, so the result reflects only the last Add,
                        // and an empty list returns false.
                        isSuccess = result is not null;
                    }
                );
            });

            return isSuccess;
        }

        public bool Upsert(IList<PluginConfigVersion> entities)
        {
            return Insert(entities);
        }

        private Realm GetInstance() => Realm.GetInstance(dbConfig);

        private PluginConfigVersion GetBinding(RealmPluginConfigVersion realmPluginConfigVersion) =>
                    new(
                    realmPluginConfigVersion.Id,
                    realmPluginConfigVersion.Version);

        private RealmPluginConfigVersion GetBindingToRealmObject(PluginConfigVersion PluginConfigVersion)
            => new(PluginConfigVersion);
                
    }
}
