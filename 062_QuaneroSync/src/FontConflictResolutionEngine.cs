/*
 * Plans how to resolve a font conflict group. Activated records and incoming processing records
 * are merged into one candidate list and ranked by configured provider priority, then recency,
 * then name. The top candidate becomes the winner unless an explicit admin or conflict-override
 * request names another. The same records are classified into a conflict type by checking
 * provider, format, version and content-hash differences in that order. Each candidate then gets a
 * decision and request status, and these items are folded into one aggregate outcome, with Plan
 * running all steps in sequence and returning the result.
 */
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

/// <summary>
/// Holds no mutable state of its own; the only dependency is the options monitor, so repeated Plan
/// calls see provider priority changes made between them.
/// </summary>
public class FontConflictResolutionEngine(IOptionsMonitor<SyncConfig> configMonitor) : IFontConflictResolutionEngine
{
    /// <summary>
    /// Written as the decider whenever the system rather than a user made the decision, including
    /// the auto-lock case, which replaces a user's request.
    /// </summary>
    private const string SystemDecidedBy = "System";
    /// <summary>
    /// Read through CurrentValue on every priority lookup rather than captured once at
    /// construction.
    /// </summary>
    private readonly IOptionsMonitor<SyncConfig> _configMonitor = configMonitor;

    /// <summary>
    /// Checks run in a fixed order and the first match wins, so a group with two providers is
    /// Source even if formats, versions and hashes also differ. Fewer than two records can't
    /// conflict and give Unknown.
    /// </summary>
    public ConflictType ClassifyConflictType(IReadOnlyList<ActiveFontConflictRecord> records)
    {
        if (records == null || records.Count < 2)
        {
            return ConflictType.Unknown;
        }

        if (IsSourceConflict(records))
        {
            return ConflictType.Source;
        }

        if (IsFormatConflict(records))
        {
            return ConflictType.Format;
        }

        if (IsVersionConflict(records))
        {
            return ConflictType.Version;
        }

        if (IsDuplicateConflict(records))
        {
            return ConflictType.Duplicate;
        }

        return ConflictType.Unknown;
    }

    private static bool IsDuplicateConflict(IReadOnlyList<ActiveFontConflictRecord> records)
    {
        // A blank hash on any record makes content equality unprovable, so the group is not
        // treated as duplicates.
        if (records.Any(r => string.IsNullOrWhiteSpace(r.FontMd5)))
        {
            return false;
        }

        var firstMd5 = records[0].FontMd5.Trim();
        // Comparison is ordinal after trimming, so hashes that differ only in letter case count as
        // different. This check is reached only when provider, format and version checks all
        // failed.
        return records.All(r => string.Equals(r.FontMd5.Trim(), firstMd5, StringComparison.Ordinal));
    }

    private static bool IsSourceConflict(IReadOnlyList<ActiveFontConflictRecord> records)
    {
        // Counts distinct provider values; e.g. two Local records and one Browser record give 2,
        // which is a source conflict.
        var providers = records.Select(r => r.Provider).ToHashSet();
        return providers.Count >= 2;
    }

    private static bool IsVersionConflict(IReadOnlyList<ActiveFontConflictRecord> records)
    {
        // One record without a version disables this check for the whole group; incoming records
        // without metadata get an empty version and so trigger this.
        if (records.Any(r => string.IsNullOrWhiteSpace(r.Version)))
        {
            return false;
        }

        // Trimmed and case-insensitive, so "V1.0" and "v1.0 " collapse to one version.
        var versions = records.Select(r => r.Version.Trim())
                              .ToHashSet(StringComparer.OrdinalIgnoreCase);
        return versions.Count >= 2;
    }

    private static bool IsFormatConflict(IReadOnlyList<ActiveFontConflictRecord> records)
    {
        // Either signal is enough; the field check still decides when paths lack extensions or
        // share one.
        return IsFormatConflictByPathExtension(records) || IsFormatConflictByFormatField(records);
    }

