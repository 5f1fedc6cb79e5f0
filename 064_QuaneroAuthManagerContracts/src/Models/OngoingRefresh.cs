/*
 * Pairs an in-flight token refresh task with the user it is for.
 */
namespace Quanero.AuthManager.Contracts.Models;

public sealed record OngoingRefresh(Task<TokenRefreshResult> Task, string UserId);
