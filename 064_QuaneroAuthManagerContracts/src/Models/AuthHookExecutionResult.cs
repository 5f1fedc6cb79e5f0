/*
 * Success counts over a hook run. Success holds whenever FailureCount is zero, even when nothing
 * ran.
 */
namespace Quanero.AuthManager.Contracts.Models;

public sealed class AuthHookExecutionResult
{
    public int SuccessCount { get; init; }
    public int FailureCount { get; init; }
    public bool Success => FailureCount == 0;
}