    private static bool IsFormatConflictByPathExtension(IReadOnlyList<ActiveFontConflictRecord> records)
    {
        var extensions = new HashSet<string>();
        foreach (var record in records)
        {
            // Path.GetExtension yields null for a null path and empty for a name without an
            // extension; either ends the check as no conflict.
            var ext = Path.GetExtension(record.FontPath);
            if (string.IsNullOrEmpty(ext))
            {
                return false;
            }

            // Lowercased, so "Font.TTF" and "font.ttf" count as one extension, while "a.ttf" and
            // "b.otf" give 2 and a conflict.
            extensions.Add(ext.ToLowerInvariant());
        }

        return extensions.Count >= 2;
    }

    private static bool IsFormatConflictByFormatField(IReadOnlyList<ActiveFontConflictRecord> records)
    {
        // For incoming records Format is the label made by ExtractFormatFromPath, while activated
        // records carry whatever Format they were stored with.
        if (records.Any(r => string.IsNullOrWhiteSpace(r.Format)))
        {
            return false;
        }

        var formats = records.Select(r => r.Format.Trim())
                             .ToHashSet(StringComparer.OrdinalIgnoreCase);
        return formats.Count >= 2;
    }

    /// <summary>
    /// Determines the resolution decision for a set of conflicting candidates.
    ///
    /// Rules (in order):
    /// 1. The top ranked candidate wins; the decision type reflects whether provider priority or
    ///    recency decided the ranking.
    /// 2. If any incoming record comes from AdminForceRequest, AdminRequest or ConflictOverride, the
    ///    candidate of the first such record wins. An AdminRequest or ConflictOverride is recorded as
    ///    a user decision made by userId, an AdminForceRequest as a system decision.
    /// 3. If the winner is incoming and locked candidates exist in the group, the winner is
    ///    auto-locked by the system.
    /// </summary>
    private ResolutionPlanResult DetermineResolution(List<CandidateFont> rankedCandidates,
                                                     IReadOnlyList<ProcessingFontRecord> incomingRecords,
                                                     string userId)
    {
        // Incoming candidates always carry NotApplicable, so this counts only activated records
        // with a real lock reason.
        var lockedCandidatesCount = rankedCandidates.Count(c => c.Record.LockReason is not (FontActivationLockReason.NotApplicable or FontActivationLockReason.None));
        // The default winner is the head of the ranking, so rankedCandidates must not be empty.
        var winner = rankedCandidates[0];

        // Kept only if neither the override step nor the auto-lock step below replaces it.
        var decisionType = GetSourcePriorityDecisionType(winner, rankedCandidates);
        var decisionSource = ResolutionDecisionSource.System;
        var decidedBy = SystemDecidedBy;
        var winnerTargetState = FontActivationState.Unlocked;

        // 1. Explicit request-based decision (forced/non-forced).
        var firstOverrideIncoming = incomingRecords.FirstOrDefault(IsOverrideIncomingRequest);
        if (firstOverrideIncoming is not null)
        {
            // Matched by ActivationId ignoring case; the first ranked candidate with that id is
            // taken.
            winner = rankedCandidates.First(c => string.Equals(c.Record.ActivationId, firstOverrideIncoming.ActivationId, StringComparison.OrdinalIgnoreCase));
            if (firstOverrideIncoming.RawSource.RequestSource is RequestSource.AdminRequest or RequestSource.ConflictOverride)
            {
                decisionType = ResolutionDecisionType.OverrideAdminRequest;
                decisionSource = ResolutionDecisionSource.User;
                decidedBy = userId;
            }
            else // RequestSource.AdminForceRequest
            {
                decisionType = ResolutionDecisionType.OverrideAdminForceRequest;
            }
        }

        // 2. Auto-lock: incoming won while locked candidates exist in the group.
        if (winner.IsIncoming && lockedCandidatesCount > 0)
        {
            decisionType = ResolutionDecisionType.AutoLockedByIncomingProvider;
            decisionSource = ResolutionDecisionSource.System;
            decidedBy = SystemDecidedBy;
            winnerTargetState = FontActivationState.Locked;
        }

        return new ResolutionPlanResult(winner, winnerTargetState, decisionType, decisionSource, decidedBy);
    }

