/*
 * Storage contract for session records: the current active session, all active sessions,
 * deactivation for one user or for all, and deletion of all sessions returning a list.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

public interface ISessionRepository : IEntityRepository<SessionRecord>
{
    /// <summary>
    /// The return type is nullable, so there may be no active session.
    /// </summary>
    SessionRecord? GetCurrentActiveSession();
    IReadOnlyList<SessionRecord> GetAllActiveSessions();
    void DeactivateSession(string userId);
    void DeactivateAllSessions();
    IReadOnlyList<SessionRecord> DeleteAllSessions();
}
