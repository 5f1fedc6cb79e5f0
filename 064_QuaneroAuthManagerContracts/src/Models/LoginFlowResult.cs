using Quanero.AuthManager.Contracts.Enums;
using Quanero.OAuth.Contracts.Models;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.AuthManager.Contracts.Models;

/// <summary>
/// Result of the login flow execution.
/// </summary>
/// <param name="Success">Indicates whether login was successful</param>
/// <param name="Tokens">Tokens if successful, otherwise null</param>
/// <param name="UserInfo">User info if successful, otherwise null</param>
/// <param name="ErrorCode">Error code on failure</param>
/// <param name="ErrorMessage">Error message on failure</param>
/// <param name="Exception">Exception details if any</param>
/// <param name="LoginSessionId">Login session Id of a successful login</param>
/// <param name="WorkspaceVisitId">Workspace visit Id of a successful login</param>
public sealed record LoginFlowResult(
    bool Success,
    TokenSet? Tokens,
    UserInfo? UserInfo,
    LoginErrorCode? ErrorCode,
    string? ErrorMessage,
    Exception? Exception = null,
    string? LoginSessionId = null,
    string? WorkspaceVisitId = null)
{
    /// <summary>
    /// Creates a failure result
    /// </summary>
    public static LoginFlowResult Error(LoginErrorCode errorCode, string? errorMessage = null, Exception? exception = null)
        => new(false, null, null, errorCode, errorMessage, exception);

    /// <summary>
    /// Creates a failure result caused by an exception.
    /// </summary>
    public static LoginFlowResult Error(LoginErrorCode errorCode, Exception exception)
        => new(false, null, null, errorCode, exception.Message, exception);

    /// <summary>
    /// Creates a success result
    /// </summary>
    public static LoginFlowResult Succeeded(TokenSet tokens, UserInfo userInfo, string? loginSessionId, string? workspaceVisitId)
        => new(true, tokens, userInfo, null, null, null, loginSessionId, workspaceVisitId);
}
