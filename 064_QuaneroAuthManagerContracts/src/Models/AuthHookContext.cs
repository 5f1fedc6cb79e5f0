/*
 * Input for a hook: the transition context and a mutable, initially empty metadata map.
 */
namespace Quanero.AuthManager.Contracts.Models;

public sealed class AuthHookContext
{
    public required AuthTransitionContext TransitionContext { get; init; }

    public Dictionary<string, object> Metadata { get; init; } = new();
}
