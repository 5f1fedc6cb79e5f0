/*
 * Stores session records in the unified Realm database and answers queries about active sessions.
 * Each method opens its own Realm connection from the factory passed to the base repository and
 * disposes it before returning. Results are mapped to domain records while that connection is
 * still open. Changes go through Realm write transactions.
 */
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Collections;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Models.Unified;

using Quanero.Database.Core.Realm;

using Realms;
using Realms.Logging;

using System.Collections.Generic;
using System.Linq;

namespace Quanero.Database.Core.Unified;

public class SessionRepository : RealmBaseEntityRepository<SessionRecord, SessionRecordDto>, ISessionRepository
{
    /// <summary>
    /// The setup's CreateConnection method is passed as a delegate, so each call gets a fresh
    /// connection instead of one connection being opened here.
    /// </summary>
    public SessionRepository(IUnifiedDbSetup unifiedDbSetup) : base(unifiedDbSetup.CreateConnection) { }

    public SessionRecord? GetCurrentActiveSession()
    {
        using Realms.Realm realm = ConnectionFactory();

        // When several sessions are active, the most recently accessed one wins. For example, with
        // LastAccessedAt values of 5 and 9, the session at 9 is returned.
        SessionRecordDto? item = realm
            .All<SessionRecordDto>()
            .Filter("IsActive == true")
            .OrderByDescending(s => s.LastAccessedAt)
            .FirstOrDefault();

        if (item == null) return null;
        // Mapping happens inside the using scope because a Realm object cannot be read once its
        // realm is disposed.
        return ToDomain(item);
    }

    public IReadOnlyList<SessionRecord> GetAllActiveSessions()
    {
        using Realms.Realm realm = ConnectionFactory();
        var activeSessions = realm
            .All<SessionRecordDto>()
            .Filter("IsActive == true")
            .OrderByDescending(s => s.LastAccessedAt);

        // The list is filled eagerly so that every result is mapped while the realm is still open.
        // When no session is active, the result is an empty list.
        var resultantList = new List<SessionRecord>();
        resultantList.AddRange(activeSessions.Select(ToDomain));

        return new QuaneroDbReadOnlyList<SessionRecord>(resultantList);
    }

    public void DeactivateSession(string userId)
    {
        using (Realms.Realm realm = ConnectionFactory())
        {
            // The user ID is used as the primary key of the lookup. When no record exists, the
            // method returns without writing.
            SessionRecordDto? session = realm.Find<SessionRecordDto>(userId);
            if (session == null) return;
            // Realm only allows managed objects to be changed inside a write transaction.
            realm.Write(() => session.IsActive = false);
        }
    }

    public void DeactivateAllSessions()
    {
        using (Realms.Realm realm = ConnectionFactory())
        {
            var activeSessions = realm
                .All<SessionRecordDto>()
                .Filter("IsActive == true");

            // All matching sessions are changed in one transaction, so either all of them are
            // deactivated or none are.
            realm.Write(() =>
            {
                foreach (var session in activeSessions) session.IsActive = false;
            });
        }
    }

    public IReadOnlyList<SessionRecord> DeleteAllSessions()
    {
        // The sessions are copied into a list before deletion, so the returned records are
        // captured before the stored ones are removed.
        var resultantList = new List<SessionRecord>();
        resultantList.AddRange(GetAll());
        var readonlyList = new QuaneroDbReadOnlyList<SessionRecord>(resultantList);

        DeleteAll();

        return readonlyList;
    }

    #region Unified mapping

    protected override SessionRecord ToDomain(SessionRecordDto realmEntity) => realmEntity.ToDomain();

    protected override SessionRecordDto ToRealm(SessionRecord domainEntity) => SessionRecordDto.FromDomain(domainEntity);
    #endregion
}
