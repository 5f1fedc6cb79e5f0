// Replaces the Realm package: the attributes the models carry.
namespace Realms;

[AttributeUsage(AttributeTargets.All)]
public sealed class PreserveAttribute : Attribute
{
    public bool AllMembers { get; set; }
    public bool Conditional { get; set; }

    public PreserveAttribute() { }
}

/// <summary>Stored name of a class (table) or property.</summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
public sealed class MapToAttribute(string mapping) : Attribute
{
    public string Mapping { get; } = mapping;
}

[AttributeUsage(AttributeTargets.Property)]
public sealed class PrimaryKeyAttribute : Attribute;

[AttributeUsage(AttributeTargets.Class)]
public sealed class GeneratedAttribute : Attribute;

/// <summary>Names the helper class of a generated model.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class WovenAttribute(Type type) : Attribute
{
    public Type Type { get; } = type;
}
