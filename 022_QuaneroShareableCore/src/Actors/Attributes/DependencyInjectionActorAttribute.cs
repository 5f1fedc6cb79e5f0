namespace Quanero.Shareable.Core.Actors.Attributes;

/// <summary>
/// Marks an actor whose props are built through dependency injection, under the given name.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class DependencyInjectionActorAttribute : Attribute
{
    public DependencyInjectionActorAttribute(ActorPropName name)
    {
        Name = name;
    }

    public ActorPropName Name { get; }
}

/// <summary>
/// Names of the actors marked with DependencyInjectionActorAttribute.
/// </summary>
public enum ActorPropName
{
    ExternalProcessSupervisor,
}
