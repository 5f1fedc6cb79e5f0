/*
 * Keeps the local database's installed-font records in step with the fonts the installed-fonts
 * service reports, running at most one sync pipeline at a time. Refresh requests that arrive while
 * a sync runs or while syncing is halted are collapsed into a single queued flag. The flag is
 * drained right after a sync finishes, or after a debounce delay once syncing resumes. Each sync
 * runs as an async pipeline whose outcome comes back to this actor as a private SyncCompleted or
 * SyncFailed message, so the sync state fields are only changed inside message handlers. Started,
 * Completed and Failed scan statuses are reported to the parent.
 */
using System.Diagnostics;
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.InstalledFonts.Contracts;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.InstalledFonts.Contracts.Configuration;
using Quanero.InstalledFonts.Contracts.Enums;
using Quanero.InstalledFonts.Contracts.Interfaces;
using Quanero.InstalledFonts.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using System.IO.Abstractions;
using Microsoft.Extensions.Options;

namespace Quanero.InstalledFonts.Actors;

/// <summary>
/// Only the parent receives scan status changes, and font-change trackers send refresh requests
/// here.
/// </summary>
public class InstalledFontsSyncActor : ReceiveActor
{
    private readonly IInstalledFontsService _service;
    private readonly IActorRef _crudDbActor;
    private readonly IActorRef _installedFontsAnalyticsActor;
    private readonly IActorRef _fontVaultActor;
    private readonly ISystemInfo _systemInfo;
    private readonly IFileSystem _fileSystem;
    private readonly TimeSpan _debouncePeriod;
    private readonly ILoggingAdapter _logger;
    /// <summary>
    /// Token source of the running pipeline; null when no sync has been started or after
    /// cancellation.
    /// </summary>
    private CancellationTokenSource? _cts;
    /// <summary>
    /// Pending timer for the delayed start after a resume; null when nothing is scheduled.
    /// </summary>
    private ICancelable? _resumeDebounce;
    private DateTime _syncStartTime;
    private bool _isSyncing;
    /// <summary>
    /// A single flag rather than a counter, so any number of refreshes during a sync or halt
    /// produce one follow-up sync.
    /// </summary>
    private bool _hasQueuedRequest;
    private bool _isHalted;

