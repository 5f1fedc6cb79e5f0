/*
 * Describes one registered hook: its type, a name, who registered it, and the async delegate
 * called with a context and a cancellation token.
 */
using Quanero.AuthManager.Contracts.Enums;

namespace Quanero.AuthManager.Contracts.Models;

public sealed class AuthHook
{
    public required AuthHookType Type { get; init; }
    public required string Name { get; init; }
    public required Func<AuthHookContext, CancellationToken, Task<AuthHookResult>> ExecuteAsync { get; init; }
    public required string RegisteredBy { get; init; }
}
