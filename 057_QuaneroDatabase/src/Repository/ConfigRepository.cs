/*
 * Keeps configuration records in a Realm database, keyed by their Token value, and follows the
 * same pattern as the authentication repository. Every call opens a fresh instance from the stored
 * configuration and disposes it on return. Reads map Realm objects into ConfigDetail values
 * (token, install flag, download folder) before the instance closes. Insert and Upsert share one
 * path that replaces existing records.
 */
using Akka.Util.Internal;
using Quanero.Database.Interface;
using Quanero.Database.RealmModel;
using Quanero.Sharable.Common.DataModal;
using Realms;
using System.Collections.Generic;
using System.Linq;

namespace Quanero.Database.Repository
{
    public class ConfigRepository : IRepository<ConfigDetail>
    {
        private readonly RealmConfiguration dbConfig;
        public ConfigRepository(RealmConfiguration dbConfig)
        {
            this.dbConfig = dbConfig;
        }
        public ConfigDetail FindById(string id)
        {
            using var instance = GetInstance();
            ConfigRealm configs = instance.Find<ConfigRealm>(id);
            return configs != null ? GetBinding(configs) : null;
        }

        public bool Delete(ConfigDetail entity)
        {
                    ConfigRealm updatedEntity;
                    using Realm dbInstance = GetInstance();
                    // The entity's Token is used as the primary key; a missing record makes the
                    // method return false without writing.
                    updatedEntity = dbInstance.Find<ConfigRealm>(entity.Token);
                    if (updatedEntity != null)
                    {
                        dbInstance.Write(() =>
                        {
                            dbInstance.Remove(updatedEntity);
                        });

                        return dbInstance.Find<ConfigRealm>(entity.Token) == null;
                    }

            return false;
        }

        public bool DeleteAll()
        {
            using var instance = GetInstance();
            // Clears every object in the realm for this configuration, whatever its type, and
            // always reports true.
            instance.Write(instance.RemoveAll);
            return true;
        }

        public IEnumerable<ConfigDetail> FindAll()
        {
            using (var instance = GetInstance())
            {
                List<ConfigRealm> allConfigs = instance.All<ConfigRealm>()?.ToList();
                // An empty store yields an empty sequence rather than null.
                return allConfigs != null && allConfigs.Any() ? allConfigs.Select(GetBinding).ToList() : Enumerable.Empty<ConfigDetail>();
            }
        }

        public bool Insert(IList<ConfigDetail> entities)
        {
            using var dbInstance = GetInstance();
            var isSuccess = false;
            dbInstance.Write(() =>
            {
                entities.ForEach(entity =>
                {
                    // Inside one write transaction, each entity first removes any stored record
                    // with the same Token, then adds a fresh Realm copy.
                    ConfigRealm existingAuth = dbInstance.Find<ConfigRealm>(entity.Token);
                    if (existingAuth != null)
                    {
                        dbInstance.Remove(existingAuth);
                    }

                    ConfigRealm obj = GetBindingToRealmObject(entity);
                    // Only the last entity's Add decides the result; with an empty list the method
                    // returns false.
                    isSuccess = dbInstance.Add(obj) != null ? true : false;
                });
            });
            return isSuccess;
        }

        public bool Upsert(IList<ConfigDetail> entities)
        {
            return Insert(entities);
        }

        private Realm GetInstance()
        {
            return Realm.GetInstance(dbConfig);
        }

        private ConfigDetail GetBinding(ConfigRealm configDetail) =>
             new ConfigDetail(configDetail.Token, configDetail.IsInstallAllowed, configDetail.DownloadFolder);

        private ConfigRealm GetBindingToRealmObject(ConfigDetail configDetail)
        {
            return new ConfigRealm(configDetail);
        }

    }
}
