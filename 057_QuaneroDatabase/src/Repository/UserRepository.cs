/*
 * Converts between stored User records in Realm and UserDetail objects for the IRepository
 * contract; deletes and inserts look users up by GlobalUserId. Each method opens a Realm from the
 * shared configuration and disposes it on return. Reads therefore copy each field into a new
 * UserDetail before the Realm closes. Insert replaces matching users one at a time inside a single
 * write transaction, and Upsert does the same thing as Insert.
 */
using System.Collections.Generic;
using System.Linq;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.RealmModel;
using Realms;
using System.Runtime.InteropServices;
using Quanero.Database.Interface;
using Akka.Util.Internal;

namespace Quanero.Database.Repository
{
    [ComVisible(true)]
    public class UserRepository : IRepository<UserDetail>
    {
        private readonly RealmConfiguration dbConfig;

        public UserRepository(RealmConfiguration dbConfig) => this.dbConfig = dbConfig;

        public UserDetail FindById(string id)
        {
            using Realm realm = GetInstance();
            // The id is matched against the User primary key, the same Find lookup that Delete and
            // Insert do with GlobalUserId.
            var resultSet = realm.Find<User>(id);
            return resultSet!=null ? GetBinding(resultSet) : null;
        }

        public bool Delete(UserDetail entity)
        {
            using Realm dbInstance = GetInstance();
            User resultSet = dbInstance.Find<User>(entity.GlobalUserId);
            if (resultSet is not null)
            {
                dbInstance.Write(() =>
                {
                    // The user is fetched again inside the write transaction, and that object is
                    // the one removed.
                    dbInstance.Remove(dbInstance.Find<User>(entity.GlobalUserId));
                });
                // True only when a lookup after the commit finds nothing.
                return dbInstance.Find<User>(entity.GlobalUserId) == null;
            }
            return false;
        }

        public bool DeleteAll()
        {
            using Realm realm = GetInstance();
            // Removes objects of every type in this Realm, not only users, and returns true unless
            // an exception is thrown.
            realm.Write(realm.RemoveAll);
            return true;
        }

        public IEnumerable<UserDetail> FindAll()
        {
            using Realm realm = GetInstance();
            var resultSets = realm.All<User>().ToList();
            // ToList runs the query before the Realm is disposed, and an empty table yields
            // Enumerable.Empty.
            if (resultSets.Any())
            {
                return resultSets.Select(GetBinding).ToList();
            }
            return Enumerable.Empty<UserDetail>();
        }

        public bool Insert(IList<UserDetail> entities)
        {
            using var dbInstance = GetInstance();
            bool isSuccess = false;
            dbInstance.Write(() =>
            {
                entities.ForEach(
                    entity =>
                    {
                        var existing = dbInstance.Find<User>(entity.GlobalUserId);
                        if (existing != null)
                            dbInstance.Remove(existing);

                        var result = dbInstance.Add(GetBindingToRealmObject(entity), update: false);
                        // Reflects only the last Add, so an empty list returns false.
                        isSuccess = result is not null;
                    }
                );
            });
            return isSuccess;
        }

        public bool Upsert(IList<UserDetail> entities)
        {
            return Insert(entities);
        }

        private Realm GetInstance() => Realm.GetInstance(dbConfig);

        /// <summary>
        /// The arguments are positional, so their order must match the UserDetail constructor. The
        /// null-forgiving operator on Permissions only quiets the compiler and adds no runtime
        /// check, and the last argument is always an empty string.
        /// </summary>
        private UserDetail GetBinding(User user) =>
            new(
                user.GlobalUserId,
                user.GlobalCustomerId,
                user.Email,
                user.FirstName,
                user.LastName,
                user.CreatedAt,
                user.ModifiedAt,
                user.IsActive,
                user.UserProfileImageUrl,
                user.CsrfToken,
                user.IsCompanyTrial,
                user.Permissions!,
                user.OrganizationName,
                user.ExpirationDate,
                user.TrialStartDate,
                user.IsPrivateFontAllowed,
                user.IsExpired,
                user.AllowMosaicDTInstall,
                user.AllowProductionFont,
                user.IsDivisionEnabled,
                user.DivisionVerbiage,
                user.ParentCustomerId,
                user.CompanyDisplayName,
                user.IsAuthenticated,
                user.RoleString,
                user.TrialDaysLeft,
                user.ShowSwitchAccountLink,
                user.CountOfAssociatedOrganization,
                user.SapId,
                ""
        );

        private User GetBindingToRealmObject(UserDetail userDetail)
        => new(userDetail);
    }
}
