namespace Quanero.Shareable.Core.Actors.Attributes;

/// <summary>
/// Marks an actor that initialises a program, with the level it holds in the start order.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public sealed class InitActorAttribute : Attribute
{
    public InitActorAttribute(int level)
    {
        Level = level;
    }

    public int Level { get; }
}