    private ResolutionDecisionType GetSourcePriorityDecisionType(CandidateFont winner, List<CandidateFont> rankedCandidates)
    {
        // Ranking sorts by this priority first, so the ranked winner holds the highest value and
        // any candidate with a different value means priority alone decided. For an override
        // winner the comparison is against that winner's own priority.
        var winnerProviderPriority = GetProviderPriority(winner.Record.Provider);
        var hasProviderOverride = !rankedCandidates.All(c => GetProviderPriority(c.Record.Provider) == winnerProviderPriority);

        if (hasProviderOverride)
        {
            // E.g. priorities Local=5 and Browser=0 with a Local winner give
            // OverrideLocalProvider; a provider with no case here falls back to OverrideRecent.
            return winner.Record.Provider switch
            {
                FontProvider.Local => ResolutionDecisionType.OverrideLocalProvider,
                FontProvider.Browser => ResolutionDecisionType.OverrideNativeProvider,
                FontProvider.Self => ResolutionDecisionType.OverrideInAppProvider,
                _ => ResolutionDecisionType.OverrideRecent
            };
        }

        var winnerTime = winner.LastUserActionTime;
        // True when every candidate shares the winner's time, so for the ranked winner neither
        // priority nor recency decided and only the name tie-break did; otherwise recency decided.
        var hasTimeOverride = rankedCandidates.All(c => c.LastUserActionTime == winnerTime);
        return hasTimeOverride
            ? ResolutionDecisionType.OverridePreference
            : ResolutionDecisionType.OverrideRecent;
    }

    private static List<CandidateFont> BuildCandidateSet(ConflictResolutionInput input)
    {
        var candidates = new List<CandidateFont>();

        // Activated records are always taken as currently Unlocked and keep their stored activity
        // time for ranking.
        foreach (var record in input.ActivatedRecordsInGroup)
        {
            candidates.Add(new CandidateFont(
                Record: record,
                IsIncoming: false,
                CurrentActivationState: FontActivationState.Unlocked,
                LastUserActionTime: record.LastActivityTime));
        }

        // Incoming records are stamped with the current time, so at equal priority they outrank
        // any activated record with an earlier activity time.
        foreach (var incoming in input.IncomingRecords)
        {
            var convertedRecord = ConvertProcessingRecordToActiveConflictRecord(incoming);
            candidates.Add(new CandidateFont(
                Record: convertedRecord,
                IsIncoming: true,
                CurrentActivationState: incoming.InitialActivationState,
                LastUserActionTime: DateTime.UtcNow));
        }

        return candidates;
    }

    private static ActiveFontConflictRecord ConvertProcessingRecordToActiveConflictRecord(ProcessingFontRecord processingRecord)
    {
        // Format becomes a label derived from the file extension, not a stored value.
        var format = ExtractFormatFromPath(processingRecord.FontPath);
        var fontName = processingRecord.MetaData?.FontName ?? string.Empty;
        var styleId = processingRecord.MetaData?.StyleId ?? string.Empty;
        var version = processingRecord.MetaData?.Version ?? string.Empty;

        // This time ends up only in the record and its attempt item; ranking uses the candidate's
        // own time set in BuildCandidateSet.
        var lastActivityTime = processingRecord.ActivationRecord?.LastUserActionTime ?? DateTime.UtcNow;

        // LockReason is NotApplicable, so incoming candidates never count as locked in resolution
        // or decision assignment.
        return new ActiveFontConflictRecord(
            processingRecord.ActivationId,
            fontName,
            styleId,
            processingRecord.FontMd5,
            processingRecord.FontPath,
            format,
            version,
            processingRecord.Source,
            processingRecord.Provider,
            FontActivationLockReason.NotApplicable,
            lastActivityTime);
    }

