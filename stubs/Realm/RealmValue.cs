// Replaces the Realm package: RealmValue, QueryArgument and the value-type enums.
using System.Globalization;
using MongoDB.Bson;

namespace Realms;

public enum RealmValueType
{
    Null,
    Int,
    Bool,
    String,
    Data,
    Date,
    Float,
    Double,
    Decimal128,
    ObjectId,
    Object,
    Guid,
}

public enum IndexType
{
    None,
    General,
    FullText,
}

/// <summary>A stored value of any of the supported types.</summary>
public readonly struct RealmValue : IEquatable<RealmValue>
{
    private readonly object? _value;

    public RealmValueType Type { get; }

    private RealmValue(object? value, RealmValueType type)
    {
        _value = value;
        Type = value is null ? RealmValueType.Null : type;
    }

    public static RealmValue Null => default;

    public static RealmValue Object(IRealmObjectBase? obj) => new(obj, RealmValueType.Object);

    /// <summary>Wraps a plain CLR value, picking its type from the value.</summary>
    public static RealmValue Create(object? value) => value switch
    {
        null => Null,
        RealmValue v => v,
        string s => s,
        bool b => b,
        int or long or short or byte => (long)System.Convert.ToInt64(value, CultureInfo.InvariantCulture),
        float f => f,
        double d => d,
        decimal m => m,
        DateTimeOffset d => d,
        Guid g => g,
        ObjectId o => o,
        byte[] a => a,
        IRealmObjectBase o => Object(o),
        _ => new RealmValue(value, RealmValueType.Object),
    };

    public T AsRealmObject<T>() => (T)_value!;

    public IRealmObjectBase AsRealmObject() => (IRealmObjectBase)_value!;

    public object? AsAny() => _value;

    public T As<T>() => (T)Conv.To(_value, typeof(T))!;

    public bool Equals(RealmValue other) => Equals(_value, other._value);
    public override bool Equals(object? obj) => obj is RealmValue v && Equals(v);
    public override int GetHashCode() => _value?.GetHashCode() ?? 0;
    public override string ToString() => _value?.ToString() ?? "<null>";

    public static implicit operator RealmValue(string? v) => new(v, RealmValueType.String);
    public static implicit operator RealmValue(bool v) => new(v, RealmValueType.Bool);
    public static implicit operator RealmValue(bool? v) => new(v, RealmValueType.Bool);
    public static implicit operator RealmValue(char v) => new((long)v, RealmValueType.Int);
    public static implicit operator RealmValue(byte v) => new((long)v, RealmValueType.Int);
    public static implicit operator RealmValue(short v) => new((long)v, RealmValueType.Int);
    public static implicit operator RealmValue(short? v) => new((long?)v, RealmValueType.Int);
    public static implicit operator RealmValue(int v) => new((long)v, RealmValueType.Int);
    public static implicit operator RealmValue(int? v) => new((long?)v, RealmValueType.Int);
    public static implicit operator RealmValue(long v) => new(v, RealmValueType.Int);
    public static implicit operator RealmValue(long? v) => new(v, RealmValueType.Int);
    public static implicit operator RealmValue(float v) => new(v, RealmValueType.Float);
    public static implicit operator RealmValue(float? v) => new(v, RealmValueType.Float);
    public static implicit operator RealmValue(double v) => new(v, RealmValueType.Double);
    public static implicit operator RealmValue(double? v) => new(v, RealmValueType.Double);
    public static implicit operator RealmValue(decimal v) => new(v, RealmValueType.Decimal128);
    public static implicit operator RealmValue(decimal? v) => new(v, RealmValueType.Decimal128);
    public static implicit operator RealmValue(DateTimeOffset v) => new(v, RealmValueType.Date);
    public static implicit operator RealmValue(DateTimeOffset? v) => new(v, RealmValueType.Date);
    public static implicit operator RealmValue(Guid v) => new(v, RealmValueType.Guid);
    public static implicit operator RealmValue(Guid? v) => new(v, RealmValueType.Guid);
    public static implicit operator RealmValue(ObjectId v) => new(v, RealmValueType.ObjectId);
    public static implicit operator RealmValue(ObjectId? v) => new(v, RealmValueType.ObjectId);
    public static implicit operator RealmValue(byte[]? v) => new(v, RealmValueType.Data);

    public static explicit operator string?(RealmValue v) => (string?)Conv.To(v._value, typeof(string));
    public static explicit operator bool(RealmValue v) => (bool)Conv.To(v._value, typeof(bool))!;
    public static explicit operator bool?(RealmValue v) => (bool?)Conv.To(v._value, typeof(bool?));
    public static explicit operator char(RealmValue v) => (char)Conv.To(v._value, typeof(char))!;
    public static explicit operator byte(RealmValue v) => (byte)Conv.To(v._value, typeof(byte))!;
    public static explicit operator short(RealmValue v) => (short)Conv.To(v._value, typeof(short))!;
    public static explicit operator short?(RealmValue v) => (short?)Conv.To(v._value, typeof(short?));
    public static explicit operator int(RealmValue v) => (int)Conv.To(v._value, typeof(int))!;
    public static explicit operator int?(RealmValue v) => (int?)Conv.To(v._value, typeof(int?));
    public static explicit operator long(RealmValue v) => (long)Conv.To(v._value, typeof(long))!;
    public static explicit operator long?(RealmValue v) => (long?)Conv.To(v._value, typeof(long?));
    public static explicit operator float(RealmValue v) => (float)Conv.To(v._value, typeof(float))!;
    public static explicit operator float?(RealmValue v) => (float?)Conv.To(v._value, typeof(float?));
    public static explicit operator double(RealmValue v) => (double)Conv.To(v._value, typeof(double))!;
    public static explicit operator double?(RealmValue v) => (double?)Conv.To(v._value, typeof(double?));
    public static explicit operator decimal(RealmValue v) => (decimal)Conv.To(v._value, typeof(decimal))!;
    public static explicit operator decimal?(RealmValue v) => (decimal?)Conv.To(v._value, typeof(decimal?));
    public static explicit operator DateTimeOffset(RealmValue v) => (DateTimeOffset)Conv.To(v._value, typeof(DateTimeOffset))!;
    public static explicit operator DateTimeOffset?(RealmValue v) => (DateTimeOffset?)Conv.To(v._value, typeof(DateTimeOffset?));
    public static explicit operator Guid(RealmValue v) => (Guid)Conv.To(v._value, typeof(Guid))!;
    public static explicit operator Guid?(RealmValue v) => (Guid?)Conv.To(v._value, typeof(Guid?));
    public static explicit operator ObjectId(RealmValue v) => (ObjectId)Conv.To(v._value, typeof(ObjectId))!;
    public static explicit operator ObjectId?(RealmValue v) => (ObjectId?)Conv.To(v._value, typeof(ObjectId?));
    public static explicit operator byte[]?(RealmValue v) => (byte[]?)v._value;
}

