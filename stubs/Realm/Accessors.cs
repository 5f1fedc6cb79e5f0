// Replaces the Realm package: the accessor bases the generated model code derives from.
using System.Reflection;
using Realms.Schema;

namespace Realms;

/// <summary>
/// Holds the values of an object that was never added; the generated subclasses keep them in
/// fields and raise change events through <see cref="RaisePropertyChanged"/>.
/// </summary>
public abstract class UnmanagedAccessor(Type objectType) : IRealmAccessor
{
    private Action<string>? _notify;

    public bool IsManaged => false;
    public bool IsValid => true;
    public bool IsFrozen => false;
    public Realm Realm => null!;
    public abstract ObjectSchema ObjectSchema { get; }
    public DynamicObjectApi DynamicApi => new(this);
    public int BacklinksCount => 0;

    public virtual IRealmObjectBase? GetParent() => null;

    public abstract RealmValue GetValue(string propertyName);
    public abstract void SetValue(string propertyName, RealmValue val);
    public abstract void SetValueUnique(string propertyName, RealmValue val);
    public abstract IList<T> GetListValue<T>(string propertyName);
    public abstract ISet<T> GetSetValue<T>(string propertyName);
    public abstract IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName);

    protected void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") => _notify?.Invoke(propertyName);

    public void SubscribeForNotifications(Action<string> notifyPropertyChangedDelegate) => _notify = notifyPropertyChangedDelegate;
    public void UnsubscribeFromNotifications() => _notify = null;
    public TypeInfo GetTypeInfo(IRealmObjectBase obj) => obj.GetType().GetTypeInfo();
    public override string ToString() => $"{objectType.Name} (unmanaged)";
}

/// <summary>
/// Accessor a generated helper creates for an object bound to a realm. The store here keeps
/// objects through their public properties, so this accessor holds the bound values by name.
/// </summary>
public abstract class ManagedAccessor : IRealmAccessor
{
    private readonly Dictionary<string, RealmValue> _values = new();
    private readonly Dictionary<string, object> _collections = new();
    private Action<string>? _notify;
    private Realm? _realm;
    private ObjectSchema? _schema;
    private IRealmObjectBase? _parent;

    internal void Bind(Realm realm, ObjectSchema schema, IRealmObjectBase? parent = null)
    {
        _realm = realm;
        _schema = schema;
        _parent = parent;
    }

    public bool IsManaged => _realm != null;
    public bool IsValid => _realm is { IsClosed: false };
    public bool IsFrozen => false;
    public Realm Realm => _realm!;
    public ObjectSchema ObjectSchema => _schema!;
    public DynamicObjectApi DynamicApi => new(this);
    /// <summary>
    /// Always 0 in this stub, while Realm counts the objects that link to this one.
    /// </summary>
    public int BacklinksCount => 0;
    public IRealmObjectBase? GetParent() => _parent;

    public RealmValue GetValue(string propertyName) => _values.TryGetValue(propertyName, out var v) ? v : RealmValue.Null;

    /// <summary>
    /// Takes the value without an open write transaction, unlike Realm, which throws when a managed
    /// object is changed outside one.
    /// </summary>
    public void SetValue(string propertyName, RealmValue val)
    {
        _values[propertyName] = val;
        _notify?.Invoke(propertyName);
    }

    public void SetValueUnique(string propertyName, RealmValue val)
    {
        if (_values.TryGetValue(propertyName, out var existing) && !existing.Equals(val))
        {
            throw new InvalidOperationException($"Once set, the primary key ({propertyName}) cannot be changed.");
        }

        _values[propertyName] = val;
    }

    public IList<T> GetListValue<T>(string propertyName) => (IList<T>)GetCollection(propertyName, () => new List<T>());
    public ISet<T> GetSetValue<T>(string propertyName) => (ISet<T>)GetCollection(propertyName, () => new HashSet<T>());
    public IDictionary<string, TValue> GetDictionaryValue<TValue>(string propertyName) => (IDictionary<string, TValue>)GetCollection(propertyName, () => new Dictionary<string, TValue>());

    private object GetCollection(string name, Func<object> create)
    {
        if (!_collections.TryGetValue(name, out var c))
        {
            _collections[name] = c = create();
        }

        return c;
    }

    public void SubscribeForNotifications(Action<string> notifyPropertyChangedDelegate) => _notify = notifyPropertyChangedDelegate;
    public void UnsubscribeFromNotifications() => _notify = null;
    public TypeInfo GetTypeInfo(IRealmObjectBase obj) => obj.GetType().GetTypeInfo();
    public override string ToString() => $"{_schema?.Name} (managed)";
}

public static class CollectionExtensions
{
    /// <summary>Copies the items of an unmanaged collection into the bound one.</summary>
    public static void PopulateCollection<T>(this ICollection<T> source, ICollection<T> target, bool update, bool skipDefaults)
    {
        if (update)
        {
            target.Clear();
        }

        foreach (var item in source)
        {
            target.Add(item);
        }
    }

    public static void PopulateCollection<T>(this IDictionary<string, T> source, IDictionary<string, T> target, bool update, bool skipDefaults)
    {
        if (update)
        {
            target.Clear();
        }

        foreach (var (key, value) in source)
        {
            target[key] = value;
        }
    }
}