    private static string ExtractFormatFromPath(string fontPath)
    {
        if (string.IsNullOrWhiteSpace(fontPath))
        {
            return string.Empty;
        }

        var ext = Path.GetExtension(fontPath);
        if (string.IsNullOrEmpty(ext))
        {
            return string.Empty;
        }

        // Known extensions map to names and others become the bare extension upper-cased, e.g.
        // "x.woff2" gives "WOFF2" and "x.OTF" gives "OpenType".
        return ext.ToLowerInvariant() switch
        {
            ".otf" => "OpenType",
            ".ttf" => "TrueType",
            ".ttc" => "TrueType Collection",
            ".dfont" => "dfont",
            _ => ext.TrimStart('.').ToUpperInvariant()
        };
    }

    private List<CandidateFont> RankCandidates(List<CandidateFont> candidates)
    {
        // LINQ ordering is stable, so candidates equal on all three keys keep BuildCandidateSet
        // order, activated before incoming.
        return candidates
            .OrderByDescending(c => GetProviderPriority(c.Record.Provider))
            .ThenByDescending(c => c.LastUserActionTime)
            .ThenBy(c => c.SortName, StringComparer.OrdinalIgnoreCase)
            .ToList();
    }

    private int GetProviderPriority(FontProvider provider)
    {
        var config = _configMonitor.CurrentValue;
        var key = provider.ToString();

        // The key is the enum name, e.g. "Local". A provider missing from config gets 0 and a
        // negative value is raised to 0, so {Local:5, Browser:-2} gives Local 5, Browser 0 and an
        // unlisted Self 0, with Browser and Self tied.
        if (!config.FontProviderPriorities.TryGetValue(key, out var priority))
        {
            return 0;
        }

        return Math.Max(priority, 0);
    }

    public FontConflictResolutionAttempt Plan(ConflictResolutionInput input)
    {
        var candidates = BuildCandidateSet(input);
        var rankedCandidates = RankCandidates(candidates);

        var oldRecordsForAnalysis = new List<ActiveFontConflictRecord>();
        // Classification uses the unranked candidate records, which include converted incoming
        // records alongside activated ones.
        oldRecordsForAnalysis.AddRange(candidates.Select(c => c.Record));

        var conflictType = ClassifyConflictType(oldRecordsForAnalysis);
        var attemptId = Guid.NewGuid().ToString();

        // Needs the ranked list, since its first element is the default winner.
        var plan = DetermineResolution(rankedCandidates, input.IncomingRecords, input.UserId);

        var attemptItems = AssignDecisions(rankedCandidates, plan);

        var decisionDetails = new ResolutionDetails(
            plan.DecisionType,
            plan.DecisionSource,
            plan.DecidedBy,
            DateTime.UtcNow,
            plan.Winner.Record.ActivationId);

        // Computed from the finished items, so decisions must be assigned first.
        var outcome = GetAggregatedOutcome(attemptItems);

        // The completion time is left null while the outcome is InProgress; each UtcNow call is
        // read separately, so the timestamps in one attempt can differ slightly.
        return new FontConflictResolutionAttempt(
            attemptId,
            input.UserId,
            input.PsName,
            input.DetectedBy,
            DateTime.UtcNow,
            conflictType,
            outcome,
            outcome == ConflictResolutionAttemptAggregateOutcome.InProgress ? null : DateTime.UtcNow,
            attemptItems,
            decisionDetails);
    }

    /// <summary>
    /// Determines if an incoming processing record originates from an explicit admin request that
    /// should force or override existing activation states within the conflict group.
    /// </summary>
    private static bool IsOverrideIncomingRequest(ProcessingFontRecord incoming)
    {
        // Only these request sources can override the ranked winner (ConflictOverride: the user's
        // choice in a conflict).
        return incoming.RawSource.RequestSource is RequestSource.AdminRequest or RequestSource.AdminForceRequest or RequestSource.ConflictOverride;
    }

