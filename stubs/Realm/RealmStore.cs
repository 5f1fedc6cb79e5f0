// Replaces the Realm package: the file behind a realm. All objects of a path live in one JSON
// file, shared by every Realm instance opened on that path and rewritten on each commit.
using System.Text.Json;
using System.Text.Json.Nodes;
using Realms.Exceptions;

namespace Realms;

internal sealed class RealmStore
{
    private static readonly Dictionary<string, RealmStore> Stores = new();
    private Dictionary<string, List<JsonObject>> _tables = new();

    private RealmStore(string path) => Path = path;

    public string Path { get; }
    public object Sync { get; } = new();
    public SemaphoreSlim WriteGate { get; } = new(1, 1);
    public ulong SchemaVersion { get; set; }
    public bool IsNew { get; private set; }

    public static RealmStore Open(string path)
    {
        lock (Stores)
        {
            if (!Stores.TryGetValue(path, out var store))
            {
                store = new RealmStore(path);
                store.Load();
                Stores[path] = store;
            }

            return store;
        }
    }

    /// <summary>Forgets the open store of a path and deletes its file.</summary>
    public static void Delete(string path)
    {
        lock (Stores)
        {
            Stores.Remove(path);
            File.Delete(path);
            File.Delete(path + ".lock");
        }
    }

    public List<JsonObject> Table(string name)
    {
        if (!_tables.TryGetValue(name, out var rows))
        {
            _tables[name] = rows = new List<JsonObject>();
        }

        return rows;
    }

    public IEnumerable<List<JsonObject>> Tables => _tables.Values;

    public void Clear() => _tables = new();

    private void Load()
    {
        if (!File.Exists(Path))
        {
            IsNew = true;
            return;
        }

        try
        {
            var root = JsonNode.Parse(File.ReadAllText(Path))!.AsObject();
            SchemaVersion = root["schemaVersion"]!.GetValue<ulong>();
            foreach (var (name, node) in root["tables"]!.AsObject())
            {
                var array = node!.AsArray();
                var rows = array.Select(r => r!.AsObject()).ToList();
                array.Clear();
                _tables[name] = rows;
            }
        }
        catch (Exception ex) when (ex is JsonException or InvalidOperationException or NullReferenceException or FormatException)
        {
            throw new RealmInvalidDatabaseException($"The file at {Path} is not a valid realm.", ex);
        }
    }

    public void Save()
    {
        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path)!);
        var temp = Path + ".tmp";
        using (var stream = File.Create(temp))
        using (var writer = new Utf8JsonWriter(stream))
        {
            writer.WriteStartObject();
            writer.WriteNumber("schemaVersion", SchemaVersion);
            writer.WriteStartObject("tables");
            foreach (var (name, rows) in _tables)
            {
                writer.WriteStartArray(name);
                foreach (var row in rows)
                {
                    row.WriteTo(writer);
                }

                writer.WriteEndArray();
            }

            writer.WriteEndObject();
            writer.WriteEndObject();
        }

        File.Move(temp, Path, true);
        IsNew = false;
    }

    /// <summary>A copy of every table, taken when a write begins so it can be rolled back.</summary>
    public (ulong Version, Dictionary<string, List<JsonObject>> Tables) Snapshot()
        => (SchemaVersion, _tables.ToDictionary(t => t.Key, t => t.Value.Select(r => r.DeepClone().AsObject()).ToList()));

    public void Restore((ulong Version, Dictionary<string, List<JsonObject>> Tables) snapshot)
    {
        SchemaVersion = snapshot.Version;
        _tables = snapshot.Tables;
    }
}
