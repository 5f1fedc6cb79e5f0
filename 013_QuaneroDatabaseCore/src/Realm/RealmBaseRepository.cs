/*
 * Supplies the Realm operations shared by all repositories: listing, inserting, bulk inserting and
 * clearing records of one Realm type. Subclasses provide the two conversions. Every method opens
 * an instance from the factory and disposes it before returning.
 */
using Quanero.Database.Contracts.Collections;
using Quanero.Database.Contracts.Repositories;
using Realms;

namespace Quanero.Database.Core.Realm;

public abstract class RealmBaseRepository<TDomain, TRealm>(Func<global::Realms.Realm> connectionFactory)
    : IBaseRepository<TDomain>
    where TDomain : class
    where TRealm : IRealmObject
{
    private readonly Func<global::Realms.Realm> _connectionFactory = connectionFactory;

    public virtual IEnumerable<TDomain> GetAll()
    {
        using var realm = _connectionFactory();
        // Records are materialized and converted while the instance is still open, because live
        // Realm objects cannot be read once it is disposed.
        var realmResults = realm.All<TRealm>().ToList();
        var results = new List<TDomain>();
        results.AddRange(realmResults.Select(ToDomain));
        return new QuaneroDbReadOnlyList<TDomain>(results);
    }

    public virtual void Add(TDomain entity)
    {
        // Plain inserts pass updateExisting false, so adding a key that already exists fails in
        // Realm instead of overwriting the record.
        Add(entity, false);
    }

    public virtual void BulkAdd(IEnumerable<TDomain> entities)
    {
        using var realm = _connectionFactory();
        var realmEntities = entities.Select(ToRealm);
        realm.Write(() =>
        {
            foreach (var entity in realmEntities)
            {
                realm.Add(entity);
            }
        });
    }

    public virtual void DeleteAll()
    {
        using var realm = _connectionFactory();
        realm.Write(realm.RemoveAll<TRealm>);
    }

    protected virtual void Add(TDomain entity, bool updateExisting)
    {
        using var realm = _connectionFactory();
        realm.Write(() =>
        {
            realm.Add(ToRealm(entity), updateExisting);
        });
    }

    protected abstract TDomain ToDomain(TRealm realmEntity);

    protected abstract TRealm ToRealm(TDomain domainEntity);

    /// <summary>
    /// Builds a Realm query filter with numbered placeholders. For example, field "Id" with values
    /// [a, b] and startIndex 2 gives "Id IN {$2, $3}" with args [a, b]; startIndex leaves room for
    /// arguments placed before these. No values give "Id IN {}" with no args.
    /// </summary>
    protected static (string clause, string[] args) BuildInClause(string field, IReadOnlyList<string> values, int startIndex = 0)
    {
        if (values.Count == 0)
        {
            return ($"{field} IN {{}}", []);
        }

        var placeholders = string.Join(", ", values.Select((_, i) => $"${startIndex + i}"));
        return ($"{field} IN {{{placeholders}}}", values.ToArray());
    }
}
