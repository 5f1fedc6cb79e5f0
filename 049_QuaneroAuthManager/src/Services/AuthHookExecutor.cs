/*
 * Runs the hooks registered for one hook type one after another against the same context, and
 * counts how many succeeded and how many failed. The hooks come from the registry as a copy taken
 * at the start. Each hook is awaited before the next one starts. A hook that throws is logged and
 * counted as a failure, and a hook that returns a failed result is counted the same way; neither
 * stops the loop.
 */
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Interfaces;
using Quanero.AuthManager.Contracts.Models;

namespace Quanero.AuthManager.Services;

/// <summary>
/// Executes authentication hooks sequentially.
/// </summary>
public sealed class AuthHookExecutor : IAuthHookExecutor
{
    private readonly IAuthHookRegistry _hookRegistry;
    private readonly ILogger<AuthHookExecutor> _logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="AuthHookExecutor"/> class.
    /// </summary>
    /// <param name="hookRegistry">The hook registry.</param>
    /// <param name="logger">The logger.</param>
    public AuthHookExecutor(IAuthHookRegistry hookRegistry, ILogger<AuthHookExecutor> logger)
    {
        this._hookRegistry = hookRegistry;
        this._logger = logger;
    }

    /// <summary>
    /// Executes all hooks of the specified type sequentially.
    /// </summary>
    public async Task<AuthHookExecutionResult> ExecuteHooksAsync(
        AuthHookType hookType,
        AuthHookContext context,
        CancellationToken cancellationToken = default)
    {
        // A copy taken now, so hooks that are registered or unregistered during the run do not
        // change this loop.
        IReadOnlyList<AuthHook> hooks = this._hookRegistry.GetHooks(hookType);
        this._logger.LogInformation("Executing {Count} hook(s) for {HookType}", hooks.Count, hookType);

        int successCount = 0;
        int failureCount = 0;
        foreach (AuthHook hook in hooks)
        {
            // The elapsed time is only used in the exception log message.
            Stopwatch stopwatch = Stopwatch.StartNew();
            AuthHookResult result;

            try
            {
                this._logger.LogDebug(
                    "Executing hook '{HookName}' registered by: {RegisteredBy}",
                    hook.Name, hook.RegisteredBy);

                // The catch below also catches OperationCanceledException, so cancellation counts
                // as a failure and the remaining hooks still run with the cancelled token.
                result = await hook.ExecuteAsync(context, cancellationToken);
            }
            catch (Exception ex)
            {
                this._logger.LogError(
                    ex,
                    "Hook '{HookName}' threw an exception after {ElapsedMs}ms",
                    hook.Name, stopwatch.ElapsedMilliseconds);

                result = AuthHookResult.Failure(ex);
            }

            stopwatch.Stop();

            if (result.Success)
            {
                successCount++;
            }
            else
            {
                failureCount++;
            }
        }

        // With no hooks registered, both counts are 0.
        return new AuthHookExecutionResult
        {
            SuccessCount = successCount,
            FailureCount = failureCount
        };
    }
}
