#nullable enable
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using System.Text.Json;
using StrawberryShake.Json;
using StrawberryShake.Serialization;

namespace Quanero.Strawberry.GraphClient.State
{
    /// <summary>
    /// Reads a response object into the entity data classes of this namespace: the class is picked
    /// by __typename ("{typename}Data") when the declared type is an interface, and its widest
    /// constructor is called with each parameter read from the JSON field of the same name. Scalars
    /// and enums go through the client's serializers. The builders of the operations that have no
    /// hand-written deserializer use it.
    /// </summary>
    internal sealed class JsonEntityReader
    {
        /// <summary>
        /// Caches each typename lookup, misses (null) included, so reflection runs once per
        /// typename per process. Keys compare ordinally, so "User" and "user" get separate entries
        /// even though the lookup ignores case.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Type?> DataTypes = new(StringComparer.Ordinal);
        /// <summary>
        /// ParseEnum is generic, so Read closes it over the target enum type at runtime with
        /// MakeGenericMethod.
        /// </summary>
        private static readonly MethodInfo ParseEnumMethod =
            typeof(JsonEntityReader).GetMethod(nameof(ParseEnum), BindingFlags.NonPublic | BindingFlags.Instance)!;

        private readonly ISerializerResolver _serializerResolver;

        public JsonEntityReader(ISerializerResolver serializerResolver)
        {
            _serializerResolver = serializerResolver ?? throw new ArgumentNullException(nameof(serializerResolver));
        }

        public T? Read<T>(JsonElement? element) => (T?)Read(element, typeof(T));

        public object? Read(JsonElement? element, Type targetType)
        {
            // A missing field (null element), a JSON null and an undefined element all read as
            // null. ReadEntity then uses the parameter's default instead.
            if (element is null || element.Value.ValueKind is JsonValueKind.Null or JsonValueKind.Undefined)
            {
                return null;
            }

            var value = element.Value;
            // Nullable<T> targets are read as T, so int? and int share one branch.
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;

            if (type == typeof(object))
            {
                // Clone detaches the element from its JsonDocument, so it stays usable after that
                // document is disposed.
                return value.Clone();
            }

            if (type == typeof(string))
            {
                // A non-string value read into a string keeps its raw JSON text; the number 42
                // becomes "42".
                return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
            }

            if (type == typeof(bool))
            {
                return value.GetBoolean();
            }

            if (type == typeof(int))
            {
                return value.GetInt32();
            }

            if (type == typeof(long))
            {
                return value.GetInt64();
            }

            if (type == typeof(double))
            {
                return value.GetDouble();
            }

            if (type == typeof(decimal))
            {
                return value.GetDecimal();
            }

            if (type == typeof(Guid))
            {
                // These scalars go through the parsers registered under their GraphQL scalar
                // names. GetString throws if the JSON value is not a string.
                return _serializerResolver.GetLeafValueParser<string, Guid>("UUID").Parse(value.GetString()!);
            }

            if (type == typeof(DateTimeOffset))
            {
                return _serializerResolver.GetLeafValueParser<string, DateTimeOffset>("DateTime").Parse(value.GetString()!);
            }

            if (type == typeof(Uri))
            {
                return _serializerResolver.GetLeafValueParser<string, Uri>("URL").Parse(value.GetString()!);
            }

            if (type.IsEnum)
            {
                // The enum parser is looked up by the enum's CLR type name, e.g. ProjectStatus.
                return ParseEnumMethod.MakeGenericMethod(type).Invoke(this, new object[] { value.GetString()! });
            }

            if (TryGetListElementType(type, out var elementType))
            {
                // List-like targets are filled as a List<T> of the element type. Each element is
                // read recursively, so a JSON null inside the array stays null.
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType))!;
                foreach (var item in value.EnumerateArray())
                {
                    list.Add(Read(item, elementType));
                }

                return list;
            }

            return ReadEntity(value, type);
        }

        private object ReadEntity(JsonElement value, Type declaredType)
        {
            var typename = value.TryGetProperty(JsonSerializableConstants.TypeField, out var typeField)
                ? typeField.GetString()
                : null;

            var concrete = declaredType;
            // The class named by __typename replaces the declared type only when it is assignable
            // to it; otherwise the declared type is kept.
            if (typename is not null && ResolveDataType(typename) is { } byName && declaredType.IsAssignableFrom(byName))
            {
                concrete = byName;
            }

            // Without a matching Data class, an interface or abstract type cannot be constructed.
            if (concrete.IsInterface || concrete.IsAbstract)
            {
                throw new NotSupportedException($"No data type for `{typename}` as {declaredType.Name}.");
            }

            // The widest constructor is the one whose parameters cover every field.
            var constructor = concrete.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .First();

            // __typename comes from the response or, if absent, from the class name: UserData
            // gives "User". Every other parameter is read from the JSON field of the same name.
            var arguments = constructor.GetParameters()
                .Select(p => p.Name == "__typename"
                    ? typename ?? concrete.Name[..^"Data".Length]
                    : Read(value.GetPropertyOrNull(p.Name!), p.ParameterType) ?? DefaultFor(p))
                .ToArray();

            return constructor.Invoke(arguments);
        }

        private static object? DefaultFor(ParameterInfo parameter)
        {
            // Optional parameters fall back to their declared default, so an absent field becomes
            // null.
            if (parameter.HasDefaultValue)
            {
                return parameter.DefaultValue;
            }

            // A value-type parameter without a default gets its zero value.
            return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
        }

        private static Type? ResolveDataType(string typename)
            => DataTypes.GetOrAdd(
                typename,
                name => typeof(JsonEntityReader).Assembly.GetType($"{typeof(JsonEntityReader).Namespace}.{name}Data", throwOnError: false, ignoreCase: true));

        private static bool TryGetListElementType(Type type, out Type elementType)
        {
            if (type.IsArray)
            {
                elementType = type.GetElementType()!;
                return true;
            }

            if (type.IsGenericType && type != typeof(string))
            {
                var definition = type.GetGenericTypeDefinition();
                // Only these generic collection shapes count as lists. Any other type is read as
                // an entity.
                if (definition == typeof(IReadOnlyList<>) || definition == typeof(IList<>) || definition == typeof(List<>)
                    || definition == typeof(IEnumerable<>) || definition == typeof(IReadOnlyCollection<>) || definition == typeof(ICollection<>))
                {
                    elementType = type.GetGenericArguments()[0];
                    return true;
                }
            }

            // elementType is meaningless when this returns false.
            elementType = typeof(object);
            return false;
        }

        private TEnum ParseEnum<TEnum>(string serializedValue)
            => _serializerResolver.GetLeafValueParser<string, TEnum>(typeof(TEnum).Name).Parse(serializedValue);
    }
}
