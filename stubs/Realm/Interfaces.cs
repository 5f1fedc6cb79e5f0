// Replaces the Realm package: the object interfaces and base classes models implement.
using System.Reflection;
using Realms.Schema;
using Realms.Weaving;

namespace Realms;

/// <summary>A top-level stored object.</summary>
public interface IRealmObject : IRealmObjectBase, ISettableManagedAccessor;

/// <summary>An object stored inside its parent.</summary>
public interface IEmbeddedObject : IRealmObjectBase, ISettableManagedAccessor;

/// <summary>
/// Generated models implement these members; models written as plain classes (no generated half)
/// get the defaults here and are stored through their properties.
/// </summary>
public interface IRealmObjectBase
{
    IRealmAccessor Accessor => new PlainAccessor(this);
}

public interface ISettableManagedAccessor
{
    void SetManagedAccessor(IRealmAccessor managedAccessor, IRealmObjectHelper? helper = null, bool update = false, bool skipDefaults = false)
        => throw new NotSupportedException($"{GetType().Name} is stored through its properties and takes no managed accessor.");
}

/// <summary>Accessor of a plain model: values are read through its properties.</summary>
internal sealed class PlainAccessor(IRealmObjectBase obj) : IRealmAccessor
{
    public bool IsManaged => false;
    public bool IsValid => true;
    public bool IsFrozen => false;
    public Realm Realm => null!;
    public ObjectSchema ObjectSchema => null!;
    public DynamicObjectApi DynamicApi => new(this);
    public int BacklinksCount => 0;
    public IRealmObjectBase? GetParent() => null;
    public void SubscribeForNotifications(Action<string> notifyPropertyChangedDelegate) { }
    public void UnsubscribeFromNotifications() { }
    public TypeInfo GetTypeInfo(IRealmObjectBase o) => o.GetType().GetTypeInfo();

    internal RealmValue GetValue(string propertyName)
        => RealmValue.Create(ModelMapper.Member(obj.GetType(), propertyName)?.GetValue(obj));
}

public interface IRealmAccessor
{
    bool IsManaged { get; }
    bool IsValid { get; }
    bool IsFrozen { get; }
    Realm Realm { get; }
    ObjectSchema ObjectSchema { get; }
    DynamicObjectApi DynamicApi { get; }
    int BacklinksCount { get; }
    IRealmObjectBase? GetParent();
    void SubscribeForNotifications(Action<string> notifyPropertyChangedDelegate);
    void UnsubscribeFromNotifications();
    TypeInfo GetTypeInfo(IRealmObjectBase obj);
}

/// <summary>Base class of models written as plain classes; stored through reflection.</summary>
public abstract class RealmObject : IRealmObject;

/// <summary>Base class of embedded models written as plain classes.</summary>
public abstract class EmbeddedObject : IEmbeddedObject;

/// <summary>Stands for an object that is no longer valid.</summary>
public sealed class InvalidObject
{
    private InvalidObject() { }
}

/// <summary>Name-based access to an object's stored values.</summary>
public sealed class DynamicObjectApi
{
    private readonly IRealmAccessor _accessor;

    internal DynamicObjectApi(IRealmAccessor accessor) => _accessor = accessor;

    public RealmValue Get(string propertyName) => _accessor switch
    {
        UnmanagedAccessor u => u.GetValue(propertyName),
        ManagedAccessor m => m.GetValue(propertyName),
        PlainAccessor p => p.GetValue(propertyName),
        _ => RealmValue.Null,
    };
}
