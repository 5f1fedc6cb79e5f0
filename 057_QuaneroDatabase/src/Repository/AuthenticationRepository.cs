/*
 * Stores, reads and removes authentication records in a Realm database, keyed by the global user
 * id. Each public method opens its own instance from the stored configuration and disposes it
 * before returning. Read results are therefore copied into plain AuthenticationDetail objects
 * while the instance is still open. Writes convert details to the Realm model first, and Upsert
 * simply reuses Insert, which already replaces any record with the same id.
 */
using Akka.Util.Internal;
using Quanero.Database.Interface;
using Quanero.Database.RealmModel;
using Quanero.Sharable.Common.DataModal;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quanero.Database.Repository
{
    public class AuthenticationRepository: IRepository<AuthenticationDetail>
    {
        private readonly RealmConfiguration dbConfig;
        public AuthenticationRepository(RealmConfiguration dbConfig)
        {
            this.dbConfig = dbConfig;
        }
        public AuthenticationDetail FindById(string id)
        {
            using var instance = GetInstance();
            Authentication authentication = instance.Find<Authentication>(id);
            return authentication != null ? GetBinding(authentication) : null;
        }

        public bool Delete(AuthenticationDetail entity)   
        {
                    Authentication updatedEntity;
                    using Realm dbInstance = GetInstance();
                    updatedEntity = dbInstance.Find<Authentication>(entity.GlobalUserId);
                    if (updatedEntity != null)
                    {
                        dbInstance.Write(() =>
                        {
                            dbInstance.Remove(updatedEntity);
                        });

                        // Re-reads by the same id after the write, so the result reports whether
                        // the record is really gone.
                        return dbInstance.Find<Authentication>(entity.GlobalUserId) == null;
                    }

            return false;
        }

        public bool DeleteAll()
        {
            using var instance = GetInstance();
            // RemoveAll with no type argument clears every object in the realm opened with this
            // configuration, not only authentication records; the method reports true without
            // checking.
            instance.Write(instance.RemoveAll);
            return true;
        }

        public IEnumerable<AuthenticationDetail> FindAll()
        {
            using (var instance = GetInstance())
            {
                List<Authentication> allAuths = instance.All<Authentication>()?.ToList();
                return allAuths != null && allAuths.Any() ? allAuths.Select(GetBinding).ToList() : Enumerable.Empty<AuthenticationDetail>();
            }
        }

        public bool Insert(IList<AuthenticationDetail> entities)
        {
            using var dbInstance = GetInstance();
            var isSuccess = false;
            dbInstance.Write(() =>
            {
                // All entities share one write transaction; a stored record with the same id is
                // removed before the new one is added, which gives replace semantics.
                entities.ForEach(entity =>
                {
                    Authentication existingAuth = dbInstance.Find<Authentication>(entity.GlobalUserId);
                    if (existingAuth != null)
                    {
                        dbInstance.Remove(existingAuth);
                    }

                    Authentication obj = GetBindingToRealmObject(entity);
                    // isSuccess is overwritten on each pass, so the result reflects only the last
                    // entity; an empty list leaves it false.
                    isSuccess = dbInstance.Add(obj) != null ? true : false;
                });
            });
            return isSuccess;
        }

        public bool Upsert(IList<AuthenticationDetail> entities)
        {
            return Insert(entities);
        }

        private Realm GetInstance()
        {
            return Realm.GetInstance(dbConfig);
        }

        private AuthenticationDetail GetBinding(Authentication authDetail) =>
            new AuthenticationDetail(authDetail.GlobalUserId, authDetail.Token, authDetail.CreatedAt.DateTime, authDetail.ModifiedAt.DateTime, authDetail.IsActive);

        private Authentication GetBindingToRealmObject(AuthenticationDetail authenticationDetail)
        {
           return new Authentication(authenticationDetail);
        }

    }
}