/// <summary>A value handed to a query in place of $n.</summary>
public readonly struct QueryArgument
{
    internal object? Value { get; }

    private QueryArgument(object? value) => Value = value;

    public override string ToString() => Value?.ToString() ?? "nil";

    public static implicit operator QueryArgument(RealmValue v) => new(v.AsAny());
    public static implicit operator QueryArgument(string? v) => new(v);
    public static implicit operator QueryArgument(bool v) => new(v);
    public static implicit operator QueryArgument(bool? v) => new(v);
    public static implicit operator QueryArgument(int v) => new((long)v);
    public static implicit operator QueryArgument(int? v) => new((long?)v);
    public static implicit operator QueryArgument(long v) => new(v);
    public static implicit operator QueryArgument(long? v) => new(v);
    public static implicit operator QueryArgument(float v) => new((double)v);
    public static implicit operator QueryArgument(double v) => new(v);
    public static implicit operator QueryArgument(double? v) => new(v);
    public static implicit operator QueryArgument(decimal v) => new(v);
    public static implicit operator QueryArgument(DateTimeOffset v) => new(v);
    public static implicit operator QueryArgument(DateTimeOffset? v) => new(v);
    public static implicit operator QueryArgument(Guid v) => new(v);
    public static implicit operator QueryArgument(ObjectId v) => new(v);
    public static implicit operator QueryArgument(byte[]? v) => new(v);
}

/// <summary>Conversions between the stored forms of values and the CLR types read or compared.</summary>
internal static class Conv
{
    public static object? To(object? value, Type type)
    {
        var target = Nullable.GetUnderlyingType(type) ?? type;
        if (value is null)
        {
            return type.IsValueType && Nullable.GetUnderlyingType(type) is null ? Activator.CreateInstance(type) : null;
        }

        if (target.IsInstanceOfType(value))
        {
            return value;
        }

        if (target == typeof(DateTimeOffset))
        {
            return value switch
            {
                DateTime dt => new DateTimeOffset(dt.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(dt, DateTimeKind.Utc) : dt),
                string s => DateTimeOffset.Parse(s, CultureInfo.InvariantCulture),
                _ => throw new InvalidCastException($"Cannot convert {value.GetType().Name} to DateTimeOffset"),
            };
        }

        if (target == typeof(Guid))
        {
            return Guid.Parse(value.ToString()!);
        }

        if (target == typeof(ObjectId))
        {
            return ObjectId.Parse(value.ToString()!);
        }

        if (target.IsEnum)
        {
            return value is string es ? Enum.Parse(target, es) : Enum.ToObject(target, value);
        }

        if (target == typeof(string))
        {
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
    }
}
