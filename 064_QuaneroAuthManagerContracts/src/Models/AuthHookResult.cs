/*
 * Outcome of one hook. SuccessResult and Failure are shortcuts, Failure stores the given exception
 * as is, and Metadata starts empty for each instance.
 */
using System;
using System.Collections.Generic;

namespace Quanero.AuthManager.Contracts.Models;

public sealed class AuthHookResult
{
    public bool Success { get; init; }
    public Exception? Exception { get; init; }
    public Dictionary<string, object> Metadata { get; init; } = new();

    public static AuthHookResult SuccessResult() => new() { Success = true };
    public static AuthHookResult Failure(Exception exception) => new() { Success = false, Exception = exception };
}
