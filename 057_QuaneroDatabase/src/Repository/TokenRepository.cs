/*
 * Converts between stored Token records in Realm and TokenDetail objects for the IRepository
 * contract, opening and disposing a Realm for each call. Insert and Upsert both replace the whole
 * stored token set with the given list in one write transaction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Quanero.Database.Interface;
using Akka.Util.Internal;
using Quanero.Database.RealmModel;
using Quanero.Sharable.Common.DataModal;
using Realms;

namespace Quanero.Database.Repository
{
    [ComVisible(true)]
    public class TokenRepository : IRepository<TokenDetail>
    {
        private readonly RealmConfiguration dbConfig;

        public TokenRepository(RealmConfiguration dbConfig) => this.dbConfig = dbConfig;

        public bool Delete(TokenDetail entity)
        {
            using Realm dbInstance = GetInstance();
            // Null when no token has this Id; nothing is removed in that case.
            var tokenToDelete = dbInstance.Find<Token>(entity.Id);
            if (tokenToDelete == null)
            {
                return false;
            }

            dbInstance.Write(() =>
            {
                dbInstance.Remove(tokenToDelete);
            });

            // Checks again after the commit and returns true only when the token no longer exists.
            return dbInstance.Find<Token>(entity.Id) == null;
        }

        public bool DeleteAll()
        {
            using Realm realm = GetInstance();
            // Clears objects of every type in this Realm, not only tokens, and returns true
            // whenever no exception occurs.
            realm.Write(realm.RemoveAll);
            return true;
        }

        public IEnumerable<TokenDetail> FindAll()
        {
            using Realm realm = GetInstance();
            var resultSets = realm.All<Token>().ToList();
            return resultSets.Any() ? resultSets.Select(GetBinding).ToList() : Enumerable.Empty<TokenDetail>();
        }

        public TokenDetail FindById(string id)
        {
            using Realm realm = GetInstance();
            var resultSet = realm.Find<Token>(id);
            return resultSet!=null ? GetBinding(resultSet) : null;
        }

        public bool Insert(IList<TokenDetail> entities)
        {
            using var dbInstance = GetInstance();
            bool isSuccess = false;

            dbInstance.Write(() => {
                // Clearing all tokens first means Add with update false meets no existing key. If
                // any Add throws, the whole transaction rolls back and the previous tokens stay.
                dbInstance.RemoveAll<Token>();
                entities.ForEach(entity => 
                {
                    var result = dbInstance.Add(GetBindingToRealmObject(entity), update: false);
                    // Only the last entity decides the result, so an empty list clears the tokens
                    // and returns false.
                    isSuccess = result is not null;
                }
                );
            });
            return isSuccess;
        }

        public bool Upsert(IList<TokenDetail> entities)
        {
            return Insert(entities);
        }

        private Realm GetInstance() => Realm.GetInstance(dbConfig);

        /// <summary>
        /// TokenDetail takes the access token first and the Id second.
        /// </summary>
        private TokenDetail GetBinding(Token token) =>
            new (token.AccessToken, token.Id);

        private Token GetBindingToRealmObject(TokenDetail tokenDetail) =>
            new Token(tokenDetail);
    }
}
