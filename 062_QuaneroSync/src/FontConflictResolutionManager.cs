/*
 * Runs as an Akka.NET actor that periodically looks for font conflicts, deactivates the extra
 * copies through a helper, and records the result through the database actor. Each check asks the
 * database actor for activated fonts grouped by shared PostScript name and for active local fonts.
 * It then pages through the user's assets to match those names, merges everything to one entry per
 * font id, resolves file paths and hands the ids to the deactivation step. Checks are driven by a
 * repeating scheduled StartConflictCheck plus one sent right after initialisation. HoldProcessing
 * and ResumeProcessing pause and resume the actor, keeping one pending check and waiting for a
 * quiet period before resuming.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.AnalyticsActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.InstalledFont;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.InstalledFonts;
using Quanero.Sharable.Common.DataModal.Analytics;
using Quanero.Sharable.Common.DataModal.Configurations.ConsistencyWatcher;
using Quanero.Sharable.Common.Interface;
using Quanero.Sync.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Quanero.Sync.Model;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Database.Contracts.Models.Hls;
using Quanero.Sharable.Common.Enums.Database;
using Akka.Routing;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.InstalledFontsInfo;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo;

namespace Quanero.Sync
{
    /// <summary>
    /// Finds duplicate Vallania activations and Vallania fonts that share a PostScript name with
    /// local fonts, then deactivates the extra copies. Behaviours are NotInitialised, then Idle and
    /// Checking, with Hold entered from either while connectivity is paused.
    /// </summary>
    public class FontConflictResolutionManager : ReceiveActor, IWithUnboundedStash
    {
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
        /// <summary>
        /// Used both to scope the paged asset query to one user and as the user id on every
        /// analytics event.
        /// </summary>
        private readonly string globalUserId;

        private readonly IActorRef dbActorRef;
        private readonly IActorRef analyticsSupervisorActorRef;
        private readonly IActorRef activationDeactivationActorRef;
        private readonly IActorRef fontIoIpcClientActorRef;
        /// <summary>
        /// Created once from the factory in the constructor and reused for every check; its
        /// DeactivateFonts call does the OS-side work before the database update.
        /// </summary>
        private readonly IOsToDbConsistencyHelper osToDbConsistencyHelper;
        /// <summary>
        /// Read once at construction; its delay and interval, in seconds, set the repeating check
        /// timer.
        /// </summary>
        private readonly ConsistencyWatcherConfigOptions conflictResolutionConfig;

        /// <summary>
        /// Handle of the repeating check timer, kept so PostStop can cancel it.
        /// </summary>
        private ICancelable cancelableConflictWatcher;
        /// <summary>
        /// Pending debounce timer for leaving Hold; null when no resume is waiting, and replaced by
        /// each ResumeProcessing.
        /// </summary>
        private ICancelable cancelableResumeProcessing;

        /// <summary>
        /// Page size for the paged asset query; for example 2,500 assets would be read as pages 1,
        /// 2 and 3, with the loop ending when a response reports no next page.
        /// </summary>
        private const int RecordPageSize = 1000;
        /// <summary>
        /// Quiet period after the latest ResumeProcessing before held work is released; another
        /// ResumeProcessing inside it restarts the wait.
        /// </summary>
        private const int ResumeProcessingDebounceTimeInSec = 30;

        /// <summary>
        /// Assigned by Akka.NET because the actor implements IWithUnboundedStash; AddToQueue and
        /// HandleQueue use it to keep a check while paused.
        /// </summary>
        public IStash Stash { get; set; }

        /// <summary>
        /// Kinds of message seen during Hold, keyed by a fixed string, so that each kind is stashed
        /// at most once; emptied when held work is released.
        /// </summary>
        private readonly ISet<string> messageQueue = new HashSet<string>();

        /// <summary>
        /// Set true whenever Checking becomes the behaviour and false whenever Idle does; Hold
        /// leaves it unchanged, and HandleQueue reads it.
        /// </summary>
        private bool isProcessing = false;

        /// <summary>
        /// Built through GetProps, which passes the actor refs and user id; the helper factory and
        /// config manager come from dependency injection.
        /// </summary>
        public FontConflictResolutionManager(
            IOsToDbConsistencyHelperFactory osToDbConsistencyHelperFactory,
            IAppConfigManager appConfigManager,
            IActorRef dbActorRef,
            IActorRef analyticsSupervisorActorRef,
            IActorRef activationDeactivationActorRef,
            IActorRef fontIoIpcClientActorRef,
            string globalUserId)
        {
            this.globalUserId = globalUserId;

            this.dbActorRef = dbActorRef;
            this.analyticsSupervisorActorRef = analyticsSupervisorActorRef;
            this.activationDeactivationActorRef = activationDeactivationActorRef;
            this.fontIoIpcClientActorRef = fontIoIpcClientActorRef;
            this.osToDbConsistencyHelper = osToDbConsistencyHelperFactory.Create();

            this.conflictResolutionConfig = appConfigManager.GetConsistencyWatcherConfigOptions();

            // Starting in NotInitialised means any message that arrives before
            // InitConflictResolutionManager is dropped.
            Become(NotInitialised);
        }

        private void NotInitialised()
        {
            // Initialisation is accepted only here; the later behaviours never return to this one,
            // so a second init falls to their ReceiveAny and is dropped.
            Receive<InitConflictResolutionManager>(HandleInitConflictResolutionManager);
            ReceiveAny(Ignore);
        }

        private void Idle()
        {
            isProcessing = false;
            // ReceiveAsync makes the actor finish the whole awaited check before it takes its next
            // message.
            ReceiveAsync<StartConflictCheck>(HandleStartConflictCheck);

            // A hold while idle is entered directly; ResumeProcessing and its delayed follow-up
            // are not handled here and are dropped.
            Receive<HoldProcessing>(_msg =>
            {
                Become(Hold);
            });

            ReceiveAny(Ignore);
        }

        private void Checking()
        {
            // Marks a check as running; only HoldProcessing is acted on in this behaviour, and
            // every other message is dropped.
            isProcessing = true;
            Receive<HoldProcessing>(_msg => {
                Become(Hold);
            });
            ReceiveAny(Ignore);
        }

        // When the actor is hold, it accepts the messages however not processing them directly, added to the queue for later processing
        private void Hold()
        {
            // Each check that arrives during a hold goes through AddToQueue, so however many
            // arrive, only one is kept for later.
            Receive<StartConflictCheck>(msg => AddToQueue("StartConflictCheck"));

            // Each ResumeProcessing restarts the debounce timer instead of resuming at once; for
            // example, resumes at 0 s and 20 s release the held work at 50 s.
            Receive<ResumeProcessing>(msg =>
            {
                HandleResumeProcessing();
            });

            // Sent by the debounce timer; the handle is cleared because the timer has already
            // fired, then held work is released and the actor returns to Idle.
            Receive<ResumeProcessingAfterDelay>(msg =>
            {
                cancelableResumeProcessing = null;
                HandleQueue();
            });

            // A repeated hold cancels any resume still waiting out its delay, so the actor stays
            // held until a fresh ResumeProcessing arrives.
            Receive<HoldProcessing>(_msg => {
                cancelableResumeProcessing?.Cancel();
                cancelableResumeProcessing = null;
            });

            // Other messages are dropped during a hold rather than stashed, so only
            // StartConflictCheck survives a pause.
            ReceiveAny(Ignore);
        }

        /// <summary>
        /// Shared ReceiveAny handler for every behaviour; because the message counts as handled,
        /// nothing is logged or sent to dead letters.
        /// </summary>
        private void Ignore(object msg)
        {
            // Ignore unexpected messages
        }

        // Only reschedule a delay for resume processing messages to debounce the messages which will
        // make that come now depends on the network status messages OR Any connection resume messages (which is fine)
        private void HandleResumeProcessing()
        {
            // cancel above scheduler to make message (subsequnet ResumeProcessing messages) to debounce based on time
            cancelableResumeProcessing?.Cancel();

            // schedule to resume the processing after time is elapsed since the latest network 
            // resume message received (there is no delay for network hold message accordinly)
            cancelableResumeProcessing = Context.System.Scheduler.ScheduleTellOnceCancelable(
                TimeSpan.FromSeconds(ResumeProcessingDebounceTimeInSec), Self, new ResumeProcessingAfterDelay(), ActorRefs.NoSender);
        }

        private void HandleInitConflictResolutionManager(InitConflictResolutionManager msg)
        {
            // Starts the periodic timer; its first tick comes after the configured initial delay.
            this.cancelableConflictWatcher = StartSchedulerForConflictResolution();

            Become(Idle);
            // Handled under Idle because Become ran first, giving a check at start-up instead of
            // waiting for the timer's initial delay.
            Self.Tell(new StartConflictCheck(CancellationToken.None));
        }

        /// <summary>
        /// Runs one full check between two analytics events and reports to the parent; the finish
        /// event always follows the start event because CheckAndHandleConflicts catches its own
        /// exceptions and returns 0 on failure.
        /// </summary>
        private async Task HandleStartConflictCheck(StartConflictCheck msg)
        {
            SendAnalyticsEvent(AnalyticsEventName.FontConflictResolution, new AnalyticsProperties
            {
                Trigger = "ConflictResolutionStart"
            });

            // Switching here sets isProcessing to true for the length of the check.
            Become(Checking);

            int conflictsResolved = await CheckAndHandleConflicts(msg.Token);

            // InstalledCount carries the number of fonts chosen for deactivation, not a count of
            // installs.
            SendAnalyticsEvent(AnalyticsEventName.FontConflictResolution, new AnalyticsProperties
            {
                Trigger = "ConflictResolutionFinish",
                InstalledCount = conflictsResolved
            });

            // The success flag is always true here; failures show only as a count of 0 and in the
            // error log.
            Context.Parent.Tell(new ConflictResolutionFinished(true, conflictsResolved));
            // Returning to Idle clears isProcessing and lets the next StartConflictCheck run.
            Become(Idle);
        }

        /// <summary>
        /// Stashes the current message only on the first occurrence of an id; later ones with the
        /// same id are neither stashed nor handled, so three StartConflictCheck messages during one
        /// hold leave one stashed message.
        /// </summary>
        private void AddToQueue(string id)
        {
            if (!messageQueue.Contains(id))
            {
                // Stash the message while holding
                Stash.Stash();
            }
            // Adding an id already in the set leaves it unchanged.
            messageQueue.Add(id);
        }

        private void HandleQueue()
        {
            // if true, need to process these messages with priority
            bool _forceProcessing = messageQueue.Contains("StartConflictCheck");
            // UnstashAll puts the stashed messages at the front of the mailbox; they are handled
            // under whatever behaviour is current when they are dequeued, which is Idle after the
            // Become below.
            Stash.UnstashAll(); // release all the stashed
            // Cleared after unstashing so the next hold starts empty and can stash a check again.
            messageQueue.Clear();

            Become(Idle);

            // The flag was read before the set was cleared; the Tell below lands behind the
            // unstashed messages in the mailbox.
            if (_forceProcessing || isProcessing)
            {
                Self.Tell(new StartConflictCheck(CancellationToken.None));
            }
        }

        /// <summary>
        /// Runs detection, then selection, then deactivation. The returned count is the number of
        /// chosen ids, even if deactivation later skips some of them or fails, because
        /// DeactivateConflictingFonts logs errors instead of throwing.
        /// </summary>
        private async Task<int> CheckAndHandleConflicts(CancellationToken cancellationToken)
        {
            try
            {
                var allConflicts = await DetectAllConflicts(cancellationToken);

                if (!allConflicts.Any())
                {
                    // With no conflicts, none of the deactivation queries are made.
                    return 0;
                }

                // Returns the number of distinct ids. For example, two Vallania duplicates plus
                // one local clash on a different font gives 3.
                var fontsToDeactivate = DecideWhichFontsToDeactivate(allConflicts);
                if (!fontsToDeactivate.Any())
                {
                    return 0;
                }

                await DeactivateConflictingFonts(fontsToDeactivate, allConflicts);
                return fontsToDeactivate.Count;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CheckAndHandleConflicts] Error during conflict checking and handling");
                // Any exception here reports 0 to the caller.
                return 0;
            }
        }

        /// <summary>
        /// Merges both detectors. Each one catches its own errors and returns what it has, so a
        /// failure in one still lets the other's conflicts through.
        /// </summary>
        private async Task<List<ConflictInfo>> DetectAllConflicts(CancellationToken cancellationToken)
        {
            var allConflicts = new List<ConflictInfo>();

            try
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return allConflicts;
                }

                // 1. Check Vallania-to-Vallania conflicts
                var vallaniaConflicts = await DetectVallaniaToVallaniaConflicts(cancellationToken);
                // Added first, which decides which entry survives the per-id merge below.
                allConflicts.AddRange(vallaniaConflicts);

                // 2. Check Vallania-to-Local conflicts
                var localConflicts = await DetectVallaniaToLocalConflicts(cancellationToken);
                // Because GroupBy keeps each group's first entry, a font flagged by both detectors
                // keeps its VallaniaToVallania entry; for example, font X flagged as duplicate and
                // as local clash yields one VallaniaToVallania entry for X.
                allConflicts.AddRange(localConflicts);

                // Remove duplicates by FontId if a font has multiple conflict types
                var uniqueConflicts = allConflicts
                    .GroupBy(c => c.FontId)
                    .Select(g => g.First())
                    .ToList();

                return uniqueConflicts;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[DetectAllConflicts] Error during unified conflict detection");
                // On an exception the list is returned as far as it got, without the per-id merge.
                return allConflicts;
            }
        }

        /// <summary>
        /// The database returns the groups already keyed by PostScript name; within each group
        /// every font but the most recently modified is flagged.
        /// </summary>
        private async Task<List<ConflictInfo>> DetectVallaniaToVallaniaConflicts(CancellationToken cancellationToken)
        {
            var conflicts = new List<ConflictInfo>();

            try
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return conflicts;
                }

                // Query database for already-activated Vallania fonts with duplicate PostScript names
                ResponseActivatedFontsWithDuplicatePsNames response = await dbActorRef.Ask<ResponseActivatedFontsWithDuplicatePsNames>(
                    new FindActivatedFontsWithDuplicatePsNames());

                // A database error yields no conflicts of this kind; the check still goes on to
                // local detection.
                if (response.Error != null)
                {
                    logger.Error(response.Error, "[DetectVallaniaToVallaniaConflicts] Database error");
                    return conflicts;
                }

                if (!response.FontsByPsName.Any())
                {
                    // No conflicts found
                    return conflicts;
                }

                // Process each group of fonts with the same PostScript name
                foreach (var kvp in response.FontsByPsName)
                {
                    // OrderByDescending is stable, so among fonts with equal LocalModifiedAt the
                    // one listed first by the database is kept.
                    string psName = kvp.Key;
                    var fonts = kvp.Value.ToList();

                    // Sort by LocalModifiedAt (descending - most recent first)
                    var sortedFonts = fonts.OrderByDescending(f => f.LocalModifiedAt).ToList();

                    // Keep the most recent one, deactivate the rest
                    var fontToKeep = sortedFonts.First();
                    // A group with a single font yields nothing here. For example, A at t3, B at
                    // t1 and C at t2 keep A and flag C then B, each with A as conflictingWith.
                    var fontsToDeactivate = sortedFonts.Skip(1).ToList();

                    foreach (var font in fontsToDeactivate)
                    {
                        conflicts.Add(new ConflictInfo(
                            font.Id,
                            psName,
                            ConflictType.VallaniaToVallania,
                            canDeactivate: true,
                            reason: $"Duplicate Vallania font - keeping most recent (iD: {fontToKeep.Id})",
                            conflictingWith: fontToKeep.Id));
                    }
                }

                return conflicts;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[DetectVallaniaToVallaniaConflicts] Unexpected error during conflict detection");
                return conflicts;
            }
        }

        /// <summary>
        /// Indexes local fonts by PostScript name once, then scans the user's assets page by page
        /// and matches each one against that index.
        /// </summary>
        private async Task<List<ConflictInfo>> DetectVallaniaToLocalConflicts(CancellationToken cancellationToken)
        {
            var conflicts = new List<ConflictInfo>();

            try
            {
                // 1. Fetch only active, installed Local fonts from database (Source != Vallania)
                ResponseFindAllActiveLocalFonts installedFontsResponse = await dbActorRef.Ask<ResponseFindAllActiveLocalFonts>(
                    new FindAllActiveLocalFonts());

                // A database error yields no local conflicts.
                if (installedFontsResponse.Error != null)
                {
                    logger.Error(installedFontsResponse.Error, "[DetectVallaniaToLocalConflicts] Database error fetching installed fonts");
                    return conflicts;
                }

                // With no local fonts nothing can match, so no asset pages are requested.
                if (!installedFontsResponse.Fonts.Any())
                {
                    return conflicts;
                }

                // Group local fonts by PostScript name
                var localFonts = installedFontsResponse.Fonts
                    .Where(font => !string.IsNullOrEmpty(font.FontPsName))
                    .ToList();

                // Keys compare with the default string comparer, which is ordinal and
                // case-sensitive, so names differing only in case do not match.
                var localFontsByPsName = localFonts
                    .GroupBy(f => f.FontPsName)
                    .ToDictionary(g => g.Key, g => g.ToList());

                // 2. Fetch Vallania fonts in PAGES
                int pageNo = 1;
                // The do-while always requests page 1; this value is overwritten at the end of
                // each pass.
                bool isNextPageAvailable = false;

                do
                {
                    // Cancellation is checked before each page; conflicts found on earlier pages
                    // are still returned.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return conflicts;
                    }

                    var responseAssetList = await dbActorRef.Ask<ResponseAssetList>(
                            new FindAllAssetList(RecordPageSize, pageNo, globalUserId));

                    // Batch Database Fetch 
                    if (responseAssetList.Error != null || !responseAssetList.List.Any())
                    {
                        // An error or an empty page ends the loop, keeping the conflicts already
                        // found on earlier pages.
                        break;
                    }

                    // 3. Filter: assets being activated or downloaded with a processing job and a PostScript name used by a local font
                    var conflictedAssets = responseAssetList.List.Where(asset =>
                        (asset.LocalState == ASSET_LOCAL_STATE.ACTIVATING.ToString() || asset.LocalState == ASSET_LOCAL_STATE.DOWNLOADED.ToString()) &&
                        asset.JobState == ASSET_JOB_STATE.PROCESSING.ToString() &&
                        !string.IsNullOrEmpty(asset.FontMetaData?.FontPsName) &&
                        localFontsByPsName.ContainsKey(asset.FontMetaData.FontPsName))
                    .ToList();

                    // 4. Generate conflict info for matches
                    foreach (var asset in conflictedAssets)
                    {
                        var psName = asset.FontMetaData.FontPsName;
                        // The key is present because the filter above checked ContainsKey.
                        var localConflicts = localFontsByPsName[psName];
                        // If two local fonts with the same Source match, that source appears once
                        // in the reason, while both ids go into conflictingWith.
                        var localSource = string.Join(", ", localConflicts.Select(f => f.Source).Distinct());

                        conflicts.Add(new ConflictInfo(
                            fontId: asset.Id,
                            postScriptName: psName,
                            conflictType: ConflictType.VallaniaToLocal,
                            canDeactivate: true,
                            reason: $"Conflicts with local {localSource} font(s)",
                            conflictingWith: string.Join(", ", localConflicts.Select(f => f.Id))
                        ));
                    }

                    pageNo++;
                    // The response alone decides whether another page is requested.
                    isNextPageAvailable = responseAssetList.IsNextPageAvailable;
                }
                while (isNextPageAvailable);

                return conflicts;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[DetectVallaniaToLocalConflicts] Error detecting local conflicts");
                return conflicts;
            }
        }

        /// <summary>
        /// Keeps only entries marked deactivatable and collapses repeated ids, in order of first
        /// appearance.
        /// </summary>
        private List<string> DecideWhichFontsToDeactivate(List<ConflictInfo> allConflicts)
        {
            var conflictingFontIds = allConflicts
                .Where(c => c.CanDeactivate)
                .Select(c => c.FontId)
                .Distinct()
                .ToList();

            return conflictingFontIds;
        }

        /// <summary>
        /// Re-reads the chosen assets, keeps those the database returned, resolves their paths and
        /// then deactivates them; each early return is logged.
        /// </summary>
        private async Task DeactivateConflictingFonts(List<string> conflictingFontIds, List<ConflictInfo> allConflicts)
        {
            try
            {
                if (!conflictingFontIds.Any())
                    return;

                // 1. Fetch font details with paths
                var response = await dbActorRef.Ask<ResponseAssetDetailsWithGivenIds>(
                   new FindAssetsWithGivenIds(conflictingFontIds));

                // A database error or missing data aborts the deactivation with a warning.
                if (response.Error != null || response.Data == null)
                {
                    logger.Warning($"[DeactivateConflictingFonts] Failed to fetch asset details: {response.Error?.Message}");
                    return;
                }

                // Ids the database did not return, or returned as null, drop out here.
                var activatedFontIds = response.Data.Values.Where(asset => asset != null).Select(asset => asset.Id).ToList();
                if (!activatedFontIds.Any())
                {
                    logger.Info($"[DeactivateConflictingFonts] No ACTIVATED fonts found among {conflictingFontIds.Count} conflicting fonts (skipping fonts in ACTIVATING/PROCESSING state)");
                    return;
                }

                // 2. Convert to tuples (FontId, Path)
                var fontDetailsWithPaths = await GetFontDetailsWithPaths(activatedFontIds);

                // An empty result means none of the returned assets had an activation or download
                // path.
                if (!fontDetailsWithPaths.Any())
                {
                    logger.Warning($"[DeactivateConflictingFonts] No fonts with valid paths found among {activatedFontIds.Count} activated conflicting fonts");
                    return;
                }

                // Keys are unique because DetectAllConflicts already kept one entry per FontId; a
                // repeated id would make ToDictionary throw, and the catch below would log it.
                var conflictLookup = allConflicts
                    .Where(c => activatedFontIds.Contains(c.FontId))
                    .ToDictionary(
                        c => c.FontId,
                        c => c.ConflictType switch
                        {
                            ConflictType.VallaniaToVallania => "Deactivating due to conflict with another Vallania font with same PostScript name",
                            ConflictType.VallaniaToLocal => $"Deactivating due to conflict with local font(s) - {c.Reason}",
                            _ => "Deactivating due to font conflict"
                        }
                    );

                await DeactivateFontsInOS(fontDetailsWithPaths);

                // The logged count is the number of fonts with paths, which can be fewer than the
                // number of candidates.
                logger.Info($"[DeactivateConflictingFonts] Marked {fontDetailsWithPaths.Count} fonts as DEACTIVATING and sent to stream");
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[DeactivateConflictingFonts] ERROR deactivating conflicting fonts");
            }
        }

        /// <summary>
        /// Issues its own FindAssetsWithGivenIds request for the given ids and pairs each returned
        /// asset with a usable file path.
        /// </summary>
        private async Task<IList<(string FontId, string Path)>> GetFontDetailsWithPaths(IList<string> fontIds)
        {
            var fontDetails = new List<(string FontId, string Path)>();

            try
            {
                var response = await dbActorRef.Ask<ResponseAssetDetailsWithGivenIds>(
                    new FindAssetsWithGivenIds(fontIds));

                if (response.Error != null)
                {
                    logger.Error(response.Error, "[GetFontDetailsWithPaths] Database error");
                    return fontDetails;
                }

                // No returned assets gives an empty list.
                if (!response.Data.Any())
                {
                    return fontDetails;
                }

                foreach (var kvp in response.Data)
                {
                    var asset = kvp.Value;
                    if (asset != null)
                    {
                        // Prefers ActivationPath and falls back to DownloadPath; an asset with an
                        // empty activation path and a set download path uses the download path.
                        var path = !string.IsNullOrEmpty(asset.ActivationPath)
                            ? asset.ActivationPath
                            : asset.DownloadPath;

                        if (!string.IsNullOrEmpty(path))
                        {
                            fontDetails.Add((asset.Id, path));
                        }
                        else
                        {
                            // Assets with neither path are logged and left out, so they are not
                            // deactivated.
                            logger.Warning($"[GetFontDetailsWithPaths] Font {asset.Id} has no activation or download path");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, the pairs collected so far are still returned.
                logger.Error(ex, "[GetFontDetailsWithPaths] Error retrieving font details");
            }

            return fontDetails;
        }

        /// <summary>
        /// The OS-side helper runs first and the database update second; if the helper throws, the
        /// update is skipped and the error is logged.
        /// </summary>
        private async Task DeactivateFontsInOS(IList<(string FontId, string Path)> fontDetails)
        {
            try
            {
                // An empty list makes neither the helper call nor the database update.
                if (!fontDetails.Any())
                {
                    return;
                }

                // Use helper to mark fonts and send to stream
                await osToDbConsistencyHelper.DeactivateFonts(
                    fontDetails,
                    activationDeactivationActorRef,
                    fontIoIpcClientActorRef);

                // Each record carries only the font id, with every other field null.
                IList<UpdateAssetData> assetsToUpdate = fontDetails.Select(font =>
                    new UpdateAssetData(
                        Id: font.FontId,
                        LocalState: null,
                        RemoteState: null,
                        JobState: null,
                        DownloadPath: null,
                        ActivationPath: null,
                        ErrorMessage: null,
                        RetryCount: null)
                ).ToList();

                // save deactivation asset state and font list data to the database
                await UpdateAssetStateDataToDB(assetsToUpdate);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[DeactivateFontsInOS] Error deactivating fonts");
            }
        }

        // if all of the provided data are not validated (i.e. have some errors) then return false
        private async Task<bool> UpdateAssetStateDataToDB(IList<UpdateAssetData> updateAssetDataList)
        {
            // Null or empty input returns true without a database call.
            if (updateAssetDataList == null || !updateAssetDataList.Any())
            {
                return true;
            }

            var updateAssetsStateData = new UpdateProcessedAssetsStateData(updateAssetDataList);
            var response = await dbActorRef.Ask<ResponseUpdateAssetStateData>(updateAssetsStateData);

            if (response.Error != null)
            {
                logger.Error(response.Error, "[UpdateAssetStateDataToDB] Error: " + response.Error.Message);
                // On a database error the parent is not notified.
                return false;
            }

            // Only a successful update forwards the returned asset details to the parent.
            Context.Parent.Tell(new ResponseAssetStateChange(response.AssetDetails));
            return true;
        }

        /// <summary>
        /// Converts the configured seconds into the first delay and the repeat interval; for
        /// example, delay 60 and interval 3600 give a first check after one minute and then one
        /// every hour.
        /// </summary>
        private ICancelable StartSchedulerForConflictResolution()
        {
            var initialDelay = TimeSpan.FromSeconds(conflictResolutionConfig.ConsistencyCheckDelay);
            var interval = TimeSpan.FromSeconds(conflictResolutionConfig.ConsistencyCheckInterval);

            // Each tick sends a new StartConflictCheck with no cancellation token, handled
            // according to the behaviour current at that moment.
            return Context.System.Scheduler.ScheduleTellRepeatedlyCancelable(
                initialDelay, interval, Self, new StartConflictCheck(CancellationToken.None), ActorRefs.NoSender);
        }

        /// <summary>
        /// Sent with Tell, so no reply is awaited and a failed analytics send does not affect the
        /// check.
        /// </summary>
        private void SendAnalyticsEvent(AnalyticsEventName eventName, AnalyticsProperties properties)
        {
            var analyticsEvent = new AnalyticsEvent(globalUserId, eventName, properties);
            analyticsSupervisorActorRef.Tell(new AnalyticsEventRequest(analyticsEvent));
        }

        /// <summary>
        /// Cancels both timers so neither keeps sending messages to the stopped actor.
        /// </summary>
        protected override void PostStop()
        {
            this.cancelableConflictWatcher?.Cancel();
            this.cancelableResumeProcessing?.Cancel();
            base.PostStop();
        }

        /// <summary>
        /// Passes the actor refs and user id as explicit constructor arguments; DependencyResolver
        /// fills the remaining constructor parameters from the actor system's service provider.
        /// </summary>
        public static Props GetProps(
            ActorSystem actorSystem,
            IActorRef dbActorRef,
            IActorRef analyticsSupervisorActorRef,
            IActorRef activationDeactivationActorRef,
            IActorRef fontIoIpcClientActorRef,
            string globalUserId)
        {
            return DependencyResolver
                .For(actorSystem)
                .Props<FontConflictResolutionManager>(
                    dbActorRef, analyticsSupervisorActorRef, activationDeactivationActorRef, fontIoIpcClientActorRef, globalUserId);
        }
    }
}
