// Replaces the Realm package: a realm instance over the file store (RealmStore). Objects read or
// added through an instance stay bound to their stored rows; changes made to them are written
// back when the instance commits a write.
using System.Text.Json.Nodes;
using Realms.Exceptions;
using Realms.Schema;

namespace Realms;

public sealed class Realm : IDisposable
{
    private readonly RealmStore _store;
    private readonly Dictionary<JsonObject, Bound> _byRow = new(ReferenceEqualityComparer.Instance);
    private readonly Dictionary<object, Bound> _byObject = new(ReferenceEqualityComparer.Instance);
    private Transaction? _transaction;

    private Realm(RealmConfigurationBase config, RealmStore store)
    {
        Config = config;
        _store = store;
    }

    public RealmConfigurationBase Config { get; }

    public RealmSchema Schema => Config.Schema ?? RealmSchema.Default;

    public bool IsClosed { get; private set; }

    public bool IsInTransaction => _transaction != null;

    public static Realm GetInstance(string path) => GetInstance(new RealmConfiguration(path));

    public static Realm GetInstance(RealmConfigurationBase? config = null)
    {
        config ??= new RealmConfiguration();
        var store = RealmStore.Open(config.DatabasePath);
        var realm = new Realm(config, store);
        if (!store.IsNew && store.SchemaVersion == config.SchemaVersion)
        {
            return realm;
        }

        store.WriteGate.Wait();
        try
        {
            if (store.IsNew)
            {
                store.SchemaVersion = config.SchemaVersion;
                store.Save();
            }
            else if (store.SchemaVersion != config.SchemaVersion)
            {
                realm.Migrate(config, store);
            }
        }
        finally
        {
            store.WriteGate.Release();
        }

        return realm;
    }

    private void Migrate(RealmConfigurationBase config, RealmStore store)
    {
        if (config.SchemaVersion < store.SchemaVersion)
        {
            throw new RealmMigrationNeededException($"Provided schema version {config.SchemaVersion} is less than last set version {store.SchemaVersion}.");
        }

        var oldVersion = store.SchemaVersion;
        var snapshot = store.Snapshot();
        try
        {
            if (config is RealmConfiguration { ShouldDeleteIfMigrationNeeded: true })
            {
                store.Clear();
            }
            else if (config is RealmConfiguration { MigrationCallback: { } callback })
            {
                _transaction = new Transaction(this, snapshot, ownsGate: false);
                callback(new Migration(this), oldVersion);
                FlushBound();
                _transaction = null;
            }

            store.SchemaVersion = config.SchemaVersion;
            store.Save();
        }
        catch
        {
            _transaction = null;
            _byRow.Clear();
            _byObject.Clear();
            store.Restore(snapshot);
            throw;
        }
    }

    public static bool DeleteRealm(RealmConfigurationBase configuration)
    {
        RealmStore.Delete(configuration.DatabasePath);
        return true;
    }

    /// <summary>Rewrites the file from the objects it holds.</summary>
    public static bool Compact(RealmConfigurationBase? config = null)
    {
        using var realm = GetInstance(config);
        realm._store.WriteGate.Wait();
        try
        {
            lock (realm._store.Sync)
            {
                realm._store.Save();
            }
        }
        finally
        {
            realm._store.WriteGate.Release();
        }

        return true;
    }

    /// <summary>
    /// Copies the table's rows when called, so the result never shows rows added or removed later,
    /// unlike Realm, whose query results are live.
    /// </summary>
    public IQueryable<T> All<T>()
        where T : IRealmObject
    {
        var info = ModelMapper.Info(typeof(T));
        List<JsonObject> rows;
        lock (_store.Sync)
        {
            rows = [.. _store.Table(info.TableName)];
        }

        return rows.Select(row => (T)Materialize(info, row)).AsQueryable();
    }

    public T? Find<T>(string? primaryKey) where T : IRealmObject => FindByKey<T>(primaryKey);
    public T? Find<T>(long? primaryKey) where T : IRealmObject => FindByKey<T>(primaryKey);
    public T? Find<T>(Guid? primaryKey) where T : IRealmObject => FindByKey<T>(primaryKey);
    public T? Find<T>(MongoDB.Bson.ObjectId? primaryKey) where T : IRealmObject => FindByKey<T>(primaryKey);