    public InstalledFontsSyncActor(
        IInstalledFontsService service,
        IActorDependencyResolver actorDependencyResolver,
        ISystemInfo systemInfo,
        IFileSystem fileSystem,
        IOptions<InstalledFontsConfig> options,
        IActorRef installedFontsAnalyticsActor)
    {
        _service = service;
        _crudDbActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDbActor);
        _fontVaultActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontVaultActor);
        _installedFontsAnalyticsActor = installedFontsAnalyticsActor;
        _systemInfo = systemInfo;
        _fileSystem = fileSystem;
        // The config value is in seconds, so a value of 5 gives a five-second delay between a
        // resume and the queued sync starting.
        _debouncePeriod = TimeSpan.FromSeconds(options.Value.RefreshDebouncePeriodInSeconds);
        _logger = Context.GetLogger();

        Receive<RefreshLocalFonts>(HandleRefreshLocalFonts);
        Receive<HaltLocalFontsSync>(HandleHaltLocalFontsSync);
        Receive<ResumeLocalFontsSync>(HandleResumeLocalFontsSync);
        Receive<DebouncedStartSync>(HandleDebouncedStartSync);
        Receive<StopLocalFontsSync>(HandleStopLocalFontsSync);
        Receive<SyncCompleted>(HandleSyncCompleted);
        Receive<SyncFailed>(HandleSyncFailed);
        // Paginated metadata queries are answered by the database actor straight to the asker.
        Receive<GetPaginatedInstalledFontsMetaDataMessage>(message => _crudDbActor.Forward(message));
    }

    private void HandleRefreshLocalFonts(RefreshLocalFonts e)
    {
        // A halt only blocks new starts; a sync already running keeps going.
        if (_isHalted)
        {
            _hasQueuedRequest = true;
            _logger.Debug("Local fonts sync halted, request queued");
            return;
        }

        if (_isSyncing)
        {
            _hasQueuedRequest = true;
            _logger.Debug("Sync already in progress, request queued");
            return;
        }

        StartSync();
    }

    private void HandleHaltLocalFontsSync(HaltLocalFontsSync e)
    {
        _isHalted = true;
        // A halt does not cancel the running sync; it only drops a pending delayed start, so a
        // halt-resume-halt sequence never starts a sync while halted.
        CancelResumeDebounce();
    }

    private void HandleResumeLocalFontsSync(ResumeLocalFontsSync e)
    {
        _isHalted = false;
        if (_hasQueuedRequest && !_isSyncing)
        {
            // Uses the debounce instead of starting at once, so a quick series of resumes starts
            // only one sync.
            ScheduleDebouncedStartSync();
        }
    }

    private void HandleDebouncedStartSync(DebouncedStartSync e)
    {
        // The timer has fired, so clear the handle before the checks to keep CancelResumeDebounce
        // from cancelling a spent timer.
        _resumeDebounce = null;

        // State may have changed during the delay, so every condition is checked again here.
        if (_isHalted || _isSyncing || !_hasQueuedRequest)
        {
            return;
        }

        _hasQueuedRequest = false;
        StartSync();
    }

    private void HandleStopLocalFontsSync(StopLocalFontsSync e)
    {
        _hasQueuedRequest = false;
        // This also clears _isSyncing, so a refresh arriving right after a stop can start a new
        // sync at once.
        CancelCurrentSync();
        _logger.Info("Local fonts sync stopped");
    }

    private void HandleSyncCompleted(SyncCompleted result)
    {
        _isSyncing = false;
        // Measured from the moment StartSync ran, so the reported duration includes the database
        // and file checks as well as the scan.
        var duration = DateTime.UtcNow - _syncStartTime;

        _logger.Info("Local fonts sync completed: {Inserted} inserted, {Updated} updated, {Deleted} deleted",
            result.Inserted, result.Updated, result.Deleted);

        Context.Parent.Tell(new LocalFontsScanStatusChanged(new LocalFontsScanResult(
            LocalFontsScanStatus.Completed,
            duration)));

        // Starts a queued sync straight away, without a debounce, because the refreshes already
        // waited for the sync that just ended.
        DrainQueue();
    }

    private void HandleSyncFailed(SyncFailed result)
    {
        _isSyncing = false;
        var duration = DateTime.UtcNow - _syncStartTime;

        _logger.Error(result.Exception, "Local fonts sync failed");

        Context.Parent.Tell(new LocalFontsScanStatusChanged(new LocalFontsScanResult(
            LocalFontsScanStatus.Failed,
            duration,
            result.Exception)));

        DrainQueue();
    }

    /// <summary>
    /// Cancels any earlier pipeline first, so only the newest token source is live and tracked.
    /// </summary>
    private void StartSync()
    {
        CancelCurrentSync();

        _cts = new CancellationTokenSource();
        _isSyncing = true;
        _syncStartTime = DateTime.UtcNow;

        Context.Parent.Tell(new LocalFontsScanStatusChanged(new LocalFontsScanResult(
            LocalFontsScanStatus.Started,
            TimeSpan.Zero)));

        // PipeTo turns the task result into a message to Self: a finished task arrives as
        // SyncCompleted and a thrown exception, including one raised by cancellation, arrives
        // wrapped in SyncFailed.
        RunSyncPipeline(_cts.Token).PipeTo(
            Self,
            success: result => (object)result,
            failure: ex => new SyncFailed(ex));
    }

    /// <summary>
    /// Reads the installed fonts, upserts and reconciles them in the database, removes stale local
    /// records whose files are gone, removes their metadata, and releases usage of remote fonts
    /// that are no longer active. Any exception thrown here ends the sync as SyncFailed.
    /// </summary>
    private async Task<SyncCompleted> RunSyncPipeline(CancellationToken ct)
    {
        // Step 1: Get installed fonts from service
        var fonts = await _service.GetInstalledFontsAsync(ct);

        // Step 2: Prepare for Database operation
        var verifiedAt = DateTime.UtcNow;
        // Both lists are sized to the font count and filled in the same loop, so entry i of each
        // describes the same font.
        var activationRecords = new List<FontActivationRecord>(fonts.Count);
        var metaDataRecords = new List<InstalledFontsMetaData>(fonts.Count);

        foreach (var font in fonts)
        {
            // Checked on every font, so a cancelled sync stops building records without waiting
            // for the loop to finish.
            ct.ThrowIfCancellationRequested();
            var activationId = GetActivationId(font);

            activationRecords.Add(BuildActivationRecord(font, activationId, verifiedAt));
            metaDataRecords.Add(BuildInstalledFontsMetaData(font, activationId));
        }

        // Step 3: Delegate Upsert + Reconcile to the database actor
        var isMac = _systemInfo.Platform == Platform.Mac;
        // Every record gets the same verifiedAt timestamp, so records are stamped with the time of
        // this sync and not of each font.
        var upsertMsg = new UpsertInstalledFontsMessage(activationRecords, verifiedAt, null, isMac, metaDataRecords);
        var upsertResponse = await _crudDbActor.Ask<UpsertInstalledFontsResponse>(upsertMsg, ct);

        if (upsertResponse.Exception != null)
        {
            // A database failure reported inside the response is rethrown, so it reaches the
            // parent through the SyncFailed path.
            throw upsertResponse.Exception;
        }

        var deletedActivationIds = upsertResponse.Result.DeletedActivationIds;

        // Step 4: Clean up stale Local records whose files no longer exist
        var staleIdsWithMissingFiles = upsertResponse.Result.StaleLocalRecordsNotDeleted
            .Where(r => !_fileSystem.File.Exists(r.FontPath))
            .Select(r => r.ActivationId)
            .ToList();

        if (staleIdsWithMissingFiles.Count > 0)
        {
            _logger.Info("Deleting {Count} stale local font records with missing files",
                staleIdsWithMissingFiles.Count);
            await _crudDbActor.Ask<DeleteActivationRecordsByActivationIdsResponse>(
                new DeleteActivationRecordsByActivationIdsMessage(staleIdsWithMissingFiles), ct);

            // Adds the deletions made here to the database's own list, for example 3 reconciled
            // deletions plus 2 missing files gives 5, which is the Deleted count reported.
            deletedActivationIds = [
                ..deletedActivationIds,
                ..staleIdsWithMissingFiles
            ];
        }

        // Step 5: Clean metadata records
        if (deletedActivationIds.Count > 0)
        {
            // An empty upsert list with a list of IDs asks the database actor only to remove the
            // metadata rows for those activation IDs.
            await _crudDbActor.Ask<UpsertInstalledFontsMetaDataResponse>(
                new UpsertInstalledFontsMetaDataMessage([], deletedActivationIds), ct);
        }

        // Step 6: Update usage count for deactivated/deleted remote fonts
        var modifiedFonts = upsertResponse.Result.ModifiedRecords;
        var deletedFonts = upsertResponse.Result.DeletedRecords;
        // Run after the database steps, so usage is released only for records the database reports
        // as changed or deleted.
        await UpdateUsageCountForDeactivatedRemoteFonts(modifiedFonts, deletedFonts, ct);

        // Fire-and-forget: send installed fonts analytics
        _installedFontsAnalyticsActor.Tell(BuildInstalledAssetScanAnalytics(fonts));

        // Inserted and Updated come from the database upsert, while Deleted also counts the stale
        // records removed for missing files.
        return new SyncCompleted(
            upsertResponse.Result.Inserted,
            upsertResponse.Result.Updated,
            deletedActivationIds.Count);
    }

    private static TrackInstalledAssetScanAnalytics BuildInstalledAssetScanAnalytics(
        IList<InstalledFontInfo> fonts)
    {
        // Counts fonts per provider, for example providers A, A, B give {A: 2, B: 1} with a total
        // of 3.
        var breakdown = fonts
            .GroupBy(font => font.Provider)
            .ToDictionary(group => group.Key, group => group.Count());

        return new TrackInstalledAssetScanAnalytics(fonts.Count, breakdown);
    }

    private async Task UpdateUsageCountForDeactivatedRemoteFonts(
        IList<FontActivationRecord> modifiedRecords,
        IList<FontActivationRecord> deletedRecords,
        CancellationToken ct)
    {
        // Only remote fonts hold usage in the font vault, so local records are filtered out of
        // both lists.
        var deactivatedMd5s = modifiedRecords
            .Where(r => r.Source == FontSource.Remote && r.State == FontActivationState.Deactivated)
            .Select(r => r.FontMd5)
            .ToList();

        var deletedMd5s = deletedRecords
            .Where(r => r.Source == FontSource.Remote)
            .Select(r => r.FontMd5)
            .ToList();

        // Distinct keeps a font that shows up both deactivated and deleted from being released
        // twice: X deactivated plus X and Y deleted releases X and Y once each.
        var md5sToRelease = deactivatedMd5s
            .Concat(deletedMd5s)
            .Distinct()
            .ToList();

        if (md5sToRelease.Count > 0)
        {
            _logger.Info("Reducing usage count for {Count} Remote fonts (deactivated/deleted)", md5sToRelease.Count);
            await _fontVaultActor.Ask<RemoveFontUsageResponse>(
                new RemoveFontUsage(md5sToRelease), ct);
        }
    }

    private static string GetActivationId(InstalledFontInfo font)
    {
        // Remote fonts are keyed by their MD5, and all other fonts by their font ID.
        return font.IsRemote ? font.FontMd5 : font.FontId;
    }

    private static FontActivationRecord BuildActivationRecord(
        InstalledFontInfo font, string activationId, DateTime verifiedAt)
    {
        // The target state is set to the observed state, so a scan never asks for the activation
        // state to change.
        return new FontActivationRecord(
            activationId: activationId,
            fontMd5: font.FontMd5,
            fontPath: font.FontPath,
            fontPsName: font.PsName,
            source: font.Source,
            provider: font.Provider,
            scope: font.Scope,
            method: font.RegistrationMethod,
            state: font.State,
            targetActivationState: font.State,
            activationType: ActivationType.System,
            verifiedStateTime: verifiedAt,
            registrationHandle: font.RegistrationHandle,
            operationStatus: FontOperationStatus.Planned,
            lockReason: font.LockReason,
            lastUserActionTime: font.LastUserActionTime);
    }

    private static InstalledFontsMetaData BuildInstalledFontsMetaData(
        InstalledFontInfo font, string activationId)
    {
        return new InstalledFontsMetaData(
            fontId: font.FontId,
            fontMd5: font.FontMd5,
            activationId: activationId,
            fontPath: font.FontPath,
            psName: font.PsName,
            fontName: font.FontName,
            familyName: font.FamilyName,
            familyId: font.FamilyId,
            fontStyle: font.FontStyle,
            width: font.Width,
            weight: font.Weight,
            format: font.Format,
            styleIndex: font.StyleIndex,
            source: font.Source,
            provider: font.Provider,
            languages: font.Languages,
            isCollectionFont: font.IsCollectionFont,
            lastUpdated: DateTime.UtcNow,
            copyright: font.Copyright,
            manufacturer: font.Manufacturer,
            designer: font.Designer,
            version: font.Version,
            glyphCount: font.GlyphCount,
            isVariable: font.IsVariable);
    }

    /// <summary>
    /// Called after every completion or failure; a halt keeps the queued flag set so that a later
    /// resume can schedule the sync.
    /// </summary>
    private void DrainQueue()
    {
        if (_hasQueuedRequest && !_isHalted)
        {
            _hasQueuedRequest = false;
            StartSync();
        }
    }

    private void ScheduleDebouncedStartSync()
    {
        // Cancelling the old timer first means each call restarts the full debounce period.
        CancelResumeDebounce();
        _resumeDebounce = Context.System.Scheduler.ScheduleTellOnceCancelable(
            _debouncePeriod,
            Self,
            new DebouncedStartSync(),
            Self);
    }

    private void CancelResumeDebounce()
    {
        _resumeDebounce?.Cancel();
        _resumeDebounce = null;
    }

    private void CancelCurrentSync()
    {
        if (_cts != null && !_cts.IsCancellationRequested)
        {
            _cts.Cancel();
        }

        // The source is disposed and cleared even when it was already cancelled, so the next
        // StartSync always creates a fresh one.
        _cts?.Dispose();
        _cts = null;
        _isSyncing = false;
    }

    protected override void PostStop()
    {
        CancelResumeDebounce();
        CancelCurrentSync();
        base.PostStop();
    }

    /// <summary>
    /// Private messages that only this actor sends to itself, through PipeTo and the scheduler.
    /// </summary>
    private sealed record SyncCompleted(int Inserted, int Updated, int Deleted);
    private sealed record SyncFailed(Exception Exception);
    private sealed record DebouncedStartSync;
}
