/*
 * Immutable record of a user's session: whether it is active, when the user logged in and last
 * accessed it, the attached UserInfo, and two external ids.
 */
namespace Quanero.Database.Contracts.Models.Unified;

public class SessionRecord
{
    public SessionRecord(string userId, bool isActive, DateTime lastLoginAt, DateTime lastAccessedAt, UserInfo userInfo,
        string loginSessionId, string workspaceVisitId)
    {
        UserId = userId;
        // IsActive is stored as given. Nothing here derives it from LastAccessedAt.
        IsActive = isActive;
        LastLoginAt = lastLoginAt;
        LastAccessedAt = lastAccessedAt;
        UserInfo = userInfo;
        LoginSessionId = loginSessionId;
        WorkspaceVisitId = workspaceVisitId;
    }

    public string UserId { get; }

    public bool IsActive { get; }

    public DateTime LastLoginAt { get; }

    public DateTime LastAccessedAt { get; }

    public UserInfo UserInfo { get; }

    // MA-04 external-IDP join encoding (new; legacy sessions lack these).
    public string LoginSessionId { get; }

    /// <summary>
    /// Stored as passed, with no default, so callers decide what legacy sessions carry.
    /// </summary>
    public string WorkspaceVisitId { get; }
}