    private T? FindByKey<T>(object? primaryKey)
    {
        var info = ModelMapper.Info(typeof(T));
        if (info.PrimaryKey == null)
        {
            // Realm throws RealmClassLacksPrimaryKeyException here; this stub throws a plain
            // RealmException.
            throw new RealmException($"{info.TableName} does not have a primary key.");
        }

        var row = FindRow(info, ModelMapper.Encode(primaryKey));
        return row == null ? default : (T)Materialize(info, row);
    }

    private JsonObject? FindRow(ModelInfo info, JsonNode? key)
    {
        lock (_store.Sync)
        {
            return _store.Table(info.TableName).FirstOrDefault(r => JsonNode.DeepEquals(r[info.PrimaryKey!.Name], key));
        }
    }

    /// <summary>
    /// Stores the object. With <paramref name="update"/> an object with the same primary key is
    /// overwritten; without it, that is an error.
    /// </summary>
    public T Add<T>(T obj, bool update = false)
        where T : IRealmObject
    {
        if (obj is null)
        {
            throw new ArgumentNullException(nameof(obj));
        }

        if (_byObject.TryGetValue(obj, out var bound))
        {
            lock (_store.Sync)
            {
                Flush(bound);
            }

            return obj;
        }

        // No open write transaction is required here, unlike Realm, which throws
        // RealmInvalidTransactionException when adding outside one.
        var info = ModelMapper.Info(obj.GetType());
        var row = ModelMapper.ToRow(obj);
        lock (_store.Sync)
        {
            var existing = info.PrimaryKey == null ? null : FindRow(info, row[info.PrimaryKey.Name]);
            if (existing != null)
            {
                if (!update)
                {
                    throw new RealmDuplicatePrimaryKeyValueException($"A {info.TableName} with primary key {row[info.PrimaryKey!.Name]?.ToJsonString()} already exists.");
                }

                foreach (var (name, value) in row)
                {
                    existing[name] = value?.DeepClone();
                }

                Unbind(existing);
                row = existing;
            }
            else
            {
                _store.Table(info.TableName).Add(row);
            }

            Bind(obj, info, row);
        }

        return obj;
    }

    public void Add<T>(IEnumerable<T> objects, bool update = false)
        where T : IRealmObject
    {
        foreach (var obj in objects)
        {
            Add(obj, update);
        }
    }

    public void Remove(IRealmObject obj)
    {
        // As with Add, nothing checks for an open write transaction, unlike Realm, which throws
        // outside one.
        var info = ModelMapper.Info(obj.GetType());
        lock (_store.Sync)
        {
            var row = _byObject.TryGetValue(obj, out var bound)
                ? bound.Row
                : info.PrimaryKey != null ? FindRow(info, ModelMapper.Encode(info.PrimaryKey.GetValue(obj))) : null;
            if (row == null)
            {
                throw new ArgumentException("The object is not stored in this realm.", nameof(obj));
            }

            _store.Table(info.TableName).Remove(row);
            Unbind(row);
        }
    }

    public void RemoveRange<T>(IEnumerable<T> range)
        where T : IRealmObject
    {
        foreach (var obj in range.ToList())
        {
            Remove(obj);
        }
    }

    public void RemoveAll<T>()
        where T : IRealmObject
    {
        var info = ModelMapper.Info(typeof(T));
        lock (_store.Sync)
        {
            var table = _store.Table(info.TableName);
            foreach (var row in table)
            {
                Unbind(row);
            }

            table.Clear();
        }
    }

    public void RemoveAll()
    {
        lock (_store.Sync)
        {
            foreach (var table in _store.Tables)
            {
                table.Clear();
            }

            _byRow.Clear();
            _byObject.Clear();
        }
    }

    public Transaction BeginWrite()
    {
        if (_transaction != null)
        {
            throw new RealmInvalidTransactionException("The Realm is already in a write transaction.");
        }

        _store.WriteGate.Wait();
        lock (_store.Sync)
        {
            _transaction = new Transaction(this, _store.Snapshot(), ownsGate: true);
        }

        return _transaction;
    }

    public void Write(Action action)
    {
        using var transaction = BeginWrite();
        action();
        transaction.Commit();
    }

    public T Write<T>(Func<T> function)
    {
        using var transaction = BeginWrite();
        var result = function();
        transaction.Commit();
        return result;
    }

