/*
 * Stores font download requests in a Realm database, keeps one pending request per font hash
 * (FontMd5) and hands pending work out to processors. CreateRequests groups incoming requests and
 * already pending rows by FontMd5. It keeps the one with the highest lane, then the highest
 * priority, and records the losers as Completed with a Duplicate error. It then raises
 * RequestsAdded with the lanes that gained or kept work. GetRequestsToProcess pages through
 * pending rows, skips fonts that are already being processed and flips the chosen rows to
 * Processing. Each method opens and disposes its own connection from the factory.
 */
using Microsoft.Extensions.DependencyInjection;
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Events;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Core.Realm;
using Realms;

namespace Quanero.Database.Core.Unified;

public class FontDownloadRequestRepository : RealmBaseEntityRepository<FontDownloadRequest, FontDownloadRequestDto>,
    IFontDownloadRequestRepository
{
    public FontDownloadRequestRepository(IUnifiedDbSetup unifiedDbSetup) :
        base(unifiedDbSetup.CreateConnection)
    {
    }

    public event EventHandler<FontDownloadRequestsAddedEventArgs>? RequestsAdded;

    protected override FontDownloadRequest ToDomain(FontDownloadRequestDto realmEntity) => realmEntity.ToDomain();

    protected override FontDownloadRequestDto ToRealm(FontDownloadRequest domainEntity) =>
        FontDownloadRequestDto.FromDomain(domainEntity);

    public void CreateRequests(IEnumerable<FontDownloadRequest> requests)
    {
        var incoming = requests.ToList();
        if (incoming.Count == 0) return;

        using var realm = ConnectionFactory();

        var md5List = incoming.Select(r => r.FontMd5).Distinct().ToList();
        // Placeholder numbering starts at 1 because $0 is taken by the status argument placed
        // ahead of inArgs in the filter below.
        var (inClause, inArgs) = BuildInClause("FontMd5", md5List, 1);

        var existingPending = realm.All<FontDownloadRequestDto>()
            .Filter($"Status == $0 AND {inClause}",
                [RequestStatus.Pending.ToString(), .. inArgs])
            .ToList();

        var impactedLanes = new HashSet<DownloadLane>();
        var existingByMd5 = existingPending.GroupBy(e => e.FontMd5)
            .ToDictionary(g => g.Key, g => g.ToList());

        var incomingByMd5 = incoming.GroupBy(r => r.FontMd5)
            .ToDictionary(g => g.Key, g => g.ToList());

        realm.Write(() =>
        {
            var toInsert = new List<FontDownloadRequest>();

            foreach (var (md5, incomingRequests) in incomingByMd5)
            {
                // Lane and Priority are compared by value, higher first; OrderBy is stable, so
                // equal requests keep their input order and the first of them wins.
                var sorted = incomingRequests
                    .OrderByDescending(r => r.Lane)
                    .ThenByDescending(r => r.Priority)
                    .ToList();
                var newWinner = sorted[0];

                // Losing requests are stored as Completed duplicates rather than dropped, so every
                // incoming request leaves a row.
                foreach (var extra in sorted.Skip(1)) toInsert.Add(AsDuplicateFailed(extra));

                if (!existingByMd5.TryGetValue(md5, out var existing) || existing.Count == 0)
                {
                    toInsert.Add(newWinner);
                    impactedLanes.Add(newWinner.Lane);
                    continue;
                }


                // Stored lanes are strings; ParseLane turns them back into the enum so they sort
                // like the incoming requests.
                var sortedExisting = existing.OrderByDescending(e => ParseLane(e.Lane))
                    .ThenByDescending(e => e.Priority)
                    .ToList();
                var existingWinner = sortedExisting[0];

                // These are live Realm objects, so marking them here inside the write transaction
                // updates the stored rows directly.
                foreach (var extra in sortedExisting.Skip(1)) MarkDuplicate(extra);

                // On a tie in both lane and priority the existing pending row is kept and the new
                // request becomes the duplicate.
                if (IsNewBetterThanExisting(newWinner, existingWinner))
                {
                    MarkDuplicate(existingWinner);
                    toInsert.Add(newWinner);
                    impactedLanes.Add(newWinner.Lane);
                }
                else
                {
                    toInsert.Add(AsDuplicateFailed(newWinner));
                    // The existing winner's lane is still reported, because that lane now also
                    // carries the incoming demand.
                    impactedLanes.Add(ParseLane(existingWinner.Lane));
                }
            }

            // With update: true, Realm overwrites an object that has the same primary key instead
            // of throwing.
            foreach (var domain in toInsert) realm.Add(ToRealm(domain), update: true);
        });

        // Raised after the write transaction has committed, so handlers that query the database
        // see the new rows.
        RequestsAdded?.Invoke(this, new FontDownloadRequestsAddedEventArgs
            { ImpactedLanes = impactedLanes.ToList() });
    }

    public List<FontDownloadRequest> GetRequestsToProcess(
        PaginationInput paginationInput,
        DownloadLane? lane = null)
    {
        using var realm = ConnectionFactory();

        // Fonts that already have a Processing row are left out, so the same font is not handed
        // out while it is still being processed.
        var processingMd5s = new HashSet<string>(
            realm.All<FontDownloadRequestDto>()
                .Filter("Status == $0",
                    [RequestStatus.Processing.ToString()])
                .AsEnumerable()
                .Select(r => r.FontMd5)
        );

        // Highest priority comes first, and among equal priorities the oldest request comes first.
        IQueryable<FontDownloadRequestDto> candidates = lane.HasValue
            ? realm.All<FontDownloadRequestDto>()
                .Filter("Status == $0 AND Lane == $1 SORT(Priority DESC, CreatedAt ASC)",
                    [RequestStatus.Pending.ToString(), lane.Value.ToString()])
            : realm.All<FontDownloadRequestDto>()
                .Filter("Status == $0 SORT(Priority DESC, CreatedAt ASC)",
                    [RequestStatus.Pending.ToString()]);

        List<FontDownloadRequestDto> objectsToUpdate = [];

        // Skipping counts only eligible candidates, after in-process fonts are filtered out. For
        // example, Page 3 with PageSize 10 skips 20 eligible rows. Page 1 or less skips nothing,
        // because skipped < skip is never true.
        var skip = (paginationInput.Page - 1) * paginationInput.PageSize;
        var skipped = 0;
        var taken = 0;

        foreach (var candidate in candidates)
        {
            if (processingMd5s.Contains(candidate.FontMd5)) continue;
            if (skipped < skip)
            {
                skipped++;
                continue;
            }

            objectsToUpdate.Add(candidate);
            taken++;
            if (taken >= paginationInput.PageSize) break;
        }

        // Rows claimed here leave the Pending set, so a later call starting again at page 1 gets
        // the next unclaimed rows.
        if (objectsToUpdate.Count > 0)
            realm.Write(() =>
            {
                foreach (var obj in objectsToUpdate) obj.Status = RequestStatus.Processing.ToString();
            });

        // The rows are mapped while the connection is still open, and they already show the
        // Processing status.
        return objectsToUpdate.Select(ToDomain).ToList();
    }

    public int GetPendingRequestCount()
    {
        using var realm = ConnectionFactory();
        return realm.All<FontDownloadRequestDto>()
            .Filter("Status == $0", [RequestStatus.Pending.ToString()])
            .Count();
    }

    /// <summary>
    /// Every row in Processing is closed as Completed with a StuckInProcessing error code; none is
    /// put back to Pending.
    /// </summary>
    public void CorrectRequestsStuckInProcessingState()
    {
        using var realm = ConnectionFactory();
        var stuck = realm.All<FontDownloadRequestDto>()
            .Filter("Status == $0", [RequestStatus.Processing.ToString()]);
        realm.Write(() =>
        {
            foreach (var dto in stuck)
            {
                MarkCompleted(dto);
                dto.ErrCode = FontDownloadRequestErrorCode.StuckInProcessing.ToString();
                dto.ErrMessage =
                    "Request was stuck in Processing and marked completed during stuck-processing correction.";
            }
        });
    }

    public void DeleteCompletedRequestsCreatedBefore(DateTimeOffset createdBeforeUtc)
    {
        using var realm = ConnectionFactory();
        // Only Completed rows older than the given cutoff are removed; pending and processing rows
        // of any age stay.
        var toDelete = realm.All<FontDownloadRequestDto>()
            .Filter("Status == $0 AND CreatedAt < $1",
                [RequestStatus.Completed.ToString(), createdBeforeUtc]);
        realm.Write(() => { realm.RemoveRange(toDelete); });
    }

    /// <summary>
    /// Lane decides first and priority breaks a lane tie; equal lane and priority return false.
    /// </summary>
    private static bool IsNewBetterThanExisting(FontDownloadRequest neu, FontDownloadRequestDto existing)
    {
        var existingLane = ParseLane(existing.Lane);
        var laneCmp = neu.Lane.CompareTo(existingLane);
        if (laneCmp != 0) return laneCmp > 0;
        return neu.Priority.CompareTo(existing.Priority) > 0;
    }

    /// <summary>
    /// Parsing ignores case; an unrecognised lane string counts as Foreground.
    /// </summary>
    private static DownloadLane ParseLane(string lane) =>
        Enum.TryParse<DownloadLane>(lane, true, out var parsed) ? parsed : DownloadLane.Foreground;

    /// <summary>
    /// Builds a copy that keeps the request's identity, target and lane, but is marked Completed
    /// with a Duplicate error and with StartedAt and CompletedAt set to the same moment.
    /// </summary>
    private static FontDownloadRequest AsDuplicateFailed(FontDownloadRequest request)
    {
        var now = DateTime.UtcNow;
        return new FontDownloadRequest(
            request.Id,
            request.FontMd5,
            request.FontDownloadFolder,
            request.FileName,
            request.Priority,
            RequestStatus.Completed,
            request.CreatedAt,
            FontDownloadRequestErrorCode.Duplicate,
            "Duplicate request with the same FontMd5",
            request.FontActivationType,
            request.RequestId,
            request.DownloadUrlRequestBatchId,
            now,
            now,
            request.Lane);
    }

    private static void MarkDuplicate(FontDownloadRequestDto dto)
    {
        MarkCompleted(dto);
        dto.ErrCode = FontDownloadRequestErrorCode.Duplicate.ToString();
        dto.ErrMessage = "Duplicate request with the same FontMd5";
    }

    /// <summary>
    /// Must run inside a write transaction, because callers pass managed Realm objects; StartedAt
    /// and CompletedAt receive the same timestamp.
    /// </summary>
    private static void MarkCompleted(FontDownloadRequestDto dto)
    {
        var now = DateTimeOffset.UtcNow;
        dto.Status = RequestStatus.Completed.ToString();
        dto.StartedAt = now;
        dto.CompletedAt = now;
    }
}
