// Replaces the Realm package: turns model objects into stored rows and back through their public
// properties (generated models through the properties their schema lists).
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using MongoDB.Bson;
using Realms.Schema;

namespace Realms;

internal sealed class ModelInfo
{
    public required Type Type { get; init; }
    public required string TableName { get; init; }
    public required bool IsEmbedded { get; init; }
    public required IReadOnlyList<PropertyInfo> Properties { get; init; }
    public PropertyInfo? PrimaryKey { get; init; }
    public ObjectSchema? Schema { get; init; }
}

internal static class ModelMapper
{
    private static readonly Dictionary<Type, ModelInfo> Infos = new();
    private static readonly Dictionary<(Type, string), PropertyInfo?> Members = new();

    public static bool IsModel(Type type)
        => typeof(IRealmObject).IsAssignableFrom(type) || typeof(IEmbeddedObject).IsAssignableFrom(type) || typeof(IRealmObjectBase).IsAssignableFrom(type);

    public static ModelInfo Info(Type type)
    {
        lock (Infos)
        {
            if (Infos.TryGetValue(type, out var info))
            {
                return info;
            }

            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            var schema = type.GetField("RealmSchema", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) as ObjectSchema;
            List<PropertyInfo> properties;
            PropertyInfo? primaryKey;
            if (schema != null)
            {
                properties = schema.Select(p => type.GetProperty(p.ManagedName)).OfType<PropertyInfo>().ToList();
                var pk = schema.FirstOrDefault(p => p.IsPrimaryKey);
                primaryKey = pk.Name != null ? type.GetProperty(pk.ManagedName) : null;
            }
            else
            {
                properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && (p.SetMethod != null || IsCollection(p.PropertyType)))
                    .ToList();
                primaryKey = properties.FirstOrDefault(p => p.IsDefined(typeof(PrimaryKeyAttribute), true));
            }

            info = new ModelInfo
            {
                Type = type,
                TableName = type.GetCustomAttribute<MapToAttribute>()?.Mapping ?? schema?.Name ?? type.Name,
                IsEmbedded = typeof(IEmbeddedObject).IsAssignableFrom(type),
                Properties = properties,
                PrimaryKey = primaryKey,
                Schema = schema,
            };
            Infos[type] = info;
            return info;
        }
    }

    /// <summary>The public property a query names, by member name or by its stored name.</summary>
    public static PropertyInfo? Member(Type type, string name)
    {
        lock (Members)
        {
            if (!Members.TryGetValue((type, name), out var property))
            {
                property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property == null && IsModel(type) && Info(type).Schema is { } schema && schema.TryFindProperty(name, out var p))
                {
                    property = type.GetProperty(p.ManagedName);
                }

                Members[(type, name)] = property;
            }

            return property;
        }
    }

    private static bool IsCollection(Type type)
        => type != typeof(string) && type != typeof(byte[]) && typeof(IEnumerable).IsAssignableFrom(type);

    public static JsonObject ToRow(object obj)
    {
        var info = Info(obj.GetType());
        var row = new JsonObject();
        foreach (var property in info.Properties)
        {
            row[property.Name] = Encode(property.GetValue(obj));
        }

        return row;
    }

    public static JsonNode? Encode(object? value) => value switch
    {
        null => null,
        RealmValue v => Encode(v.AsAny()),
        QueryArgument q => Encode(q.Value),
        byte[] bytes => JsonValue.Create(Convert.ToBase64String(bytes)),
        ObjectId id => JsonValue.Create(id.ToString()),
        _ when IsModel(value.GetType()) => ToRow(value),
        IDictionary dictionary => new JsonObject(dictionary.Keys.Cast<object>()
            .Select(key => KeyValuePair.Create(key.ToString()!, Encode(dictionary[key])))),
        string s => JsonSerializer.SerializeToNode(s),
        IEnumerable items => new JsonArray(items.Cast<object?>().Select(Encode).ToArray()),
        _ => JsonSerializer.SerializeToNode(value, value.GetType()),
    };

    public static object? Decode(JsonNode? node, Type type)
    {
        if (node is null)
        {
            return Conv.To(null, type);
        }

        if (IsModel(type))
        {
            return FromRow(type, (JsonObject)node);
        }

        if (type == typeof(byte[]))
        {
            return Convert.FromBase64String(node.GetValue<string>());
        }

        if ((Nullable.GetUnderlyingType(type) ?? type) == typeof(ObjectId))
        {
            return ObjectId.Parse(node.GetValue<string>());
        }

        if (type.IsGenericType && type != typeof(string))
        {
            var definition = type.GetGenericTypeDefinition();
            var args = type.GetGenericArguments();
            if (definition == typeof(IDictionary<,>) || definition == typeof(Dictionary<,>) || definition == typeof(IReadOnlyDictionary<,>))
            {
                var dictionary = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(args))!;
                foreach (var (key, item) in (JsonObject)node)
                {
                    dictionary[key] = Decode(item, args[1]);
                }

                return dictionary;
            }

            if (definition == typeof(ISet<>) || definition == typeof(HashSet<>))
            {
                var set = Activator.CreateInstance(typeof(HashSet<>).MakeGenericType(args))!;
                var add = set.GetType().GetMethod("Add")!;
                foreach (var item in (JsonArray)node)
                {
                    add.Invoke(set, [Decode(item, args[0])]);
                }

                return set;
            }

            if (definition == typeof(IList<>) || definition == typeof(List<>) || definition == typeof(ICollection<>)
                || definition == typeof(IEnumerable<>) || definition == typeof(IReadOnlyList<>) || definition == typeof(IReadOnlyCollection<>))
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(args))!;
                foreach (var item in (JsonArray)node)
                {
                    list.Add(Decode(item, args[0]));
                }

                return list;
            }
        }

        return node.Deserialize(type);
    }

    public static object FromRow(Type type, JsonObject row)
    {
        var info = Info(type);
        var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
        var obj = ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
        foreach (var property in info.Properties)
        {
            if (row.TryGetPropertyValue(property.Name, out var node))
            {
                Assign(obj, property, Decode(node, property.PropertyType));
            }
        }

        return obj;
    }

    /// <summary>
    /// Sets a property; a collection without a setter is refilled in place, or its backing field is
    /// set when it holds none yet.
    /// </summary>
    public static void Assign(object obj, PropertyInfo property, object? value)
    {
        if (property.SetMethod != null)
        {
            property.SetValue(obj, value);
            return;
        }

        var existing = property.GetValue(obj);
        if (existing is null)
        {
            for (var t = obj.GetType(); t != null; t = t.BaseType)
            {
                var field = t.GetField($"<{property.Name}>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                {
                    field.SetValue(obj, value);
                    return;
                }
            }

            return;
        }

        switch (existing)
        {
            case IList list:
                list.Clear();
                foreach (var item in (IEnumerable?)value ?? Array.Empty<object>())
                {
                    list.Add(item);
                }

                break;
            case IDictionary dictionary:
                dictionary.Clear();
                foreach (DictionaryEntry entry in (IDictionary?)value ?? new Hashtable())
                {
                    dictionary[entry.Key] = entry.Value;
                }

                break;
            default:
                var collectionType = existing.GetType();
                collectionType.GetMethod("Clear")?.Invoke(existing, null);
                var add = collectionType.GetMethod("Add");
                foreach (var item in (IEnumerable?)value ?? Array.Empty<object>())
                {
                    add?.Invoke(existing, [item]);
                }

                break;
        }
    }
}
