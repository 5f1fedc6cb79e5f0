// Replaces the StrawberryShake package (serialization: serializer contracts, resolver, built-in
// scalar serializers), written from the calls in 024_QuaneroStrawberryGraphClient.
#nullable enable
using System.Globalization;
using System.Text.Json;

namespace StrawberryShake.Serialization;

public interface ISerializer
{
    string TypeName { get; }
}

public interface ILeafValueParser<in TSerialized, out TRuntime> : ISerializer
{
    TRuntime Parse(TSerialized serializedValue);
}

public interface IInputValueFormatter : ISerializer
{
    object? Format(object? runtimeValue);
}

public interface IInputObjectFormatter : IInputValueFormatter
{
    void Initialize(ISerializerResolver serializerResolver);
}

public interface ISerializerResolver
{
    ILeafValueParser<TSerialized, TRuntime> GetLeafValueParser<TSerialized, TRuntime>(string typeName);

    IInputValueFormatter GetInputValueFormatter(string typeName);
}

/// <summary>
/// Looks serializers up by GraphQL type name. A later registration with the same name replaces an
/// earlier one. Input object formatters are initialised once all serializers are known.
/// </summary>
public sealed class SerializerResolver : ISerializerResolver
{
    private readonly Dictionary<string, ISerializer> _serializers = new(StringComparer.Ordinal);

    public SerializerResolver(IEnumerable<ISerializer> serializers)
    {
        if (serializers is null)
        {
            throw new ArgumentNullException(nameof(serializers));
        }

        foreach (var serializer in serializers)
        {
            _serializers[serializer.TypeName] = serializer;
        }

        foreach (var formatter in _serializers.Values.OfType<IInputObjectFormatter>())
        {
            formatter.Initialize(this);
        }
    }

    public ILeafValueParser<TSerialized, TRuntime> GetLeafValueParser<TSerialized, TRuntime>(string typeName)
    {
        if (!_serializers.TryGetValue(typeName, out var serializer))
        {
            throw new ArgumentException($"There is no serializer specified for `{typeName}`.", nameof(typeName));
        }

        return serializer as ILeafValueParser<TSerialized, TRuntime>
            ?? throw new ArgumentException(
                $"The serializer for `{typeName}` does not parse {typeof(TSerialized).Name} into {typeof(TRuntime).Name}.",
                nameof(typeName));
    }

    public IInputValueFormatter GetInputValueFormatter(string typeName)
    {
        if (!_serializers.TryGetValue(typeName, out var serializer))
        {
            throw new ArgumentException($"There is no serializer specified for `{typeName}`.", nameof(typeName));
        }

        return serializer as IInputValueFormatter
            ?? throw new ArgumentException($"The serializer for `{typeName}` cannot format input values.", nameof(typeName));
    }
}

/// <summary>Base of the scalar serializers: parse from the JSON form, format to the JSON form.</summary>
public abstract class ScalarSerializer<TSerialized, TRuntime> : ILeafValueParser<TSerialized, TRuntime>, IInputValueFormatter
{
    protected ScalarSerializer(string typeName)
    {
        TypeName = typeName ?? throw new ArgumentNullException(nameof(typeName));
    }

    public string TypeName { get; }

    public abstract TRuntime Parse(TSerialized serializedValue);

    public object? Format(object? runtimeValue)
    {
        if (runtimeValue is null)
        {
            return null;
        }

        if (runtimeValue is TRuntime value)
        {
            return Format(value);
        }

        throw new GraphQLClientException(
            $"The value `{runtimeValue}` of type {runtimeValue.GetType().Name} cannot be formatted as {TypeName}.");
    }

    protected abstract TSerialized Format(TRuntime runtimeValue);
}

public abstract class IdentitySerializer<T>(string typeName) : ScalarSerializer<T, T>(typeName)
{
    public override T Parse(T serializedValue) => serializedValue;

    protected override T Format(T runtimeValue) => runtimeValue;
}

public class StringSerializer(string typeName = "String") : IdentitySerializer<string>(typeName);

public class BooleanSerializer(string typeName = "Boolean") : IdentitySerializer<bool>(typeName);

public class ByteSerializer(string typeName = "Byte") : IdentitySerializer<byte>(typeName);

public class ShortSerializer(string typeName = "Short") : IdentitySerializer<short>(typeName);

public class IntSerializer(string typeName = "Int") : IdentitySerializer<int>(typeName);

public class LongSerializer(string typeName = "Long") : IdentitySerializer<long>(typeName);

public class FloatSerializer(string typeName = "Float") : IdentitySerializer<double>(typeName);

public class DecimalSerializer(string typeName = "Decimal") : IdentitySerializer<decimal>(typeName);

public class IdSerializer(string typeName = "ID") : IdentitySerializer<string>(typeName);

public class UrlSerializer(string typeName = "Url") : ScalarSerializer<string, Uri>(typeName)
{
    public override Uri Parse(string serializedValue) => new(serializedValue, UriKind.RelativeOrAbsolute);

    protected override string Format(Uri runtimeValue) => runtimeValue.IsAbsoluteUri ? runtimeValue.AbsoluteUri : runtimeValue.OriginalString;
}

public class UUIDSerializer(string typeName = "UUID") : ScalarSerializer<string, Guid>(typeName)
{
    public override Guid Parse(string serializedValue) => Guid.Parse(serializedValue);

    protected override string Format(Guid runtimeValue) => runtimeValue.ToString("D");
}

public class DateTimeSerializer(string typeName = "DateTime") : ScalarSerializer<string, DateTimeOffset>(typeName)
{
    public override DateTimeOffset Parse(string serializedValue)
        => DateTimeOffset.Parse(serializedValue, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);

    protected override string Format(DateTimeOffset runtimeValue)
        => runtimeValue.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz", CultureInfo.InvariantCulture);
}

public class DateSerializer(string typeName = "Date") : ScalarSerializer<string, DateTime>(typeName)
{
    public override DateTime Parse(string serializedValue)
        => DateTime.ParseExact(serializedValue, "yyyy-MM-dd", CultureInfo.InvariantCulture);

    protected override string Format(DateTime runtimeValue)
        => runtimeValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
}

public class ByteArraySerializer(string typeName = "ByteArray") : ScalarSerializer<string, byte[]>(typeName)
{
    public override byte[] Parse(string serializedValue) => Convert.FromBase64String(serializedValue);

    protected override string Format(byte[] runtimeValue) => Convert.ToBase64String(runtimeValue);
}

public class TimeSpanSerializer(string typeName = "TimeSpan") : ScalarSerializer<string, TimeSpan>(typeName)
{
    public override TimeSpan Parse(string serializedValue) => System.Xml.XmlConvert.ToTimeSpan(serializedValue);

    protected override string Format(TimeSpan runtimeValue) => System.Xml.XmlConvert.ToString(runtimeValue);
}

public class JsonSerializer(string typeName = "JSON") : ScalarSerializer<JsonElement, JsonDocument>(typeName)
{
    public override JsonDocument Parse(JsonElement serializedValue) => JsonDocument.Parse(serializedValue.GetRawText());

    protected override JsonElement Format(JsonDocument runtimeValue) => runtimeValue.RootElement.Clone();
}