    /// <summary>
    /// Winner and target state drive AssignDecisions; the three decision fields go into
    /// ResolutionDetails.
    /// </summary>
    private sealed record ResolutionPlanResult(
        CandidateFont Winner,
        FontActivationState WinnerTargetState,
        ResolutionDecisionType DecisionType,
        ResolutionDecisionSource DecisionSource,
        string DecidedBy);

    /// <summary>
    /// Aggregates individual item-level outcomes into a single overall conflict resolution status.
    /// </summary>
    /// <remarks>
    /// Rules:
    /// - If there are no items, the attempt is Unknown.
    /// - If any item is NotTriggered or MarkedUnknown, the attempt is InProgress.
    /// - If at most one item is Unlocked, the attempt is LockedDown.
    /// - If any item Lost, the attempt is RequestApplied.
    /// - If any item was KeptActive, the attempt is RetainedStaleConflict.
    /// - Otherwise, the attempt is Unknown.
    /// </remarks>
    public ConflictResolutionAttemptAggregateOutcome GetAggregatedOutcome(
        IReadOnlyList<FontConflictResolutionAttemptItem> items)
    {
        if (items == null || items.Count == 0)
        {
            return ConflictResolutionAttemptAggregateOutcome.Unknown;
        }

        // Checked before any state counting, so a pending request keeps the attempt open; e.g. any
        // unlocked activated loser gets Lost with NotTriggered and makes the whole attempt
        // InProgress.
        if (items.Any(item => item.RequestStatus is
            ConflictResolutionItemRequestStatus.NotTriggered or
            ConflictResolutionItemRequestStatus.MarkedUnknown))
        {
            return ConflictResolutionAttemptAggregateOutcome.InProgress;
        }

        // Trace: an incoming winner auto-locked over one locked activated record, with the
        // winner's initial state Locked, gives KeepActive/RequestFinished and
        // KeepLocked/RequestFinished; the activated record's current state is Unlocked, so the
        // count is 1 and the result is LockedDown.
        var unlockedItems = items.Where(item => item.ActivationState == FontActivationState.Unlocked).ToList();
        if (unlockedItems.Count <= 1)
        {
            return ConflictResolutionAttemptAggregateOutcome.LockedDown;
        }

        if (items.Any(item => item.Decision == ConflictResolutionItemDecision.Lost))
        {
            return ConflictResolutionAttemptAggregateOutcome.RequestApplied;
        }

        if (items.Any(item => item.Decision == ConflictResolutionItemDecision.KeepActive))
        {
            return ConflictResolutionAttemptAggregateOutcome.RetainedStaleConflict;
        }

        return ConflictResolutionAttemptAggregateOutcome.Unknown;
    }

