// Replaces the Realm package: the BSON serializers generated models register for themselves.
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Serializers;

namespace Realms.Serialization;

public static class RealmObjectSerializer
{
    private static readonly Dictionary<Type, IBsonSerializer> Serializers = new();

    public static void Register<T>(RealmObjectSerializerBase<T> serializer)
        where T : IRealmObjectBase
    {
        lock (Serializers)
        {
            Serializers[typeof(T)] = serializer;
        }

        BsonSerializer.TryRegisterSerializer(typeof(T), serializer);
    }

    public static IBsonSerializer? LookupSerializer(Type type)
    {
        lock (Serializers)
        {
            return Serializers.GetValueOrDefault(type);
        }
    }
}

/// <summary>Writes a model as one BSON document and reads it back field by field.</summary>
public abstract class RealmObjectSerializerBase<T> : SerializerBase<T>
    where T : IRealmObjectBase
{
    public abstract string SchemaName { get; }

    protected abstract void SerializeValue(BsonSerializationContext context, BsonSerializationArgs args, T value);
    protected abstract T CreateInstance();
    protected abstract void ReadValue(T instance, string name, BsonDeserializationContext context);
    protected abstract void ReadArrayElement(T instance, string name, BsonDeserializationContext context);
    protected abstract void ReadDocumentField(T instance, string name, string fieldName, BsonDeserializationContext context);

    public override void Serialize(BsonSerializationContext context, BsonSerializationArgs args, T value)
    {
        if (value is null)
        {
            context.Writer.WriteNull();
            return;
        }

        SerializeValue(context, args, value);
    }

    public override T Deserialize(BsonDeserializationContext context, BsonDeserializationArgs args)
    {
        var reader = context.Reader;
        if (reader.CurrentBsonType == BsonType.Null)
        {
            reader.ReadNull();
            return default!;
        }

        var instance = CreateInstance();
        reader.ReadStartDocument();
        while (reader.ReadBsonType() != BsonType.EndOfDocument)
        {
            ReadValue(instance, reader.ReadName(), context);
        }

        reader.ReadEndDocument();
        return instance;
    }

    /// <summary>Reads a list field item by item through <see cref="ReadArrayElement"/>.</summary>
    protected void ReadArray(T instance, string name, BsonDeserializationContext context)
    {
        context.Reader.ReadStartArray();
        while (context.Reader.ReadBsonType() != BsonType.EndOfDocument)
        {
            ReadArrayElement(instance, name, context);
        }

        context.Reader.ReadEndArray();
    }

    /// <summary>Reads a dictionary field entry by entry through <see cref="ReadDocumentField"/>.</summary>
    protected void ReadDictionary(T instance, string name, BsonDeserializationContext context)
    {
        context.Reader.ReadStartDocument();
        while (context.Reader.ReadBsonType() != BsonType.EndOfDocument)
        {
            ReadDocumentField(instance, name, context.Reader.ReadName(), context);
        }

        context.Reader.ReadEndDocument();
    }

    protected static void WriteValue<TValue>(BsonSerializationContext context, BsonSerializationArgs args, string name, TValue value)
    {
        context.Writer.WriteName(name);
        if (value is null)
        {
            context.Writer.WriteNull();
            return;
        }

        BsonSerializer.LookupSerializer<TValue>().Serialize(context, args, value);
    }

    protected static void WriteList<TValue>(BsonSerializationContext context, BsonSerializationArgs args, string name, IEnumerable<TValue> list)
    {
        context.Writer.WriteName(name);
        context.Writer.WriteStartArray();
        foreach (var item in list ?? [])
        {
            if (item is null)
            {
                context.Writer.WriteNull();
                continue;
            }

            BsonSerializer.LookupSerializer<TValue>().Serialize(context, args, item);
        }

        context.Writer.WriteEndArray();
    }

    protected static void WriteSet<TValue>(BsonSerializationContext context, BsonSerializationArgs args, string name, IEnumerable<TValue> set)
        => WriteList(context, args, name, set);

    protected static void WriteDictionary<TValue>(BsonSerializationContext context, BsonSerializationArgs args, string name, IDictionary<string, TValue> dictionary)
    {
        context.Writer.WriteName(name);
        context.Writer.WriteStartDocument();
        foreach (var (key, item) in dictionary ?? new Dictionary<string, TValue>())
        {
            WriteValue(context, args, key, item);
        }

        context.Writer.WriteEndDocument();
    }
}
