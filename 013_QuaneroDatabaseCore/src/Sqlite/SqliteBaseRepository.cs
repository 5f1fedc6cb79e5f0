/*
 * Implements insert, bulk insert, delete-all and read-all over sqlite-net for one table type. Each
 * method opens a fresh connection from the injected factory and disposes it before returning, so
 * separate calls never share a transaction. Subclasses supply the conversions between domain
 * objects and table rows.
 */
using Quanero.Database.Contracts.Repositories;
using SQLite;

namespace Quanero.Database.Core.Sqlite;

public abstract class SqliteBaseRepository<TDomain, TSqlite> : IBaseRepository<TDomain> 
    where TDomain : class 
    where TSqlite : class, new()
{
    protected Func<SQLiteConnection> ConnectionFactory { get; }

    protected SqliteBaseRepository(Func<SQLiteConnection> connectionFactory)
    {
        ConnectionFactory = connectionFactory;
    }

    public void Add(TDomain entity)
    {
        using var connection = ConnectionFactory();
        var sqliteEntity = FromDomain(entity);
        connection.Insert(sqliteEntity);
    }

    public virtual void BulkAdd(IEnumerable<TDomain> entities)
    {
        using var connection = ConnectionFactory();
        // The whole batch is one transaction, so an exception on any insert rolls back the inserts
        // made before it.
        connection.RunInTransaction(() =>
        {
            foreach (var entity in entities)
            {
                var sqliteEntity = FromDomain(entity);
                connection.Insert(sqliteEntity);
            }
        });
    }

    public void DeleteAll()
    {
        using var connection = ConnectionFactory();
        connection.DeleteAll<TSqlite>();
    }

    public IEnumerable<TDomain> GetAll()
    {
        using var connection = ConnectionFactory();
        
        List<TDomain> result = [];
        // AddRange materializes the rows here, while the connection is still open; returning the
        // lazy query would read through a disposed connection.
        result.AddRange(connection.Table<TSqlite>().Select(ToDomain));
        return result;
    }

    protected abstract TDomain ToDomain(TSqlite sqliteEntity);
    protected abstract TSqlite FromDomain(TDomain domainEntity);
}
