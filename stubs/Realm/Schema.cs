// Replaces the Realm package: the schema types the generated models build and the setups pass.
using System.Collections;

namespace Realms.Schema;

/// <summary>The stored name and properties of one object type.</summary>
public class ObjectSchema : IReadOnlyCollection<Property>
{
    public enum ObjectType
    {
        RealmObject,
        EmbeddedObject,
        AsymmetricObject,
    }

    private readonly List<Property> _properties;

    private ObjectSchema(string name, ObjectType baseType, List<Property> properties)
    {
        Name = name;
        BaseType = baseType;
        _properties = properties;
    }

    public string Name { get; }

    public ObjectType BaseType { get; }

    public int Count => _properties.Count;

    public bool TryFindProperty(string name, out Property property)
    {
        property = _properties.FirstOrDefault(p => p.Name == name || p.ManagedName == name);
        return property.Name != null;
    }

    public IEnumerator<Property> GetEnumerator() => _properties.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public class Builder(string name, ObjectType schemaType = ObjectType.RealmObject) : IEnumerable<Property>
    {
        private readonly List<Property> _properties = new();

        public string Name { get; } = name;

        public Builder Add(Property property)
        {
            if (_properties.Any(p => p.Name == property.Name))
            {
                throw new ArgumentException($"A property with the name '{property.Name}' already exists in {Name}.");
            }

            _properties.Add(property);
            return this;
        }

        public ObjectSchema Build() => new(Name, schemaType, [.. _properties]);

        public IEnumerator<Property> GetEnumerator() => _properties.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

public enum PropertyCollection
{
    None,
    List,
    Set,
    Dictionary,
}

/// <summary>One stored property: its stored name, type and the name of the model member.</summary>
public readonly record struct Property(
    string Name,
    RealmValueType Type,
    bool IsPrimaryKey,
    IndexType IndexType,
    bool IsNullable,
    string ManagedName,
    string? ObjectType,
    PropertyCollection Collection)
{
    public static Property Primitive(string name, RealmValueType type, bool isPrimaryKey = false, IndexType indexType = IndexType.None, bool isNullable = false, string? managedName = null)
        => new(name, type, isPrimaryKey, indexType, isNullable, managedName ?? name, null, PropertyCollection.None);

    public static Property Object(string name, string objectType, string? managedName = null)
        => new(name, RealmValueType.Object, false, IndexType.None, true, managedName ?? name, objectType, PropertyCollection.None);

    public static Property PrimitiveList(string name, RealmValueType type, bool areElementsNullable = false, string? managedName = null)
        => new(name, type, false, IndexType.None, areElementsNullable, managedName ?? name, null, PropertyCollection.List);

    public static Property PrimitiveDictionary(string name, RealmValueType type, bool areElementsNullable = false, string? managedName = null)
        => new(name, type, false, IndexType.None, areElementsNullable, managedName ?? name, null, PropertyCollection.Dictionary);
}

/// <summary>The set of model types a realm holds.</summary>
public class RealmSchema : IReadOnlyCollection<Type>
{
    private static readonly List<Type> DefaultTypes = new();
    private readonly List<Type> _types;

    private RealmSchema(IEnumerable<Type> types) => _types = types.Distinct().ToList();

    /// <summary>The types every module registered; used when a configuration names none.</summary>
    public static RealmSchema Default
    {
        get
        {
            lock (DefaultTypes)
            {
                return new RealmSchema(DefaultTypes);
            }
        }
    }

    public int Count => _types.Count;

    public static void AddDefaultTypes(IEnumerable<Type> types)
    {
        lock (DefaultTypes)
        {
            DefaultTypes.AddRange(types.Except(DefaultTypes));
        }
    }

    public static implicit operator RealmSchema(Type[] types) => new(types);
    public static implicit operator RealmSchema(List<Type> types) => new(types);

    public IEnumerator<Type> GetEnumerator() => _types.GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