    /// <summary>
    /// Generates attempt items from candidates based on the winner and resolution plan.
    /// </summary>
    /// <remarks>
    /// - Winner: gets ConflictResolutionItemDecision.KeepActive when the plan locks it, otherwise
    ///   ConflictResolutionItemDecision.Won; its request status is RequestFinished when it already
    ///   has the target state, otherwise NotTriggered.
    /// - Incoming loser: gets ConflictResolutionItemDecision.KeepActive and
    ///   ConflictResolutionItemRequestStatus.RequestFinished.
    /// - Locked loser: gets ConflictResolutionItemDecision.KeepLocked and
    ///   ConflictResolutionItemRequestStatus.RequestFinished.
    /// - Any other loser: gets ConflictResolutionItemDecision.Lost and
    ///   ConflictResolutionItemRequestStatus.NotTriggered.
    /// </remarks>
    private static List<FontConflictResolutionAttemptItem> AssignDecisions(
        List<CandidateFont> rankedCandidates,
        ResolutionPlanResult resolutionPlan)
    {
        var attemptItems = new List<FontConflictResolutionAttemptItem>();

        if (rankedCandidates.Count == 0)
        {
            return attemptItems;
        }

        var winner = resolutionPlan.Winner;
        // A Locked target arises only from auto-lock, where the winner stays active and is locked,
        // so it is marked KeepActive rather than Won.
        var winnerDecision = resolutionPlan.WinnerTargetState == FontActivationState.Locked
            ? ConflictResolutionItemDecision.KeepActive
            : ConflictResolutionItemDecision.Won;

        // Losers are matched by ActivationId ignoring case, so any other candidate sharing the
        // winner's id gets no item at all.
        var losers = rankedCandidates.Where(c => !string.Equals(c.Record.ActivationId, winner.Record.ActivationId, StringComparison.OrdinalIgnoreCase));

        // E.g. an activated winner, always Unlocked, under an Unlocked target needs no action and
        // is RequestFinished; the same winner under a Locked target would be NotTriggered.
        var winnerRequestStatus = winner.CurrentActivationState == resolutionPlan.WinnerTargetState
            ? ConflictResolutionItemRequestStatus.RequestFinished
            : ConflictResolutionItemRequestStatus.NotTriggered;

        // The winner is always the first item, followed by losers in ranked order.
        attemptItems.Add(CreateAttemptItem(winner, winnerDecision, winnerRequestStatus));

        foreach (var loser in losers)
        {
            ConflictResolutionItemDecision loserDecision;
            ConflictResolutionItemRequestStatus loserRequestStatus;

            // Incoming losers are checked first; they are never locked anyway, since conversion
            // gives them NotApplicable.
            if (loser.IsIncoming)
            {
                loserDecision = ConflictResolutionItemDecision.KeepActive;
                loserRequestStatus = ConflictResolutionItemRequestStatus.RequestFinished;
            }
            else if (loser.Record.LockReason is not (FontActivationLockReason.NotApplicable or FontActivationLockReason.None))
            {
                loserDecision = ConflictResolutionItemDecision.KeepLocked;
                loserRequestStatus = ConflictResolutionItemRequestStatus.RequestFinished;
            }
            else
            {
                loserDecision = ConflictResolutionItemDecision.Lost;
                loserRequestStatus = ConflictResolutionItemRequestStatus.NotTriggered;
            }

            attemptItems.Add(CreateAttemptItem(loser, loserDecision, loserRequestStatus));
        }

        return attemptItems;
    }

    /// <summary>
    /// Creates a single FontConflictResolutionAttemptItem from a candidate with the specified decision.
    /// </summary>
    private static FontConflictResolutionAttemptItem CreateAttemptItem(
        CandidateFont candidate,
        ConflictResolutionItemDecision decision,
        ConflictResolutionItemRequestStatus requestStatus)
    {
        // Every item gets a fresh GUID as its own id, and the state recorded is the candidate's
        // current state, not the plan's target state.
        return new FontConflictResolutionAttemptItem(
            candidate.Record.ActivationId,
            candidate.Record.FontName,
            candidate.Record.StyleId,
            candidate.Record.FontMd5,
            candidate.Record.FontPath,
            candidate.Record.Format,
            candidate.Record.Version,
            candidate.Record.Source,
            candidate.Record.Provider,
            candidate.Record.LockReason,
            candidate.Record.LastActivityTime,
            Guid.NewGuid().ToString(),
            decision,
            requestStatus,
            candidate.CurrentActivationState);
    }

    private sealed record CandidateFont(
        ActiveFontConflictRecord Record,
        bool IsIncoming,
        FontActivationState CurrentActivationState,
        DateTime LastUserActionTime)
    {
        /// <summary>
        /// Tie-break key for ranking, built from FontName and, through CoalesceWith, the file name
        /// without extension; a null path contributes an empty string.
        /// </summary>
        public string SortName => Record.FontName.CoalesceWith(Path.GetFileNameWithoutExtension(Record.FontPath) ?? string.Empty);
    }
}
