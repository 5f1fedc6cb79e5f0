using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Response from refreshing user info operation.
/// </summary>
/// <param name="Success">Indicates whether the refresh operation succeeded.</param>
/// <param name="User">The refreshed user information, or null if the operation failed.</param>
/// <param name="Exception">The exception that occurred during the refresh operation, or null if successful.</param>
public sealed record RefreshUserInfoResponse(bool Success, UserInfo? User= null, Exception? Exception = null);
