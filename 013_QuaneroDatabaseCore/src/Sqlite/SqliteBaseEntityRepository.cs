using Quanero.Database.Contracts.Repositories;
using SQLite;

namespace Quanero.Database.Core.Sqlite;

public abstract class SqliteBaseEntityRepository<TDomain, TSqlite> : SqliteBaseRepository<TDomain, TSqlite>, IEntityRepository<TDomain>
    where TDomain : class
    where TSqlite : class, new()
{
    protected SqliteBaseEntityRepository(Func<SQLiteConnection> connectionFactory) : base(connectionFactory)
    {
    }

    public void Delete(TDomain entity)
    {
        using var connection = ConnectionFactory();
        var sqliteEntity = FromDomain(entity);
        // The row to delete is chosen by the primary key of the converted entity, so the domain
        // object must carry its key.
        connection.Delete(sqliteEntity);
    }

    public void Update(TDomain entity)
    {
        using var connection = ConnectionFactory();
        var sqliteEntity = FromDomain(entity);
        connection.Update(sqliteEntity);
    }

    public TDomain? GetById(string id)
    {
        using var connection = ConnectionFactory();
        TSqlite? sqliteEntity = connection.Find<TSqlite>(id);
        // Find returns null when no row has this key, and that null is passed on to the caller.
        return sqliteEntity is null ? null : ToDomain(sqliteEntity);
    }

    public void BulkUpdate(IEnumerable<TDomain> entities)
    {
        using var connection = ConnectionFactory();
        // Select is lazy, so FromDomain runs for each item as UpdateAll enumerates it.
        var sqliteEntities = entities.Select(FromDomain);
        connection.UpdateAll(sqliteEntities);
    }
}