    /// <summary>
    /// Runs the action at once on the calling thread and ignores the token, unlike Realm, which
    /// waits for the write lock asynchronously and honours cancellation.
    /// </summary>
    public Task WriteAsync(Action action, CancellationToken cancellationToken = default)
    {
        Write(action);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Brings the objects read through this instance up to what other instances have stored.
    /// </summary>
    public Task<bool> RefreshAsync()
    {
        lock (_store.Sync)
        {
            foreach (var bound in _byRow.Values)
            {
                Refresh(bound);
            }
        }

        return Task.FromResult(true);
    }

    internal void Commit(Transaction transaction)
    {
        try
        {
            lock (_store.Sync)
            {
                FlushBound();
                _store.Save();
            }
        }
        finally
        {
            End(transaction);
        }
    }

    internal void Rollback(Transaction transaction)
    {
        try
        {
            lock (_store.Sync)
            {
                _store.Restore(transaction.Snapshot);
                _byRow.Clear();
                _byObject.Clear();
            }
        }
        finally
        {
            End(transaction);
        }
    }

    private void End(Transaction transaction)
    {
        _transaction = null;
        if (transaction.OwnsGate)
        {
            _store.WriteGate.Release();
        }
    }

    public void Dispose()
    {
        if (IsClosed)
        {
            return;
        }

        _transaction?.Dispose();
        IsClosed = true;
        _byRow.Clear();
        _byObject.Clear();
    }

    private object Materialize(ModelInfo info, JsonObject row)
    {
        lock (_store.Sync)
        {
            if (_byRow.TryGetValue(row, out var bound))
            {
                Refresh(bound);
                return bound.Object;
            }

            var obj = ModelMapper.FromRow(info.Type, row);
            Bind(obj, info, row);
            return obj;
        }
    }

    private void Bind(object obj, ModelInfo info, JsonObject row)
    {
        var bound = new Bound(obj, info, row, row.DeepClone().AsObject());
        _byRow[row] = bound;
        _byObject[obj] = bound;
    }

    private void Unbind(JsonObject row)
    {
        if (_byRow.Remove(row, out var bound))
        {
            _byObject.Remove(bound.Object);
        }
    }

    private void FlushBound()
    {
        foreach (var bound in _byRow.Values)
        {
            Flush(bound);
        }
    }

    /// <summary>Writes the properties changed on the object since it was read to its row.</summary>
    private static void Flush(Bound bound)
    {
        var current = ModelMapper.ToRow(bound.Object);
        foreach (var (name, value) in current)
        {
            if (!JsonNode.DeepEquals(value, bound.Seen[name]))
            {
                bound.Row[name] = value?.DeepClone();
                bound.Seen[name] = value?.DeepClone();
            }
        }
    }

    /// <summary>Takes into the object what other instances stored since, where it was not changed here.</summary>
    private static void Refresh(Bound bound)
    {
        JsonObject? current = null;
        foreach (var property in bound.Info.Properties)
        {
            var stored = bound.Row[property.Name];
            if (JsonNode.DeepEquals(stored, bound.Seen[property.Name]))
            {
                continue;
            }

            current ??= ModelMapper.ToRow(bound.Object);
            if (JsonNode.DeepEquals(current[property.Name], bound.Seen[property.Name]))
            {
                ModelMapper.Assign(bound.Object, property, ModelMapper.Decode(stored, property.PropertyType));
                bound.Seen[property.Name] = stored?.DeepClone();
            }
        }
    }

    private sealed record Bound(object Object, ModelInfo Info, JsonObject Row, JsonObject Seen);
}

public sealed class Transaction : IDisposable
{
    private readonly Realm _realm;
    private bool _done;

    internal Transaction(Realm realm, (ulong, Dictionary<string, List<JsonObject>>) snapshot, bool ownsGate)
    {
        _realm = realm;
        Snapshot = snapshot;
        OwnsGate = ownsGate;
    }

    internal (ulong Version, Dictionary<string, List<JsonObject>> Tables) Snapshot { get; }

    internal bool OwnsGate { get; }

    public void Commit()
    {
        if (_done)
        {
            throw new RealmInvalidTransactionException("The transaction has already ended.");
        }

        _done = true;
        _realm.Commit(this);
    }

    public void Rollback()
    {
        if (_done)
        {
            throw new RealmInvalidTransactionException("The transaction has already ended.");
        }

        _done = true;
        _realm.Rollback(this);
    }

    public void Dispose()
    {
        if (!_done)
        {
            Rollback();
        }
    }
}
