/*
 * Adds key-based lookup, update, bulk upsert and delete to the Realm base repository, for Realm
 * types that carry a primary key attribute. Each call opens its own instance from the connection
 * factory and disposes it on return. To find a record, a domain object is converted to its Realm
 * form and its key is read through a reflected property. That property is resolved once per closed
 * generic type.
 */
using System.Reflection;
using Quanero.Database.Contracts.Repositories;
using Realms;

namespace Quanero.Database.Core.Realm;

public abstract class RealmBaseEntityRepository<TDomain, TRealm>(Func<global::Realms.Realm> connectionFactory)
    : RealmBaseRepository<TDomain, TRealm>(connectionFactory), IEntityRepository<TDomain>
    where TDomain : class
    where TRealm : class, IRealmObject
{
    protected Func<global::Realms.Realm> ConnectionFactory { get; } = connectionFactory;

    /// <summary>
    /// Resolved on first use, so a TRealm without a [PrimaryKey] property fails with
    /// InvalidOperationException at the first key lookup, not at construction.
    /// </summary>
    private static readonly Lazy<PropertyInfo> _primaryKeyProperty = new(() =>
        typeof(TRealm).GetProperties()
            .FirstOrDefault(p => p.GetCustomAttributes(typeof(PrimaryKeyAttribute), true).Length != 0)
        ?? throw new InvalidOperationException($"No primary key found on {typeof(TRealm).Name}"));

    public virtual TDomain? GetById(string id)
    {
        using var realm = ConnectionFactory();
        var item = realm.Find<TRealm>(id);
        return item == null ? null : ToDomain(item);
    }

    public virtual void Update(TDomain entity)
    {
        using var realm = ConnectionFactory();
        // Writes only when a row with the same key already exists, and otherwise returns silently.
        // The write itself goes through the base Add with updateExisting true, which opens a
        // second instance.
        var existingEntry = realm.Find<TRealm>(GetPrimaryKey(entity));
        if (existingEntry == null)
        {
            return;
        }

        Add(entity, true);
    }

    public virtual void BulkUpdate(IEnumerable<TDomain> entities)
    {
        using var realm = ConnectionFactory();
        // The conversion is deferred, so ToRealm runs inside the write transaction. Unlike Update,
        // every entity is upserted, so unknown keys are inserted.
        var realmEntities = entities.Select(ToRealm);
        realm.Write(() =>
        {
            foreach (var entity in realmEntities)
            {
                realm.Add(entity, true);
            }
        });
    }

    public virtual void Delete(TDomain entity)
    {
        using var realm = ConnectionFactory();
        var primaryKey = GetPrimaryKey(entity);
        var entityToDelete = realm.Find<TRealm>(primaryKey);
        if (entityToDelete == null)
        {
            return;
        }

        realm.Write(() =>
        {
            realm.Remove(entityToDelete);
        });
    }

    /// <summary>
    /// Builds a whole Realm object just to read its key. A null key becomes an empty string, and
    /// Find then looks up that value.
    /// </summary>
    protected virtual string GetPrimaryKey(TDomain entity)
    {
        var realmEntity = ToRealm(entity);
        var value = _primaryKeyProperty.Value.GetValue(realmEntity);
        return value?.ToString() ?? string.Empty;
    }
}
